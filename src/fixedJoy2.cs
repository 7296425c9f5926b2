/*
 * Sizes and places a GUITexture by screen width: below 500 pixels it uses a 64-pixel square inset
 * at (370, 32), and otherwise double the size and offsets.
 */
using UnityEngine;

[System.Serializable]
public class fixedJoy2 : MonoBehaviour
{
    public virtual void Start()
    {
        if (Screen.width < 500)
        {
            // The zero position lets pixelInset alone decide the on-screen placement.
            transform.position = new Vector3(0, 0, 0);
            GetComponent<GUITexture>().pixelInset = new Rect(370, 32, 64, 64);
        }
        else
        {
            transform.position = new Vector3(0, 0, 0);
            GetComponent<GUITexture>().pixelInset = new Rect(740, 64, 128, 128);
        }
    }

    public virtual void Main()
    {
    }
}
