/*
 * Tracks touches on this GUITexture to count taps. Only one finger is latched at a time, and any
 * other Joystick found in the scene is told to release a finger this control claims. Start caches
 * the texture's inset, then Update enumerates Joysticks once, ages the tap window and handles each
 * touch. Reset restores the inset and frees the latched finger whenever all touches lift or the
 * latched one ends.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class ButtonJumpScript2 : MonoBehaviour
{
    static private Joystick[] joysticks;
    static private bool enumeratedJoysticks = false;
    /// <summary>
    /// Taps closer together than this many seconds add to tapCount.
    /// </summary>
    static private float tapTimeDelta = 0.3f;				//Time allowed between taps
    public Vector2 position;
    public Vector2 deadZone = Vector2.zero;
    public bool normalize = false;
    public int tapCount;
    /// <summary>
    /// -1 means no finger is latched.
    /// </summary>
    private int lastFingerId = -1;
    private float tapTimeWindow;
    private GUITexture gui;
    private Rect defaultRect;
	private Vector2 guiTouchOffset;
    private Vector2 guiCenter;
    public void Start() {
        gui = GetComponent(typeof(GUITexture)) as GUITexture;
        defaultRect = gui.pixelInset;
        // Half the texture size, used to centre touch positions on the control.
        guiTouchOffset.x = defaultRect.width * 0.5f;
        guiTouchOffset.y = defaultRect.height * 0.5f;
        guiCenter.x = defaultRect.x + guiTouchOffset.x;
        guiCenter.y = defaultRect.y + guiTouchOffset.y;
    }
    public void Disable() {
        gameObject.SetActive(false);
        // Clearing the shared flag makes the next Update rescan for Joystick objects.
        enumeratedJoysticks = false;
    }
    public void Reset() {
        gui.pixelInset = defaultRect;
        lastFingerId = -1;
    }
    /// <summary>
    /// Called by another control that has claimed fingerId; this control lets go only if it held
    /// the same finger.
    /// </summary>
    public void LatchedFinger(int fingerId) {
        if (lastFingerId == fingerId) Reset();
    }
    public void Update() {
        if (!enumeratedJoysticks) {
            joysticks = (Joystick[])FindObjectsOfType(typeof(Joystick));
            enumeratedJoysticks = true;
        }
        int count = Input.touchCount;
        // Once the window expires, tapCount drops to 0.
        if (tapTimeWindow > 0) tapTimeWindow -= Time.deltaTime;
        else tapCount = 0;
        if (count == 0) Reset();
        else {
            for(int i = 0;i < count; i++) {
                Touch touch = Input.GetTouch(i);
                Vector2 guiTouchPos = touch.position - guiTouchOffset;
                if (gui.HitTest(touch.position)) 
                    if (lastFingerId == -1 || lastFingerId != touch.fingerId) {
                        lastFingerId = touch.fingerId;
                        // Example: a tap, its release (which resets the latch), then a second tap
                        // 0.2 seconds later counts 2; a tap after 0.3 seconds starts again at 1.
                        if (tapTimeWindow > 0) tapCount++;
                        else {
                            tapCount = 1;
                            tapTimeWindow = tapTimeDelta;
                        }
                        for (int j = 0 ; j < joysticks.Length ; j++)
                            if (joysticks[j] != this)
                                joysticks[j].LatchedFinger(touch.fingerId);
                    }
                if (lastFingerId == touch.fingerId) {
                    // The platform's own tap count for the latched finger can raise tapCount
                    // further.
                    if (touch.tapCount > tapCount) tapCount = touch.tapCount;
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) 
                        Reset();
                }
            }
        }
    }
}
