/*
 * Checks the scene-dressing behaviours: level fog and ambient light, projectiles that arc toward a
 * target and break, timed fades of sprites, images and sound, preference reset scripts, and
 * frame-rate readouts. Each test adds components and lets Scene.Fill supply the objects they
 * reference, then adjusts those objects before Scene.Wake. It then advances time with Frame or Run
 * and reads RenderSettings, PlayerPrefs, colours and Engine.Objects. Destroyed components are
 * checked with ==, which Unity treats as equal to null once an object is gone.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : Play
{
    /// <summary>
    /// Each row names a fog component with the fog mode, red channel and density it must leave in
    /// RenderSettings. Ambient red is checked separately in the last assert.
    /// </summary>
    [Theory]
    [InlineData(typeof(fog_acantilado), FogMode.Exponential, 0.549f, 0.004f)]
    [InlineData(typeof(fog_bridge), FogMode.Linear, 0.549f, 0f)]
    [InlineData(typeof(fog_bridge_intro), FogMode.ExponentialSquared, 0.449f, 0.008f)]
    [InlineData(typeof(fog_corridor), FogMode.ExponentialSquared, 0.565f, 0.0045f)]
    [InlineData(typeof(Fog_desert1), FogMode.ExponentialSquared, 0.518f, 0.011f)]
    [InlineData(typeof(Fog_desert_W2), FogMode.ExponentialSquared, 0.518f, 0.008f)]
    [InlineData(typeof(fog_intro_trike), FogMode.Exponential, 0.618f, 0.02f)]
    [InlineData(typeof(fog_volcano), FogMode.Exponential, 0.565f, 0.003f)]
    public void each_level_sets_its_fog_then_removes_itself(Type type, FogMode mode, float red, float density)
    {
        var fog = Scene.Add(type);
        Scene.Wake();
        // One frame after Wake the fog is set and the component has destroyed itself, so fog
        // compares equal to null.
        Frame();
        Assert.Equal(mode, RenderSettings.fogMode);
        Assert.Equal(red, RenderSettings.fogColor.r);
        Assert.Equal(density, RenderSettings.fogDensity);
        Assert.True(fog == null);
        // Expected ambient red is 0.596 for both Fog_desert types, 0.471 for fog_intro_trike and 0
        // for the rest.
        Assert.Equal(type.Name.StartsWith("Fog_desert") ? 0.596f : type == typeof(fog_intro_trike) ? 0.471f : 0f, RenderSettings.ambientLight.r);
    }

    [Fact]
    public void rocks_fly_toward_their_target_and_break_below_the_ground()
    {
        var rock = Scene.Add<volcano_parabol_rompe>();
        var intro = Scene.Add<volcano_rock_intro>();
        var fire = Scene.Add<volcano_para_rompe_fire>();
        Scene.Fill();
        // Both arcing projectiles use their own transform, so their flight shows on the
        // component's position. The rock aims 100 units below the ground, so it keeps falling
        // until it breaks.
        rock.Projectile = rock.transform;
        rock.Target.position = new Vector3(0, -100, 40);
        rock.explo_rompe.SetActive(false);
        fire.Projectile = fire.transform;
        fire.Target.position = new Vector3(0, 0, 30);
        fire.apagar_al_explotar = fire.gameObject;
        fire.explo_rompe.SetActive(false);
        fire.fire_camera1.SetActive(false);
        // The intro rock is still whole at y -41 and breaks on the next frame once moved to -47,
        // so its break height lies between the two.
        intro.Projectile.position = new Vector3(0, -41, 0);
        intro.explo_rompe.SetActive(false);
        Scene.Wake();
        Frame();
        // After one frame each projectile is at least 0.01 units closer to its target than its
        // starting point at the origin.
        Assert.InRange(Vector3.Distance(rock.transform.position, rock.Target.position), 0f, Vector3.Distance(Vector3.zero, rock.Target.position) - 0.01f);
        Assert.InRange(fire.transform.position.z, 0.01f, 30f);
        Assert.False(intro.humo.gameObject.activeSelf);
        Assert.False(intro.explo_rompe.activeSelf);
        intro.Projectile.position = new Vector3(0, -47, 0);
        Frame();
        Assert.True(intro.explo_rompe.activeSelf && intro.rock_breaks.activeSelf);
        Assert.False(intro.apagar_al_explotar.activeSelf);

        // The loop stops after 600 frames, so a rock that never breaks fails the next assert
        // instead of running on.
        for (int i = 0; i < 600 && rock != null; i++) Frame();
        Assert.True(rock == null);
        // The break happens below y -47 and leaves the smoke off and the explosion on.
        Assert.True(rock.transform.position.y < -47);
        Assert.False(rock.humo.gameObject.activeSelf);
        Assert.True(rock.explo_rompe.activeSelf);

        // With the fireball 2 units from a target at y -41, the next frame explodes it, shows the
        // blood corners, sets player_been_hit and switches it off. Exactly two clones appear, one
        // of them an active fire_camera1.
        fire.transform.position = new Vector3(0, -41, 28);
        fire.Target.position = new Vector3(0, -41, 30);
        Frame();
        Assert.True(fire.explo_rompe.activeSelf);
        Assert.True(fire.blood_corners.activeSelf);
        Assert.True(blood_corner_on.player_been_hit);
        Assert.False(fire.gameObject.activeSelf);
        Assert.Equal(2, Engine.Objects.Count(g => g.name.EndsWith("(Clone)")));
        Assert.True(Engine.Objects.Single(g => g.name == "fire_camera1(Clone)").activeSelf);
    }

    [Fact]
    public void lava_rock_hits_the_head_and_leaves_after_its_impact()
    {
        var lava = Scene.Add<volcano_parabolic>();
        Scene.Fill();
        lava.Projectile = lava.transform;
        // A target 4 units ahead is close enough for one frame to trigger the impact. That turns
        // fire_choque on, adds one camera fire clone and parents a choque_sound clone to
        // card_head.
        lava.Target.position = new Vector3(0, 0, 4);
        lava.fire_choque.SetActive(false);
        lava.final_projectile_pos.transform.position = new Vector3(0, -10, 0);
        Scene.Wake();
        Frame();
        Assert.True(lava.fire_choque.activeSelf);
        Assert.Single(Engine.Objects, g => g.name == "fire_camera1(Clone)");
        Assert.Same(lava.card_head, Engine.Objects.Single(g => g.name == "choque_sound(Clone)").transform.parent);
        // The rock then sinks below y 0 and is gone by 1.1 s.
        Run(0.5f);
        Assert.True(lava.transform.position.y < 0);
        Run(0.6f);
        Assert.True(lava == null);
    }

    [Fact]
    public void cliff_and_bridge_fade_to_black_and_hush_at_their_times()
    {
        var bridge = Scene.Add<bridge_completed>();
        var rocks = Scene.Add<ROCKS_completed>();
        var waterfall = Scene.Add<Fade_i_no_waterfall>();
        var fadeIn = Scene.Add<fade_in>();
        waterfall.gameObject.AddComponent<SpriteRenderer>();
        fadeIn.gameObject.AddComponent<SpriteRenderer>();
        // Short timings keep the run brief: the bridge acts at 1 s, the waterfall fade disables
        // after 1 s and fade_in after 2 s.
        bridge.bridge_completed_time = 1;
        bridge.trans = 0;
        waterfall.duracion_disable = 1;
        fadeIn.duracion_disable = 2;
        Scene.Fill();
        // Volumes are set after Fill because the audio sources exist only then.
        bridge.sfx.volume = bridge.waterfall.volume = 0.2f;
        waterfall.sfx.volume = 0;
        fadeIn.sfx.volume = fadeIn.waterfall.volume = 0;
        Scene.Wake();
        // At 0.9 s the bridge is untouched. Both fades have an alpha of 0.1 to 0.2, and fade_in's
        // waterfall volume has risen to about 0.09.
        Run(0.9f);
        Assert.Equal(0.2f, bridge.sfx.volume);
        Assert.InRange(waterfall.GetComponent<SpriteRenderer>().color.a, 0.1f, 0.2f);
        Assert.InRange(fadeIn.GetComponent<SpriteRenderer>().color.a, 0.1f, 0.2f);
        Assert.InRange(fadeIn.waterfall.volume, 0.08f, 0.1f);
        // Half a second past its 1 s mark, the bridge is half faded and its sound has dropped from
        // 0.2 to about 0.04. The waterfall fade has switched off with transp2 back near 0.
        Run(0.6f);
        Assert.InRange(bridge.spriteRenderer.color.a, 0.45f, 0.55f);
        Assert.InRange(bridge.sfx.volume, 0.03f, 0.05f);
        Assert.False(waterfall.gameObject.activeSelf);
        Assert.InRange(Fade_i_no_waterfall.transp2, 0f, 0.02f);
        // Re-enabling the waterfall fade restarts it. Half a second later its alpha is near 0.5
        // again, and it switches off once more after its 1 s duration.
        waterfall.gameObject.SetActive(true);
        Run(0.5f);
        Assert.InRange(waterfall.GetComponent<SpriteRenderer>().color.a, 0.45f, 0.55f);
        Run(0.6f);
        // By 2.1 s fade_in has passed its 2 s duration and switched off.
        Assert.False(fadeIn.gameObject.activeSelf);
        Assert.False(waterfall.gameObject.activeSelf);
        waterfall.gameObject.SetActive(true);
        Run(0.5f);
        Assert.InRange(waterfall.GetComponent<SpriteRenderer>().color.a, 0.45f, 0.55f);

        // Thirty Fadein messages, one per frame from trans 1, bring the alpha to about 0.91 and
        // the sound to about 0.165. Fadeout then leaves trans at the alpha the fade-in reached.
        rocks.trans = 1;
        rocks.sfx.volume = 0;
        for (int i = 0; i < 30; i++) { rocks.SendMessage("Fadein"); Frame(); }
        Assert.InRange(rocks.spriteRenderer.color.a, 0.9f, 0.92f);
        Assert.InRange(rocks.sfx.volume, 0.16f, 0.17f);
        rocks.SendMessage("Fadeout");
        Assert.InRange(rocks.trans, 0.9f, 0.92f);
    }

    [Fact]
    public void screen_effects_fade_and_switch_off_as_written()
    {
        var fadeOut = Scene.Add<fade_out>();
        var image = Scene.Add<fade_in_image>();
        var sprite = Scene.Add<fade_sprite_out_destroy>();
        var gui = Scene.Add<Fade_in_out>();
        var scroll = Scene.Add<UV_scroll>();
        var shot = Scene.Add<headshot>();
        var glow = Scene.Add<health_glow>();
        var hit = Scene.Add<blood>();
        var corners = Scene.Add<blood_corners>();
        // Each of these reads a SpriteRenderer, so one is added before Wake. The image, GUI
        // texture, mesh renderer and audio source serve the other components.
        foreach (var m in new MonoBehaviour[] { fadeOut, sprite, shot, glow, hit, corners }) m.gameObject.AddComponent<SpriteRenderer>();
        image.gameObject.AddComponent<Image>();
        var texture = gui.gameObject.AddComponent<GUITexture>();
        var renderer = scroll.gameObject.AddComponent<MeshRenderer>();
        var sound = shot.gameObject.AddComponent<AudioSource>();
        // A UV rate of (0.5, 0.25) per second gives an offset of (0.25, 0.125) after the 0.5 s run
        // below.
        scroll.uvAnimationRate = new Vector2(0.5f, 0.25f);
        Scene.Wake();
        // Waking alone stretches the GUI texture to the full screen width.
        Assert.Equal(Screen.width, texture.pixelInset.width);
        Run(0.5f);
        // At 0.5 s health_glow and blood have faded to zero alpha or just below and switched off,
        // and the corner blood is near 0. headshot is half faded, has risen about 2 units and
        // plays its sound, while the listener volume is near 0.25.
        Assert.InRange(glow.GetComponent<SpriteRenderer>().color.a, 0.0f, 0.0001f);
        Assert.False(glow.gameObject.activeSelf);
        Assert.InRange(hit.GetComponent<SpriteRenderer>().color.a, -0.05f, 0f);
        Assert.False(hit.gameObject.activeSelf);
        Assert.InRange(corners.GetComponent<SpriteRenderer>().color.a, -0.05f, 0.05f);
        Assert.InRange(shot.GetComponent<SpriteRenderer>().color.a, 0.48f, 0.52f);
        Assert.InRange(shot.transform.position.y, 1.95f, 2.05f);
        Assert.True(sound.isPlaying);
        Assert.InRange(AudioListener.volume, 0.23f, 0.26f);
        var offset = renderer.materials[0].offsets["_MainTex"];
        Assert.InRange(offset.x, 0.24f, 0.26f);
        Assert.InRange(offset.y, 0.12f, 0.13f);
        // At 2 s the image alpha is 0.7 and the fade_out sprite's is 0.6. The GUI fade has
        // finished, leaving its texture clear and disabled.
        Run(1.5f);
        Assert.InRange(image.GetComponent<Image>().color.a, 0.69f, 0.71f);
        Assert.InRange(fadeOut.GetComponent<SpriteRenderer>().color.a, 0.59f, 0.61f);
        Assert.False(texture.enabled);
        Assert.Equal(Color.clear, texture.color);
        // By 6.5 s fade_out has destroyed itself and the image and sprite fades have switched off.
        Run(4.5f);
        Assert.True(fadeOut == null);
        Assert.False(image.gameObject.activeSelf);
        Assert.False(sprite.gameObject.activeSelf);
        // EndScene enables the texture again.
        gui.EndScene();
        Assert.True(texture.enabled);
    }

    [Fact]
    public void reset_scripts_clear_or_seed_the_preferences()
    {
        // Old values are seeded so the resets show. RESET_scores zeroes the high score and creates
        // star keys, and reset_data rewrites the names, both during Wake.
        PlayerPrefs.SetInt("L3HI", 500);
        PlayerPrefs.SetString("P2name", "OLD");
        var scores = Scene.Add<RESET_scores>();
        var names = Scene.Add<reset_data>();
        Scene.Wake();
        Assert.Equal(0, PlayerPrefs.GetInt("L3HI"));
        Assert.True(PlayerPrefs.HasKey("L5stars"));
        Assert.Equal("PLAYER 2", PlayerPrefs.GetString("P2name"));

        // One frame after waking, reset_all_open hides game_setup, clears Purchased and seeds
        // names, high scores such as 52500 for level 2, and CurrentPlayer 2.
        PlayerPrefs.SetInt("Purchased", 1);
        var open = Scene.Add<reset_all_open>();
        Scene.Wake();
        Frame();
        Assert.False(open.game_setup.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Purchased"));
        Assert.Equal("DELTA 3", PlayerPrefs.GetString("P3name"));
        Assert.Equal(52500, PlayerPrefs.GetInt("L2HI"));
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentPlayer"));

        // reset_jungle_fortress writes its own defaults over these, with L2HI 0 and L5HI 9000.
        var fortress = Scene.Add<reset_jungle_fortress>();
        Scene.Wake();
        Frame();
        Assert.Equal("JUGADOR 1", PlayerPrefs.GetString("P1name"));
        Assert.Equal(0, PlayerPrefs.GetInt("L2HI"));
        Assert.Equal(9000, PlayerPrefs.GetInt("L5HI"));

        // delete_playerprefs keeps only the four fire-binding keys. They are sorted ordinally so
        // the order does not depend on culture. delete_prefs_start then removes those as well.
        var delete = Scene.Add<delete_playerprefs>();
        Scene.Wake();
        Assert.False(delete.game_setup.activeSelf);
        Assert.Equal(new[] { "GAMEPAD_fire", "GAMEPAD_fire_id", "KEY_fire", "KEY_fire_id" }, PlayerPrefs.All().Keys.OrderBy(k => k, StringComparer.Ordinal));
        Scene.Add<delete_prefs_start>();
        Scene.Wake();
        Frame();
        Assert.Empty(PlayerPrefs.All());
    }

    [Fact]
    public void frame_rate_is_shown_and_the_editor_light_switches_off()
    {
        Scene.Add<FPSDisplay>();
        var canvas = Scene.Add<fps_canvas>();
        canvas.gameObject.AddComponent<Text>();
        Scene.Add<fps>();
        var light = Scene.Add<turn_off_editor_light>();
        Scene.Wake();
        // The editor light is still on at 0.15 s and off by 2.15 s.
        Run(0.15f);
        Assert.True(light.gameObject.activeSelf);
        Run(2f);
        Assert.False(light.gameObject.activeSelf);
        // Run's frames read as 60 in both the canvas text and the single GUI label. 120 frames of
        // 1/30 s, four seconds in all, bring the canvas text to 30.
        Assert.Equal("60", canvas.GetComponent<Text>().text);
        Assert.Equal(new[] { "60" }, GUI.labels);
        for (int i = 0; i < 120; i++) Engine.Frame(1f / 30f);
        Assert.Equal("30", canvas.GetComponent<Text>().text);
    }
}
