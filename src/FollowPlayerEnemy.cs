/*
 * Holds an enemy array, a player transform, unused distance fields and a static followPlayerAttack
 * flag shared across instances; Start and Update run no code.
 */
using UnityEngine;

public class FollowPlayerEnemy : MonoBehaviour {
	
	public GameObject[] Enemys;
	public  static bool followPlayerAttack=false;
	public Transform Player;
	
	private float Enemy1Distance;
	private float Enemy2Distance;
	private float Enemy3Distance;
	private float Enemy4Distance;
	private float Enemy5Distance;
	private float MinimumDistance;
	
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	
		
		
	}//update
	
	
}
