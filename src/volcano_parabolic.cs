/*
 * Flies a rock on an arc toward the target, then on impact slides it straight to a final point and
 * destroys it. Until it comes within 5 units of the target, the speed is recomputed each frame
 * from the distance, and the rock is turned toward the target and moved. The first close approach
 * plays the crash fire, a head-following sound and a fire overlay once. After that the rock runs
 * to final_projectile_pos at a speed that keeps rising, and the whole object is removed one second
 * after impact.
 */
using UnityEngine;

public class volcano_parabolic : MonoBehaviour {
	public Transform Target;
	public Transform Projectile;
	private float target_Distance;
	private float flightDuration;
	public float firingAngle = 15.0f;
	public float gravity = 9.8f;
	public GameObject rock;
	public GameObject rock_fire;
	public GameObject fire_camera1;
	public GameObject fire_camera2;
	private GameObject instantiatedObj;
	public Transform card_head;
	private float rotate_power;
	private float Vx;
	private float Vy;
	private float projectile_Velocity;
	public GameObject final_projectile_pos;
	private Vector3 final_pos;
	private bool impact;
	private float speed=10;
	private float destroy_GO_counter;
	private Vector3 direction;
	private Vector3 heading;
	private float distance;
	private bool fire_frame_on=true;
	public GameObject choque_sound;
	public GameObject fire_choque;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Once impact is set the arc code no longer runs, so final_pos keeps the value stored on
		// the impact frame.
		if (impact) {
			float step = speed * Time.deltaTime; // calculate distance to move
			Projectile.transform.position = Vector3.MoveTowards(Projectile.transform.position, final_pos, step);
			// Speed starts at 10 and grows 5 per second, so half a second after impact it is 12.5.
			speed += Time.deltaTime*5;
			destroy_GO_counter+=Time.deltaTime;
			// The timer counts only after impact, so the object lives about one second past the
			// hit.
			if (destroy_GO_counter>1){
				Destroy(gameObject);
			}
		} else {
			target_Distance = Vector3.Distance(Projectile.position, Target.position);
			
			projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
			
			Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
			Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
			
			Projectile.rotation = Quaternion.LookRotation (Target.position  - Projectile.position );		
			Projectile.Translate(0, (Vy- (gravity)) * Time.deltaTime, Vx * Time.deltaTime);
			
			if (target_Distance<5){
				// This guard lets the sound and fire overlay spawn only once, even on the impact
				// frame.
				if (fire_frame_on){
					fire_choque.SetActive (true);
					instantiatedObj = Instantiate(choque_sound,fire_camera1.transform.position, fire_camera1.transform.rotation);
					instantiatedObj.SetActive (true);
					instantiatedObj.transform.parent=card_head;
					Destroy(instantiatedObj,6.2f);
					instantiatedObj = Instantiate(fire_camera1,fire_camera1.transform.position, fire_camera1.transform.rotation);
					instantiatedObj.SetActive (true);
					instantiatedObj.transform.parent=card_head;
					Destroy(instantiatedObj,3.2f);
					fire_frame_on=false;
				}
				impact=true;
				final_pos=final_projectile_pos.transform.position;
			}
		}
	}
}
