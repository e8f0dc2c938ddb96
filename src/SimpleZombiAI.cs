/*
 * Replays idlebreak every 0.7 seconds by restarting its own coroutine, and the chain ends at the
 * first check after OntriggerZombiAttack.IdleAnim becomes false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SimpleZombiAI : MonoBehaviour {

    Animation anim;
    
	void Start ()
    {
        anim = GetComponent<Animation>();
        StartCoroutine(IdleAnim());
    }

    IEnumerator IdleAnim()
    {
        if (OntriggerZombiAttack.IdleAnim)
        {
            yield return new WaitForSeconds(0.7f);
            anim.Play("idlebreak");
            StartCoroutine(IdleAnim());
        }
     }

}
