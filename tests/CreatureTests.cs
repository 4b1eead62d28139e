/*
 * Checks creature behaviour through weapons and receiver methods. Weapon_anim_SG and weapon_anim
 * fire while "Mouse 0" is held, which is the name SimpleInputDroid.IsFireDown reads, and the tests
 * then read the resulting stage_manager static counters and animator parameters. The other tests
 * call events_dino, events_piranha, audio_player and events_DILOPHO_compog methods by SendMessage
 * and check animator flags, sounds, lives and spawned objects. Where Debug.lines is searched, a
 * line starting with "Error" would come from Debug.LogError, which prefixes "Error: ".
 */
using UnityEngine;
using Xunit;

public class CreatureTests : Play
{
    [Fact]
    public void shotgun_hits_on_body_and_head_reach_the_creature()
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        var shotgun = Scene.Add<Weapon_anim_SG>();
        var body = Creature("raptor", "-", "BODY", "Target", 10);
        var head = Creature("trike", "-", "HEAD", "Target", 20);
        Scene.Fill();
        shotgun.muzzle_impact.AddComponent<ParticleSystem>();
        Scene.Wake();
        Frame();
        // A press followed by a frame fires one shot; holding for another 0.5 seconds fires no
        // second one, so the button is released before the next shot.
        Input.Press("Mouse 0");
        Frame();
        Assert.Equal(1, stage_manager.SHOTS_wave_n);
        Assert.Equal(0f, body.dino.speed);
        Assert.True(body.dino.GetBool("hit"));
        Assert.Equal(0, stage_manager.HEADSHOTS_wave_n);

        Run(0.5f);
        Assert.Equal(1, stage_manager.SHOTS_wave_n);
        Input.Release("Mouse 0");
        Frame();
        // With body switched off, the next shot is expected to land on head as a headshot, setting
        // hit_head and leaving hit false.
        body.gameObject.SetActive(false);
        Input.Press("Mouse 0");
        Run(0.7f);
        Assert.Equal(2, stage_manager.SHOTS_wave_n);
        Assert.True(head.dino.GetBool("hit_head"));
        Assert.False(head.dino.GetBool("hit"));
        Assert.Equal(2, stage_manager.HITS_wave_n);
        Assert.Equal(1, stage_manager.HEADSHOTS_wave_n);
        Assert.DoesNotContain(Debug.lines, l => l.StartsWith("Error"));
    }

    [Fact]
    public void barrel_blast_drains_the_boss_and_the_fight_moves_on()
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        var rifle = Scene.Add<weapon_anim>();
        rifle.gameObject.AddComponent<AudioSource>();
        var glow = Scene.Add<rex_glow>();
        var fight = Scene.Add<REX_Fighting_Manager>();
        At("barrel_set", "-", 0, 0, 10, typeof(Animator));
        At("barrel_set/barrel", "-", 0, 0, 10, typeof(Collider));
        At("raptor", "Respawn", 2, 0, 10, typeof(Animator), typeof(events_dino));
        At("compy", "Respawn", -2, 0, 10, typeof(Animator), typeof(events_dino));
        var rex = At("rex", "Enemy", 0, 1, 25, typeof(Animator), typeof(events_dino)).GetComponent<events_dino>();
        // Starting from 12 energy, the blast leaves 3 after 1.2 seconds, a loss of 9; half a
        // second later the boss dies and estado_REX moves from 0 to 1.
        rex.energy = 12;
        Scene.Fill();
        glow.health_glow.gameObject.AddComponent<AudioSource>();
        Scene.Wake();
        Frame();
        Input.Press("Mouse 0");
        Frame();
        // A single blast sets Explode on the barrel and die_two on the raptor, and counts as one
        // double kill made of two hits.
        Assert.True(GameObject.Find("barrel_set").GetComponent<Animator>().GetBool("Explode"));
        Assert.True(GameObject.Find("raptor").GetComponent<Animator>().GetBool("die_two"));
        Assert.Equal(1, stage_manager.DOUBLEKILL_wave_n);
        Assert.Equal(2, stage_manager.HITS_wave_n);
        Assert.True(weapon_anim.doublekill_BARREL);
        Assert.True(rex.health_bar.activeSelf);
        Input.Release("Mouse 0");

        Run(1.2f);
        Assert.Equal(3, rex.energy);
        Assert.Equal(0, fight.estado_REX);
        Run(0.5f);
        Assert.True(rex.dino.GetBool("die"));
        Assert.Equal(1, fight.estado_REX);
        Assert.Equal(0f, fight.stop_rex_anim[0].speed);
        Run(4.1f);
        Assert.False(fight.rexes[0].activeSelf);
        Assert.True(fight.rexes[1].activeSelf);
        Assert.Equal(1, fight.dummy_cam.GetInteger("Rex_wave"));
    }

    [Fact]
    public void receivers_resume_hide_the_tail_and_the_piranha_swaps_its_death()
    {
        var dino = Creature("stego", "Enemy", "TAIL", "Target", 10);
        var piranha = Scene.Add<events_piranha>();
        var player = Scene.Add<audio_player>();
        var sound = player.gameObject.AddComponent<AudioSource>();
        // Starting from 2 energy, Continuar takes one away, leaving 1 and no death;
        // Continuar_hit_head2 then kills the creature and raises REX_Fighting_Manager.rexdie.
        dino.energy = 2;
        Scene.Fill();
        dino.health_bar.SetActive(false);
        Scene.Wake();
        dino.dino.speed = 0;
        dino.SendMessage("Continuar_animacion");
        Assert.Equal(1f, dino.dino.speed);
        dino.SendMessage("health_bar_on");
        Assert.True(dino.health_bar.activeSelf);
        dino.SendMessage("Continuar");
        Assert.True(rex_glow.REX_GLOW);
        Assert.Equal(1, dino.energy);
        Assert.False(dino.dino.GetBool("die"));
        dino.SendMessage("Continuar_hit_head2");
        Assert.True(dino.dino.GetBool("die"));
        Assert.True(REX_Fighting_Manager.rexdie);
        dino.SendMessage("hit_fall");
        Assert.True(dino.dino.GetBool("hit_fall"));
        Assert.False(dino.dino.GetBool("die"));

        piranha.SendMessage("attack");
        // Each new piranha state clears the one before it: hit clears attack, and die_two clears
        // hit while swapping the controller to death_piranha.
        piranha.SendMessage("hit");
        Assert.True(piranha.piranha.GetBool("hit"));
        Assert.False(piranha.piranha.GetBool("attack"));
        piranha.SendMessage("die_two");
        Assert.True(piranha.piranha.GetBool("die_two"));
        Assert.False(piranha.piranha.GetBool("hit"));
        Assert.Equal("death_piranha", piranha.piranha.runtimeAnimatorController.name);

        player.SendMessage("Play_handle");
        Assert.Same(player.player_sfx[4], sound.clip);
        Assert.Equal(0.2f, sound.volume);
        // Play_running plays again on the same source at volume 0.7, so the play count reaches 2.
        player.SendMessage("Play_running");
        Assert.Equal(0.7f, sound.volume);
        Assert.Equal(2, sound.plays);
        Assert.DoesNotContain(Debug.lines, l => l.StartsWith("Error"));
    }

    [Fact]
    public void a_frilled_dilopho_spits_and_the_spit_takes_a_life()
    {
        stage_manager.lives_n = 2;
        var stage = Scene.Add<stage_manager>();
        stage.duracion_intros = new System.Collections.Generic.List<float> { 10f };
        Scene.Add<blood_corner_on>();
        var dilo = Scene.Add<events_DILOPHO_compog>();
        Scene.Fill();
        dilo.spit_particles.AddComponent<ParticleSystem>();
        dilo.frill.gameObject.AddComponent<AudioSource>();
        At("mouth", "-", 0, 1, 0);
        dilo.spit.transform.parent = GameObject.Find("mouth").transform;
        dilo.blood_corner.SetActive(false);
        Scene.Wake();
        Frame();
        dilo.SendMessage("frillear_on");
        Assert.True(dilo.frill.GetBool("frillear"));
        Assert.Equal(1, dilo.frill.GetComponent<AudioSource>().plays);
        // The object count is taken before spitting. Without attack_frill set on the dilopho
        // animator, Spit adds nothing; with it, four objects appear, with the spit clone under
        // mouth, and 2.1 seconds later the count is back to this value.
        int objects = Engine.Objects.Count;
        dilo.SendMessage("Spit");
        Assert.Equal(objects, Engine.Objects.Count);
        dilo.dilopho.SetBool("attack_frill", true);
        dilo.SendMessage("Spit");
        Assert.Equal(objects + 4, Engine.Objects.Count);
        Assert.Same(GameObject.Find("mouth").transform, GameObject.Find("spit(Clone)").transform.parent);
        Assert.True(dilo.blood_corner.activeSelf);
        Frame();
        // The spit costs one of the two lives on the next frame and hides the matching life icon,
        // index 1.
        Assert.Equal(1, stage_manager.lives_n);
        Assert.False(stage.lives_ui[1].activeSelf);
        Run(2.1f);
        Assert.Equal(objects, Engine.Objects.Count);
        dilo.SendMessage("frillear_off");
        Assert.False(dilo.frill.GetBool("frillear"));
    }
}
