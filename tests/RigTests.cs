/*
 * Drives the player rig with messages, timed runs and simulated input, then checks animator
 * parameters, object activity and the loaded scene name. Rig builds the player_run_walk setup that
 * three tests share. The last test calls Fresh before building a second rig, so each half starts
 * from a new scene.
 */
using UnityEngine;
using Xunit;

public class RigTests : Play
{
    static player_run_walk Rig()
    {
        // The fire bindings are written before the rig is added and woken, so they are in place
        // when its start-up code runs.
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        PlayerPrefs.SetString("GAMEPAD_fire", "J1_B0");
        var rig = Scene.Add<player_run_walk>();
        rig.gameObject.AddComponent<Animator>();
        Scene.Fill();
        // Components are added between Scene.Fill and Scene.Wake. score_GO and the other
        // referenced objects are used only after Fill, and they need their Animator and inactive
        // state before anything wakes.
        rig.score_GO.AddComponent<Animator>();
        rig.fadex.gameObject.SetActive(false);
        rig.demo_GO.SetActive(false);
        rig.appear_weapon.SetActive(false);
        Scene.Wake();
        // One frame lets start-up run before any message is sent.
        Frame();
        return rig;
    }

    [Fact]
    public void animation_events_drive_the_gun_and_the_camera_sway()
    {
        var rig = Rig();
        var cam = rig.GetComponent<Animator>();
        Run(0.1f);
        Assert.False(rig.score_GO.activeSelf);
        rig.SendMessage("run");
        Assert.True(rig.gun_anim.GetBool("running"));
        // run sets the camera sway frequency to 1 and jump sets it to 0.7.
        Assert.Equal(1f, cam.GetFloat("freq"));
        rig.SendMessage("jump");
        Assert.True(rig.gun_anim.GetBool("jump"));
        Assert.Equal(0.7f, cam.GetFloat("freq"));
        rig.SendMessage("jump_false");
        Assert.False(rig.gun_anim.GetBool("jump"));
        rig.SendMessage("run");
        // walk sent after run clears running and brings the frequency back to 0.7.
        rig.SendMessage("walk");
        Assert.False(rig.gun_anim.GetBool("running"));
        Assert.Equal(0.7f, cam.GetFloat("freq"));

        rig.SendMessage("hide_GUN");
        Assert.True(rig.gun_anim.GetBool("down"));
        Assert.False(rig.minitarget.activeSelf);
        Run(1f);
        // Once the gun is lowered, the frequency decays from 0.7 to about 0.5 after one second and
        // to about 0.09 after six.
        Assert.InRange(cam.GetFloat("freq"), 0.49f, 0.51f);
        Run(5f);
        Assert.InRange(cam.GetFloat("freq"), 0.08f, 0.1f);

        // With TYPE_of_GAME at 1 the weapon shows and hides on its events. show_demo_message
        // leaves demo_GO hidden here because DEMO is not set to 3, unlike in the last test.
        launch_card.TYPE_of_GAME = 1;
        rig.SendMessage("AppearWeapon");
        Assert.True(rig.appear_weapon.activeSelf);
        rig.SendMessage("DissapearWeapon");
        Assert.False(rig.appear_weapon.activeSelf);
        rig.SendMessage("show_demo_message");
        Assert.False(rig.demo_GO.activeSelf);
    }

    [Fact]
    public void skirmish_weapon_event_slows_the_camera_into_the_score()
    {
        var rig = Rig();
        var cam = rig.GetComponent<Animator>();
        // Here AppearWeapon leaves appear_weapon off and slows the camera animator instead. Its
        // speed is about 0.5 at 0.5 s and 0 by 1.1 s, when the score panel appears.
        rig.SendMessage("AppearWeapon");
        Assert.False(rig.appear_weapon.activeSelf);
        Run(0.5f);
        Assert.InRange(cam.speed, 0.45f, 0.55f);
        Assert.False(rig.score_GO.activeSelf);
        Run(0.6f);
        Assert.True(rig.score_GO.activeSelf);
        Assert.Equal(0f, cam.speed);
    }

    [Fact]
    public void player_walks_ahead_and_tracking_settles()
    {
        var walker = Scene.Add<player_walk>();
        var tracking = Scene.Add<Wait_tracking_CARD>();
        Scene.Wake();
        walker.transform.position = new Vector3(0, 3, 0);
        Frame();
        // The walker first covers about 2 units per second. While space is held it covers about
        // 10, taking z from 2 to 12 in the next second.
        Run(1f);
        Assert.InRange(walker.transform.position.z, 1.95f, 2.05f);
        Assert.Equal(3f, walker.transform.position.y);
        Input.Press("space");
        Run(1f);
        Assert.InRange(walker.transform.position.z, 11.9f, 12.1f);
        // Pitching the head to -90 degrees lifts the walker from y 3 to 4, with track_slow left at
        // 1 and track_rot false.
        walker.head.transform.rotation = Quaternion.Euler(-90, 0, 0);
        Run(1f);
        Assert.Equal(4f, walker.transform.position.y);
        Assert.Equal(1f, Wait_tracking_CARD.track_slow);
        Assert.False(Wait_tracking_CARD.track_rot);
        // Turning tracking off and on resets track_slow_public to 10.
        tracking.gameObject.SetActive(false);
        tracking.gameObject.SetActive(true);
        Assert.Equal(10f, tracking.track_slow_public);
    }

    [Fact]
    public void holding_fire_three_seconds_shows_the_bar_and_leaves()
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        var exit = Scene.Add<exit_cardboard>();
        var hint = Scene.Add<card_exit_hold>();
        Scene.Fill();
        exit.exit_box.SetActive(false);
        Scene.Wake();
        // After 2.9 s of holding, the box is still hidden and the bar is at its 0.001 start scale.
        // By 3.4 s both show and the bar has begun to grow.
        Input.Press("Mouse 0");
        Run(2.9f);
        Assert.False(exit.exit_box.activeSelf);
        Assert.Equal(0.001f, exit.exit_bar.transform.localScale.x);
        Run(0.5f);
        Assert.True(exit.exit_box.activeSelf && exit.exit_bar.activeSelf);
        Assert.InRange(exit.exit_bar.transform.localScale.x, 0.02f, 0.1f);
        Assert.True(hint.gameObject.activeSelf);
        // Releasing hides the box and bar again, so the hold must be continuous.
        Input.Release("Mouse 0");
        Frame();
        Assert.False(exit.exit_box.activeSelf || exit.exit_bar.activeSelf);
        // Joystick1Button2 is the stored KEY_fire binding, so holding it counts too. The menu has
        // not loaded at 4.5 s but has at 6 s, with the bar scaled above 0.84.
        Input.Press("Joystick1Button2");
        Run(4.5f);
        Assert.Null(Loaded);
        Assert.False(hint.gameObject.activeSelf);
        Run(1.5f);
        Assert.Equal("MAIN_MENU_VR", Loaded);
        Assert.True(exit.exit_bar.transform.localScale.x > 0.84f);
    }

    [Fact]
    public void demo_message_fire_on_the_score_and_the_demo_fade_return_to_the_menu()
    {
        // DEMO 3 makes show_demo_message show demo_GO. The fade's alpha keeps rising past 1, to
        // near 1.5 at 3 s. The menu loads between 3 and 6.1 s, after which the fade is inactive.
        main_menu_GAME_SETUP.DEMO = 3;
        var rig = Rig();
        var fade = Scene.Add<Fadex_DEMO_out>();
        fade.gameObject.AddComponent<SpriteRenderer>();
        Scene.Wake();
        rig.SendMessage("show_demo_message");
        Assert.True(rig.demo_GO.activeSelf);
        Run(3f);
        Assert.InRange(fade.GetComponent<SpriteRenderer>().color.a, 1.45f, 1.5f);
        Assert.Null(Loaded);
        Run(3.1f);
        Assert.Equal("MAIN_MENU_VR", Loaded);
        Assert.False(fade.gameObject.activeSelf);

        // A fresh scene checks the second exit: with DEMO 3 and the score shown, one mouse press
        // loads the menu within a frame.
        Fresh();
        main_menu_GAME_SETUP.DEMO = 3;
        rig = Rig();
        rig.SendMessage("show_score");
        Input.Press("Mouse 0");
        Frame();
        Assert.Equal("MAIN_MENU_VR", Loaded);
    }
}
