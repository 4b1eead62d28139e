/*
 * Drives the launch card: its option toggles and checkmarks, the fade before a stage scene loads,
 * the choice between the intro and the island when a campaign continues, and the ad shown before
 * launching in 3D when the game is not purchased. Card() adds the card, wakes it and runs one
 * frame. Each test sets PlayerPrefs, VR_MODE or the network reachability before that call, because
 * the card reads them at start. Loaded is the name of the last scene the fake scene manager
 * loaded.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : Play
{
    static launch_card Card()
    {
        var card = Scene.Add<launch_card>();
        Scene.Wake();
        Frame();
        return card;
    }

    [Fact]
    public void launch_toggles_follow_their_checkmarks()
    {
        var card = Card();
        // Empty prefs leave both checkmarks off and the labels in English.
        Assert.False(card.check_intros_once.activeSelf);
        Assert.False(card.check_hide_targets.activeSelf);
        Assert.Equal("HIDE\nTARGETS", card.hide_targ.text);
        card.intro.isOn = true;
        card.TOG_INTRO();
        card.second.isOn = true;
        card.TOG_SECOND();
        // The manda toggle is never switched on, so TOG_MANDA is expected to store false in
        // menu_ordena.
        card.TOG_MANDA();
        Assert.True(launch_card.view_intro);
        Assert.True(launch_card.second_wave);
        Assert.False(launch_card.menu_ordena);
        card.TOG_INTRO_ONCE();
        card.TOG_TARGETS();
        // In VR mode, the two toggles flip the keys without the 3d suffix between 0 and 1 and
        // mirror the value on their checkmarks. The 3d keys stay untouched.
        Assert.Equal(1, PlayerPrefs.GetInt("intros_yes_no"));
        Assert.Equal(1, PlayerPrefs.GetInt("hide_targets"));
        Assert.True(card.check_intros_once.activeSelf);
        Assert.True(card.check_hide_targets.activeSelf);
        card.TOG_TARGETS();
        Assert.Equal(0, PlayerPrefs.GetInt("hide_targets"));
        Assert.False(card.check_hide_targets.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("hide_targets3d"));
    }

    [Fact]
    public void second_run_in_3D_shows_the_saved_3d_options()
    {
        start_manager.VR_MODE = false;
        PlayerPrefs.SetInt("Purchased", 1);
        PlayerPrefs.SetInt("Language", 1);
        PlayerPrefs.SetInt("no_first_execution", 1);
        // Only the 3d intro key is set. The hide_targets key is a VR key, and its checkmark is
        // expected to stay off in 3D mode.
        PlayerPrefs.SetInt("intros_yes_no3d", 1);
        PlayerPrefs.SetInt("hide_targets", 1);
        var card = Card();
        Assert.True(card.check_intros_once.activeSelf);
        Assert.False(card.check_hide_targets.activeSelf);
        Assert.Equal("VER INTROS\nUNA SOLA VEZ", card.intro_once.text);
        card.TOG_INTRO_ONCE();
        Assert.Equal(0, PlayerPrefs.GetInt("intros_yes_no3d"));
        Assert.False(card.check_intros_once.activeSelf);
    }

    [Fact]
    public void a_stage_loads_after_the_fade()
    {
        var card = Card();
        card.LAUNCH_ST2();
        // The scene must not load before the fade is nearly opaque at 1 second. It loads by 1.2
        // seconds. No ad is shown, because Fresh leaves the game in VR mode.
        Run(1f);
        Assert.Null(Loaded);
        Assert.InRange(card.fade.color.a, 0.9f, 1f);
        Run(0.2f);
        Assert.Equal("2_BRIDGE", Loaded);
        Assert.Equal(2, launch_card.launch_counter_no_intro);
        Assert.Equal(0, GoogleMobileAd.shown);
    }

    [Fact]
    public void campaign_goes_to_the_intro_or_to_the_island()
    {
        PlayerPrefs.SetInt("P1campaign_started", 0);
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 1;
        var card = Card();
        // A player whose campaign has not started gets TYPE_of_GAME 1, goes to the intro scene and
        // has launch_counter_no_intro set to 9.
        card.CONTINUE_CAMPAIGN();
        Run(1.2f);
        Assert.Equal(1, launch_card.TYPE_of_GAME);
        Assert.Equal("0_INTRO", Loaded);
        Assert.Equal(9, launch_card.launch_counter_no_intro);

        Fresh();
        PlayerPrefs.SetInt("Purchased", 1);
        PlayerPrefs.SetInt("CurrentPlayer", 2);
        PlayerPrefs.SetInt("P2campaign_started", 1);
        // With the campaign started and the intro already viewed, continuing skips the intro and
        // loads the island menu.
        PlayerPrefs.SetInt("P2intro_viewed", 1);
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 2;
        card = Card();
        card.CONTINUE_CAMPAIGN();
        Run(1.2f);
        Assert.Equal("MENU_ISLAND_VR", Loaded);
    }

    [Fact]
    public void in_3D_not_bought_shows_the_ad_first()
    {
        start_manager.VR_MODE = false;
        var card = Card();
        card.SKIRMISH();
        card.LAUNCH_ST8();
        // Nothing loads at 1.1 seconds. One frame later, the ad has been shown once and the stage
        // has loaded. SKIRMISH is expected to set TYPE_of_GAME to 0.
        Run(1.1f);
        Assert.Null(Loaded);
        Frame();
        Assert.Equal(0, launch_card.TYPE_of_GAME);
        Assert.Equal(1, GoogleMobileAd.shown);
        Assert.Equal("5_BASE", Loaded);
        Assert.True(card.target_novr.activeSelf);
    }

    [Fact]
    public void in_3D_not_bought_and_offline_launches_without_the_ad()
    {
        start_manager.VR_MODE = false;
        // With no network, the ad step is skipped even though the game is not purchased in 3D.
        Application.internetReachability = NetworkReachability.NotReachable;
        var card = Card();
        card.LAUNCH_ST1();
        Run(1.2f);
        Assert.Equal("1_JUNGLE", Loaded);
        Assert.Equal(0, GoogleMobileAd.shown);
    }
}
