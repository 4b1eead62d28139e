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
    public void J21_each_contact_takes_a_life_and_the_last_ends_the_game()
    {
        stage_manager.lives_n = 2;
        var stage = Stage();
        Scene.Add<blood_corner_on>();
        var creature = Scene.Add<Target_Near>();
        Scene.Wake();
        Frame();
        Assert.True(stage.lives_ui[1].activeSelf);
        creature.lookat.transform.position = creature.transform.position;
        Frame(); Frame();
        Assert.Equal(1, stage_manager.lives_n);
        Assert.False(stage.lives_ui[1].activeSelf);
        Assert.False(stage.lives_ui_left[1].activeSelf);
        Assert.False(stage_manager.GAMEOVER_ON);

        var second = Scene.Add<Target_Near>();
        second.lookat = creature.lookat;
        Scene.Wake();
        Frame(); Frame();
        Assert.Equal(0, stage_manager.lives_n);
        Assert.True(stage_manager.GAMEOVER_ON);
        Run(2.1f);
        Assert.Equal("MAIN_MENU_VR", Loaded);
        Assert.Equal(5, stage_manager.lives_n);
    }
}
