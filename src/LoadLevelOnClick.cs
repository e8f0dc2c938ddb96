using UnityEngine;

public class LoadLevelOnClick : MonoBehaviour {
   
	void Update ()
    {
        
    }

    public void onclick()
    {
        // Sent only to this object's components; without a LoadNextLevel receiver Unity logs an
        // error.
        gameObject.SendMessage("LoadNextLevel");
    }

}
