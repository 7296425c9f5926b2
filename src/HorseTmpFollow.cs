using UnityEngine;

[System.Serializable]
public class HorseTmpFollow : MonoBehaviour
{
	public Animation animationTarget;
	private GameObject player;
	private Vector3 velocity;
	private CharacterController character;

	public HorseTmpFollow()
	{
	}

	public virtual void Start ()
	{
		player = ((GameObject) GameObject.FindGameObjectWithTag("Player") ) as GameObject;
		character = (CharacterController) ((Component)this).GetComponent(typeof(CharacterController));
	}

	public virtual void OnEnable ()
	{
		player = (((GameObject) GameObject.FindGameObjectWithTag("Player") ) as GameObject);
		character = (CharacterController) ((Component)this).GetComponent(typeof(CharacterController));
	}

	public virtual void Update ()
	{
		if((bool) character.isGrounded)
		{
			velocity = (Vector3) Vector3.zero;
		}
		else
		{
			Vector3 currentVelocity = velocity;
			Vector3 newVelocity = (Vector3) currentVelocity;
			// Gravity is applied at four times strength. Velocity is passed straight to Move as a
			// per-frame displacement and is reset to zero while grounded.
			newVelocity.y = (float) newVelocity.y + (float) ((float) (((Vector3) Physics.gravity).y) * (float) ((float) Time.deltaTime * 4));
			velocity = newVelocity;
		}
		character.Move(velocity);
		float a = (float) Vector3.Distance(player.transform.position, ((Component)this).transform.position);
		// The horse moves toward the player at 8 units/s on the flat until within 8 units, then
		// idles and disables this script.
		if(a > 8)
		{
			Vector3 direction = (Vector3) player.transform.position - ((Component)this).transform.position;
			direction.Normalize();
			direction.y = 0;
			float val = (float) ((float) 8 * Time.deltaTime);
			((Component)this).transform.position = ((Vector3) ((Component)this).transform.position) + direction * val;
			direction.y = 0;
			((Component)this).transform.rotation = (Quaternion) Quaternion.Slerp(((Component)this).transform.rotation, Quaternion.LookRotation(direction), (float) ((float) ((int) 25) * Time.deltaTime));
			((Component)this).transform.eulerAngles = new Vector3(0, ((Component)this).transform.eulerAngles.y, (float) 0);
			animationTarget.Play("rrun001");
			animationTarget["rrun001"].speed = 1f;
		}
		else
		{
			animationTarget.CrossFade("ridle001");
			this.enabled = (bool) false;
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
