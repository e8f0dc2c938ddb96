/*
 * Moves forward at 10 units per second and destroys BulletObject on entering a "Building" trigger.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

	
	public static Transform Player;
	
	public GameObject BulletObject;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Local space, so it follows its own facing.
		transform.Translate(Vector3.forward*Time.deltaTime*10);
		
		
		
		RaycastHit hit;
		
		Ray RayPoint = new Ray (transform.position, transform.forward);
		
		Debug.DrawRay (transform.position, Vector3.forward * 7);
		
		if (Physics.Raycast (RayPoint, out hit, 7)) {
			
		}
	}
	
	void OnTriggerEnter( Collider collision)
	{
		if(collision.gameObject.tag == "Building")
		{
			Destroy(BulletObject);
		}
	}
}
