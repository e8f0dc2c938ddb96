using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {

	public GameObject RootObject;
	public GameObject HitEffect;

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		GameObject effect = Instantiate (HitEffect, hit.point, Quaternion.identity);
		Destroy (effect, 1);
	}

	public void AddAudio (Vector3 point)
	{
		GetComponent<AudioSource> ().Play ();
	}
}
