/*
 * Tracks player health on a slider found by tag. Enemy contact costs 25 and a bullet costs 15, and
 * either sets the static redImage flag. Every frame the value is below 1, the GameManagr object is
 * sent LevelFallied.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHit : MonoBehaviour {

    Slider sliders;

    public static bool redImage;

    public static PlayerHit playerHitStatic;//this used for cauterss to refer

    void Start()
    {
        redImage = false;
        sliders = GameObject.FindWithTag("Slider").GetComponent<Slider>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Enemys")
        {
            sliders.value -= 25; //if zombie attacked
            redImage = true;

        }
        if(other.gameObject.tag== "Bullet")
        {
            sliders.value -= 15;
            redImage = true;
        }

    }

   void Update()
    {
        if(sliders.value < 1)
        {
            GameObject.Find("GameManagr").SendMessage("LevelFallied");
            redImage = false;
        }
    }
}
