using UnityEngine;
using Xunit;

public class WeaponTests : Play
{
    [Fact]
    public void J18_automatic_rifle_fires_on_the_saved_axis_or_J1_B2()
    {
        PlayerPrefs.SetString("GAMEPAD_fire", "J1_B5");
        Scene.Add<weapon_MSBS_automatic>();
        Scene.Wake();
        Frame();
        Input.Press("J1_B5");
        Frame();
        Assert.Equal(1, weapon_MSBS_automatic.has_shot_sbs);

        Fresh();
        Scene.Add<weapon_MSBS_automatic>();
        Scene.Wake();
        Frame();
        Input.Press("J1_B2");
        Frame();
        Assert.Equal(1, weapon_MSBS_automatic.has_shot_sbs);
    }

    [Fact]
    public void J19_assault_rifle_fires_while_the_on_screen_button_is_held()
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        var rifle = Scene.Add<weapon_anim>();
        rifle.gameObject.AddComponent<AudioSource>();
        Scene.Wake();
        Frame();
        Input.Press("Mouse 0");
        Frame();
        Assert.True(rifle.m1.GetBool("firem1"));
        Assert.True(rifle.muzzle.activeSelf);
        Assert.Equal(1, weapon_anim.has_shot_sbs);
    }
}
