/*
 * Steers a falling rock toward a target on an arc and, when it lands, sets off the hit effects on
 * the viewer's head. Each frame the launch speed is recomputed from the current distance, the rock
 * is turned toward the target and moved, and its height decides the outcome. Below -40 the smoke
 * trail is hidden; below -46, or within 7 units of the target, the explosion, fire overlay, impact
 * sound and blood corners are shown.
 */
using UnityEngine;

public class volcano_para_rompe_fire : MonoBehaviour {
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
	private GameObject instantiatedObj;
	public GameObject apagar_al_explotar;
	public GameObject fire_camera1;
	public Transform card_head;
	public GameObject choque_sound;
	public ParticleSystem humo;
	private GameObject humoGO;
	public GameObject blood_corners;

	// Use this for initialization
	void Start () {
		humoGO=humo.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		target_Distance = Vector3.Distance(Projectile.position, Target.position);
		
		// This is the squared launch speed for the angle, d·g/sin(2θ), hence the square roots
		// below; with 20 units, 15° and 9.8 it is 392, giving a speed near 19.8.
		projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
		
		Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
		
		Projectile.rotation = Quaternion.LookRotation (Target.position  - Projectile.position );		
		// The move is in local space after the turn toward the target, so with that example the
		// rock advances about 19.1 units per second and moves along its local up by 5.1 minus 9.8
		// per second.
		Projectile.Translate(0, (Vy- (gravity)) * Time.deltaTime, Vx * Time.deltaTime);
		if (Projectile.transform.position.y<-40){
			humoGO.SetActive(false);
			// The 7-unit check is nested, so being close counts as a hit only once the rock is
			// already below -40.
			if (Projectile.transform.position.y<-46 || target_Distance<7){
				// The sound and fire copies are parented to the head so they follow the viewer's
				// view.
				instantiatedObj = Instantiate(choque_sound,fire_camera1.transform.position, fire_camera1.transform.rotation);
				instantiatedObj.SetActive (true);
				instantiatedObj.transform.parent=card_head;
				Destroy(instantiatedObj,7);
				instantiatedObj = Instantiate(fire_camera1,fire_camera1.transform.position, fire_camera1.transform.rotation);
				instantiatedObj.SetActive (true);
				instantiatedObj.transform.parent=card_head;
				// Outside VR mode the fire overlay is shifted and widened.
				if (!start_manager.VR_MODE){
					instantiatedObj.transform.localPosition+=new Vector3(-0.1f,0,0);
					instantiatedObj.transform.localScale+=new Vector3(0.2f,0,0);
				}
				Destroy(instantiatedObj,5);
				explo_rompe.SetActive(true);
				apagar_al_explotar.SetActive(false);
				blood_corners.SetActive(true);
				// The hit flag is raised only while the player still has lives left.
				if (stage_manager.lives_n>0){
					blood_corner_on.player_been_hit=true;
				}
			}
		}
	}
}
