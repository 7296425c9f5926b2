/*
 * Drives a wandering animal that idles or walks on a random timer and flees when something hits
 * it. Update counts down actime, and when it runs low it rerolls both the action and the turn
 * direction. OnTriggerEnter switches the animal to a flee state. Two coroutines then move it on to
 * running after one second and allow another scare after six.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AnimalAIscr : MonoBehaviour
{
    private int action;
    private float actime;
    private int rotation;
    private int rotDir;
    private bool canbescared;
    public GameObject eggPref;
    public Animation animationTarget;

	public AnimalAIscr ()
	{
		actime = 10.0f;
		canbescared = true;
	}

	public void Start ()
	{
		// Integer Range leaves out the upper bound, so this gives 0 or 1.
		action = UnityEngine.Random.Range(0, 2);
		rotation = UnityEngine.Random.Range(0, 350);
		transform.Rotate(0, rotation, 0);
	}

	public void Update ()
	{
		// The timer runs at twice real time, so a reset value of 7 to 16 lasts 3.5 to 8 seconds.
		actime -= Time.deltaTime * 2;
		if (actime < 1)
		{
			actime = 2 + UnityEngine.Random.Range(5, 15);
			action = UnityEngine.Random.Range(0, 2);
			// 0 walks straight, 1 turns left and 2 turns right.
			rotDir = UnityEngine.Random.Range(0, 3);
		}
		if (action == 0)
		{
			animationTarget.CrossFade("idle1");
		}
		if (action == 1)
		{
			animationTarget.CrossFade("walk");
			if (rotDir == 1)
			{
				transform.Rotate(0, -Time.deltaTime * 25, 0);
			}
			else if (rotDir == 2)
			{
				transform.Rotate(0, Time.deltaTime * 25, 0);
			}
			transform.Translate(Vector3.forward * Time.deltaTime * 1.5f);
		}
		if (action == 2)
		{
			animationTarget.CrossFade("run");
			transform.Translate(Vector3.forward * Time.deltaTime * 2.5f);
		}
		// The flee state calls no CrossFade, so the getHit animation keeps playing.
		if (action == 10)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * 3);
		}
	}

	public void OnTriggerEnter (Collider otherObj)
	{
		// action < 10 stops a fleeing animal from being struck again. canbescared blocks new
		// scares until returnfromscare runs.
		if (otherObj.tag == "HitArea" && action < 10 && canbescared)
		{
			// Turns the animal to the hit area's heading, so it runs off in that direction.
			float targetY = otherObj.transform.rotation.eulerAngles.y;
			Quaternion rot = transform.rotation;
			Vector3 euler = rot.eulerAngles;
			euler.y = targetY;
			rot.eulerAngles = euler;
			transform.rotation = rot;
			action = 10;
			AudioSource hitSound = GetComponent<AudioSource>();
			hitSound.Play();
			animationTarget.Play("getHit");
			StartCoroutine(returnfromhit());
			canbescared = false;
			StartCoroutine(returnfromscare());
		}
	}

	public IEnumerator returnfromhit ()
	{
		yield return new WaitForSeconds(1);
		action = 2;
	}

	public IEnumerator returnfromscare ()
	{
		yield return new WaitForSeconds(6);
		canbescared = true;
	}
}
