/*
 * Parents this popup to the Canvas, removes it after four seconds and, half a second in, shows a
 * race or WantedStart reward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class RewardDraw : MonoBehaviour {
    public bool israce;

    public Text rewardTxt;

    public virtual  IEnumerator Start (){

        GameObject canvObj = null;
        canvObj = GameObject.Find("Canvas").gameObject;

        transform.SetParent(canvObj.transform);
        transform.localPosition	= new Vector3(0, 120, 0);

        transform.localScale	= new Vector3(1, 1, 1);
        Destroy(gameObject,4);

        // The amount is read after this delay, not at spawn.
        yield return new WaitForSeconds(0.5f);

        if (israce) rewardTxt.text	= "Reward <color=#FFC300FF>$" + RaceStart.tmprewardb + "</color>"; else rewardTxt.text = "Reward <color=#FFC300FF>$" + WantedStart.tmprewardc + "</color>";
    }
}
