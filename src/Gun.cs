using UnityEngine;

public class Gun : MonoBehaviour {

	public static int CrosshairZoomHide = 1;//1 show,2 hide
	public static int CrosshairImgHide = 1;
	public int GunNumber = 1;//PlayerPrefs "Gun"
	public GameObject Bullet;
	public float FireRate = 0.2f;
	public GameObject CrosshairImg;
	public GameObject CrosshairZoom;
	float nextFire;

	void Start () {
		if (PlayerPrefs.GetInt ("Gun") != GunNumber)
			gameObject.SetActive (false);
	}

	void Update () {
		CrosshairImg.SetActive (CrosshairImgHide == 1);
		CrosshairZoom.SetActive (CrosshairZoomHide == 1);

		if (Input.GetButton ("Fire1") && CrosshairImgHide == 1 && Time.time >= nextFire) {
			nextFire = Time.time + FireRate;
			Instantiate (Bullet, transform.position, transform.rotation);
			GetComponent<AudioSource> ().Play ();
		}
	}
}
