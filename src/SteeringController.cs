/*
 * Turns pointer input into a steering value for an on-screen wheel drawn with the immediate-mode
 * GUI. OnDown records the angle from the wheel's centre to the pointer. Each OnDrag then adds the
 * change in that angle to the running total in degrees. OnUp sets isMouseUp, so Update springs
 * total back toward zero. In the editor the Horizontal axis and the mouse drive it, and on other
 * platforms one tracked touch does. OnGUI draws the texture rotated by total degrees, and
 * getRotation returns steer, which is total divided by maxRotation and clamped to -1..1.
 */
using UnityEngine;
using System.Linq;
using System;

public class SteeringController : MonoBehaviour {
    public Camera orthoCamera;
    bool flag;
    bool isMouseUp;
    //Precompute
    Rect steeringRect;
    public Texture2D text;
    float stx, sty;
    private Vector2 p1, p2;
    private float angleforwheelrotation;
    private float angle2;
    float angle1;
    float total, prevtotal;
    bool isClockwise;
    bool isPaused;
    private float steer = 0.0f;
    /// <summary>
    /// Limit for total in degrees: total is clamped to plus or minus this value and steer divides
    /// by it, so it must be positive.
    /// </summary>
    public float maxRotation;
    public delegate void RotationHandler(float f);
    public static event RotationHandler onrotated;
    RuntimePlatform Platform;
    private RaycastHit hit, hit2;
    int fingerID = 0;
    /// <summary>
    /// Scales an x value laid out for a 1000-unit-wide screen to pixels; with Screen.width 2000,
    /// getX(40) gives 80.
    /// </summary>
    float getX(float valX)
    {
        return valX / 1000f * Screen.width;

    }
    /// <summary>
    /// Same scaling for a 560-unit-high layout; with Screen.height 1120, getY(330) gives 660.
    /// </summary>
    float getY(float valY)
    {
        return valY / 560f * Screen.height;
    }
    void Pause(bool val)
    {


        // While paused, Update skips all input and the return to centre, but OnGUI still draws the
        // wheel at its frozen angle.
        isPaused = val;
    }
    void Start()
    {
        stx = getX(40);
        sty = getY(330);

        flag = false;
           
        // The wheel is a square with side getX(160)/0.8, which is getX(200), so its size follows
        // the screen width only. On a 1000-pixel-wide screen it is 200 by 200 at x 40. The rect is
        // in GUI coordinates, with y measured down from the top.
        steeringRect=new Rect(stx,sty,getX(160)/0.8f,getX(160)/0.8f); //Precompute
        Platform = Application.platform;


    }
    // Update is called once per frame
    void Update()
    {

        if (!isPaused)     // if paused is not there
        {

            // Editor platforms use the keyboard axis and the mouse; every other platform takes the
            // touch branch.
            if (Platform.Equals(RuntimePlatform.WindowsEditor) || Platform.Equals(RuntimePlatform.OSXEditor)) // If enter instanceof Editor
            {
                if (Input.GetAxis("Horizontal") > 0) // return slider axis value
                {
            
                    isMouseUp = false;
                    // The axis adds up to 8 degrees per frame. total is only clamped later, in
                    // OnDrag or OnGUI.
                    total += Input.GetAxis("Horizontal") * 8; // slider input value * 8
                  
                    steer = total / maxRotation;
                }

              
                else if (Input.GetAxis("Horizontal") < 0)
                {
               
                    isMouseUp = false;
                    total += Input.GetAxis("Horizontal") * 8;
                   
                    steer = total / maxRotation;
                }

              
                else if (Input.GetMouseButtonDown(0)) // if mouse click key is press 
                {
                   
                    // A mouse press is only checked when the axis is idle, and unlike touches it
                    // is not tested against the wheel rectangle.
                    OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y)); //Vector2 mouse coordinates
                }
             
                // GetMouseButton is also true on the press frame, so OnDrag runs right after
                // OnDown with the same point and adds nothing.
                if (Input.GetMouseButton(0)) // if a mouse key is clicked or Held Down
                {
                
                    OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
              
                else if (Input.GetMouseButtonUp(0)) // if mouse key is relase
                {
                
                    OnUp();
                }
            }
          
            else
            {
            
                // With no touches, OnUp runs every frame, which keeps the return to centre active.
                if (Input.touchCount == 0)
                {
                    OnUp();
                }
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);

                    // Only a touch that begins inside the wheel starts steering, and its fingerId
                    // is remembered.
                    if (touch.phase == TouchPhase.Began && isInBounds(touch.position)==true)
                    {
                      
                        OnDown(touch.position);
                        fingerID = touch.fingerId;
                    }
                  
                    else if (touch.phase == TouchPhase.Moved && isInBounds(touch.position) && fingerID == touch.fingerId)
                    {
                        // Moves by other fingers, or moves outside the wheel, are ignored.
                        OnDrag(touch.position);
                    }
                    else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        if (touch.fingerId == fingerID)
                        {
                            OnUp();
                            // A value of -1 matches no finger, so stray moves are ignored until a
                            // new touch begins inside the wheel.
                            fingerID = -1;
                        }
                    }
                }
            }
           
            if (isMouseUp)
            {
            
                // Spring back: total moves 14 degrees toward zero per frame and snaps to zero when
                // it would cross. From 30 it goes to 16, then 2, then 0, and reaching 0 also
                // clears isMouseUp.
                if (total > 0) // if condition is false of mouse key press or hold
                {
                    total = total - 14; // decrease steers
                    if (total < 0)
                    {
                        total = 0;
                        isMouseUp = false;
                    }
                    steer = total / maxRotation; // again initialize steers
                }
                else if (total < 0)
                {

                    total = total + 14;
                    if (total > 0)
                    {
                        total = 0;
                        isMouseUp = false;
                    }
                  
                    steer = total / maxRotation;
               
                }
            }
        }

    } // end Update


   bool isInBounds(Vector2 position)
    {
        // Input positions have y up from the bottom, while steeringRect uses GUI y down from the
        // top, so y is flipped before the test.
        Vector2 touch = new Vector2(position.x, Screen.height - position.y);
        return steeringRect.Contains(touch);
    }
    void OnDown(Vector2 touch)
    {
     
        isMouseUp = false;
        p1 = touch;
        // The pivot is the wheel's centre in input coordinates, with y flipped the same way.
        // angle1 becomes the starting angle for the next OnDrag.
        angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + (steeringRect.width) / 2, Screen.height - sty - (steeringRect.height) / 2), p1);
    }
    
    void OnDrag(Vector2 touch)
    {

   
        // The angle is taken to the current point and compared with angle1, the one of the
        // previous call.
        angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + (steeringRect.width) / 2, Screen.height - sty - (steeringRect.height) / 2), touch);
        // total is clamped before this drag's change is added, so it can pass the limit until the
        // next clamp here or in OnGUI.
        if (total > maxRotation)
        {
            total = maxRotation;
        }
        if (total < -maxRotation)
        {
            total = -maxRotation;
        }
        if (angle1 != angle2)
        {
            // Angles grow anticlockwise, so on either half of the wheel a clockwise drag adds to
            // total. For example, going from 30 to 20 adds 10, and going from -30 to -40 adds 40 -
            // 30 = 10. When the two angles lie on opposite sides of the horizontal line through
            // the centre, neither branch runs and that step adds nothing, which also skips the
            // jump at plus or minus 180.
            if ((angle1 < 0) && (angle2 < 0))
            {
                total = total + Mathf.Abs(angle2) - Mathf.Abs(angle1);
                steer = total / maxRotation;
            }
            if ((angle1 > 0) && (angle2 > 0))
            {
                total = total + Mathf.Abs(angle1) - Mathf.Abs(angle2);
                steer = total / maxRotation;
            }
            // Equal totals count as clockwise.
            if (total >= prevtotal)
            {
                isClockwise = true;
            }
            else if (total <= prevtotal)
            {
                isClockwise = false;
            }
          
            prevtotal = total;
        }
        // Keeping the latest angle makes each call add only the change since the previous call.
        angle1 = angle2;
    }
    void OnUp()
    {
     
        angle1 = angle2;
        isMouseUp = true;
    }
    float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
    {
        var xDiff = p2.x - p1.x;
        var yDiff = p2.y - p1.y;
        // Returns degrees in the range -180..180, measured anticlockwise from the positive x axis
        // in input coordinates.
        return Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;
    }
    
    void OnGUI()
    {

        if (transform != null)
        {
         
            // Clamping here too keeps the drawn angle within the limit after axis input or a drag
            // pushes total past it.
            if (total > maxRotation)
            {
                total = maxRotation;
            }
            if (total < -maxRotation)
            {
                total = -maxRotation;
            }
            GUI.depth = 2;
            // The GUI matrix is rotated for the draw that follows. Positive angles turn clockwise
            // on screen, about the wheel's centre in GUI coordinates, where y is not flipped.
            GUIUtility.RotateAroundPivot(total, new Vector2(stx + (steeringRect.width) / 2, sty + (steeringRect.height) / 2));
            
       
            GUI.DrawTexture(steeringRect, text);


        }
    }

    public float getRotation()
    {
       
        // steer only changes where total changes. The clamp covers totals that passed maxRotation
        // before being clamped.
        return Mathf.Clamp(steer, -1.0f, 1.0f);
    }

}
