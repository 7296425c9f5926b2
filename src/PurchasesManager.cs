/*
 * Applies purchase results: the no-ads flag removes the ads object at startup or as soon as it is
 * set, and GiveCash adds the amount straight to GameInit.Money.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using System.Runtime.CompilerServices;

[Serializable]
public class PurchasesManager : UnityEngine.MonoBehaviour {
	
			public UnityEngine.GameObject adsObject;
			
			public virtual void Start() {
																if (SaveLoadScript.noads == 1)
																{
																	UnityEngine.Object.Destroy(adsObject);
																}
															}
			
			public virtual void SetX(object xVal) {
																// The value arrives boxed and is unboxed as an int.
																// It is stored in PlayerPrefs under noads so it
																// persists, then logged. hideAds only acts when the
																// value equals 1.
																SaveLoadScript.noads = RuntimeServices.UnboxInt32(xVal);
																UnityEngine.PlayerPrefs.SetInt("noads", SaveLoadScript.noads);
																UnityEngine.Debug.Log(RuntimeServices.op_Addition("SaveLoadScript.noads= ", xVal));
																hideAds();
															}
			
			public virtual void GiveCash(int xVal) {
																GameInit.Money += xVal;
															}
			
			public virtual void hideAds() {
																if (SaveLoadScript.noads == 1)
																{
																	UnityEngine.Object.Destroy(adsObject);
																}
															}
			
			public virtual void Main() {
																
															}
		}
