using UnityEngine;

public class bl_Hud : MonoBehaviour {

    public bl_HudInfo HudInfo = new bl_HudInfo();

    public void Show()
    {
        HudInfo.Hud.SetActive(true);
    }

    public void Hide()
    {
        HudInfo.Hud.SetActive(false);
    }
}

[System.Serializable]
public class bl_HudInfo
{
    public bool ShowDynamically = true;
    public GameObject Hud;
}
