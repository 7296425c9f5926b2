/*
 * Moves a CharacterController from the input axes, with jumping and gravity. Input only steers
 * while the character is grounded. The grounded flag comes from the collision flags of the
 * previous Move.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CharacterController))]
[Serializable]
public class CharacterWalker : MonoBehaviour
{
    public float speed;
    public float jumpSpeed;
    public float gravity;
    Vector3 moveDirection;
    bool grounded;

	public CharacterWalker ()
	{
		speed = 6.0f;
		jumpSpeed = 8.0f;
		gravity = 20.0f;
		moveDirection = Vector3.zero;
	}

	public void FixedUpdate ()
	{
		if (grounded)
		{
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			// The axes are turned into the transform's local frame, and speed scales both of them
			// equally.
			moveDirection *= speed;
			if (Input.GetButton("Jump"))
			{
				moveDirection.y = jumpSpeed;
			}
		}
		// Gravity builds up every step, even on the ground. Move therefore keeps pressing down and
		// reports Below contact, which keeps grounded true.
		moveDirection.y -= gravity * Time.deltaTime;
		CharacterController controller = GetComponent<CharacterController>();
		CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
		grounded = (flags & CollisionFlags.Below) != 0;
	}
}
