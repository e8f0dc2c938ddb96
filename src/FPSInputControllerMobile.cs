using UnityEngine;

public class FPSInputControllerMobile : bl_Movement {
}
