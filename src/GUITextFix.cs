/*
 * Scales the attached GUIText's pixel offset and font size once by Screen.height / 640 and then
 * removes itself, so on a 1280-pixel-high screen an offset of (10, 20) becomes (20, 40).
 */
using System;
using UnityEngine;

[Serializable]
public class GUITextFix : MonoBehaviour
{
    private float ratio;
    private float screenHeight;

    public virtual void Start()
    {
        screenHeight = Screen.height;
        ratio = (screenHeight / 640);
        var position = GetComponent<GUIText>().pixelOffset;
        position.x = GetComponent<GUIText>().pixelOffset.x * ratio;
        GetComponent<GUIText>().pixelOffset = position;
        position = GetComponent<GUIText>().pixelOffset;
        position.y = GetComponent<GUIText>().pixelOffset.y * ratio;
        GetComponent<GUIText>().pixelOffset = position;
        // The cast truncates, so size 15 at ratio 1.5 becomes 22.
        GetComponent<GUIText>().fontSize = (int) (GetComponent<GUIText>().fontSize * ratio);
        Destroy(this);
    }

    public virtual void Main()
    {
    }
}
