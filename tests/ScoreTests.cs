/*
 * Feeds fixed wave statistics into SCORE and checks the total it counts up to, the record it
 * writes to PlayerPrefs and the panels it shows by purchase and mode. Score builds a panel that is
 * woken and then switched off. Tests show the score by re-activating that panel or, in the second
 * test, through the rig's show_score message. Wave sets the static stage_manager counters before
 * each showing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : Play
{
    static SCORE Score()
    {
        var score = Scene.Add<SCORE>();
        score.gameObject.AddComponent<AudioSource>();
        Scene.Fill();
        score.push_text.AddComponent<Text>();
        foreach (var star in score.stars) star.SetActive(false);
        score.star_flash.SetActive(false);
        Scene.Wake();
        // The panel is left inactive so the tests activate it only after Wave has set the
        // counters.
        score.gameObject.SetActive(false);
        return score;
    }

    /// <summary>
    /// Every wave gets the same counts and is worth 26050 points, so two waves add up to 52100.
    /// </summary>
    static void Wave(int wave)
    {
        stage_manager.wave_n = wave;
        stage_manager.HITS_wave_n = 47;
        stage_manager.SHOTS_wave_n = 125;
        stage_manager.HEADSHOTS_wave_n = 2;
        stage_manager.DOUBLEKILL_wave_n = 1;
        stage_manager.lives_n = 3;
    }

    [Fact]
    public void wave_score_adds_its_bonus_counts_up_and_saves_the_stage_record()
    {
        // Purchased, player 1 and launch_counter 2 make this the bought CLIFFS stage with no
        // record shown yet.
        PlayerPrefs.SetInt("Purchased", 1);
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        PlayerPrefs.SetString("P1name", "ANA");
        launch_card.launch_counter = 2;
        var score = Score();
        Assert.Equal("", score.Record_n.text);
        Assert.Equal("CLIFFS", score.stage_text.text);
        Assert.False(score.closed.gameObject.activeSelf);

        Wave(0);
        score.gameObject.SetActive(true);
        // 47 hits from 125 shots is 37.6 percent, shown as 38. The total starts at 0, and
        // activating wave 0 saves no stage score.
        Assert.Equal("38", score.textos_score[5].text);
        Assert.Equal("47", score.textos_score[1].text);
        Assert.Equal("0", score.textos_score[0].text);
        Assert.Equal(0, PlayerPrefs.GetInt("P1L2_score"));
        // The count-up starts between 8.9 and 10.5 s. It ends at 26050, with 2 headshots worth
        // 2000 and 3 lives worth 6000.
        Run(8.9f);
        Assert.Equal("0", score.textos_score[0].text);
        Run(1.6f);
        Assert.NotEqual("0", score.textos_score[0].text);
        Run(20f);
        Assert.Equal("26050", score.textos_score[0].text);
        Assert.Equal("2000", score.Headshots_points.text);
        Assert.Equal("6000", score.Lives_points.text);

        score.gameObject.SetActive(false);
        // Wave 1 saves the running total of 52100 as player 1's stage score and as the L2HI record
        // with name index 1, while the 3D record stays 0. The text starts from the previous 26050
        // and jumps to 52100 once score_out is set, which also shows the star flash.
        Wave(1);
        score.gameObject.SetActive(true);
        Assert.Equal("26050", score.textos_score[0].text);
        Assert.Equal(52100, PlayerPrefs.GetInt("P1L2_score"));
        Assert.Equal(52100, PlayerPrefs.GetInt("L2HI"));
        Assert.Equal(1, PlayerPrefs.GetInt("L2HIname"));
        Assert.Equal(0, PlayerPrefs.GetInt("L2HI3d"));
        score.scoreanim.SetBool("score_out", true);
        Frame();
        Assert.Equal("52100", score.textos_score[0].text);
        Assert.True(score.star_flash.activeSelf);
    }

    [Fact]
    public void wave_1_after_wave_0_counts_up_again_and_shows_the_record_star()
    {
        PlayerPrefs.SetInt("Purchased", 1);
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        launch_card.launch_counter = 2;
        var rig = Scene.Add<player_run_walk>();
        rig.gameObject.AddComponent<Animator>();
        var score = Scene.Add<SCORE>();
        score.gameObject.AddComponent<AudioSource>();
        score.gameObject.AddComponent<Animator>();
        rig.score_GO = score.gameObject;
        Scene.Fill();
        score.push_text.AddComponent<Text>();
        score.stars[0].AddComponent<Animator>();
        foreach (var star in score.stars) star.SetActive(false);
        rig.fadex.gameObject.SetActive(false);
        Scene.Wake();
        Run(0.1f);
        // The same cycle runs twice: show_score, a count-up from the previous total to the next,
        // then a tap that closes the panel within 4.2 s.
        foreach (int wave in new[] { 0, 1 })
        {
            Wave(wave);
            rig.SendMessage("show_score");
            Run(5f);
            Assert.Equal(wave == 0 ? "0" : "26050", score.textos_score[0].text);
            Run(25f);
            Assert.Equal(wave == 0 ? "26050" : "52100", score.textos_score[0].text);
            Tap();
            Run(4.2f);
            Assert.False(score.gameObject.activeSelf);
        }
        // After both waves the record is 52100 and the first star is lit.
        Assert.Equal(52100, PlayerPrefs.GetInt("L2HI"));
        Assert.True(score.stars[0].activeSelf);
    }

    [Fact]
    public void in_3D_record_is_kept_when_not_beaten()
    {
        // In 3D with game type 1 and DEMO 3, the stage is VOLCANO and the stored record of 30000
        // belongs to name index 3, REX.
        start_manager.VR_MODE = false;
        main_menu_GAME_SETUP.DEMO = 3;
        launch_card.TYPE_of_GAME = 1;
        PlayerPrefs.SetInt("CurrentPlayer3d", 2);
        PlayerPrefs.SetString("P3name3d", "REX");
        PlayerPrefs.SetInt("P2level3d", 3);
        PlayerPrefs.SetInt("L4HI3d", 30000);
        PlayerPrefs.SetInt("L4HIname3d", 3);
        PlayerPrefs.SetInt("P2L4_score3d", 1000);
        var score = Score();
        Assert.Equal("VOLCANO", score.stage_text.text);
        Assert.Equal("30000", score.Record_n.text);
        Assert.Equal("REX", score.Record_player.text);
        Assert.False(score.closed.gameObject.activeSelf);
        // Wave 1 alone gives 26050, which is saved as player 2's score. It is below 30000, so the
        // record and its name stay. Record_n goes blank, and stage image 4 and the lock show.
        Wave(1);
        score.gameObject.SetActive(true);
        Assert.Equal(26050, PlayerPrefs.GetInt("P2L4_score3d"));
        Assert.Equal(30000, PlayerPrefs.GetInt("L4HI3d"));
        Assert.Equal(3, PlayerPrefs.GetInt("L4HIname3d"));
        Assert.Equal(" ", score.Record_n.text);
        Assert.True(score.Completed_stage_image[4].activeSelf);
        Assert.True(score.locked.activeSelf);
    }

    [Fact]
    public void not_bought_in_VR_shows_the_closed_and_buy_panel()
    {
        // In VR with Purchased unset, the panel shows closed and a prompt starting BUY instead of
        // the record and score.
        main_menu_GAME_SETUP.DEMO = 3;
        var score = Score();
        Assert.True(score.closed.gameObject.activeSelf);
        Assert.True(score.buy.gameObject.activeSelf && score.buy_icon.activeSelf);
        Assert.False(score.Record_n.gameObject.activeSelf && score.textos_score[0].gameObject.activeSelf);
        Assert.Equal("BUY", score.buy.text.Substring(0, 3));
    }
}
