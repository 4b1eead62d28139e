/*
 * Moves a falling rock on an arc toward the point where its target stood at start, and breaks it
 * when it drops low enough. The motion runs in LateUpdate and uses the same per-frame speed
 * formula as the other arc scripts. Below -40 the smoke is hidden, and below -47 the explosion is
 * shown.
 */
using UnityEngine;

public class volcano_parabol_rompe : MonoBehaviour {
	public Transform Target;
	private Vector3 targetpos;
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
	public ParticleSystem humo;
	private GameObject humoGO;

	// Use this for initialization
	void Start () {
		// The target position is taken only once, so a target that moves later is not followed.
		targetpos=Target.position;
		humoGO=humo.gameObject;
	}

	void LateUpdate () {
		Move_para();
	}

	void Move_para () {
		target_Distance = Vector3.Distance(Projectile.position, targetpos);
		
		projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
		
		Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
		
		Projectile.rotation = Quaternion.LookRotation (targetpos  - Projectile.position );		
		Projectile.Translate(0, (Vy- (gravity)) * Time.deltaTime, Vx * Time.deltaTime);
		
		if (Projectile.transform.position.y<-40){
			humoGO.SetActive(false);
			if (Projectile.transform.position.y<-47){
				explo_rompe.SetActive(true);
				apagar_al_explotar.SetActive(false);
				// Removing only this component stops the motion while the rock's game object and
				// its explosion stay.
				Destroy(this);				
			}
		}

	}
}
