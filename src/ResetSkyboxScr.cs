/*
 * Sets skybox exposure to 1 and fog to fogDayColor when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class ResetSkyboxScr : MonoBehaviour {

    public Color fogDayColor;

    public virtual void Start (){
        RenderSettings.skybox.SetFloat("_Exposure", 1.0f);
        RenderSettings.fogColor	= fogDayColor;
    }
}
