/*
 * Loads the scene with build index sceneNo, 1 by default, 0.2 s after starting.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class TempScene : MonoBehaviour
{
public int sceneNo;
public TempScene()
{
this.sceneNo = 1;
}
public virtual IEnumerator Start()
{
yield return new WaitForSeconds(0.2f);
Application.LoadLevel(sceneNo);
}
}
