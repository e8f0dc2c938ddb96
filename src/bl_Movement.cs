/*
 * Moves a CharacterController by the Horizontal and Vertical axes relative to its facing, with
 * jumping and gravity.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class bl_Movement : MonoBehaviour
{
    public float speed = 6.0f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;
    private Vector3 moveDirection = Vector3.zero;
    void Update()
    {
        CharacterController controller = GetComponent<CharacterController>();
        if (controller.isGrounded)
        {
            // Steering is read only while grounded, so in the air the last horizontal velocity
            // carries on.
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
            if (Input.GetButton("Jump"))
                moveDirection.y = jumpSpeed;

        }
        // At 20 and 60 fps, y drops about 0.33 per frame, so a jump at 8 peaks after 0.4 s.
        moveDirection.y -= gravity * Time.deltaTime;
        controller.Move(moveDirection * Time.deltaTime);
    }
}
