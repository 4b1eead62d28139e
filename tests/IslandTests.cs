/*
 * Checks that the island menu unlocks creatures and weapons from the stored player level, selects
 * through its Set methods, types creature names over time and resets a finished 3D campaign.
 * Island() builds each menu the same way: it adds the components Scene.Fill leaves out and
 * deactivates the piranha and igneous objects, so the tests can see which ones the menu turns back
 * on. Each test writes PlayerPrefs first, because the menu reads them when it wakes. The last test
 * drives the rotating island, the stego swap and the menu dilopho spit.
 */
using UnityEngine;
using Xunit;

public class IslandTests : Play
{
    static targets_menu_island Island()
    {
        // Scene.Fill must run after the AudioSource is added and before the Text components are
        // attached to the filled child objects, because those children only exist once Fill has
        // run.
        var island = Scene.Add<targets_menu_island>();
        island.gameObject.AddComponent<AudioSource>();
        Scene.Fill();
        island.texto_cuerpo.AddComponent<UnityEngine.UI.Text>();
        island.texto_cabeza.AddComponent<UnityEngine.UI.Text>();
        // Both start off, so each test can tell which of the two objects the menu activates for
        // the current level.
        island.piranha.SetActive(false);
        island.igneous.SetActive(false);
        Scene.Wake();
        Frame();
        return island;
    }

    [Fact]
    public void level_two_unlocks_up_to_the_spinosaurus_and_types_its_name()
    {
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        PlayerPrefs.SetInt("P1level", 2);
        var island = Island();
        Assert.True(island.piranha.activeSelf);
        Assert.False(island.igneous.activeSelf);
        // At level 2, button 5 is the selected creature, so it is not interactable. Button 4 is
        // unlocked and free to pick, and button 6 is locked and hidden. The weapons follow the
        // same pattern: slot 2 is shown but selected, and slot 3 is hidden.
        Assert.True(island.BUTTONS_DINO[4].interactable);
        Assert.False(island.BUTTONS_DINO[5].interactable);
        Assert.True(island.BUTTONS_SEL[5].gameObject.activeSelf);
        Assert.False(island.BUTTONS_DINO[6].gameObject.activeSelf);
        Assert.True(island.BUTTONS_WEAPONS[2].gameObject.activeSelf);
        Assert.False(island.BUTTONS_WEAPONS[2].interactable);
        Assert.False(island.BUTTONS_WEAPONS[3].gameObject.activeSelf);
        Assert.Equal("MSBX PRO", island.weapon_name.text);
        // The name is typed in over time, so it is only complete after 1.5 seconds of frames.
        Run(1.5f);
        Assert.Equal("SPINOSAURUS", island.DINO_name.text);
        Assert.Equal("3X", island.texto_fuerza.text);

        // Picking another creature disables that creature's button (0) and enables the one that
        // was selected before (5).
        island.SetCompsog();
        Assert.Equal("70 cm", island.texto_altura.text);
        Assert.False(island.BUTTONS_DINO[0].interactable);
        Assert.True(island.BUTTONS_DINO[5].interactable);
        island.SetSPAS();
        Assert.Equal("SPAC-D2", island.weapon_name.text);
        Assert.True(island.BUTTONS_WEAPONS[2].interactable);
        Run(1.5f);
        Assert.Equal("COMPSOGNATHUS", island.DINO_name.text);
    }

    [Fact]
    public void another_dino_after_the_stego_hides_the_stego_markers()
    {
        PlayerPrefs.SetInt("CurrentPlayer", 1);
        PlayerPrefs.SetInt("P1level", 3);
        var island = Island();
        island.SetStego();
        // The head is forced on here, so the next assertion proves that SetTrike hides both stego
        // markers even when both are showing.
        island.STEGO_HEAD.SetActive(true);
        island.SetTrike();
        Assert.False(island.STEGO_BODY.activeSelf || island.STEGO_HEAD.activeSelf);
        Assert.True(island.TRIKE_BODY.activeSelf);
    }

    [Fact]
    public void in_3D_finished_campaign_at_level_5_starts_again_from_0()
    {
        start_manager.VR_MODE = false;
        PlayerPrefs.SetInt("CurrentPlayer3d", 2);
        // Level 5 combined with campaign_started3d 2 counts as a finished 3D campaign. P2level is
        // a VR key that 3D mode is expected to ignore.
        PlayerPrefs.SetInt("P2level3d", 5);
        PlayerPrefs.SetInt("P2campaign_started3d", 2);
        PlayerPrefs.SetInt("P2level", 4);
        var island = Island();
        Assert.Equal(0, PlayerPrefs.GetInt("P2level3d"));
        Assert.False(island.piranha.activeSelf);
        Assert.Equal("SPAC-D2", island.weapon_name.text);
        Assert.False(island.BUTTONS_DINO[0].interactable);

        // Fresh switches back to VR mode and clears the prefs. CurrentPlayer is left unset, so the
        // menu reads the P0 keys, and level 5 is kept because no finished campaign is stored.
        Fresh();
        PlayerPrefs.SetInt("P0level", 5);
        island = Island();
        Assert.Equal(5, PlayerPrefs.GetInt("P0level"));
        Assert.True(island.barrel.activeSelf);
        Assert.Equal("M4A2 MGUN", island.weapon_name.text);
        Assert.True(island.REX_properties.activeSelf);
    }

    [Fact]
    public void island_follows_the_head_and_the_menu_dilopho_spits()
    {
        var rotate = Scene.Add<Rotate_Island>();
        var stego = Scene.Add<inplacevsroot>();
        var dilo = Scene.Add<events_DILOPHO_compog>();
        Scene.Fill();
        // Both stego objects start inactive, so the NotEqual below proves that exactly one of them
        // was switched on.
        stego.stego_INPLACE.SetActive(false);
        stego.stego_ROOT.SetActive(false);
        dilo.spit_particles.AddComponent<ParticleSystem>();
        Scene.Wake();
        rotate.Card_head.transform.rotation = Quaternion.Euler(0, 30, 0);
        Frame();
        Assert.NotEqual(stego.stego_INPLACE.activeSelf, stego.stego_ROOT.activeSelf);
        // The y used here is the quaternion's y component, not an angle. For Euler(0,30,0), y is
        // sin 15°, about 0.2588, so the expected island rotation is about Euler(2.01, -7.76, 0).
        // The printed strings are compared, so float noise below their rounding does not fail the
        // test.
        float y = rotate.Card_head.transform.rotation.y;
        Assert.Equal(Quaternion.Euler(y * y * 30, -y * 30, 0).ToString(), rotate.transform.rotation.ToString());

        int objects = Engine.Objects.Count;
        // Without the attack_frill flag, SpitMenu spawns nothing. With the flag set, it adds one
        // object, and that object is gone within 5.1 seconds.
        dilo.SendMessage("SpitMenu");
        Assert.Equal(objects, Engine.Objects.Count);
        dilo.dilopho.SetBool("attack_frill", true);
        dilo.SendMessage("SpitMenu");
        Assert.Equal(objects + 1, Engine.Objects.Count);
        Run(5.1f);
        Assert.Equal(objects, Engine.Objects.Count);
    }
}
