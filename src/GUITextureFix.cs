using System;
using UnityEngine;

/// <summary>
/// Scales a GUITexture inset laid out for a 640-pixel-high screen; width follows height so aspect
/// is kept, then the component removes itself.
/// </summary>
[Serializable]
public class GUITextureFix : MonoBehaviour
{
    private float ratio;
    private float screenHeight;

    public virtual void Start()
    {
        screenHeight = Screen.height;
        // On 320 height ratio is 0.5, halving size and position.
        ratio = (screenHeight / 640);
        var fractalValue = (GetComponent<GUITexture>().pixelInset.height) * ratio;
        Rect position = GetComponent<GUITexture>().pixelInset;
        position.height = fractalValue;
        GetComponent<GUITexture>().pixelInset = position;
        var fractalValue0 = (GetComponent<GUITexture>().pixelInset.width) * ratio;
        Rect position0 = GetComponent<GUITexture>().pixelInset;
        position0.width = fractalValue0;
        GetComponent<GUITexture>().pixelInset = position0;
        var fractalValue1 = (GetComponent<GUITexture>().pixelInset.x) * ratio;
        Rect position1 = GetComponent<GUITexture>().pixelInset;
        position1.x = fractalValue1;
        GetComponent<GUITexture>().pixelInset = position1;
        var fractalValue2 = (GetComponent<GUITexture>().pixelInset.y) * ratio;
        Rect position2 = GetComponent<GUITexture>().pixelInset;
        position2.y = fractalValue2;
        GetComponent<GUITexture>().pixelInset = position2;
        Destroy(this);
    }

    public virtual void Main()
    {
    }
}
