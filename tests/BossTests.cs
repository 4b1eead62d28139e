/*
 * Drives the boss fight from start to finish. REX_Fighting_Manager, paired with a player_run_walk
 * rig, is taken through each boss by tapping past the score and raising the static
 * REX_Fighting_Manager.rexdie flag, and estado_REX, the Rex_wave animator integer and player 1's
 * campaign key are checked along the way. A second test checks two things: coming close to the
 * boss's look-at target turns on blood and shakes the camera, and the four fade components switch
 * themselves off. Static fields and PlayerPrefs are set before the components are added, and
 * object adjustments are made between Scene.Fill and Scene.Wake.
 */
using UnityEngine;
using Xunit;

public class BossTests : Play
{
    [Fact]
    public void boss_fight_steps_through_each_boss_to_the_campaign_end()
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        PlayerPrefs.SetInt("P1level", 4);
        launch_card.TYPE_of_GAME = 1;
        stage_manager.wave_n = 1;
        var rig = Scene.Add<player_run_walk>();
        var cam = rig.gameObject.AddComponent<Animator>();
        var fight = Scene.Add<REX_Fighting_Manager>();
        Scene.Fill();
        rig.score_GO.AddComponent<Animator>();
        rig.REX_FINAL.SetActive(false);
        // The Animator added to the rig itself serves as the fight's dummy camera, so Rex_wave and
        // the slowed speed are read from cam below.
        fight.dummy_cam = cam;
        foreach (var g in fight.rexes) g.SetActive(false);
        foreach (var g in fight.faders_rex) g.SetActive(false);
        Scene.Wake();
        Frame();
        Assert.True(fight.rexes[0].activeSelf && fight.rex_enemy_managers[0].activeSelf);

        rig.SendMessage("show_score");
        Tap();
        Assert.True(rig.REX_FINAL.activeSelf);
        Assert.False(rig.REX_previo_FINAL.activeSelf);
        Assert.Equal(1, fight.estado_REX);
        Assert.True(rig.gun_anim.GetBool("down"));
        Assert.Equal(0f, fight.stop_rex_anim[0].speed);
        // Read before the boss change, so the check after Run can require exactly one more
        // recenter.
        int recentered = Cardboard.SDK.recentered;
        Run(4.1f);
        Assert.False(fight.M1_GUN_down.GetBool("down"));
        Assert.Equal(1, cam.GetInteger("Rex_wave"));
        Assert.False(fight.rexes[0].activeSelf);
        Assert.True(fight.rexes[1].activeSelf && fight.rex_enemy_managers[1].activeSelf);
        Assert.False(fight.rex_enemy_managers[0].activeSelf);
        Assert.Equal(recentered + 1, Cardboard.SDK.recentered);
        Run(1f);
        Assert.True(fight.faders_rex[0].activeSelf);

        // Bosses 2 and 3 follow the same step: raising rexdie and running just over 4 seconds
        // brings up rexes[boss] and sets Rex_wave to boss.
        for (int boss = 2; boss <= 3; boss++)
        {
            REX_Fighting_Manager.rexdie = true;
            Run(4.1f);
            Assert.True(fight.rexes[boss].activeSelf);
            Assert.Equal(boss, cam.GetInteger("Rex_wave"));
        }
        // Once the last boss is dead, one frame is enough to reach state 4, with no further boss
        // change.
        REX_Fighting_Manager.rexdie = true;
        Frame();
        Assert.Equal(4, fight.estado_REX);
        Run(1.5f);
        Assert.False(fight.rex_enemy_managers[3].activeSelf);
        Assert.True(cam.speed < 1f);
        Assert.False(rig.score_GO.activeSelf);
        Run(1.6f);
        Assert.True(rig.score_GO.activeSelf);
        Assert.True(fight.ya_rex_fin_counter);

        // A tap at the final score moves to state 5, and about 2 seconds later player 1's campaign
        // key reads 2, the ended value.
        Tap();
        Assert.Equal(5, fight.estado_REX);
        Assert.True(fight.faders_rex_out[4].activeSelf);
        Run(2.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("P1campaign_started"));
        Assert.True(fight.faders_rex[4].activeSelf);
        Assert.Equal(4, cam.GetInteger("Rex_wave"));
    }

    [Fact]
    public void boss_contact_shakes_the_camera_and_the_boss_fades_time_out()
    {
        stage_manager.lives_n = 2;
        var near = Scene.Add<target_NEAR_REX>();
        var fadeIn = Scene.Add<Fadex_REX_IN>();
        var fadeOut = Scene.Add<Fadex_REX_OUT>();
        var finalIn = Scene.Add<fadex_REX_final_IN>();
        var finalOut = Scene.Add<fadex_REX_final_OUT>();
        foreach (var m in new MonoBehaviour[] { fadeIn, fadeOut, finalIn, finalOut }) m.gameObject.AddComponent<SpriteRenderer>();
        Scene.Fill();
        // At z 50 the target is too far away for contact; moving it to z 2 a few lines down turns
        // the blood and blood corners on in one frame.
        near.lookat.transform.position = new Vector3(0, 0, 50);
        near.blood.SetActive(false);
        finalIn.music_on.SetActive(false);
        AudioListener.volume = 0.5f;
        Scene.Wake();
        Frame();
        Assert.False(near.blood.activeSelf);
        Assert.True(finalIn.music_on.activeSelf);
        Assert.False(finalIn.music_off.activeSelf);
        near.lookat.transform.position = new Vector3(0, 0, 2);
        Frame();
        Assert.True(near.blood.activeSelf && near.blood_corners.activeSelf);
        Assert.True(blood_corner_on.player_been_hit);
        // Cleared by hand so that later checks can see whether continued contact raises it again:
        // it stays off after 1 second and is back on after 1.1 seconds more.
        blood_corner_on.player_been_hit = false;
        Frame();
        Assert.Equal(2.2f, near.cam_animator.GetFloat("freq"));
        Run(1f);
        Assert.Equal(0.7f, near.cam_animator.GetFloat("freq"));
        Assert.False(blood_corner_on.player_been_hit);
        Run(1.1f);
        Assert.True(blood_corner_on.player_been_hit);

        // At this point, about 3.1 seconds in, the fades are still on; one more second turns the
        // first three off, while finalOut stays active.
        Assert.True(fadeIn.gameObject.activeSelf && fadeOut.gameObject.activeSelf && finalIn.gameObject.activeSelf);
        Run(1f);
        Assert.False(fadeIn.gameObject.activeSelf || fadeOut.gameObject.activeSelf || finalIn.gameObject.activeSelf);
        Assert.InRange(finalOut.GetComponent<SpriteRenderer>().color.a, 3.4f, 3.6f);
        Assert.True(finalOut.gameObject.activeSelf);
    }
}
