/*
 * A horizontal-only virtual joystick with run-left and run-right animation. Dragging sets
 * InputDirection to the remapped x, clamped to length 1, moves the knob along x and may switch the
 * "isRunningLeft"/"isRunningRight" Animator bools. Releasing zeroes the direction, recentres the
 * knob and clears both bools. MoveEthan and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class TestForSideMove  : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {
    
public float speed = 10;
public float rotationSpeed = 10;
public Vector3 InputDirection { get; set; }
    
    
    private Image bgImage;
    private Image joyStickImg;
    public Animator anim;
    public GameObject buttonPos;
    public float posx;
    public GameObject Aj;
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

        // posx is public and keeps the normalized value from before the pivot remap.
        posx = pos.x;
        float x = (bgImage.rectTransform.pivot.x == 1) ? pos.x * 2 + 1 : pos.x * 2 - 1;
        float y = (bgImage.rectTransform.pivot.y == 1) ? pos.y * 2 + 1 : pos.y * 2 - 1;
        
        // The thresholds apply to the normalized pos.x, not to x. Below 0 selects left, above 1
        // selects right, and values from 0 to 1 leave both bools as they were. Example: a width of
        // 200 and a local x of -50 give -0.25, which runs left.
        if(pos.x<0)    
        {
            anim.SetBool("isRunningLeft", true);
            anim.SetBool("isRunningRight" , false);
            
        }
        
        if(pos.x>1)
        {
            anim.SetBool("isRunningLeft" , false);
            anim.SetBool("isRunningRight" , true);
        }
        
        Debug.Log("Value of Pos x" + posx);
        InputDirection = new Vector3(x, 0,0);
          Debug.Log("Value of x " + x);
           
        // With y and z always zero, this only clamps x to the range -1 to 1.
        InputDirection = (InputDirection.magnitude > 1) ? InputDirection.normalized : InputDirection;
        
        
        
        // The direction's z is always zero, so the knob moves only sideways, at most a third of
        // the background's width.
        joyStickImg.rectTransform.anchoredPosition = new Vector3(InputDirection.x * (bgImage.rectTransform.sizeDelta.x / 3),
                                                                    InputDirection.z * (bgImage.rectTransform.sizeDelta.y / 3));
        Debug.Log("OnDrag");
        
		}
}
/// <summary>
/// Clearing both bools on release returns the animator to its non-running state.
/// </summary>
public virtual void OnPointerUp(PointerEventData ped) {
    InputDirection = Vector3.zero;
    joyStickImg.rectTransform.anchoredPosition = Vector3.zero;
    Debug.Log("OnPointer Up");
    anim.SetBool("isRunningRight", false);
    anim.SetBool("isRunningLeft" , false);
}
public virtual void OnPointerDown(PointerEventData ped) {
    OnDrag(ped);
    Debug.Log("OnPointer Down");
}
    public void MoveEthan() {
        
    }
	// Update is called once per frame
	void Update () {
        
    }   
}
