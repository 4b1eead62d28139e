using System;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void J1_consent_mode_and_fire_start_the_main_menu()
    {
        var start = Scene.Add<start_manager>();
        Scene.Fill();
        start.GDPR_window.SetActive(false);
        start.buttonvrmode.SetActive(false);
        Scene.Wake();
        Run(2.9f);
        Assert.False(start.GDPR_window.activeSelf);
        Run(0.2f);
        Assert.True(start.GDPR_window.activeSelf);
        Assert.Equal("J1_B0", PlayerPrefs.GetString("GAMEPAD_fire"));
        Assert.Equal("Joystick1Button2", PlayerPrefs.GetString("KEY_fire"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentPlayer3d"));
        Assert.False(start.buttonvrmode.activeSelf);
        start.grpr_accept();
        Frame();
        Assert.True(start.buttonvrmode.activeSelf);
        start.modoVR();
        Run(6f);
        Assert.Equal(1, GoogleMobileAd.shown);
        Run(4f);
        Input.Press("Mouse 0");
        Run(2f);
        Assert.Equal("MAIN_MENU_VR", Loaded);
    }

    [Fact]
    public void J1_offline_and_not_bought_stays_on_the_connection_message()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        PlayerPrefs.SetInt("GDPR", 1);
        var start = Scene.Add<start_manager>();
        Scene.Wake();
        Run(3f);
        start.modo3D();
        Input.Press("Mouse 0");
        Run(5f);
        Assert.True(start.internet_ready.gameObject.activeSelf);
        Assert.Equal(Color.red, start.internet_ready.color);
        Assert.Null(Loaded);
    }
}
