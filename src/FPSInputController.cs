using UnityEngine;

public class FPSInputController : bl_Movement {
}
