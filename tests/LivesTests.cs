/*
 * Checks that contact with a creature costs a life, that the last life triggers game over and a
 * return to the main menu, and that the score and blood corners react to game over. Stage() adds
 * the stage manager with two intro durations and skipping switched on. Lives and game over live in
 * statics on stage_manager, so the tests set them directly and read them back.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LivesTests : Play
{
    static stage_manager Stage()
    {
        var stage = Scene.Add<stage_manager>();
        stage.duracion_intros = new List<float> { 10f, 10f };
        stage.salta_intros = true;
        return stage;
    }

    [Fact]
    public void each_contact_takes_a_life_and_the_last_ends_the_game()
    {
        stage_manager.lives_n = 2;
        // The stage must be added before the creatures, so that its lives UI exists when the first
        // contact removes a life.
        var stage = Stage();
        Scene.Add<blood_corner_on>();
        var creature = Scene.Add<Target_Near>();
        Scene.Wake();
        Frame();
        Assert.True(stage.lives_ui[1].activeSelf);
        // Moving the lookat point onto the creature puts it in contact range. Two frames are
        // needed before the life count drops from 2 to 1.
        creature.lookat.transform.position = creature.transform.position;
        Frame(); Frame();
        Assert.Equal(1, stage_manager.lives_n);
        Assert.False(stage.lives_ui[1].activeSelf);
        Assert.False(stage.lives_ui_left[1].activeSelf);
        Assert.False(stage_manager.GAMEOVER_ON);

        var second = Scene.Add<Target_Near>();
        // The second creature shares the same lookat point, so it is already in contact when it
        // wakes and takes the last life.
        second.lookat = creature.lookat;
        Scene.Wake();
        Frame(); Frame();
        Assert.Equal(0, stage_manager.lives_n);
        Assert.True(stage_manager.GAMEOVER_ON);
        Run(2.1f);
        Assert.Equal("MAIN_MENU_VR", Loaded);
        // After game over, the main menu loads within 2.1 seconds, and lives_n is back at 5.
        Assert.Equal(5, stage_manager.lives_n);
    }

    [Fact]
    public void game_over_fades_the_score_out_without_a_next_wave_and_blood_fades_faster_below_zero()
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        var rig = Scene.Add<player_run_walk>();
        rig.gameObject.AddComponent<Animator>();
        var corners = Scene.Add<blood_corners>();
        var sprite = corners.gameObject.AddComponent<SpriteRenderer>();
        Scene.Fill();
        rig.score_GO.AddComponent<Animator>();
        Scene.Wake();
        Run(0.1f);
        stage_manager.GAMEOVER_ON = true;
        // During game over, show_score hides the score. The test reactivates it to check the timed
        // hide that follows: the score is still on at 5.9 seconds and off by 6.1 seconds.
        rig.SendMessage("show_score");
        Assert.False(rig.score_GO.activeSelf);
        rig.score_GO.SetActive(true);
        Run(5.9f);
        Assert.True(rig.score_GO.activeSelf);
        Run(0.2f);
        Assert.False(rig.score_GO.activeSelf);
        Assert.False(stage_manager.wave_up);
        Assert.False(corners.gameObject.activeSelf);

        // With lives below zero, the blood corners fade faster. After 0.2 seconds their alpha is
        // expected to be between 0.18 and 0.22.
        stage_manager.lives_n = -1;
        corners.gameObject.SetActive(true);
        Run(0.2f);
        Assert.InRange(sprite.color.a, 0.18f, 0.22f);
    }
}
