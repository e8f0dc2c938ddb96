using UnityEngine;

/// <summary>
/// Turns toward the tagged target when in range, plays the rifle shot and spawns bullets during an
/// early slice of the clip.
/// </summary>
public class LookAttack : MonoBehaviour {

    public static GameObject Player; //define player gameObj

    private float Distance;
    public float PlayerDistance;
    Animation anims;

    bool fire;

    public GameObject BulletSpawn;


    public GameObject BulletPrefab;
    public GameObject BulletEffect; //this one spawn the poing on bullet spawn
    public GameObject ParticaleEfetPoint; //thi play the particale effect
    public GameObject GetRotationPoint;// and this one is used for sending rotation on desint poing of bullet

    GameObject GameMangrs;

    void Start()
    {
        GameMangrs = GameObject.Find("GameManagr");
        anims = this.gameObject.GetComponent<Animation>();

    }

   void Update()
    {
        // An object tagged EnemyTag must exist every frame, or Player is null and the distance
        // line throws.
        Player = GameObject.FindGameObjectWithTag("EnemyTag"); //assign player gameobj
        Distance = Vector3.Distance(Player.transform.position, transform.position);

        if (Distance < PlayerDistance)
        {
            fire = true;
            transform.LookAt(Player.transform.position);
       
            anims["Shot_Rifle"].wrapMode = WrapMode.Once;
            anims.Play("Shot_Rifle");

            // The window is 0.07 s of clip time; at 60 fps that is about four frames, each
            // spawning a bullet and playing the sound.
            if (anims["Shot_Rifle"].time > 0.02f && anims["Shot_Rifle"].time < 0.09)
            {
                GameMangrs.GetComponent<GameManager>().EnemySoundPlay();
                float rotationY = GetRotationPoint.transform.eulerAngles.y;
                float rotationX = GetRotationPoint.transform.eulerAngles.x;
                float rotationZ = GetRotationPoint.transform.eulerAngles.z;
                GameObject BulletAfterFire = Instantiate(BulletPrefab, BulletSpawn.transform.position, Quaternion.Euler(rotationX, rotationY, rotationZ));
                Destroy(BulletAfterFire, 2.0f);

                GameObject SparkEffect = Instantiate(BulletEffect, ParticaleEfetPoint.transform.position, this.gameObject.transform.rotation);
                Destroy(SparkEffect, 1.0f);
            }

        }
        else
        {
            fire = false;
        }

        // Idle plays while the target is out of range.
        if (fire == false)
        {
            anims.Play("Idle_Rifle");
        }

    }

}
