/*
 * Runs a day cycle in which currentTimeOfDay goes from 0 to 1 and wraps, turning the sun a full
 * circle per cycle. Sun intensity and skybox exposure fade around dawn and dusk, and night passes
 * 1.7 times faster than day. While GameInit.inHouse or TrainManager.missionStarted is set, the sun
 * is switched off and insideLight is used instead.
 */
using UnityEngine;

[System.Serializable]
public class DayNightScr : MonoBehaviour
{

	public Light sun ;

	public int secondsInFullDay = 120 ;

	public float currentTimeOfDay = 0.5f ;
	
	public Color fogDayColor ;

	public Color fogNightColor = Color.black ;
	
	public GameObject insideLight ;	

	private int timeMultiplier = 1 ;

	private float sunInitialIntensity ;

	public virtual void Start ()
	{
		sunInitialIntensity = sun.intensity;
	}
	
	public virtual void Update ()
	{
		UpdateSun ();
		if (currentTimeOfDay <= 0.23f || currentTimeOfDay >= 0.73f) 
		{
			currentTimeOfDay += ((Time.deltaTime / secondsInFullDay) * timeMultiplier) * 1.7f;
			// Lerp with t = 1 returns its second colour outright, so the fog switches between
			// night and day colours without blending.
			RenderSettings.fogColor = Color.Lerp (fogDayColor, fogNightColor, 1);
		} else 
		{
			currentTimeOfDay += (Time.deltaTime / secondsInFullDay) * timeMultiplier;
			RenderSettings.fogColor = Color.Lerp (fogNightColor, fogDayColor, 1);
		}
		if (currentTimeOfDay >= 1) 
		{
			currentTimeOfDay = 0;
		}
	}
	
	public virtual void UpdateSun ()
	{
		// Time 0.25 gives a sun pitch of 0, which is level; time 0.5 gives 90, pointing straight
		// down.
		sun.transform.localRotation = Quaternion.Euler ((currentTimeOfDay * 360) - 90, 170, 0);
		float intensMulti = 1;
		if (currentTimeOfDay <= 0.23f || currentTimeOfDay >= 0.75f) 
		{
				intensMulti = 0;
		} else if (currentTimeOfDay <= 0.25f) 
		{
				// Dawn fades in between 0.23 and 0.25: at 0.24 the multiplier is 0.5.
				intensMulti = Mathf.Clamp01 ((currentTimeOfDay - 0.23f) * (1 / 0.02f));
		} else if (currentTimeOfDay >= 0.73f) 
		{
				// Dusk fades out between 0.73 and 0.75 in the same way, mirrored.
				intensMulti = Mathf.Clamp01 (1 - ((currentTimeOfDay - 0.73f) * (1 / 0.02f)));
		}
		RenderSettings.skybox.SetFloat ("_Exposure", intensMulti);
		if (GameInit.inHouse || TrainManager.missionStarted) 
		{
			sun.enabled = false;
			insideLight.SetActive(true);
		} else 
		{
			sun.enabled = true;
			insideLight.SetActive(false);
			sun.intensity = ((sunInitialIntensity * intensMulti) / 1.5f);
		}
	
	}
	
	public virtual void Main ()
	{
	}
}
