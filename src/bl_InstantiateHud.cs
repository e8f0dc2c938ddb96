/*
 * Spawns a random Hud prefab near Point.
 */
using UnityEngine;

public class bl_InstantiateHud : MonoBehaviour {

    public GameObject[] Hud;
    public Transform Point;


    public void Instantiate()
    {
        // Integer ranges exclude the upper bound: x and z fall in -300..299.
        Vector3 offset = new Vector3(Random.Range(-300, 300), Random.Range(1, 300), Random.Range(-300, 300));
        int i = Random.Range(0, Hud.Length);
        Instantiate(Hud[i], Point.position + offset, Quaternion.identity);
    }
}
