/*
 * Turns bullet hits on a capsule collider into damage on an enemy damage manager, scaled by
 * DamageMult, then plays hit audio and passes the hit to the base handler.
 */
using UnityEngine;


[RequireComponent(typeof(CapsuleCollider))]
public class HitBody2 : AS_BulletHiter {

	public int Suffix;
	public DamangeManagerEnemy damageManage;
	public float	DamageMult = 1.0f;
	// Use this for initialization
	void Start () 
	{
		if(damageManage == null)
		{
			damageManage = RootObject.GetComponent<DamangeManagerEnemy>();		
		}
	}
		
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		float dist = Vector3.Distance(bullet.pointShoot, hit.point);
		
		if(damageManage)
		{
			// The cast truncates the result; for example, 35 damage × 1.5 = 52.5 becomes 52.
			int damage = (int)(bullet.Damage * DamageMult);
			damageManage.ApplyDamage(damage, bullet.transform.forward * bullet.HitForce, dist,Suffix);
		}
		
		AddAudio(hit.point);
		
		base.OnHit(hit, bullet);
	}
}
