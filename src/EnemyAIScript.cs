/*
 * Declares a private four-state enum; Start and Update are empty.
 */
using UnityEngine;

public class EnemyAIScript : MonoBehaviour {

	private enum Status : int
	{
		Idle,
		RunFire,
		FollowPlayer,
		Attack
	}

	void Start () {
	
	}

	void Update () {
	
	}
}
