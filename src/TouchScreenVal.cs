using UnityEngine;

public class TouchScreenVal : MonoBehaviour {

	public static int ImgBGx = 1;//1 show,2 hide
	public static int ImgButtonx = 1;
	public GameObject ImgBG;
	public GameObject ImgButton;

	void Update () {
		ImgBG.SetActive (ImgBGx == 1);
		ImgButton.SetActive (ImgButtonx == 1);
	}
}
