using System;
using UnityEngine;

/// <summary>
/// Scales a GUIText laid out for a 640-pixel-high screen, then removes itself so the scaling
/// happens once.
/// </summary>
[Serializable]
public class GUITextFix : MonoBehaviour
{
    private float ratio;
    private float screenHeight;

    public virtual void Start()
    {
        screenHeight = Screen.height;
        // Float division; on a 1080-high screen ratio is 1.6875, so an offset of 100 becomes
        // 168.75.
        ratio = (screenHeight / 640);
        var fractalValue = GetComponent<GUIText>().pixelOffset.x * ratio;
        var position = GetComponent<GUIText>().pixelOffset;
        position.x = fractalValue;
        GetComponent<GUIText>().pixelOffset = position;
        var fractalValue0 = GetComponent<GUIText>().pixelOffset.y * ratio;
        Vector2 position0 = GetComponent<GUIText>().pixelOffset;
        position0.y = fractalValue0;
        GetComponent<GUIText>().pixelOffset = position0;
        // Truncated to int: font 20 on 1080 gives 33.
        GetComponent<GUIText>().fontSize = (int) (GetComponent<GUIText>().fontSize * ratio);
        Destroy(this);
    }

    public virtual void Main()
    {
    }
}
