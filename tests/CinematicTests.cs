/*
 * Checks the cinematic scenes: the timed intro of scene_fade, camera_change, subtitles_intro and
 * Intro_REX_muerte_dinos driven by SendMessage, the epilogo scene, and the scene_final_fade
 * screen. Saved keys are per player: "P" plus the player number, then the key name. When
 * start_manager.VR_MODE is false a "3d" suffix is added, as the checks on P2 and P1 keys show.
 * campaign_started goes to 1 when the intro is first seen and to 2 when the campaign ends, and the
 * final screen clears the level and intro keys before returning to MAIN_MENU_VR.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CinematicTests : Play
{
    [Fact]
    public void intro_fades_by_time_then_marks_the_campaign_and_loads_the_island()
    {
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 1;
        var fade = Scene.Add<scene_fade>();
        // With tiempo_total at 10, the checks follow this pace: fade_in alpha near a third at 3
        // seconds, fade_out alpha low at 7.5 seconds, and the island scene loaded with both keys
        // set by 10.5 seconds.
        fade.tiempo_total = 10;
        Scene.Wake();
        Frame();
        Assert.True(fade.intro_cams[0].activeSelf);
        Assert.False(fade.intro_cams[3].activeSelf);
        Run(3f);
        Assert.InRange(fade.fade_in.color.a, 0.3f, 0.36f);
        Run(4.5f);
        Assert.InRange(fade.fade_out.color.a, 0.1f, 0.2f);
        Run(3f);
        Assert.Equal("MENU_ISLAND_VR", Loaded);
        Assert.Equal(1, PlayerPrefs.GetInt("P1campaign_started"));
        Assert.Equal(1, PlayerPrefs.GetInt("P1intro_viewed"));
    }

    [Fact]
    public void in_3D_intro_seen_again_finishes_the_started_campaign()
    {
        start_manager.VR_MODE = false;
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 2;
        // The campaign is already started in 3D, so seeing the intro again moves it to 2 rather
        // than 1, and only the keys with the 3d suffix change.
        PlayerPrefs.SetInt("P2campaign_started3d", 1);
        var fade = Scene.Add<scene_fade>();
        fade.tiempo_total = 1;
        Scene.Wake();
        Run(2f);
        Assert.Equal(2, PlayerPrefs.GetInt("P2campaign_started3d"));
        Assert.Equal(1, PlayerPrefs.GetInt("P2intro_viewed3d"));
        Assert.Equal(0, PlayerPrefs.GetInt("P2intro_viewed"));
    }

    [Fact]
    public void intro_cameras_subtitles_and_death_sounds()
    {
        var cams = Scene.Add<camera_change>();
        var subtitles = Scene.Add<subtitles_intro>();
        subtitles.gameObject.AddComponent<Text>();
        subtitles.frases = new List<string> { "one", "two", "three" };
        subtitles.frase_trigger = new List<int> { 1, 4, 8 };
        var deaths = Scene.Add<Intro_REX_muerte_dinos>();
        deaths.gameObject.AddComponent<AudioSource>();
        Scene.Wake();
        // Cam_03 turns on index 2 of intro_cams alone; the other three cameras are off.
        cams.SendMessage("Cam_03");
        Assert.True(cams.intro_cams[2].activeSelf);
        Assert.False(cams.intro_cams[0].activeSelf || cams.intro_cams[1].activeSelf || cams.intro_cams[3].activeSelf);
        cams.SendMessage("Thunder_on");
        cams.SendMessage("Thunder_off");
        Assert.False(cams.thunder_clouds.activeSelf);
        Assert.True(cams.thunder.activeSelf);

        // Run times add up: "one" is shown by 0.9 seconds, faded to about zero by 2.4, "two" is
        // shown by 3.9, and "three" by 7.5.
        var text = subtitles.GetComponent<Text>();
        Run(0.9f);
        Assert.Equal("one", text.text);
        Assert.InRange(text.color.a, 1.6f, 1.8f);
        Run(1.5f);
        Assert.InRange(text.color.a, -0.05f, 0.05f);
        Run(1.5f);
        Assert.Equal("two", text.text);
        Run(3.6f);
        Assert.Equal("three", text.text);

        deaths.SendMessage("Muere_raptor1");
        var audio = deaths.GetComponent<AudioSource>();
        // The raptor death plays clip 1 of intro_rex_kaput_dinos at volume 0.2 from the object's
        // own AudioSource.
        Assert.Same(deaths.intro_rex_kaput_dinos[1], audio.clip);
        Assert.Equal(0.2f, audio.volume);
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void epilogue_ends_the_campaign_and_the_final_screen_returns_to_the_menu()
    {
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 3;
        PlayerPrefs.SetInt("P3intro_viewed", 1);
        Scene.Add<epilogo>();
        Scene.Wake();
        Frame();
        // The epilogue for player 3 marks the campaign ended (2), sets intro_viewed back to 0 and
        // loads 6_EPILOGO in the same frame.
        Assert.Equal(2, PlayerPrefs.GetInt("P3campaign_started"));
        Assert.Equal(0, PlayerPrefs.GetInt("P3intro_viewed"));
        Assert.Equal("6_EPILOGO", Loaded);

        Fresh();
        // With Language at 1 the checks expect the Spanish texts; the 3D test below sets no
        // Language and expects the English ones.
        PlayerPrefs.SetInt("Language", 1);
        PlayerPrefs.SetString("GAMEPAD_fire", "J1_B3");
        PlayerPrefs.SetInt("CurrentPlayer", 3);
        PlayerPrefs.SetInt("P3level", 4);
        PlayerPrefs.SetInt("P3intro_viewed", 1);
        Scene.Add<FINAL_GAME_MANAGER>();
        var final = Scene.Add<scene_final_fade>();
        final.gameObject.AddComponent<Image>();
        final.tiempo_total = 20;
        Scene.Wake();
        // At 6 seconds into a 20-second screen the level is still 4 and the left panel is shown;
        // the level and intro keys read 0 only after the menu loads, by 21 seconds.
        Run(6f);
        Assert.Equal("MISIÓN CUMPLIDA", final.cumplida_l.text);
        Assert.Equal("HAS RESCATADO AL EQUIPO", final.team_r.text);
        Assert.True(final.panel_left.activeSelf);
        Assert.False(final.panel_center.activeSelf);
        Assert.InRange(final.team_l.color.a, 1.4f, 1.6f);
        Assert.InRange(final.cumplida_l.color.a, 0.9f, 1.1f);
        Assert.Equal(4, PlayerPrefs.GetInt("P3level"));
        Run(15f);
        Assert.Equal("MAIN_MENU_VR", Loaded);
        Assert.Equal(0, PlayerPrefs.GetInt("P3level"));
        Assert.Equal(0, PlayerPrefs.GetInt("P3intro_viewed"));
    }

    [Fact]
    public void in_3D_final_screen_uses_the_center_panel_and_3d_keys()
    {
        start_manager.VR_MODE = false;
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 1;
        Scene.Add<epilogo>();
        Scene.Wake();
        Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("P1campaign_started3d"));
        Assert.Equal(0, PlayerPrefs.GetInt("P1campaign_started"));

        Fresh();
        start_manager.VR_MODE = false;
        // In 3D the player comes from CurrentPlayer3d, and player 2 gets the center panel, not the
        // left one used for player 3 above.
        PlayerPrefs.SetInt("CurrentPlayer3d", 2);
        PlayerPrefs.SetInt("P2level3d", 3);
        var final = Scene.Add<scene_final_fade>();
        final.gameObject.AddComponent<Image>();
        final.tiempo_total = 1;
        Scene.Wake();
        Run(2f);
        Assert.True(final.panel_center.activeSelf);
        Assert.False(final.panel_right.activeSelf);
        Assert.Equal("MISSION ACCOMPLISHED", final.cumplida_c.text);
        Assert.Equal(0, PlayerPrefs.GetInt("P2level3d"));
        Assert.Equal("MAIN_MENU_VR", Loaded);
    }
}
