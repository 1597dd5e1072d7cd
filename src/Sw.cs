/*
 * Turns a single-finger swipe into a direction code in dir, which the movement scripts read like a
 * key press: 6 right, 4 left, 8 up, 2 down, and 0 when the touch ends. The direction comes from
 * whichever of the horizontal or vertical drag since the touch began is larger.
 */
using UnityEngine;

public class Sw : MonoBehaviour
{
    private Vector3 fp;
    private Vector3 lp;
    private float dragDistance;
    public int dir;

    void Start()
    {
        // The threshold is 6% of the screen height, computed in integers: a 1080-pixel screen
        // gives 1080*6/100 = 64.
        dragDistance = Screen.height * 6/100;
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                fp = touch.position;
                lp = touch.position;
            }
            else if (touch.phase == TouchPhase.Moved | touch.phase == TouchPhase.Stationary)
            {
                lp = touch.position;
                if (Mathf.Abs(lp.x-fp.x) > dragDistance || Mathf.Abs(lp.y-fp.y) > dragDistance)
                {
                    // Ties go to the vertical branch; a drag of 70 right and 70 up gives 8.
                    if (Mathf.Abs(lp.x-fp.x) > Mathf.Abs(lp.y-fp.y))
                    {
                        if (lp.x > fp.x)
                        {
                            Debug.Log("Right Swipe");
                            dir = 6;
                        }
                        else
                        {
                            Debug.Log("Left Swipe");
                            dir = 4;
                        }
                    }
                    else
                    {
                        if (lp.y > fp.y)
                        {
                            Debug.Log("Up Swipe");
                            dir = 8;
                        }
                        else
                        {
                            Debug.Log("Down Swipe");
                            dir = 2;
                        }
                    }
                }
                else
                {
                    Debug.Log("Tap");
                }
            }
                // Only the end or the cancelling of the touch resets dir; with two or more fingers
                // it keeps its last value.
                if (touch.phase == TouchPhase.Ended | touch.phase == TouchPhase.Canceled)
                {
                    dir = 0;
                } 
        }
    }
}
