using UnityEngine;

public class LoadLevelOnClick : MonoBehaviour {
   
	void Update ()
    {
        
    }

    public void onclick()
    {
        // Sent only to this object's components; LoadNextLevel below receives it.
        gameObject.SendMessage("LoadNextLevel");
    }

    void LoadNextLevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

}
