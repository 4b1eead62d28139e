/*
 * Exercises stage start-up: the wave, scenery, intro and lives display that stage_manager picks
 * from statics and preferences, how seen intros are skipped, how fades advance the shared state,
 * and how timed spawners bring in enemies, fireballs and debris. Stage builds a stage_manager with
 * intro lengths of 10 and 12 s and turns every listed object off, so the asserts see only what
 * start-up turns on. Tests set statics such as launch_card and PlayerPrefs before Wake and read
 * stage_manager.estado_static and other statics afterwards. Fresh starts a new scene between the
 * two halves of a test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : Play
{
    static stage_manager Stage(bool skipIntros = false)
    {
        var stage = Scene.Add<stage_manager>();
        // Wave 0 uses the 10 s intro and wave 1 the 12 s one, which the asserts read back as
        // duracion_intro.
        stage.duracion_intros = new List<float> { 10f, 12f };
        stage.salta_intros = skipIntros;
        Scene.Fill();
        foreach (var g in stage.lives_ui.Concat(stage.lives_ui_left).Concat(stage.sceneries).Concat(stage.intros).Concat(stage.lights_off).Concat(stage.sprite_fadex))
            g.SetActive(false);
        stage.wave.gameObject.SetActive(false);
        return stage;
    }

    [Fact]
    public void campaign_stage_starts_its_first_wave()
    {
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 1;
        stage_manager.lives_n = 3;
        var stage = Stage();
        stage.CAMPAIGN = true;
        // The campaign start switches this scene light off.
        var lamp = At("lamp", "-", 0, 5, 0, typeof(Light));
        Scene.Wake();
        Frame();
        // Campaign start sets game type 1 and marks player 1's campaign as started, leaving the 3d
        // key at 0.
        Assert.Equal(1, launch_card.TYPE_of_GAME);
        Assert.Equal(1, PlayerPrefs.GetInt("P1campaign_started"));
        Assert.Equal(0, PlayerPrefs.GetInt("P1campaign_started3d"));
        Assert.False(lamp.activeSelf);
        // With 3 lives, lives_ui[2] shows and [3] stays off. Wave 0's scenery, intro and light-off
        // objects show, the wave object stays off and the listener is muted.
        Assert.True(stage.lives_ui[2].activeSelf && stage.lives_ui_left[2].activeSelf);
        Assert.False(stage.lives_ui[3].activeSelf);
        Assert.True(stage.sceneries[0].activeSelf && stage.intros[0].activeSelf && stage.lights_off[0].activeSelf);
        Assert.False(stage.sceneries[1].activeSelf);
        Assert.False(stage.wave.gameObject.activeSelf);
        Assert.Equal(10f, stage_manager.duracion_intro);
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void menu_orders_the_second_wave_god_mode_and_final_game_flags()
    {
        // Menu order with second_wave selects wave 1 and its 12 s intro. God mode raises lives to
        // 200, shown on lives_ui[4], and no campaign start is recorded for player 0.
        launch_card.menu_ordena = true;
        launch_card.second_wave = true;
        launch_card.TYPE_of_GAME = 1;
        FINAL_GAME_MANAGER.FORZAR_FINAL_GAME = true;
        var stage = Stage();
        stage.GODMODE_ON = true;
        stage.CAMPAIGN_VUELTA_2 = true;
        Scene.Wake();
        Frame();
        Assert.Equal(1, launch_card.TYPE_of_GAME);
        Assert.Equal(0, PlayerPrefs.GetInt("P0campaign_started"));
        Assert.Equal(200, stage_manager.lives_n);
        Assert.True(stage.lives_ui[4].activeSelf);
        Assert.Equal(1, stage_manager.wave_n);
        Assert.True(stage.sceneries[1].activeSelf && stage.intros[1].activeSelf);
        Assert.False(stage.sceneries[0].activeSelf);
        Assert.Equal(12f, stage_manager.duracion_intro);

        // With FORZAR_3VIDAS and skirmish level 3 forced, god mode ends up off, lives become 5,
        // game type 0 and launch_counter 3. The preferences record P1level 2 and campaign value 2
        // for player 0.
        Fresh();
        FINAL_GAME_MANAGER.FORZAR_3VIDAS = true;
        stage = Stage();
        stage.GODMODE_ON = true;
        stage.CAMPAIGN_VUELTA_2 = true;
        stage.FORZAR_LEVEL_SKIRMISH = 3;
        Scene.Wake();
        Frame();
        Assert.False(stage_manager.god_mode);
        Assert.Equal(5, stage_manager.lives_n);
        Assert.Equal(0, launch_card.TYPE_of_GAME);
        Assert.Equal(3, launch_card.launch_counter);
        Assert.Equal(2, PlayerPrefs.GetInt("P1level"));
        Assert.Equal(2, PlayerPrefs.GetInt("P0campaign_started"));
    }

    [Fact]
    public void in_3D_mode_switches_to_the_plain_camera_and_moves_the_lives()
    {
        start_manager.VR_MODE = false;
        var cameras = Scene.Add<camera_NO_VR>();
        var novr = Scene.Add<enable_disable_NO_VR>();
        var input = Scene.Add<Game_Manager>();
        var progress = Scene.Add<Game_progress>();
        // Start-up copies these values to Game_Manager.Input_Type and to the LEVEL, WAVE and INPUT
        // preferences.
        input.input = 2;
        progress.Input = 4;
        progress.Level = 3;
        progress.Wave = 1;
        Scene.Fill();
        // The plain camera starts disabled so that 3D mode can be seen to enable it and disable
        // the stereo controller.
        var plain = cameras.CAM_NO_VR.AddComponent<Camera>();
        plain.enabled = false;
        var stereo = cameras.CAM_NO_VR.AddComponent<StereoController>();
        novr.enable_NO_VR[0].SetActive(false);
        Scene.Wake();
        Frame();
        Assert.True(plain.enabled);
        Assert.False(stereo.enabled);
        Assert.False(cameras.CAM_VR_left.activeSelf || cameras.CAM_VR_right.activeSelf);
        // camera_NO_VR has destroyed itself after its first frame.
        Assert.True(cameras == null);
        Assert.True(novr.enable_NO_VR[0].activeSelf);
        Assert.False(novr.disable_NO_VR[19].activeSelf);
        // The lives display moves to local (-0.9, 0.1, 0).
        Assert.Equal(new Vector3(-0.9f, 0.1f, 0), novr.lives_novr_to_left.transform.localPosition);
        Assert.Equal(2, Game_Manager.Input_Type);
        Assert.Equal(3, PlayerPrefs.GetInt("LEVEL"));
        Assert.Equal(1, PlayerPrefs.GetInt("WAVE"));
        Assert.Equal(4, PlayerPrefs.GetInt("INPUT"));
    }

    [Fact]
    public void a_seen_intro_is_skipped_when_the_option_is_on()
    {
        launch_card.launch_counter = 2;
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 1;
        // Intros are on and the key for player 1, launch 2 and wave 0 marks this intro seen.
        // Start-up therefore sets state 1 and the skip flag, shows the wave and stage objects, and
        // hides the intro with camera wave 0.
        PlayerPrefs.SetInt("intros_yes_no", 1);
        PlayerPrefs.SetInt("P1fase2wave0", 1);
        var stage = Stage();
        var intro = Scene.Add<Intro_COMPOG>();
        Scene.Fill();
        intro.stageone[0].SetActive(false);
        Scene.Wake();
        Frame();
        Assert.Equal(1, stage_manager.estado_static);
        Assert.True(stage_manager.salta_intros_static);
        Assert.True(stage.wave.gameObject.activeSelf);
        Assert.True(intro.stageone[0].activeSelf);
        Assert.False(intro.gameObject.activeSelf);
        Assert.Equal(0, intro.wave.GetInteger("Cam_wave"));

        Fresh();
        // In 3D mode these plain keys cause no skip, so state stays 0. The raptor test below uses
        // the 3d-suffixed keys.
        start_manager.VR_MODE = false;
        launch_card.launch_counter = 2;
        PlayerPrefs.SetInt("intros_yes_no", 1);
        PlayerPrefs.SetInt("P0fase2wave0", 1);
        Stage();
        Scene.Wake();
        Frame();
        Assert.False(stage_manager.salta_intros_static);
        Assert.Equal(0, stage_manager.estado_static);
    }

    [Fact]
    public void an_unseen_intro_plays_then_hands_over_3_s_before_its_end()
    {
        // With launch_counter 9 and player 2 there is no seen key, so the intro plays and start-up
        // writes P2fase2wave0 to mark it seen.
        launch_card.launch_counter = 9;
        main_menu_GAME_SETUP.PLAYER_ACTIVE = 2;
        PlayerPrefs.SetInt("CurrentPlayer", 2);
        PlayerPrefs.SetInt("P2level", 1);
        PlayerPrefs.SetInt("intros_yes_no", 1);
        var stage = Stage();
        var intro = Scene.Add<Intro_COMPOG>();
        var fadeOut = Scene.Add<Fadex_INTRO_OUT>();
        var fadeIn = Scene.Add<Fadex_INTRO_IN>();
        fadeOut.gameObject.AddComponent<SpriteRenderer>();
        fadeIn.gameObject.AddComponent<SpriteRenderer>();
        Scene.Fill();
        fadeOut.fadex_game_in.SetActive(false);
        stage.sprite_fadex[0] = fadeOut.gameObject;
        fadeOut.gameObject.SetActive(false);
        Scene.Wake();
        Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("P2fase2wave0"));
        Assert.Equal(0, stage_manager.estado_static);
        Assert.False(intro.stageone[0].activeSelf);
        Assert.True(intro.intro_compog[0].activeSelf);
        // The 10 s wave 0 intro hands over 3 s before its end. State is still 0 at 6.9 s and 1 at
        // 7.1 s, when the intro fade-out starts.
        Run(6.9f);
        Assert.Equal(0, stage_manager.estado_static);
        Run(0.2f);
        Assert.Equal(1, stage_manager.estado_static);
        Assert.True(fadeOut.gameObject.activeSelf);
        Assert.False(fadeIn.gameObject.activeSelf);
        // About 3 s later the stage objects replace the intro, the game fade-in starts and state
        // is 2, with the intro fade-out switched off.
        Run(3.2f);
        Assert.True(intro.stageone[0].activeSelf);
        Assert.False(intro.intro_compog[0].activeSelf);
        Assert.True(fadeOut.fadex_game_in.activeSelf);
        Assert.Equal(2, stage_manager.estado_static);
        Assert.False(fadeOut.gameObject.activeSelf);
    }

    [Fact]
    public void game_fades_raise_the_state_and_the_raptor_intro_is_skipped_on_wave_1()
    {
        start_manager.VR_MODE = false;
        launch_card.launch_counter = 3;
        PlayerPrefs.SetInt("intros_yes_no3d", 1);
        // The seen key joins player 0, launch 3, the 3d suffix and wave 1.
        PlayerPrefs.SetInt("P0fase3" + "3dwave1", 1);
        AudioListener.volume = 1f;
        var fadeOut = Scene.Add<Fadex_GAME_OUT>();
        var fadeIn = Scene.Add<Fadex_GAME_IN>();
        var raptors = Scene.Add<intro_RAPTORS>();
        fadeOut.gameObject.AddComponent<SpriteRenderer>();
        fadeIn.gameObject.AddComponent<SpriteRenderer>();
        Scene.Fill();
        raptors.fadex_in.SetActive(false);
        Scene.Wake();
        Frame();
        // The raptor intro is skipped on wave 1: its fade-in shows, camera wave 1 is set and its
        // own object switches off.
        Assert.True(raptors.fadex_in.activeSelf);
        Assert.Equal(1, raptors.wave.GetInteger("Cam_wave"));
        Assert.False(raptors.gameObject.activeSelf);
        // The game fade-out is half transparent after 1 s. By 6.1 s the fades have raised the
        // state to 1 and both have switched off.
        Run(1f);
        Assert.False(fadeIn.fadex_out.activeSelf);
        Assert.InRange(fadeOut.GetComponent<SpriteRenderer>().color.a, 0.45f, 0.55f);
        Run(5.1f);
        Assert.Equal(1, stage_manager.estado_static);
        Assert.False(fadeOut.gameObject.activeSelf);
        Assert.False(fadeIn.gameObject.activeSelf);
    }

    [Fact]
    public void enemies_appear_at_their_seconds_zone_after_zone()
    {
        var manager = Scene.Add<enemy_time_manager>();
        Scene.Fill();
        var all = manager.enemies.Concat(manager.enemies2).Concat(manager.enemies3).ToArray();
        foreach (var e in all) e.SetActive(false);
        // Each zone is cut to a few enemies with short times: zone 1 at 1 and 2 s, zone 2 at 2.5 s
        // and zone 3 at 0.5 s.
        manager.enemies = manager.enemies.Take(2).ToArray();
        manager.seconds = new[] { 1f, 2f };
        manager.enemies2 = manager.enemies2.Take(1).ToArray();
        manager.seconds2 = new[] { 2.5f };
        manager.enemies3 = manager.enemies3.Take(1).ToArray();
        manager.seconds3 = new[] { 0.5f };
        manager.dumycam.speed = 0;
        Scene.Wake();
        // Start-up sets the dummy camera speed from the 0 given here back to 1.
        Run(0.9f);
        Assert.Equal(1f, manager.dumycam.speed);
        Assert.False(manager.enemies[0].activeSelf);
        // Each enemy turns on once its second has passed. Zone 2's enemy is still off at 2.1 s and
        // on at 2.6 s, together with zone 3's.
        Run(0.2f);
        Assert.True(manager.enemies[0].activeSelf);
        Assert.False(manager.enemies[1].activeSelf);
        Run(1f);
        Assert.True(manager.enemies[1].activeSelf);
        Assert.False(manager.enemies2[0].activeSelf);
        Run(0.5f);
        Assert.True(manager.enemies2[0].activeSelf);
        Assert.True(manager.enemies3[0].activeSelf);
    }

    [Fact]
    public void fireballs_and_debris_are_cloned_and_the_predator_set_active()
    {
        // A fixed seed makes the random debris count repeatable, here 2 to 4 clones.
        Random.InitState(1);
        var fire = Scene.Add<fireball_instantiate>();
        var debris = Scene.Add<VOLCANO_debris>();
        var predator = Scene.Add<Predator_set_active>();
        var animator = predator.gameObject.AddComponent<Animator>();
        Scene.Fill();
        fire.fireball_insta.SetActive(false);
        debris.parabolic_debris.SetActive(false);
        debris.transform.position = new Vector3(1, 2, 3);
        Scene.Wake();
        Frame();
        // Predator_set_active sets the animator's active flag on its first frame.
        Assert.True(animator.GetBool("active"));
        // After 1.1 s there is one active fireball clone, and the debris clones sit at the
        // spawner's position.
        Run(1.1f);
        var balls = Engine.Objects.Where(g => g.name == "fireball_insta(Clone)").ToList();
        Assert.Single(balls);
        Assert.True(balls[0].activeSelf);
        var rocks = Engine.Objects.Where(g => g.name == "parabolic_debris(Clone)").ToList();
        Assert.InRange(rocks.Count, 2, 4);
        Assert.Equal(new Vector3(1, 2, 3), rocks[0].transform.position);
        // The fireball clone is gone by 13.1 s.
        Run(12f);
        Assert.True(balls[0] == null);
    }
}
