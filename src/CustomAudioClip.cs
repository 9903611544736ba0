/*
 * Serializable sound data: named groups hold named items, and each item holds clips with their own
 * volume. A lookup by group name, then item name, ends in a random clip from that item.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CustomAudioClipGroup
{
	public string groupName;
	public List<CustomAudioClipItem> clipItems;
	public string aboutClip = "Como es este sonido?";
	[HideInInspector] public bool open;
	
	public CustomAudioClipGroup()
	{
		this.clipItems = new List<CustomAudioClipItem>();
	}
	
	public CustomAudioClip GetRandomClip(string subGroupName)
	{
		// Takes the first item whose name matches exactly, case included.
		return clipItems.Find(c=>c.itemName.Equals(subGroupName)).GetRandomClip();
	}

}

[System.Serializable]
public class CustomAudioClipItem
{
	public string itemName;
	[HideInInspector] public bool open;
	
	public List<CustomAudioClip> clips;
	
	public CustomAudioClipItem()
	{
		this.clips = new List<CustomAudioClip>();
	}
	
	public CustomAudioClip GetRandomClip()
	{
		// The int overload of Random.Range excludes the max, so the index runs from 0 to Count -
		// 1.
		return clips[Random.Range(0, clips.Count)];
	}
}

[System.Serializable]
public class CustomAudioClip
{
	public AudioClip clip;
	public float volume = 1 ;
}
