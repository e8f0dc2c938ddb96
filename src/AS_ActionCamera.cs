using UnityEngine;

public class AS_ActionCamera : bl_MouseLook {
}
