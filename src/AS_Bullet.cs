using UnityEngine;

public class AS_Bullet : MonoBehaviour {

	public int Damage = 25;
	public float HitForce = 100;
	public Vector3 pointShoot;

	void Start () {
		pointShoot = transform.position;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, 100)) {
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter> ();
			if (hiter != null)
				hiter.OnHit (hit, this);
		}
		Destroy (gameObject);
	}
}
