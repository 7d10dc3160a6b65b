/*
 * Turns a press and release of mouse button 0 into lane swipes and double taps, acting only while
 * the menu state is HUDController and Game.gameState is Playing. The press stores a time and
 * position; on release a short drag counts as a tap, and a longer one is sorted by its angle to
 * the left direction and passed to PlayerScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeControl : MonoBehaviour
{
    public float maxTimeToConsiderSwipe = 1f;

    // min distance to be swiped
    public float minDistanceToConsiderSwipe = 0.5f;
    float doubleClickTimeLimit = 0.25f;
    

    public float MaxDubbleTapTime;
    Touch touch;
    /// <summary>
    /// Starts at negative infinity so the first tap can never complete a double tap.
    /// </summary>
    float timeOfSwipe = float.NegativeInfinity;
    float NewTime;
    public Text touchCounter;
    float count;
    float touchStartingTime;
    float touchEndingTime;

    Vector2 touchStartingPos;
    Vector2 touchEndingPos;
    
    void Start()
    {
        // Replaces any inspector value, so the double-tap window is always 0.5 s.
        MaxDubbleTapTime = 0.5f;
    }
    void Update()
    {
        if (GameManager.Instance.currentState != GameManager.GameState.HUDController)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            OnMouseDown1();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            OnMouseUp1();
        }
    }
    void OnMouseDown1()
    {
        if (Game.gameState != Game.GameState.Playing)
            return;

        touchStartingTime = Time.time;        
        touchStartingPos = Input.mousePosition;
    }
    void OnMouseUp1()
    {
        if (Game.gameState != Game.GameState.Playing)
            return;
        touchEndingPos = Input.mousePosition;
        touchEndingTime = Time.time;
        float swipeDistance = Vector2.Distance(touchStartingPos, touchEndingPos);
        // Drags shorter than 20 pixels count as taps and move nothing. A second tap within
        // MaxDubbleTapTime of the first rides the unicorn.
        if (swipeDistance < 20)
        {
            NewTime = Time.time;
            // Example: taps at 3.0 s and 3.4 s differ by 0.4, within 0.5, so the second starts the
            // unicorn; timeOfSwipe then moves to 3.4, so a third tap at 3.8 triggers it again.
            if (NewTime - timeOfSwipe <= MaxDubbleTapTime)
            {
                GameManager.Instance.UnicornActiveOnDoubleTap();
            }
            timeOfSwipe = NewTime;
            return;
        }
        
        Vector2 dir = (touchEndingPos - touchStartingPos);

        // Vector2.Angle is unsigned, 0 to 180, measured from left: 0 is a pure leftward drag and
        // 180 a rightward one. Example: a drag of (-100, 30) gives about 17 degrees, so Left; (10,
        // 100) gives about 96, so Up.
        float angle = Vector2.Angle(dir, -Vector2.right);
        // The angle cannot tell up from down, so the sign of the vertical movement decides between
        // Up and Down.
        if(touchEndingPos.y > touchStartingPos.y)
        {
            if (angle >= 0 && angle < 45)
            {
                Swiped(SwipeDirection.Left);
            }
            else if (angle >= 45 && angle < 135)
            {
                Swiped(SwipeDirection.Up);
            }
            else if (angle >= 135 && angle <= 180)
            {
                Swiped(SwipeDirection.Right);
            }
            else
            {
                Debug.LogError(angle);
            }
        }
        else
        {
            // Downward drags split the same way: 45 to 135 is down.
            if (angle >= 0 && angle < 45)
            {
                Swiped(SwipeDirection.Left);
            }
            else if (angle >= 45 && angle < 135)
            {
                Swiped(SwipeDirection.Down);
            }
            else if (angle >= 135 && angle <= 180)
            {
                Swiped(SwipeDirection.Right);
            }
            else
            {
                Debug.LogError(angle);
            }
        }
    }

    void Swiped(SwipeDirection swipedDirection)
    {
        if (swipedDirection == SwipeDirection.Up)
        {
            PlayerScript.instance.UpSwiped();
        }
        else if (swipedDirection == SwipeDirection.Right)
        {
            PlayerScript.instance.RightSwiped();
        }
        else if (swipedDirection == SwipeDirection.Left)
        {
            PlayerScript.instance.LeftSwiped();
        }
        else if (swipedDirection == SwipeDirection.Down)
        {
            PlayerScript.instance.DownSwiped();
        }
    }
}
