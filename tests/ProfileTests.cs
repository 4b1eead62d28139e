/*
 * Checks name entry through the on-screen keyboard and the keyboard inputs' append, delete and
 * length cap. The keyboards read the pressed key from the name of the selected UI object, so Key()
 * selects a new GameObject named after the key before each input call. Player profiles keep
 * separate VR and 3D keys, and the tests check that each mode writes only its own keys.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ProfileTests : Play
{
    static void Key(string name) { EventSystem.current.SetSelectedGameObject(new GameObject(name)); }

    [Fact]
    public void player_two_renamed_with_the_keyboard()
    {
        PlayerPrefs.SetString("P2name", "VR PLAYER 2");
        var players = Scene.Add<PLAYERS_manager>();
        Scene.Fill();
        players.keyboard.SetActive(false);
        Scene.Wake();
        Frame();
        // Jug2 stores player 2 under CurrentPlayer and in PLAYER_ACTIVE, and shows that player's
        // saved name.
        players.Jug2();
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentPlayer"));
        Assert.Equal(2, main_menu_GAME_SETUP.PLAYER_ACTIVE);
        Assert.Equal("VR PLAYER 2", players.PLAYER_ACTIVE_name.text);
        players.input_P2.text = players.PLAYER_ACTIVE_name.text;
        players.InputText_on();
        Assert.True(players.keyboard.activeSelf);
        // The first letter replaces the old name, so "B" is left after one key. The input-off
        // button is locked while editing and unlocked again after input_ok.
        Key("Key_B");
        players.input_letter();
        Assert.Equal("B", players.input_P2.text);
        Assert.False(players.P2_input_off.interactable);
        Key("Key_O");
        players.input_letter();
        players.input_ok();
        Assert.Equal("BO", PlayerPrefs.GetString("P2name"));
        Assert.Equal("BO", players.PLAYER_ACTIVE_name.text);
        Assert.True(players.P2_input_off.interactable);

        Key("Key_Z");
        // Ten presses stop at 8 letters, so the name is capped at eight characters. Cancel
        // restores the last saved name without saving anything.
        for (int i = 0; i < 10; i++) players.input_letter();
        Assert.Equal("ZZZZZZZZ", players.input_P2.text);
        players.input_cancel();
        Assert.Equal("BO", players.input_P2.text);
        Assert.Equal("BO", PlayerPrefs.GetString("P2name"));
        Assert.Equal("", PlayerPrefs.GetString("P2name3d"));
    }

    [Fact]
    public void in_3D_profiles_use_the_3d_keys()
    {
        start_manager.VR_MODE = false;
        PlayerPrefs.SetString("P3name3d", "ANA");
        var players = Scene.Add<PLAYERS_manager>();
        Scene.Wake();
        Frame();
        players.Jug3();
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentPlayer3d"));
        // In 3D, Jug3 writes only CurrentPlayer3d and leaves the VR key at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentPlayer"));
        Assert.Equal("ANA", players.PLAYER_ACTIVE_name.text);
        Key("Key_X");
        players.input_letter();
        players.input_ok();
        Assert.Equal("X", PlayerPrefs.GetString("P3name3d"));
    }

    [Fact]
    public void keyboards_append_delete_and_cap_at_32()
    {
        var email = Scene.Add<input_email>();
        var vr = Scene.Add<VR_keyboard_input>();
        Scene.Fill();
        vr.email_text = new GameObject("vr_text").AddComponent<UnityEngine.UI.Text>();
        Scene.Wake();
        Key("Key_A");
        email.input_lettere();
        vr.input_lettere();
        Assert.Equal("A", email.email_text.text);
        Assert.Equal("A", vr.email_text.text);
        Key("Key_¿");
        // This key deletes the last character. The second press on an empty text keeps it empty.
        email.input_lettere();
        email.input_lettere();
        Assert.Equal("", email.email_text.text);
        Key("Key_@");
        // Forty presses on each keyboard stop at 32 characters, and the last accepted character is
        // still appended.
        for (int i = 0; i < 40; i++) { email.input_lettere(); vr.input_lettere(); }
        Assert.Equal(32, email.email_text.text.Length);
        Assert.Equal(32, vr.email_text.text.Length);
        Assert.EndsWith("@", vr.email_text.text);
    }
}
