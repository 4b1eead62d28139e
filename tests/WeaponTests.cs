/*
 * Tests the weapon scripts through the shared static shot, hit and headshot counters and the
 * Animator flags they set. They cover the fire inputs, and how the shotgun routes each hit part to
 * a creature's animator flags, speed and tail target. They also cover the rifle's headshot, the
 * shotgun's recharge gap, the MSBS running dry until a pump, and the length of the rifle's burst.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTests : Play
{
    [Fact]
    public void automatic_rifle_fires_on_the_saved_axis_or_J1_B2()
    {
        // A saved binding of J1_B5 fires; after Fresh with nothing saved, J1_B2 fires.
        PlayerPrefs.SetString("GAMEPAD_fire", "J1_B5");
        Scene.Add<weapon_MSBS_automatic>();
        Scene.Wake();
        Frame();
        Input.Press("J1_B5");
        Frame();
        Assert.Equal(1, stage_manager.SHOTS_wave_n);

        Fresh();
        Scene.Add<weapon_MSBS_automatic>();
        Scene.Wake();
        Frame();
        Input.Press("J1_B2");
        Frame();
        Assert.Equal(1, stage_manager.SHOTS_wave_n);
    }

    [Fact]
    public void assault_rifle_fires_while_the_on_screen_button_is_held()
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

    /// <summary>
    /// Both fire bindings are set and an AudioSource added, because the tests read back which clip
    /// the weapon put on it.
    /// </summary>
    static T Weapon<T>() where T : MonoBehaviour
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        PlayerPrefs.SetString("GAMEPAD_fire", "J1_B0");
        var weapon = Scene.Add<T>();
        weapon.gameObject.AddComponent<AudioSource>();
        return weapon;
    }

    [Theory]
    [InlineData("BODY", "hit", 1, 0)]
    [InlineData("HEAD", "hit_head", 1, 1)]
    [InlineData("BABY_BODY", "die_two", 1, 0)]
    [InlineData("COMP_BODY", "die_two", 1, 0)]
    [InlineData("BODYFORTRESS", "die", 1, 0)]
    [InlineData("DILO_BODY2", "die", 1, 0)]
    [InlineData("HEAD_RAPTOR", "die", 1, 1)]
    [InlineData("TAIL", "", 1, 0)]
    [InlineData("HEAD_TRIKE", "", 0, 0)]
    [InlineData("LEG", "", 0, 0)]
    public void each_part_the_shotgun_routes_reaches_the_creature(string part, string flag, int hits, int headshots)
    {
        var shotgun = Weapon<Weapon_anim_SG>();
        var dino = Creature("creature", "-", part, "Target", 10);
        // energy 1 and a preset slow_tail let the test see which parts kill, and which parts clear
        // the tail flag.
        dino.energy = 1;
        Scene.Fill();
        shotgun.muzzle_impact.AddComponent<ParticleSystem>();
        dino.dino.SetBool("slow_tail", true);
        Scene.Wake();
        Frame();
        Input.Press("Mouse 0");
        Frame();
        // Traced rows: TAIL counts a hit but sets no flag, switches off target_tail and clears
        // slow_tail; HEAD_TRIKE counts nothing but puts the rebote clip on the AudioSource; LEG
        // counts a shot only.
        Assert.Equal(1, stage_manager.SHOTS_wave_n);
        Assert.Equal(hits, stage_manager.HITS_wave_n);
        Assert.Equal(headshots, stage_manager.HEADSHOTS_wave_n);
        foreach (var name in new[] { "hit", "hit_head", "die", "die_two", "hit_fall" })
            Assert.Equal(name == flag, dino.dino.GetBool(name));
        // Animator speed ends at 1 only for the tail, the trike head, BODYF-prefixed bodies,
        // DILO_BODY2 and HEAD_RAPTOR, and stays 0 for every other part.
        Assert.Equal(part == "TAIL" || part == "HEAD_TRIKE" || part.StartsWith("BODYF") || part == "DILO_BODY2" || part == "HEAD_RAPTOR" ? 1f : 0f, dino.dino.speed);
        Assert.Equal(part != "TAIL", dino.target_tail.activeSelf);
        Assert.Equal(part != "TAIL", dino.dino.GetBool("slow_tail"));
        // A headshot_text clone is spawned only for the two parts that also count as headshots.
        Assert.Equal(part == "HEAD" || part == "HEAD_RAPTOR", Engine.Objects.Any(g => g.name == "headshot_text(Clone)"));
        Assert.Equal(part == "HEAD_TRIKE", shotgun.GetComponent<AudioSource>().clip == shotgun.rebote);
    }

    [Fact]
    public void a_rifle_headshot_counts_and_reaches_the_creature()
    {
        // A fixed seed keeps the rifle's random choices repeatable between runs.
        Random.InitState(7);
        var rifle = Weapon<weapon_anim>();
        var dino = Creature("trike", "-", "HEAD", "Target", 10);
        Scene.Fill();
        rifle.blood_impact.AddComponent<ParticleSystem>();
        rifle.M1_impact.AddComponent<ParticleSystem>();
        Scene.Wake();
        Frame();
        Input.Press("Mouse 0");
        Run(0.9f);
        Assert.Equal(1, stage_manager.HITS_wave_n);
        Assert.Equal(1, stage_manager.HEADSHOTS_wave_n);
        Assert.True(dino.dino.GetBool("hit_head"));
    }

    [Fact]
    public void a_frozen_creature_takes_no_second_hit_and_shots_wait_for_the_recharge()
    {
        var shotgun = Weapon<Weapon_anim_SG>();
        Creature("raptor", "-", "BODY", "Target", 10);
        Scene.Fill();
        shotgun.muzzle_impact.AddComponent<ParticleSystem>();
        Scene.Wake();
        Frame();
        // Four press-release cycles of 0.4 s give only 2 shots and 1 hit: the second shot lands on
        // the already frozen creature, and the other presses fall inside the recharge.
        for (int i = 0; i < 4; i++)
        {
            Input.Press("Mouse 0");
            Run(0.2f);
            Input.Release("Mouse 0");
            Run(0.2f);
        }
        Assert.Equal(2, stage_manager.SHOTS_wave_n);
        Assert.Equal(1, stage_manager.HITS_wave_n);
        Input.Press("Mouse 0");
        // Holding the trigger for 1 s sets autofire, while has_shot_sbs stays 0.
        Run(1f);
        Assert.True(shotgun.m1.GetBool("autofire"));
        Assert.Equal(0, Weapon_anim_SG.has_shot_sbs);
    }

    [Fact]
    public void msbs_runs_dry_until_the_pump_and_routes_its_hits()
    {
        var rifle = Weapon<Weapon_MSBS_as_SG2>();
        var dilo = Creature("dilo", "-", "DILO_BODY", "Target", 10);
        Scene.Fill();
        rifle.muzzle_impact.AddComponent<ParticleSystem>();
        rifle.blood_impact.AddComponent<ParticleSystem>();
        Scene.Wake();
        Frame();
        int dry = 0;
        // Ten presses 0.4 s apart count only 7 shots, and at least one of them leaves the dry_fire
        // clip, so the weapon runs empty without a pump.
        for (int i = 0; i < 10; i++)
        {
            Input.Press("Mouse 0");
            Frame();
            Input.Release("Mouse 0");
            Run(0.4f);
            if (rifle.GetComponent<AudioSource>().clip == rifle.dry_fire) dry++;
        }
        Assert.Equal(7, stage_manager.SHOTS_wave_n);
        Assert.True(dry > 0);
        // DILO_BODY sets hit_fall and counts one hit.
        Assert.True(dilo.dino.GetBool("hit_fall"));
        Assert.Equal(1, stage_manager.HITS_wave_n);

        // Pressing fire while the pump state plays sets is_pumping; after returning to idle, the
        // next press counts an eighth shot.
        rifle.m1.Play("pump_msbs");
        Input.Press("Mouse 0");
        Frame();
        Assert.True(rifle.m1.GetBool("is_pumping"));
        Input.Release("Mouse 0");
        rifle.m1.Play("idle");
        Run(0.4f);
        Input.Press("Mouse 0");
        Frame();
        Assert.Equal(8, stage_manager.SHOTS_wave_n);
    }

    [Fact]
    public void a_held_trigger_fires_a_burst_of_about_a_second_counting_one_ray_in_seven()
    {
        Random.InitState(7);
        var rifle = Weapon<weapon_anim>();
        Scene.Wake();
        Frame();
        // A held trigger keeps firem1 set with looping audio and counts between 1 and 5 shots in
        // 0.9 s.
        Input.Press("Mouse 0");
        Run(0.9f);
        Assert.True(rifle.m1.GetBool("firem1"));
        Assert.True(rifle.GetComponent<AudioSource>().loop);
        Assert.InRange(stage_manager.SHOTS_wave_n, 1, 5);
        // By 1.1 s the burst has stopped on its own, and another second of holding adds no shots
        // until the trigger is released and pressed again.
        Run(0.2f);
        int shots = stage_manager.SHOTS_wave_n;
        Assert.False(rifle.m1.GetBool("firem1"));
        Assert.False(rifle.muzzle.activeSelf);
        Run(1f);
        Assert.Equal(shots, stage_manager.SHOTS_wave_n);
        Input.Release("Mouse 0");
        Frame();
        Input.Press("Mouse 0");
        Frame();
        Assert.True(rifle.m1.GetBool("firem1"));
        // Setting down during a new burst does not clear firem1 within 0.5 s, and has_shot_sbs
        // reads 1.
        rifle.m1.SetBool("down", true);
        Run(0.5f);
        Assert.True(rifle.m1.GetBool("firem1"));
        Assert.Equal(1, weapon_anim.has_shot_sbs);
    }
}
