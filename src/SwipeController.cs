using UnityEngine;


public class SwipeController : MonoBehaviour
{
    bool m_IsSwiping = false;
    Vector2 m_StartingTouch;

    void Update()
    {
        if (Input.touchCount == 1) // user is touching the screen with a single touch
        {
            if (m_IsSwiping) // a drag is already active
            {
                Vector2 touchdelta = Input.GetTouch(0).position - m_StartingTouch;


                // Both axes are divided by the screen width, so the threshold is the same distance
                // in every direction. On a 1080-pixel-wide screen, 0.02 is about 22 pixels.
                Vector2 delta = new Vector2(touchdelta.x / Screen.width, touchdelta.y / Screen.width);

                if (delta.magnitude > 0.02f)
                {
                    // Equal components count as horizontal.
                    if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) // this is a drag for vertical movement
                    {
                        if (delta.y < 0) // drag down
                        {
                             PlayerScript.instance.DownSwiped();
                         }
                        else // drag up
                        {
                            PlayerScript.instance.UpSwiped();
                        }
                    }
                    else // this is a drag for horizontal diviation
                    {
                        if (delta.x < 0) // drag left
                        {
                            PlayerScript.instance.LeftSwiped();

                        }
                        else // drag right
                        {
                            PlayerScript.instance.RightSwiped();

                        }
                    }
                    // Clearing the flag fires at most one swipe per touch. Further movement is
                    // ignored until a new touch begins.
                    m_IsSwiping = false;
                }
            }

            // Input check is AFTER the swip test, that way if m_IsSwiping is true we still 
            // getting the movement resolution even if the user has release the touch
            if (Input.GetTouch(0).phase == TouchPhase.Began) // a new touch
            {
                m_StartingTouch = Input.GetTouch(0).position;
                m_IsSwiping = true;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // A touch released before crossing the threshold triggers nothing.
                m_IsSwiping = false;
            }
        }
    }
}
