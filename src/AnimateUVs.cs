/*
 * Scrolls the main texture sideways at scrollSpeed per second and wraps the offset with modulo 1.
 * For example, at 3 seconds and speed 0.5, the offset is 1.5 % 1 = 0.5.
 */
using UnityEngine;

public class AnimateUVs : MonoBehaviour 
{
    public float scrollSpeed = 0.5F;

    void Update() 
    {
        float offset = Time.time * scrollSpeed;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset % 1, 0);
    }

}
