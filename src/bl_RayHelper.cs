using UnityEngine;

public class bl_RayHelper : MonoBehaviour {

    bl_Hud cacheHud;
    public float DistanceCheck = 50;

    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        RaycastHit hit;
        Vector3 fwd = this.transform.forward;
        Debug.DrawRay(transform.position, fwd, Color.green);
        if (Physics.Raycast(this.transform.position, fwd, out hit, DistanceCheck))
        {
            // A label shown for another object is hidden once the ray has left that object.
            if (cacheHud != null && cacheHud.transform != hit.transform)
            {
                cacheHud.Hide();
                cacheHud = null;
            }
            // Only labels whose HudInfo allows dynamic showing are shown and cached, so the last
            // one can be hidden later.
            if (hit.transform.GetComponent<bl_Hud>() != null && hit.transform.GetComponent<bl_Hud>().HudInfo.ShowDynamically)
            {
                cacheHud = hit.transform.GetComponent<bl_Hud>();
                cacheHud.Show();

            }
        }
        else if(cacheHud != null)
        {
            // Reached only when the ray hits nothing within DistanceCheck.
            cacheHud.Hide();
            cacheHud = null;
        }
	}
}
