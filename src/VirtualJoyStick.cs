/*
 * Turns presses and drags on a UI image into a direction on the X-Z plane with length at most 1,
 * and moves the first child image to show it. Releasing resets both to zero. The child at index 0
 * must carry an Image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VirtualJoyStick : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {
    public Vector3 InputDirection { get; set; }

    private Image bgImage;
    private Image joyStickImg;

    // Use this for initialization
    void Start () {
        bgImage = GetComponent<Image>();
        joyStickImg = transform.GetChild(0).GetComponent<Image>();
        InputDirection = Vector3.zero;
    }
    
    /// <summary>
    /// The pointer is converted to the background's local space, divided by its size, then remapped
    /// by pivot. With pivot x 0 and a width of 200, a local x of 150 gives 0.75, then 0.75*2-1 =
    /// 0.5. If the conversion fails, the drag is ignored.
    /// </summary>
    public void OnDrag(PointerEventData ped) {
    var pos = Vector2.zero;
    if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImage.rectTransform, ped.position, ped.pressEventCamera, out pos))
    {
        pos.x = (pos.x /bgImage.rectTransform.sizeDelta.x);
        pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);

         float x = (bgImage.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
         float y = (bgImage.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;
        
        InputDirection = new Vector3(x, 0,y);
        // Clamps diagonal input: (1,0,1) has length about 1.41 and becomes about (0.71,0,0.71).
        InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;
        
        
        
        // The knob travels at most a third of the background's size from its anchor, and the
        // direction's z drives the image's y.
        joyStickImg.rectTransform.anchoredPosition = new Vector3(InputDirection.x * (bgImage.rectTransform.sizeDelta.x / 3),
                                                                    InputDirection.z * (bgImage.rectTransform.sizeDelta.y / 3));
        Debug.Log("OnDrag");
		}
}
public virtual void OnPointerUp(PointerEventData ped) {
    InputDirection = Vector3.zero;
    joyStickImg.rectTransform.anchoredPosition = Vector3.zero;
    Debug.Log("OnPointer Up");
}
/// <summary>
/// A press is handled as a drag, so the knob jumps to the touch point at once.
/// </summary>
public virtual void OnPointerDown(PointerEventData ped) {
    OnDrag(ped);
    Debug.Log("OnPointer Down");
}
}
