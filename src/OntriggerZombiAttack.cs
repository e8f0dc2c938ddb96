/*
 * Holds the shared IdleAnim flag that SimpleZombiAI reads; a Cube-tagged object entering this
 * trigger clears it and switches two zombies to AttackScriptes.
 */
using UnityEngine;

public class OntriggerZombiAttack : MonoBehaviour {

    public GameObject[] zombies;
    public static bool IdleAnim = true;
    void Start()
    {
        // Static values outlive a scene reload, so the flag is reset here.
        IdleAnim = true;
    }

	
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag== "Cube")
        {
            IdleAnim = false;
            zombies[0].GetComponent<AttackScriptes>().enabled=true;
            zombies[1].GetComponent<AttackScriptes>().enabled = true;
            zombies[0].GetComponent<SimpleZombiAI>().enabled = false;
            zombies[1].GetComponent<SimpleZombiAI>().enabled = false;

        }
    }

}
