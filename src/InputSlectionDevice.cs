/*
 * Turns on the touch input controller on Android and iOS players and the other controller
 * everywhere else, including the editor.
 */
using UnityEngine;


public class InputSlectionDevice : MonoBehaviour {

    private FPSInputController editorInput;
    private FPSInputControllerMobile mobileInput;


    void Start ()
    {
        // Both controllers must be on this same GameObject.
        editorInput = gameObject.GetComponent<FPSInputController>();
        mobileInput = gameObject.GetComponent<FPSInputControllerMobile>();

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            editorInput.enabled = false;
            mobileInput.enabled = true;


        }	

		else
		{
            editorInput.enabled = true;
            mobileInput.enabled = false;

        } 
	}

	
	
}
