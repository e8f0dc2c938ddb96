/*
 * Drives one rifle enemy that idles until a player object comes within EnemyDistanceValue, then
 * alternates between two firing points. At each point it fires two timed shots before heading to
 * the other point. Start launches the StartIdle loop, which hands off to the NearPlayerAttack
 * loop. That loop calls LookAtFirst or LookAtSecond every 0.1 s, and these start
 * BulletInstantiate, which switches EnemyStates back to the other NearPlayer state. Separately,
 * Update takes over once TriggerCollder.countValue reaches 2 with the player within 10 units: it
 * chases, faces and shoots directly. Each coroutine loop keeps going only while EnemyStates still
 * matches its own state.
 */
using UnityEngine;
using System.Collections;

public class EnemyRunAttack : MonoBehaviour {

	/// <summary>
	/// Needs at least two entries: index 0 is the first firing point and index 1 the second.
	/// </summary>
	public Transform[] TargetFirePosition;
	Animation anim;
	bool NotRunning;
    bool NextMove;    
    bool Run;	
    private float firstobjdistance;
    private float secondobjdistance;
    /// <summary>
    /// Static, so every instance shares one transform; Update and LookAtFirst reassign it from the
    /// object tagged "EnemyTag".
    /// </summary>
    public static Transform Player;
	float playerDistance;
	public bool FollowPlayer;
	public bool followPlayerAttacks;	
	float DistanceEnemy;	
	/// <summary>
	/// Forward speed in units per second, scaled by Time.deltaTime in run and FollowPlayers.
	/// </summary>
	private float movespeed=3;
	public GameObject BulletSpawn;
	public GameObject BulletPrefab;
	public GameObject BulletEffect;
	public GameObject ParticaleEfetPoint;
	public Transform GetRotation;
	bool fireplayer;	
	public float EnemyDistanceValue;
	EnemyState EnemyStates;
	/// <summary>
	/// Counts shots at the current firing point; BulletInstantiate fires while it is 1 or 2 and
	/// resets it to 0 when switching points.
	/// </summary>
	int fireanimation;
	bool EnemyFirePoint;
	public GameObject GameMangers;	
	public float FireTime=4;
	
	/// <summary>
	/// NearPlayer1/2 mean walking to firing point 0/1, FireDirection1/2 mean shooting from that
	/// point, and NotW0rk ends both coroutine loops so Update drives the enemy.
	/// </summary>
	enum EnemyState
    {	
        Idle,
        NearPlayer1,
		NearPlayer2,
	    Run,
        FireDirection1,
		FireDirection2,
		NotW0rk
    };
	 void Start () {
		 
		 GameMangers =GameObject.Find ("GameManagr");
		 
		
		 
		anim=GetComponent<Animation>();
		NotRunning=false;
		
		EnemyStates=EnemyState.Idle;
		
		StartCoroutine(StartIdle());
	}//start

IEnumerator  StartIdle()
	{
		// Player is first read after this wait, by which point Update has already assigned it.
		yield return new  WaitForSeconds(0.4f);
		
		playerDistance=Vector3.Distance(Player.position,transform.position);
		anim.Play("Idle_Rifle");

		// Both conditions are required: when countValue is 2 or more, Update's direct chase
		// applies instead of the firing-point routine.
		if(playerDistance<=EnemyDistanceValue && TriggerCollder.countValue<2)
		{
			EnemyStates=EnemyState.NearPlayer1;
			StartCoroutine(NearPlayerAttack());
			StopCoroutine(StartIdle());
		}
		else if (EnemyStates==EnemyState.Idle)
		{
			// Re-polls every 0.4 s only while still Idle; any other state ends this loop.
			StartCoroutine(StartIdle());
		}
	}//StartIdle

	
	IEnumerator NearPlayerAttack()
	{
		yield return new WaitForSeconds(00.1f);
		
		// Each tick reschedules itself only for a NearPlayer state, so once LookAtFirst or
		// LookAtSecond sets a FireDirection state, the next tick ends the loop.
		if(EnemyStates==EnemyState.NearPlayer1)
		{
			
			LookAtFirst();
			StartCoroutine(NearPlayerAttack());
			
		}
		else if (EnemyStates==EnemyState.NearPlayer2)
		{
			LookAtSecond();
			StartCoroutine(NearPlayerAttack());
		}
		


	}//NearPlayerAttack
	
	
	void Update () {
		
		// Looked up every frame, so Player always follows whichever object currently carries the
		// tag.
		Player = GameObject.FindGameObjectWithTag("EnemyTag").transform;
		
		playerDistance=Vector3.Distance(Player.position,transform.position);	
		DistanceEnemy=Vector3.Distance(Player.position,transform.position);
		
		
// Setting NotW0rk here stops both coroutine loops at their next state check, so this branch alone
// moves the enemy.
if(TriggerCollder.countValue>=2 && DistanceEnemy<=10)
		{   EnemyStates=EnemyState.NotW0rk;
		
				// At exactly 5 units the first branch wins, so the enemy stands and shoots.
				if(playerDistance<=5f)
				{
					Run=false;
					RayCastActive();

				}
				
				else if(playerDistance>=5f)
				{
					Run=true;
					

				}
			FollowPlayers();
			LookAtPlayer();
		}
		
		
	}//Update

void RayCastActive()//playershottingfollow
	{
		
		anim["Shot_Rifle"].wrapMode=WrapMode.Loop;
		anim.Play("Shot_Rifle");
		
		// Spawns only on frames where the looping clip's time is between 0.02 and 0.09 s, so a
		// shot is tied to that part of the animation and several frames in the window may each
		// spawn one.
		if(anim["Shot_Rifle"].time>0.02f&&anim["Shot_Rifle"].time<0.09)
		{	
	 float Yvalue =GetRotation.transform.eulerAngles.y;
		float Xvalue=GetRotation.transform.eulerAngles.x;
		float Zvalue =GetRotation.transform.eulerAngles.z;
		
		GameObject BulletAfterFire=Instantiate(BulletPrefab,BulletSpawn.transform.position,Quaternion.Euler(Xvalue,Yvalue,Zvalue));
		// Bullets are removed after 2 s and sparks after 1 s.
		Destroy(BulletAfterFire,2f);
		
		GameObject SparkEffect=Instantiate(BulletEffect,ParticaleEfetPoint.transform.position,Quaternion.Euler(Xvalue,Yvalue,Zvalue));
		Destroy(SparkEffect,1f);
		}
				
	}

	void LookAtPlayer()
	{	
		Quaternion rotation=Quaternion.LookRotation(Player.position-transform.position);
		transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2f);
		
	}//LookAtPlayer

	
	
		
	void FollowPlayers()
	{
		
		
		if(Run)
		{
			anim.Play("Run_Rifle");
			transform.Translate(Vector3.forward*movespeed*Time.deltaTime);
		}

}
	
	void LookAtFirst()
	{
		Player= GameObject.FindGameObjectWithTag("EnemyTag").transform;
		firstobjdistance=Vector3.Distance(TargetFirePosition[0].position,transform.position);
		
		// At exactly 1.5 neither branch runs, and the next 0.1 s tick measures again.
		if(firstobjdistance>1.5)
		{
		
		Quaternion rotation=Quaternion.LookRotation (TargetFirePosition[0].position-transform.position);
		transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2f);
		run();
		NotRunning=false;
		
		}
		else if(firstobjdistance<1.5)
		{
		
			NotRunning=true;
			
				transform.LookAt(Player);
			// The short 0.01 s delay starts the first shot; the state change below then lets the
			// NearPlayerAttack loop end.
			StartCoroutine(BulletInstantiate(0.01f));
			StopCoroutine(NearPlayerAttack());
			
			EnemyStates=EnemyState.FireDirection1;
		}
		
	}//LookAtFirst
	
	
	
	IEnumerator BulletInstantiate(float value)
	{
		yield return new WaitForSeconds(value);
		transform.LookAt(Player);
		
		
		fireanimation++;
		
		
		
		// Example: calls 1 and 2 each fire and schedule the next call 1 s later; call 3 sees 3 > 2
		// and moves on to the other point, so each point gets two shots.
		if(fireanimation<=2)
		{
			anim["Shot_Rifle"].wrapMode=WrapMode.Loop;
			anim.Play("Shot_Rifle");
			
			GameMangers.GetComponent<GameManager>().EnemySoundPlay();
			
			// The bullet appears 0.05 s after the shot animation starts, via BulletSpawns.
			Invoke("BulletSpawns",0.05f);
			
			StartCoroutine(BulletInstantiate(1f));
		}
		else if (fireanimation>2)
		{	
			if(EnemyStates==EnemyState.FireDirection1)
			{
				EnemyStates=EnemyState.NearPlayer2;
				fireanimation=0;
				// The NearPlayerAttack loop ended when the FireDirection state was set, so it must
				// be restarted here. If Update has set NotW0rk meanwhile, neither branch runs and
				// the enemy stays under Update's control.
				StartCoroutine(NearPlayerAttack());
				
			}
			
			else if (EnemyStates==EnemyState.FireDirection2)
			{
				EnemyStates=EnemyState.NearPlayer1;
				fireanimation=0;
				StartCoroutine(NearPlayerAttack());
			}
		}

	}//BulletInstantiate
	
	
	void BulletSpawns()
	{transform.LookAt(Player);

	  
	   float Yvalue =GetRotation.transform.eulerAngles.y;
	    float Xvalue=GetRotation.transform.eulerAngles.x;
		float Zvalue =GetRotation.transform.eulerAngles.z;
		
		
		GameObject BulletAfterFire=Instantiate(BulletPrefab,BulletSpawn.transform.position,Quaternion.Euler(Xvalue,Yvalue,Zvalue));
		Destroy(BulletAfterFire,2f);
		
		GameObject SparkEffect=Instantiate(BulletEffect,ParticaleEfetPoint.transform.position,Quaternion.Euler(Xvalue,Yvalue,Zvalue));
		Destroy(SparkEffect,1f);
		
	}
	void LookAtSecond()
	{
	
		secondobjdistance=Vector3.Distance(TargetFirePosition[1].position,transform.position);
		
		
		// Firing point 1 uses a 1.3 threshold, tighter than the 1.5 used for point 0.
		if(secondobjdistance>1.3)
		{
			
			Quaternion rotation=Quaternion.LookRotation (TargetFirePosition[1].position-transform.position);
			transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2f);
			
			run();
			NotRunning=false;
		}
		else if(secondobjdistance<1.3)
		{
			NotRunning=true;
			
			 transform.LookAt(Player);
			StartCoroutine(BulletInstantiate(0.01f));
			StopCoroutine(NearPlayerAttack());
			
			EnemyStates=EnemyState.FireDirection2;
		}
		
	}//LookAtSecond
	
	void run()
	{
		// Callers clear NotRunning only after calling this, so the first approach tick after a
		// firing stop plays no run and does not move.
		if(!NotRunning)
		{
		   anim.Play("Run_Rifle");
			transform.Translate(Vector3.forward*Time.deltaTime*movespeed);
		}
	}
}
