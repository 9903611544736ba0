/*
 * Fades the attached AudioSource over two seconds, down to zero or up to max, one step per frame
 * in a coroutine; the static instance lets other code start fades.
 */
using UnityEngine;
using System.Collections;

public class WaterSoundManager : MonoBehaviour {
    public static WaterSoundManager instance;
    public float max = 0.3f;
    void Awake()
    {
        instance = this;
    }
    public IEnumerator DownVolume()
    {
        StopCoroutine("UpVolume");
        // Lerping from the current volume lets a fade continue smoothly from where an interrupted
        // one stopped.
        float startVolume = GetComponent<AudioSource>().volume;
        float timer = 0.0f;
        float lerpTime = 2.0f;
        while(timer/lerpTime < 1.0f)
        {
            timer += Time.deltaTime;
            GetComponent<AudioSource>().volume = Mathf.Lerp(startVolume, 0.0f, timer / lerpTime);
            yield return null;
        }
        GetComponent<AudioSource>().volume = 0.0f;
    }
    public IEnumerator UpVolume()
    {
        StopCoroutine("DownVolume");
        float startVolume = GetComponent<AudioSource>().volume;
        float timer = 0.0f;
        float lerpTime = 2.0f;
        while (timer/lerpTime < 1.0f)
        {
            timer += Time.deltaTime;
            // Example: with max 0.3 from silence, one second in sets volume 0.15.
            GetComponent<AudioSource>().volume = Mathf.Lerp(startVolume, max, timer  / lerpTime);
            yield return null;
        }
        GetComponent<AudioSource>().volume = max;
    }
}
