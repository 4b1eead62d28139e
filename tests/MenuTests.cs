/*
 * Checks the main menu: demo mode against purchased mode, language, per-mode player keys, hiscore
 * tables, the fade-in, and the options, hiscores, cheats and consent panels. Menu() adds the Image
 * and Animator components that Scene.Fill does not create, then wakes the menu and runs one frame,
 * so every test must write its PlayerPrefs before calling Menu(). Tests that change scores after
 * Menu() call calculate_hiscores themselves to refresh the tables.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static main_menu_GAME_SETUP Menu()
    {
        var menu = Scene.Add<main_menu_GAME_SETUP>();
        Scene.Fill();
        menu.continue_mision_img.AddComponent<Image>();
        menu.HISCORES.gameObject.AddComponent<Animator>();
        menu.PLAYERS.gameObject.AddComponent<Animator>();
        foreach (var b in menu.StagesButtons) b.gameObject.AddComponent<Image>();
        Scene.Wake();
        Frame();
        return menu;
    }

    [Fact]
    public void main_menu_not_bought_shows_the_demo_in_the_saved_language()
    {
        PlayerPrefs.SetInt("P1level", 2);
        PlayerPrefs.SetInt("P1campaign_started", 1);
        var menu = Menu();
        Assert.Equal("MISSIONS", menu.menu2_text.text);
        Assert.Equal("VR PLAYER 2", PlayerPrefs.GetString("P2name"));
        Assert.Equal("VR PLAYER 1", menu.PLAYER_ACTIVE_name.text);
        // When the game is not purchased, DEMO is 3. The hiscore and players buttons are locked,
        // the hiscores show "-", and the stored P1level of 2 is reset to 0.
        Assert.Equal(3, main_menu_GAME_SETUP.DEMO);
        Assert.False(menu.HISCORES.interactable);
        Assert.False(menu.PLAYERS.interactable);
        Assert.Equal("-", menu.L1_hiscore.text);
        Assert.Equal("-", menu.L5_hiscore_jug.text);
        Assert.Equal("NEW CAMPAIGN", menu.cont_suggest_text.text);
        Assert.Equal(0, PlayerPrefs.GetInt("P1level"));
        Assert.False(menu.StagesButtons[1].interactable);
        // In demo mode, stage button 1 is expected to be locked while button 4 is open.
        Assert.True(menu.StagesButtons[4].interactable);
    }

    [Fact]
    public void bought_in_spanish_continues_the_campaign_with_stages_unlocked_to_the_level()
    {
        PlayerPrefs.SetInt("Purchased", 1);
        PlayerPrefs.SetInt("Language", 1);
        PlayerPrefs.SetInt("P1level", 2);
        PlayerPrefs.SetInt("P1campaign_started", 1);
        PlayerPrefs.SetString("P1name", "REX");
        var menu = Menu();
        Assert.Equal("MISIONES", menu.menu2_text.text);
        Assert.Equal("REX", menu.PLAYER_ACTIVE_name.text);
        // A purchased game does not fill in the default name for player 2, unlike the demo test
        // above.
        Assert.Equal("", PlayerPrefs.GetString("P2name"));
        Assert.Equal(0, main_menu_GAME_SETUP.DEMO);
        Assert.True(menu.HISCORES.interactable);
        Assert.Equal("CONTINUAR CAMPAÑA", menu.cont_suggest_text.text);
        Assert.Equal("DESIERTO", menu.continue_mision_text.text);
        Assert.Equal("0", menu.L1_hiscore.text);
        // A lock alpha of 0 means the stage is unlocked. At P1level 2, lock 1 is clear and lock 2
        // is still shown.
        Assert.Equal(0f, menu.StagesLocks[1].color.a);
        Assert.Equal(1f, menu.StagesLocks[2].color.a);
    }

    [Fact]
    public void in_3D_menu_uses_its_own_keys_and_resets_a_bad_current_player()
    {
        start_manager.VR_MODE = false;
        // Player 7 is out of range, so the menu resets CurrentPlayer3d and PLAYER_ACTIVE to 1.
        PlayerPrefs.SetInt("CurrentPlayer3d", 7);
        PlayerPrefs.SetInt("P1level3d", 5);
        PlayerPrefs.SetInt("P1campaign_started3d", 2);
        PlayerPrefs.SetInt("P1intro_viewed3d", 1);
        var menu = Menu();
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentPlayer3d"));
        Assert.Equal(1, main_menu_GAME_SETUP.PLAYER_ACTIVE);
        Assert.Equal("3D PLAYER 1", menu.PLAYER_ACTIVE_name.text);
        Assert.Equal("", PlayerPrefs.GetString("P1name"));
        Assert.Equal("BEST 3D PLAYER", menu.mejor_jugador.text);
        Assert.Equal("RESTART CAMPAIGN", menu.cont_suggest_text.text);
        // Level 5 combined with campaign_started3d 2 is a finished campaign. The menu offers a
        // restart and resets the level and intro_viewed 3d keys to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("P1level3d"));
        Assert.Equal(0, PlayerPrefs.GetInt("P1intro_viewed3d"));
    }

    [Fact]
    public void fade_in_and_campaign_image_flag()
    {
        // Volume starts at 0, so the fade-in's ramp can be measured: 0.5 to 0.6 after 0.25 seconds
        // and about 1 after 1.25 seconds.
        AudioListener.volume = 0f;
        var fade = Scene.Add<fade_in_main_menu>();
        var camp = Scene.Add<camp_img_on_off>();
        Scene.Wake();
        Frame();
        Assert.True(camp.camp_cont.GetBool("camp_open"));
        Assert.InRange(fade.fade.color.a, 0.99f, 1f);
        Run(0.25f);
        Assert.InRange(AudioListener.volume, 0.5f, 0.6f);
        Run(1f);
        Assert.InRange(fade.fade.color.a, 0.35f, 0.38f);
        Assert.InRange(AudioListener.volume, 1f, 1.05f);
        Run(0.8f);
        Assert.False(fade.black.activeSelf);
        // Unity's overloaded == reports a destroyed component as null, so this checks that the
        // fade script has removed itself.
        Assert.True(fade == null);
        camp.gameObject.SetActive(false);
        Assert.False(camp.camp_cont.GetBool("camp_open"));
    }

    [Fact]
    public void hiscores_name_the_best_player_per_mission_and_overall()
    {
        PlayerPrefs.SetInt("Purchased", 1);
        var menu = Menu();
        PlayerPrefs.SetString("P2name", "BRAVO");
        PlayerPrefs.SetString("P3name", "ZED");
        PlayerPrefs.SetInt("P1L1_score", 1000);
        // Scores are read per player and mission from the P{player}L{mission}_score keys. Mission
        // 1's best is player 2 with 3000, mission 2's is player 3 with 500, and mission 3 has no
        // score, so it shows "-".
        PlayerPrefs.SetInt("P2L1_score", 3000);
        PlayerPrefs.SetInt("P3L2_score", 500);
        PlayerPrefs.SetInt("P2level", 3);
        PlayerPrefs.SetInt("P2campaign_started", 1);
        menu.calculate_hiscores();
        Assert.Equal("BRAVO", menu.best_of_mission[0].text);
        Assert.Equal("3000", menu.best_of_mission_n[0].text);
        Assert.Equal("ZED", menu.best_of_mission[1].text);
        Assert.Equal("-", menu.best_of_mission[2].text);
        Assert.Equal("BRAVO", menu.mejor_jugador.text);
        Assert.Equal("3000", menu.best_score.text);
        // With P2level 3 and a campaign in progress, the best player's progress reads 60. With
        // campaign_started 2, it reads 100.
        Assert.Equal("60", menu.progress_best.text);
        Assert.True(menu.best_play_mis_img[2].gameObject.activeSelf);
        PlayerPrefs.SetInt("P2campaign_started", 2);
        menu.calculate_hiscores();
        Assert.Equal("100", menu.progress_best.text);

        menu.HISCORES_ON();
        // The score lines are animated in after a short delay, so 0.25 seconds is run before their
        // flags are checked.
        Run(0.25f);
        Assert.True(menu.score_lines_missions[4].GetBool("score_line_on"));
        Assert.True(menu.line_best.GetBool("best_on"));
        menu.HISCORES_OFF();
        Assert.False(menu.score_lines_missions[0].GetBool("score_line_on"));
        Assert.False(menu.line_best.GetBool("best_on"));
        // Each score tab disables its own button and enables the others, so only the tab being
        // shown is unclickable.
        menu.ScoreP2();
        Assert.False(menu.P2_score_name_but.interactable);
        Assert.True(menu.P1_score_name_but.interactable && menu.P3_score_name_but.interactable && menu.mejores_score_but.interactable);
        menu.ScoreMejores();
        Assert.False(menu.mejores_score_but.interactable);
        Assert.True(menu.P2_score_name_but.interactable);
    }

    [Fact]
    public void in_3D_hiscores_read_the_3d_keys()
    {
        start_manager.VR_MODE = false;
        var menu = Menu();
        PlayerPrefs.SetString("P1name3d", "ANA");
        PlayerPrefs.SetInt("P1L4_score3d", 700);
        // This is a VR key, so its 9000 must not beat the 3D score of 700.
        PlayerPrefs.SetInt("P2L4_score", 9000);
        menu.calculate_hiscores();
        Assert.Equal("ANA", menu.best_of_mission[3].text);
        Assert.Equal("700", menu.best_of_mission_n[3].text);
        Assert.Equal("ANA", menu.mejor_jugador.text);
    }

    [Fact]
    public void options_hiplay_and_campaign_image_switches()
    {
        var menu = Menu();
        menu.disable_options();
        Assert.False(menu.Options_but.interactable);
        Assert.False(menu.cont.enabled);
        menu.enable_options();
        Assert.True(menu.cont.interactable && menu.cont.enabled);
        menu.disable_hiplay();
        Assert.False(menu.HISCORES.gameObject.activeSelf);
        Assert.False(menu.BUY.gameObject.activeSelf);
        Assert.False(menu.HISCORES.GetComponent<Animator>().enabled);
        menu.enable_hiplay();
        Assert.True(menu.PLAYERS.gameObject.activeSelf);
        Assert.True(menu.PLAYERS.GetComponent<Animator>().enabled);
        menu.DisableCampaignImage();
        Assert.False(menu.continue_mision_img.activeSelf);
        Assert.False(menu.continue_mision_text.gameObject.activeSelf);
    }

    [Fact]
    public void sample_data_and_cheats_panel()
    {
        PlayerPrefs.SetString("P1name", "SNATCHO");
        var menu = Menu();
        Assert.True(menu.CHEATS_panel.activeSelf);
        // With this stored player name, the cheats panel starts open. The first toggle leaves it
        // open, the second closes it, and CheatsOff closes it after it has been reopened.
        menu.ToggleCheats();
        Assert.True(menu.CHEATS_panel.activeSelf);
        menu.ToggleCheats();
        Assert.False(menu.CHEATS_panel.activeSelf);
        menu.ToggleCheats();
        menu.CheatsOff();
        Assert.False(menu.CHEATS_panel.activeSelf);

        // SetMatchOne writes sample names, scores and gamepad keys into PlayerPrefs. Update_scores
        // then refreshes the active player's name from them.
        menu.SetMatchOne();
        menu.Update_scores();
        Assert.Equal("ORION 1", PlayerPrefs.GetString("P1name"));
        Assert.Equal(92000, PlayerPrefs.GetInt("L5HI"));
        Assert.Equal(52500, PlayerPrefs.GetInt("P2L2_score"));
        Assert.Equal("J1_B0", PlayerPrefs.GetString("GAMEPAD_fire"));
        Assert.Equal("ORION 1", menu.PLAYER_ACTIVE_name.text);
    }

    [Fact]
    public void withdraw_consent_and_buy_on_pc()
    {
        PlayerPrefs.SetInt("Language", 1);
        PlayerPrefs.SetInt("GDPR", 1);
        var menu = Menu();
        menu.revoke_window.SetActive(false);
        menu.open_revoke_window();
        Assert.True(menu.revoke_window.activeSelf);
        Assert.Equal("¿CANCELAR CONSENTIMIENTO?", menu.revoke_title.text);
        Assert.Equal("SÍ", menu.revoke_yes.text);
        Assert.StartsWith("Ten en cuenta", menu.revoke_explain.text);
        menu.no_revoke();
        Assert.False(menu.revoke_window.activeSelf);
        // Revoking consent stores 0 under GDPR and loads the start scene one frame later.
        menu.yes_revoke();
        Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("GDPR"));
        Assert.Equal("Start_game", Loaded);

        menu.buy_PC();
        Assert.Equal(1, PlayerPrefs.GetInt("Purchased"));
    }
}
