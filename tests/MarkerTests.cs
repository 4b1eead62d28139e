/*
 * Checks the targeting markers. A marker shows and plays a sound when its creature comes within
 * shooting distance, shrinks and fades, and kills the creature and hits the player on contact.
 * Boss, predator and fixed markers are checked while they face the camera from the creature.
 * Marker<T>() adds the SpriteRenderer and AudioSource each marker uses. Creature() gives a
 * marker's base animator a Collider and an events_dino that points back to that animator, so the
 * test can observe the collider being switched off and the die flags being set.
 */
using System;
using UnityEngine;
using Xunit;

public class MarkerTests : Play
{
    static T Marker<T>() where T : MonoBehaviour
    {
        var marker = Scene.Add<T>();
        marker.gameObject.AddComponent<SpriteRenderer>();
        marker.gameObject.AddComponent<AudioSource>();
        return marker;
    }

    static void Creature(Animator root)
    {
        root.gameObject.AddComponent<Collider>();
        var receiver = root.gameObject.AddComponent<events_dino>();
        // Pointing the receiver back at its own animator lets animation events on the creature
        // reach the same animator that the marker stops.
        receiver.dino = root;
    }

    [Fact]
    public void marker_appears_inside_shoot_distance_and_kills_at_contact()
    {
        var marker = Marker<target_look_at>();
        Scene.Fill();
        Creature(marker.kill_by_contact_base_anim);
        // At z 100 the target is out of shooting distance, so no sound plays during the first half
        // second.
        marker.target.position = new Vector3(0, 0, 100);
        marker.transform.localScale = Vector3.one;
        Scene.Wake();
        Run(0.5f);
        var sound = marker.GetComponent<AudioSource>();
        Assert.Equal(0, sound.plays);
        marker.target.position = new Vector3(0, 0, 30);
        Frame();
        Assert.Equal(1, sound.plays);
        // At z 30 the sound plays exactly once, and the marker sits 10 units short of the target
        // toward the origin, at z 20.
        Assert.Equal(new Vector3(0, 0, 20), marker.transform.position);
        Run(0.3f);
        Assert.True(marker.transform.localScale.x < 1f);
        Assert.InRange(marker.GetComponent<SpriteRenderer>().color.a, 0.5f, 1.6f);
        Assert.False(marker.kill_by_contact_base_anim.GetComponent<Collider>().enabled);

        marker.target.position = new Vector3(0, 0, 3);
        Frame();
        // At z 3 the target is in contact. Both animators get die, the base animator's speed drops
        // to 0 and the blood corners show.
        Assert.True(marker.kill_by_contact_anim.GetBool("die"));
        Assert.Equal(0f, marker.kill_by_contact_base_anim.speed);
        Assert.True(marker.kill_by_contact_base_anim.GetBool("die"));
        Assert.True(marker.blood_corners.activeSelf);
        Assert.True(blood_corner_on.player_been_hit);
        blood_corner_on.player_been_hit = false;
        // The flag is cleared and then checked again after half a second, so contact must not keep
        // re-triggering the hit.
        Run(0.5f);
        Assert.False(blood_corner_on.player_been_hit);
    }

    [Theory]
    [InlineData(typeof(target_look_small), false)]
    [InlineData(typeof(target_look_small), true)]
    [InlineData(typeof(target_look_igneous), false)]
    [InlineData(typeof(target_spino), false)]
    public void other_markers_take_a_life_at_contact(Type type, bool jumping)
    {
        stage_manager.lives_n = 1;
        // The marker types differ but expose the same public fields, so the test reads them by
        // reflection through the field helper below.
        var marker = Scene.Add(type);
        marker.gameObject.AddComponent<SpriteRenderer>();
        marker.gameObject.AddComponent<AudioSource>();
        Scene.Fill();
        Func<string, object> field = name => type.GetField(name).GetValue(marker);
        var creature = (Animator)field("kill_by_contact_anim");
        creature.SetBool("jump", jumping);
        Creature((Animator)field("kill_by_contact_base_anim"));
        ((Transform)field("target")).position = new Vector3(0, 0, 20);
        Scene.Wake();
        Run(0.5f);
        Assert.False(blood_corner_on.player_been_hit);
        ((Transform)field("target")).position = new Vector3(0, 0, 1);
        Frame();
        // A jumping creature is expected to get die_jump instead of die, and only one of the two
        // flags is set.
        Assert.Equal(!jumping, creature.GetBool("die"));
        Assert.Equal(jumping, creature.GetBool("die_jump"));
        Assert.Equal(0f, ((Animator)field("kill_by_contact_base_anim")).speed);
        Assert.True(blood_corner_on.player_been_hit);
    }

    [Fact]
    public void boss_predator_and_fixed_markers_face_the_camera_from_the_creature()
    {
        var rex = Marker<Target_REX>();
        var predator = Marker<Target_Predator>();
        var head = Marker<target_predator_head>();
        var stego = Marker<target_lookat_FIXED>();
        var glow = Scene.Add<glow_lookat>();
        var billboard = Scene.Add<billboard_simple>();
        var bullseye = Scene.Add<bullseye>();
        var camera = At("camera", "MainCamera", 0, 0, 0, typeof(Camera));
        At("Allosaurus_01", "-", 0, -1, 20);
        Scene.Fill();
        foreach (var m in new MonoBehaviour[] { rex, predator, head, stego, glow })
            m.GetType().GetField("lookat").SetValue(m, camera);
        rex.target.position = predator.target.position = head.target.position = stego.target.position = new Vector3(0, 0, 50);
        rex.transform.localScale = Vector3.one;
        glow.transform.position = new Vector3(0, 0, 30);
        billboard.minitarget_look = camera;
        billboard.transform.position = new Vector3(0, 0, -5);
        // The rex target starts inactive, so the assertion after Wake proves that the rex marker
        // reactivates it.
        rex.target.gameObject.SetActive(false);
        Scene.Wake();
        Assert.True(rex.target.gameObject.activeSelf);
        Assert.Equal(1, predator.GetComponent<AudioSource>().plays);
        Run(0.9f);
        foreach (var m in new MonoBehaviour[] { rex, predator, head, stego })
            Assert.Equal(new Vector3(0, 0, 40), m.transform.position);
        Assert.Equal(new Vector3(0, 0, 25), glow.transform.position);
        Assert.Equal(Vector3.forward, billboard.transform.forward);
        Assert.Equal(new Vector3(Screen.width / 2f, Screen.height / 2f, 20), bullseye.transform.position);
        Assert.Equal(0.4f, rex.transform.localScale.x, 3);
        Assert.Equal(1f, rex.target_rota.color.a);
        Assert.InRange(stego.GetComponent<SpriteRenderer>().color.a, 1f, 1.1f);
        head.SendMessage("PlayPredatorRota");
        Assert.Same(head.predator_rot, head.GetComponent<AudioSource>().clip);
        // Disabling the rex hides its target and resets its scale to one. Re-enabling it shrinks
        // the scale back to 0.4 within 0.9 seconds.
        rex.gameObject.SetActive(false);
        Assert.False(rex.target.gameObject.activeSelf);
        Assert.Equal(Vector3.one, rex.transform.localScale);
        rex.gameObject.SetActive(true);
        Run(0.9f);
        Assert.Equal(0.4f, rex.transform.localScale.x, 3);
    }
}
