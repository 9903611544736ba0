/*
 * Turns the first touch into a swipe direction and a timestamp, which other code reads through the
 * static instance. When a touch begins, its position and time are saved. On each later frame, an
 * axis is ruled out once the finger strays more than 150 pixels along the other axis. On release
 * within maxSwipeTime, the remaining axis with enough travel sets lastSwipe.
 */
using UnityEngine;

public class CrossyControlInput : MonoBehaviour
{
    public static CrossyControlInput instance;

    public SwipeDirection lastSwipe;
    public float lastSwipeTime;
    private float startTime;
    private Vector2 startPos;
    public float maxSwipeTime = 2f;
    /// <summary>
    /// Pixel drift on one axis beyond which a swipe along the other axis no longer counts.
    /// </summary>
    private float comfortZoneY = 150f;
    private float comfortZoneX = 150f;
    private float minSwipeDistY = 10f;
    private float minSwipeDistX = 5f;
    private bool couldBeSwipeX;
    private bool couldBeSwipeY;

    public enum SwipeDirection
    {
        None,
        Up,
        Down,
        Right,
        Left
    }

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (Input.touchCount == 0)
            return;

        Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began)
        {
            startPos = touch.position;
            startTime = Time.time;
            couldBeSwipeX = true;
            couldBeSwipeY = true;
            return;
        }

        float swipeDistX = touch.position.x - startPos.x;
        float swipeDistY = touch.position.y - startPos.y;
        if (Mathf.Abs(swipeDistX) > comfortZoneX)
            couldBeSwipeY = false;
        if (Mathf.Abs(swipeDistY) > comfortZoneY)
            couldBeSwipeX = false;

        // Moving frames and late releases stop here, and lastSwipe keeps its old value.
        if (touch.phase != TouchPhase.Ended || Time.time - startTime > maxSwipeTime)
            return;

        // Example: releasing at dx 80 and dy 20 makes both axes qualify, and since 20 < 80 the
        // result is Right.
        bool swipeY = couldBeSwipeY && Mathf.Abs(swipeDistY) > minSwipeDistY;
        bool swipeX = couldBeSwipeX && Mathf.Abs(swipeDistX) > minSwipeDistX;
        // When both axes qualify, the longer move wins.
        if (swipeY && (!swipeX || Mathf.Abs(swipeDistY) >= Mathf.Abs(swipeDistX)))
            lastSwipe = swipeDistY > 0 ? SwipeDirection.Up : SwipeDirection.Down;
        else if (swipeX)
            lastSwipe = swipeDistX > 0 ? SwipeDirection.Right : SwipeDirection.Left;
        else
            return;

        // Updated only when a swipe is recognized, so a changed value marks a new swipe.
        lastSwipeTime = Time.time;
    }
}
