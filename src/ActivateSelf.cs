/*
 * Turns on this object's renderer when the component starts.
 */
using UnityEngine;

public class ActivateSelf : MonoBehaviour
{
    void Start()
    {
        GetComponent<Renderer>().enabled = true;
    }
}
