using UnityEngine;

public class DamangeManagerEnemy : MonoBehaviour {

	public int HP = 100;

	public void ApplyDamage (int damage, Vector3 force, float distance, int suffix)
	{
		if (HP <= 0)
			return;
		HP -= damage;
		if (HP <= 0) {
			GameManager.EnemysCount++;//killed
			Destroy (gameObject);
		}
	}
}
