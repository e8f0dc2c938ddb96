/*
 * Counts, in a static value shared by all instances and reset at start, how many times Cube-tagged
 * objects enter a trigger.
 */
using UnityEngine;

public class TriggerCollder : MonoBehaviour {

    public static int countValue;
    bool entered;

    void Start()
    {
        countValue = 0;
    }
	
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Cube" )
        {
            countValue++;
            entered = true;
           
        }
    }

}
