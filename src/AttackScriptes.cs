/*
 * Drives a chase-and-attack loop through three coroutines, each of which restarts itself instead
 * of looping. Every frame, Update refreshes the distance to the object tagged "EnemyTag" and the
 * height gap to the object tagged "Player", and the coroutines read these fields. Starts waits in
 * Idle until a trigger fires, WalkforAttack then turns and walks each frame, and Attack repeats
 * while the target stays within AttackDistance.
 */
using UnityEngine;
using System.Collections;

public class AttackScriptes : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares it, and each Update overwrites it.
	/// </summary>
	public static Transform Target;
	public float DistantcePlyr;
	private Animation anim;

	private float Distance;

	/// <summary>
	/// Slerp factor per second: at 60 fps, 2/60 ≈ 0.033, so each frame turns about 3% of the
	/// remaining angle.
	/// </summary>
	private float Damping = 2f;
	/// <summary>
	/// Units per second: at 60 fps, about 0.025 units per frame.
	/// </summary>
	private float movespeed = 1.5f;

	public Transform StartRay;
	private bool raycast;

	private bool Running = true;
	
	private float rayLength = 4;
	
	/// <summary>
	/// Current phase; the coroutines read it to decide whether to restart or hand over.
	/// </summary>
	private Direction dir;
	private IEnumerator starts;
	private IEnumerator walk;
	
	public float PlayerDistanceY;
	private float ZombiDistancey;
	private float distanceY;
	/// <summary>
	/// Positive when the player is higher than this object.
	/// </summary>
	private float PlayerZombiYvalue;
	
	private enum Direction
	{
		Idle,
		FollowForAttack,
		Attack
	}
	
	public float AttackDistance;
	// Use this for initialization
	void Start () {
		dir = Direction.Idle;
		anim = GetComponent<Animation> ();
		StartCoroutine(Starts ());
	}
	
	/// <summary>
	/// Polls every 0.7 s and restarts itself while Idle; a hit stops the pass it started.
	/// </summary>
	IEnumerator Starts()
	{
		yield return new WaitForSeconds (0.7f);
		if (dir == Direction.Idle) {
			anim.Play ("idlebreak");
			// Keeps the new instance in starts so a later hit can stop it; the raycast below still
			// runs on this pass.
			StartCoroutine(starts = Starts());
		}
			
			Ray RayPoint = new Ray (StartRay.transform.position, Vector3.left);
			RaycastHit hit;
			if (Physics.Raycast (RayPoint, out hit, rayLength)) {
				if (hit.collider.tag == "Cube") {
					raycast = false;
					// Stops the pass queued above, which ends Idle polling.
					StopCoroutine (starts);
					StartCoroutine (WalkforAttack ());
					dir = Direction.FollowForAttack;
				}
			} else {
				
				// For example, a distance of 10 and a height gap of 1.5 start the chase.
				if (DistantcePlyr < 12 && PlayerZombiYvalue > 1) {
					raycast = false;
					StopCoroutine (starts);
					StartCoroutine (WalkforAttack ());
					dir = Direction.FollowForAttack;
				}
				
			}
	}
	
	/// <summary>
	/// Reruns every frame, so each pass moves one frame's step.
	/// </summary>
	IEnumerator WalkforAttack()
	{
		yield return null;
		// True whenever the phase is FollowForAttack, so the distance test only matters in other
		// phases.
		if (DistantcePlyr > 2 || dir ==Direction.FollowForAttack) {
			
			LookAt ();
			RunForAttack ();
			// Set after RunForAttack, so a chase resumed from Attack does not move on its first
			// frame.
			Running = true;
			StartCoroutine (walk = WalkforAttack ());
		}
		// Stops the pass queued above and switches to Attack.
		if (DistantcePlyr < 1.5f) {
			Running = false;
			StopCoroutine (walk);
			StartCoroutine (Attack ());
			dir = Direction.Attack;
			
		}
	}
	
	IEnumerator Attack()
	{
		
		yield return new WaitForSeconds (0.07f);
		
		if(DistantcePlyr < AttackDistance){
			
			Running = false;
			anim.Play ("attack1");
			StartCoroutine (Attack ());
			
			
		}else{
			
			dir = Direction.FollowForAttack;
			StartCoroutine (WalkforAttack ());
			StopCoroutine (Attack ());
		}
	}
	
	
	// Update is called once per frame
	void Update () {

		PlayerDistanceY = GameObject.FindWithTag ("Player").transform.position.y;

		ZombiDistancey = transform.position.y;

		PlayerZombiYvalue = PlayerDistanceY - ZombiDistancey;

		Target = GameObject.FindWithTag ("EnemyTag").transform;

		// Measured to the "EnemyTag" object, not to the player.
		DistantcePlyr = Vector3.Distance (Target.transform.position, transform.position);
	}
	
	
	void LookAt()
	{
		var rotate = Quaternion.LookRotation (Target.transform.position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation, rotate, Time.deltaTime * Damping);
	}
	
	void RunForAttack()
	{
		
		if (Running) {
			anim.Play ("walk1");
			// Translate works in local space, so the object moves along its facing.
			transform.Translate (Vector3.forward * movespeed * Time.deltaTime);
		}
		
	}
}
