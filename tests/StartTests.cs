/*
 * Tests the start screen built by start_manager. They cover when the consent window and the mode
 * buttons appear, the default or saved fire bindings, language picked from LANG, and the path from
 * a mode choice to MAIN_MENU_VR. They also cover the offline message, quitting on deny, and the
 * first-run defaults that FINAL_GAME_MANAGER writes. Each test sets PlayerPrefs and the scene
 * before Wake, advances simulated time with Run or Frame, then asserts on objects, prefs and the
 * loaded scene name.
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void consent_mode_and_fire_start_the_main_menu()
    {
        var start = Scene.Add<start_manager>();
        Scene.Fill();
        // Both objects are switched off before Wake, so the later asserts show that the start
        // screen itself turns them on.
        start.GDPR_window.SetActive(false);
        start.buttonvrmode.SetActive(false);
        Scene.Wake();
        // With no saved consent, the window must still be hidden at 2.9 s and shown by 3.1 s,
        // which pins its appearance to that 0.2 s gap.
        Run(2.9f);
        Assert.False(start.GDPR_window.activeSelf);
        Run(0.2f);
        Assert.True(start.GDPR_window.activeSelf);
        // Nothing was saved beforehand, so these values are the first-run defaults written during
        // startup.
        Assert.Equal("J1_B0", PlayerPrefs.GetString("GAMEPAD_fire"));
        Assert.Equal("Joystick1Button2", PlayerPrefs.GetString("KEY_fire"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentPlayer3d"));
        Assert.False(start.buttonvrmode.activeSelf);
        // Accepting consent must reveal the mode buttons within a single frame.
        start.grpr_accept();
        Frame();
        Assert.True(start.buttonvrmode.activeSelf);
        // VR mode shows exactly one ad within 6 s; a click about 4 s later then leads to
        // MAIN_MENU_VR within 2 s.
        start.modoVR();
        Run(6f);
        Assert.Equal(1, GoogleMobileAd.shown);
        Run(4f);
        Input.Press("Mouse 0");
        Run(2f);
        Assert.Equal("MAIN_MENU_VR", Loaded);
    }

    [Fact]
    public void offline_and_not_bought_stays_on_the_connection_message()
    {
        // Offline with consent already saved: after choosing 3D and clicking, the connection
        // message stays visible in red and no scene loads.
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

    [Fact]
    public void saved_consent_in_spanish_shows_the_modes_at_2_3_s_and_opens_spanish_pages()
    {
        PlayerPrefs.SetInt("GDPR", 1);
        PlayerPrefs.SetString("GAMEPAD_fire", "J1_B1");
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button5");
        PlayerPrefs.SetInt("CurrentPlayer", 3);
        // LANG is restored in finally, so a failing assert cannot leak Spanish into later tests.
        Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
        try
        {
            var start = Scene.Add<start_manager>();
            Scene.Fill();
            start.buttonvrmode.SetActive(false);
            Scene.Wake();
            // With consent already saved, the mode buttons appear between 2.2 and 2.4 s, earlier
            // than the consent window in the first test.
            Run(2.2f);
            Assert.False(start.buttonvrmode.activeSelf);
            Run(0.2f);
            Assert.True(start.buttonvrmode.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("Language"));
            Assert.Equal("MODO 3D", start.modo3D_text.text);
            Assert.Equal("POR  FAVOR, TOMA  ASIENTO", start.start_text[0].text);
            // Saved player and binding values survive startup and are not replaced by defaults.
            Assert.Equal(3, PlayerPrefs.GetInt("CurrentPlayer"));
            Assert.Equal("J1_B1", PlayerPrefs.GetString("GAMEPAD_fire"));
            start.read_privacy();
            start.read_end_user();
            // The privacy page and the end-user page open in call order, and both use the Spanish
            // path.
            Assert.Contains("/es/", Application.opened[0]);
            Assert.Contains("/es/", Application.opened[1]);
            // 3D mode loads the menu between 1.1 and 1.3 s after the choice, with no click, and
            // leaves VR_MODE false.
            start.modo3D();
            Run(1.1f);
            Assert.Null(Loaded);
            Run(0.2f);
            Assert.Equal("MAIN_MENU_VR", Loaded);
            Assert.False(start_manager.VR_MODE);
        }
        finally { Environment.SetEnvironmentVariable("LANG", null); }
    }

    [Fact]
    public void deny_quits_and_first_run_defaults_come_from_FINAL_GAME_MANAGER_too()
    {
        var start = Scene.Add<start_manager>();
        Scene.Wake();
        Frame();
        start.read_privacy();
        // Without LANG the pages fall back to the English path.
        Assert.Contains("/en/", Application.opened[0]);
        start.grpr_deny();
        Assert.True(Application.quit);

        Fresh();
        PlayerPrefs.SetInt("Language", 1);
        PlayerPrefs.SetString("GAMEPAD_fire", "");
        var manager = Scene.Add<FINAL_GAME_MANAGER>();
        manager.Fuerza_INTROS = true;
        Scene.Wake();
        // An empty saved binding is replaced with J1_B0, its id is stored as 17, the saved
        // Language is reset to 0, and the static FORZAR_INTROS mirrors Fuerza_INTROS.
        Assert.Equal("J1_B0", PlayerPrefs.GetString("GAMEPAD_fire"));
        Assert.Equal(17, PlayerPrefs.GetInt("GAMEPAD_fire_id"));
        Assert.Equal("Joystick1Button2", PlayerPrefs.GetString("KEY_fire"));
        Assert.Equal(0, PlayerPrefs.GetInt("Language"));
        Assert.Equal(0, FINAL_GAME_MANAGER.Forzar_LANGUAGE);
        Assert.True(FINAL_GAME_MANAGER.FORZAR_INTROS);
    }
}
