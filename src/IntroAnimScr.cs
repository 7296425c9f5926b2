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
		speed = (float) 1.5f;
		rotationSpeed = (float) 4f;
		animName = (string) "walk001";
		animSpeed = (float) 1f;
	}

	public virtual void Start ()
	{
		// Concatenating with string.Empty only turns animName into a string key; the clip must
		// exist in animationTarget.
		animationTarget[string.Empty + animName].speed = (float) animSpeed;
	}

	public virtual void Update ()
	{
		((Component)this).transform.Translate(Vector3.forward * (Time.deltaTime * speed));
		Vector3 direction = (Vector3) target.transform.position - ((Component)this).transform.position;
		direction.Normalize();
		// y is zeroed after normalizing, so the horizontal step is shorter when the target is
		// above or below.
		direction.y = 0;
		float val = (float) ((float) speed * Time.deltaTime);
		((Component)this).transform.position = ((Vector3) ((Component)this).transform.position) + direction * val;
		direction.y = 0;
		((Component)this).transform.rotation = (Quaternion) Quaternion.Slerp(((Component)this).transform.rotation, Quaternion.LookRotation(direction), (float) ((float) rotationSpeed * Time.deltaTime));
		((Component)this).transform.eulerAngles = new Vector3(0, ((Component)this).transform.eulerAngles.y, (float) 0);
	}

	public virtual void OnTriggerEnter ( Collider otherObj  )
	{
		if(otherObj.tag == "Finish")
		{
			// Reaching a Finish trigger destroys it, enables the next cutscene and disables the
			// current one.
			Destroy((Object)((Component)otherObj).gameObject);
			nextCutscene.SetActive((bool) true);
			curCutscene.SetActive((bool) false);
		}
	}
	// UnityScript doesn't use Unity's Main function.
	public virtual void Main () {}
}
