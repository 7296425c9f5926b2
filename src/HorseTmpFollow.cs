/*
 * Moves a temporary horse toward the player under its own gravity until it is within 8 units, then
 * switches it to idle and disables this component.
 */
using UnityEngine;

[System.Serializable]
public class HorseTmpFollow : MonoBehaviour
{
	public Animation animationTarget;
	private GameObject player;
	private Vector3 velocity;
	private CharacterController character;

	public virtual void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		character = (CharacterController) GetComponent(typeof(CharacterController));
	}

	/// <summary>
	/// Repeats Start's lookups so a component re-enabled after disabling itself follows the current
	/// Player-tagged object.
	/// </summary>
	public virtual void OnEnable ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		character = (CharacterController) GetComponent(typeof(CharacterController));
	}

	public virtual void Update ()
	{
		if(character.isGrounded)
		{
			// velocity is passed straight to Move as a per-frame displacement. In the air its y
			// grows by gravity × deltaTime × 4 each frame; with -9.81 and a 0.02 s frame that is
			// -0.78 per frame.
			velocity = Vector3.zero;
		}
		else
		{
			Vector3 newVelocity = velocity;
			newVelocity.y = newVelocity.y + Physics.gravity.y * (Time.deltaTime * 4);
			velocity = newVelocity;
		}
		character.Move(velocity);
		float playerDistance = Vector3.Distance(player.transform.position, transform.position);
		if(playerDistance > 8)
		{
			Vector3 direction = player.transform.position - transform.position;
			// The direction is normalized before its y is zeroed, so the 8 units per second
			// horizontal step shrinks when the player is far above or below.
			direction.Normalize();
			direction.y = 0;
			float step = 8 * Time.deltaTime;
			transform.position = transform.position + direction * step;
			direction.y = 0;
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 25 * Time.deltaTime);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			animationTarget.Play("rrun001");
			animationTarget["rrun001"].speed = 1f;
		}
		else
		{
			animationTarget.CrossFade("ridle001");
			// Once within 8 units the horse idles and stops updating until enabled again.
			this.enabled = false;
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
