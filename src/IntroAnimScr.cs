/*
 * Walks a cutscene character toward target each frame, turning it smoothly and keeping it level.
 * Touching a Finish-tagged object destroys that object, activates nextCutscene and deactivates
 * curCutscene.
 */
using UnityEngine;

[System.Serializable]
public class IntroAnimScr : MonoBehaviour
{
	public Animation animationTarget;
	public float speed;
	public float rotationSpeed;
	public GameObject target;
	public string animName;
	public float animSpeed;
	public GameObject curCutscene;
	public GameObject nextCutscene;

	public IntroAnimScr()
	{
		speed = 1.5f;
		rotationSpeed = 4f;
		animName = "walk001";
		animSpeed = 1f;
	}

	public virtual void Start ()
	{
		animationTarget[string.Empty + animName].speed = animSpeed;
	}

	public virtual void Update ()
	{
		// Movement is added twice: a local forward move and a step toward target. Once the
		// character faces the target it covers about twice speed, so 1.5 gives about 3 units per
		// second.
		transform.Translate(Vector3.forward * (Time.deltaTime * speed));
		Vector3 direction = target.transform.position - transform.position;
		direction.Normalize();
		direction.y = 0;
		float step = speed * Time.deltaTime;
		transform.position = transform.position + direction * step;
		direction.y = 0;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		// Keeping only the yaw stops the slerp from tilting the character.
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}

	public virtual void OnTriggerEnter ( Collider otherObj  )
	{
		if(otherObj.tag == "Finish")
		{
			Destroy(otherObj.gameObject);
			nextCutscene.SetActive(true);
			curCutscene.SetActive(false);
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
