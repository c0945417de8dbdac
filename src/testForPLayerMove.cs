/*
 * A vertical-only virtual joystick that also drives a character Animator. Dragging feeds the
 * pointer's vertical offset into InputDirection.z, clamped to length 1, and sets "isRunning" by
 * the sign of the normalized local y. Releasing zeroes the direction, recentres the knob and
 * clears "isRunning". MoveEthan starts a jump that Update times out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class testForPLayerMove  : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {
    
public float speed = 10;
public float rotationSpeed = 10;
public Vector3 InputDirection { get; set; }
    
    
    private Image bgImage;
    private Image joyStickImg;
    public Animator anim;
    public GameObject buttonPos;
    private float posy;
    public GameObject Aj;
    private bool isJumped;
    public float dueTime;
    // Use this for initialization
    void Start () {
        bgImage = GetComponent<Image>();
        joyStickImg = transform.GetChild(0).GetComponent<Image>();
        InputDirection = Vector3.zero;
    }
    
    public void OnDrag(PointerEventData ped) {
    var pos = Vector2.zero;
    if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImage.rectTransform, ped.position, ped.pressEventCamera, out pos))
    {
        pos.x = (pos.x /bgImage.rectTransform.sizeDelta.x);
        pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);
        // posy keeps the normalized value from before the pivot remap.
        posy = pos.y;
         float x = (bgImage.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
         float y = (bgImage.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;
        // The sign test uses pos.y, not the remapped y. A value of exactly zero leaves "isRunning"
        // as it was.
        if(pos.y > 0)
        {
            anim.SetBool("isRunning", true);
        }
         if(pos.y< 0)
         {
             anim.SetBool("isRunning" , false);
        }
        // Only the vertical axis feeds the direction, so the knob moves along y only.
        InputDirection = new Vector3(0, 0,y);
        InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;
        
        
        joyStickImg.rectTransform.anchoredPosition = new Vector3(InputDirection.x * (bgImage.rectTransform.sizeDelta.x / 3),
                                                                    InputDirection.z * (bgImage.rectTransform.sizeDelta.y / 3));
        Debug.Log("OnDrag");
        
		}
}
/// <summary>
/// Releasing always stops the run animation, whatever the last drag set.
/// </summary>
public virtual void OnPointerUp(PointerEventData ped) {
    InputDirection = Vector3.zero;
    joyStickImg.rectTransform.anchoredPosition = Vector3.zero;
    Debug.Log("OnPointer Up");
    
    anim.SetBool("isRunning", false);
}
public virtual void OnPointerDown(PointerEventData ped) {
    OnDrag(ped);
    Debug.Log("OnPointer Down");
}
    /// <summary>
    /// dueTime is reset only when a jump ends, so a nonzero starting value in the inspector
    /// shortens the first jump.
    /// </summary>
    public void MoveEthan() {
        Jump(true);
    }
	// Update is called once per frame
	void Update () {
        
        // Once a jump starts, "isJumping" is cleared after just over one second, which also stops
        // the timer.
        if(isJumped)
        {
            dueTime +=Time.deltaTime;
            // The test is strict. At 60 frames per second, it passes on about the 61st frame after
            // the jump starts.
            if(dueTime >1)
            {
                Debug.Log("Current Time :" + dueTime.ToString("f2"));
                Jump(false);
                dueTime =0;
            }
        }
        
	}
    /// <summary>
    /// Calling Jump(true) during a jump keeps the running dueTime, so it does not lengthen the
    /// jump.
    /// </summary>
    public void Jump(bool state)
    {
        anim.SetBool("isJumping" , state);
        isJumped = state;
    }
}
