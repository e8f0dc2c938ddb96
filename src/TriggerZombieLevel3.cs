/*
 * A Cube-tagged entry clears the shared idle flag and switches only the first Zombie entry from
 * SimpleZombiAI to AttackScriptes.
 */
using UnityEngine;

public class TriggerZombieLevel3 : MonoBehaviour
{
    public GameObject[] Zombie; //Refer Name for Attack
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Cube")
        {
            OntriggerZombiAttack.IdleAnim = false;
            Zombie[0].GetComponent<AttackScriptes>().enabled = true;
            Zombie[0].GetComponent<SimpleZombiAI>().enabled = false;
        }
    }
}
