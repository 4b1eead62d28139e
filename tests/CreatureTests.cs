using UnityEngine;
using Xunit;

public class CreatureTests : Play
{
    [Fact]
    public void J17_J20_shotgun_hits_on_body_and_head_reach_the_creature()
    {
        PlayerPrefs.SetString("KEY_fire", "Joystick1Button2");
        var shotgun = Scene.Add<Weapon_anim_SG>();
        var body = Creature("raptor", "-", "BODY", "Target", 10);
        var head = Creature("trike", "-", "HEAD", "Target", 20);
        Scene.Fill();
        shotgun.muzzle_impact.AddComponent<ParticleSystem>();
        Scene.Wake();
        Frame();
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
    public void J19_J25_barrel_blast_drains_the_boss_and_the_fight_moves_on()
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
        rex.energy = 12;
        Scene.Fill();
        glow.health_glow.gameObject.AddComponent<AudioSource>();
        Scene.Wake();
        Frame();
        Input.Press("Mouse 0");
        Frame();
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
}
