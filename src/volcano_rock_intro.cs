/*
 * Sets off a rock's breaking effects by watching its height, without moving it. Below -40 the
 * smoke particles are hidden; below -46 the explosion, the upper explosion and the breaking-rock
 * object are shown and apagar_al_explotar is hidden.
 */
using UnityEngine;

public class volcano_rock_intro : MonoBehaviour {
	public Transform Target;
	public Transform Projectile;
	private float target_Distance;
	private float flightDuration;
	public float firingAngle = 15.0f;
	public float gravity = 9.8f;
	private float Vx;
	private float Vy;
	private float projectile_Velocity;
	public GameObject explo_rompe;
	public GameObject explo_rompe_arriba;
	public GameObject rock_breaks;
	private GameObject instantiatedObj;
	public GameObject apagar_al_explotar;
	public GameObject fire_camera1;
	public Transform card_head;
	public ParticleSystem humo;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Projectile.transform.position.y<-40){
			humo.gameObject.SetActive(false);
			// These calls repeat every frame while the rock stays this low, which just keeps the
			// same objects active or hidden.
			if (Projectile.transform.position.y<-46){
				explo_rompe.SetActive(true);
				explo_rompe_arriba.SetActive(true);
				rock_breaks.SetActive(true);
				apagar_al_explotar.SetActive(false);
			}
		}

	}
}
