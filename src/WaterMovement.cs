/*
 * Scrolls two water textures every frame: the surface drifts back and forth diagonally, while the
 * pipe water keeps scrolling at animSpeed.
 */
using UnityEngine;

[System.Serializable]
public class WaterMovement : MonoBehaviour
{
    public Renderer waterSurface;
    public Renderer pipeWater;
    public float animSpeed = 1f;

    public virtual void Update()
    {
        float time = Time.time;
        // PingPong between 0 and 2 times 0.05 keeps the offset between 0 and 0.1. At time 5,
        // PingPong(3, 2) = 1, which gives 0.05.
        float move = Mathf.PingPong(time * 0.6f, 2) * 0.05f;
        waterSurface.material.mainTextureOffset = new Vector2(move, move);
        // The % 1 wraps both offsets into [0, 1) for positive time; the 0.2 and 1.3 shifts start
        // the two axes out of step.
        pipeWater.material.mainTextureOffset = new Vector2((time * animSpeed + 0.2f) % 1, (time * animSpeed + 1.3f) % 1);
    }

    public virtual void Main()
    {
    }
}
