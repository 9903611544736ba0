using UnityEngine;

public class CrossyControlInput : MonoBehaviour
{
    public static CrossyControlInput instance;

    public SwipeDirection lastSwipe;
    public float lastSwipeTime;
    private float startTime;
    private Vector2 startPos;
    /// <summary>
    /// Seconds; touches held longer are not counted as swipes.
    /// </summary>
    public float maxSwipeTime = 2f;
    /// <summary>
    /// Pixel limits: a swipe must move at least the min distance, and sideways drift above the
    /// comfort zone rules out that axis.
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
}
