/*
 * Scales the attached GUITexture's pixel inset once by Screen.height / 640 and then removes
 * itself, so the fix is applied only once. On a 320-pixel-high screen a 100 by 50 inset at (20,
 * 40) becomes 50 by 25 at (10, 20).
 */
using System;
using UnityEngine;

[Serializable]
public class GUITextureFix : MonoBehaviour
{
    private float ratio;
    private float screenHeight;

    public virtual void Start()
    {
        screenHeight = Screen.height;
        ratio = (screenHeight / 640);
        // Rect is a value type, so each field is changed on a copy and written back before the
        // next one is read.
        Rect position = GetComponent<GUITexture>().pixelInset;
        position.height = GetComponent<GUITexture>().pixelInset.height * ratio;
        GetComponent<GUITexture>().pixelInset = position;
        position = GetComponent<GUITexture>().pixelInset;
        position.width = GetComponent<GUITexture>().pixelInset.width * ratio;
        GetComponent<GUITexture>().pixelInset = position;
        position = GetComponent<GUITexture>().pixelInset;
        position.x = GetComponent<GUITexture>().pixelInset.x * ratio;
        GetComponent<GUITexture>().pixelInset = position;
        position = GetComponent<GUITexture>().pixelInset;
        position.y = GetComponent<GUITexture>().pixelInset.y * ratio;
        GetComponent<GUITexture>().pixelInset = position;
        Destroy(this);
    }

    public virtual void Main()
    {
    }
}
