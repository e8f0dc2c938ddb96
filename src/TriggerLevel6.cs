/*
 * A Cube-tagged entry clears the shared idle flag and, for the first two Zombie entries, enables
 * AttackScriptes and disables SimpleZombiAI.
 */
using UnityEngine;

public class TriggerLevel6 : MonoBehaviour
{

    public GameObject[] Zombie;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Cube")
        {
            OntriggerZombiAttack.IdleAnim = false;
            Zombie[0].GetComponent<AttackScriptes>().enabled = true;
            Zombie[0].GetComponent<SimpleZombiAI>().enabled = false;
            Zombie[1].GetComponent<AttackScriptes>().enabled = true;
            Zombie[1].GetComponent<SimpleZombiAI>().enabled = false;
        }
    }

}
