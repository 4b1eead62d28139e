/*
 * Tests the wave flow between player_run_walk and stage_manager. Pressing fire on the score screen
 * clears the per-wave counters and fades out, then loads the next wave's scenery, intro, lights
 * and intro length. After wave 1, a campaign raises the current player's level for the active
 * mode. The tests then assert which menu loads, and that level 4 goes on to the boss fight instead
 * of loading a menu. Fadex_GAME_OUT is tested on its own for how it advances
 * stage_manager.estado_static.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WaveTests : Play
{
    /// <summary>
    /// Two intro lengths let the tests see index 1 chosen (12), and every scenery, intro and lights
    /// object starts off, so the tests see only what the stage switches on.
    /// </summary>
    static (player_run_walk rig, stage_manager stage) Stage(bool campaign = false)
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        var rig = Scene.Add<player_run_walk>();
        rig.gameObject.AddComponent<Animator>();
        var stage = Scene.Add<stage_manager>();
        stage.duracion_intros = new List<float> { 10f, 12f };
        stage.salta_intros = true;
        stage.CAMPAIGN = campaign;
        Scene.Fill();
        rig.score_GO.AddComponent<Animator>();
        rig.fadex.gameObject.SetActive(false);
        foreach (var g in stage.sceneries.Concat(stage.intros).Concat(stage.lights_off)) g.SetActive(false);
        Scene.Wake();
        Frame();
        return (rig, stage);
    }

    /// <summary>
    /// show_score is sent by name, and the Tap that follows acts as the fire press on the score
    /// screen.
    /// </summary>
    static void FireOnTheScore(player_run_walk rig)
    {
        rig.SendMessage("show_score");
        Tap();
    }

    [Fact]
    public void fire_on_the_score_clears_the_wave_and_brings_wave_1()
    {
        var (rig, stage) = Stage();
        // Non-zero counters make the reset to 0 visible.
        stage_manager.HITS_wave_n = 9;
        stage_manager.SHOTS_wave_n = 12;
        FireOnTheScore(rig);
        Assert.True(rig.score_GO.GetComponent<Animator>().GetBool("score_out"));
        Assert.Equal(0, stage_manager.HITS_wave_n);
        Assert.Equal(0, stage_manager.SHOTS_wave_n);
        Assert.True(rig.fadex.gameObject.activeSelf);
        Assert.False(rig.score_press_button.activeSelf);
        // The wave number moves from 0 to 1 between 3.9 and 4.1 s after the press.
        Run(3.9f);
        Assert.Equal(0, stage_manager.wave_n);
        Run(0.2f);
        Assert.Equal(1, stage_manager.wave_n);
        Assert.False(rig.score_GO.activeSelf);
        Assert.True(stage.sceneries[1].activeSelf && stage.intros[1].activeSelf && stage.lights_off[1].activeSelf);
        Assert.False(stage.sceneries[0].activeSelf || stage.intros[0].activeSelf);
        // 12 is duracion_intros[1], the length for the new wave index.
        Assert.Equal(12f, stage_manager.duracion_intro);
        Assert.False(stage_manager.wave_up);
        Assert.Null(Loaded);
    }

    [Theory]
    [InlineData(true, 1, "MENU_ISLAND_VR")]
    [InlineData(false, 1, "MAIN_MENU_VR")]
    [InlineData(true, 0, "MAIN_MENU_VR")]
    public void after_wave_1_the_campaign_levels_up_and_a_skirmish_returns(bool vr, int type, string scene)
    {
        // Traced cases: VR campaign raises P2level 1 to 2 and loads MENU_ISLAND_VR; 3D campaign
        // raises P2level3d 2 to 3 and loads MAIN_MENU_VR; a VR skirmish changes neither level and
        // loads MAIN_MENU_VR.
        start_manager.VR_MODE = vr;
        // CurrentPlayer 2 and CurrentPlayer3d 2 make the P2 keys the ones being updated.
        PlayerPrefs.SetInt("CurrentPlayer", 2);
        PlayerPrefs.SetInt("CurrentPlayer3d", 2);
        PlayerPrefs.SetInt("P2level", 1);
        PlayerPrefs.SetInt("P2level3d", 2);
        var (rig, stage) = Stage(type == 1);
        stage_manager.wave_n = 1;
        FireOnTheScore(rig);
        Run(4.2f);
        Assert.Equal(scene, Loaded);
        Assert.Equal(vr && type == 1 ? 2 : 1, PlayerPrefs.GetInt("P2level"));
        Assert.Equal(!vr && type == 1 ? 3 : 2, PlayerPrefs.GetInt("P2level3d"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void the_last_stage_raises_the_level_once_into_the_boss_fight(bool vr)
    {
        start_manager.VR_MODE = vr;
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        PlayerPrefs.SetInt("CurrentPlayer3d", 1);
        PlayerPrefs.SetInt("P1level", 4);
        PlayerPrefs.SetInt("P1level3d", 4);
        var (rig, stage) = Stage(true);
        stage_manager.wave_n = 1;
        FireOnTheScore(rig);
        // After 7 s the level has gone from 4 to exactly 5, not 6, no menu has loaded, and wave_up
        // is back to false.
        Run(7f);
        Assert.Equal(5, PlayerPrefs.GetInt(vr ? "P1level" : "P1level3d"));
        Assert.False(stage_manager.wave_up);
        Assert.Null(Loaded);
    }

    [Fact]
    public void fadex_game_out_advances_the_stage_state()
    {
        stage_manager.estado_static = 1;
        var fade = Scene.Add<Fadex_GAME_OUT>();
        fade.gameObject.AddComponent<SpriteRenderer>();
        Scene.Wake();
        // The state moves from 1 to 2 between 5.9 and 6.1 s, and the fade object deactivates
        // itself.
        Run(5.9f);
        Assert.Equal(1, stage_manager.estado_static);
        Run(0.2f);
        Assert.Equal(2, stage_manager.estado_static);
        Assert.False(fade.gameObject.activeSelf);
    }
}
