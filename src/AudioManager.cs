/*
 * Keeps one sound player that loads its clip groups from the AudioContentHolder resource and plays
 * them on this object's AudioSource. Awake stores the static instance and keeps the object across
 * scene loads. Start copies the groups, so name lookups only work after Start has run. A request
 * by group and item name finds the group by exact name, asks it for a random clip from that item,
 * and plays the result. The mute flag makes every play method return before any sound starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last object to wake replaces any earlier one.
	/// </summary>
	public static AudioManager instance;
	public List<CustomAudioClipGroup> groupList;
	public GameObject audioClip_prefab;
	
	public string testKey;
	public string testGroupName;
	public string testItemName;
	public bool mute;


	void Awake()
	{
        instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		AudioContentHolder contentHolder = Resources.Load("AudioContentHolder") as AudioContentHolder;
		// The List constructor copies the list itself. The group objects stay shared with the
		// asset.
		groupList = new List<CustomAudioClipGroup>(contentHolder.aGroups);
	}

	[ContextMenu("GetClipForKey")]
	public void GetClipForKey()
	{
	}
	
	/* 
	 * Obtiene un clip aleatorio de un grupo llave especificado y su subgrupo
	 */
	public CustomAudioClip GetClip(string groupKey, string subGroupKey)
	{
		// Find returns the first group whose name matches exactly, case included, or null when
		// none does.
		CustomAudioClipGroup _group = groupList.Find(g=>g.groupName.Equals(groupKey));
		
		if(_group == null)
		{
			Debug.LogWarning("No existe el grupo "+groupKey);
		}
		else
		{
			CustomAudioClip _clip = _group.GetRandomClip(subGroupKey);
			
			if(_clip == null)
			{
				Debug.LogWarning("No hay clips en el grupo solicitado.");
			}
			else
			{
				return _clip;
			}
		}
		
		// Reached when the group is missing or no clip came back. The caller gets null after the
		// warning.
		return null;
	}
	
	/* 
	 * Reproduce clip en el advocado AudioSource (this)
	 */
	public void PlayClip(AudioClip clip, float volume)
	{
		if(mute)
			return;
		
		// PlayOneShot lets sounds overlap and leaves the source's assigned clip unchanged.
		GetComponent<AudioSource>().PlayOneShot(clip, volume);
	}

	public void PlayClip(AudioClip clip)
	{
		if(mute)
			return;
		
		// Same as the two-argument form, at full volume.
		GetComponent<AudioSource>().PlayOneShot(clip, 1);
	}

	/* 
	 * Reproduce un clip aleatorio de un grupo llave especificado y su subgrupo
	 * en el AudioSorce que se invoca el metod. (this.audiosource)
	 */
	public void PlayClip(string groupKey, string subGroupKey)
	{
		if(mute)
			return;
		
		CustomAudioClipGroup _group = groupList.Find(g=>g.groupName.Equals(groupKey));
		
		if(_group == null)
		{
			Debug.LogWarning("No existe el grupo "+groupKey);
		}
		else
		{
			CustomAudioClip _clip = _group.GetRandomClip(subGroupKey);
			
			if(_clip == null)
			{
				Debug.LogWarning("No hay clips en el grupo solicitado.");
			}
			else
			{
				// Plays at the volume stored with that CustomAudioClip, not a caller value.
				GetComponent<AudioSource>().PlayOneShot(_clip.clip, _clip.volume);
			}
		}
		
		return;
	}
	
	public void PlayClip(string groupKey, string subGroupKey, bool setLoop)
	{	if(mute)
			return;
		
		CustomAudioClipGroup _group = groupList.Find(g=>g.groupName.Equals(groupKey));
		
		if(_group == null)
		{
			Debug.LogWarning("No existe el grupo "+groupKey);
		}
		else
		{
			CustomAudioClip _clip = _group.GetRandomClip(subGroupKey);
			
			// Unlike the one-shot overloads, this replaces the source's assigned clip and restarts
			// playback with it.
			GetComponent<AudioSource>().clip = _clip.clip;
			GetComponent<AudioSource>().Play();
		}
	}
	
	public void PlayClip(string groupKey, string subGroupKey, float delay)
	{
		if(mute)
			return;
		
		CustomAudioClipGroup _group = groupList.Find(g=>g.groupName.Equals(groupKey));
		
		if(_group == null)
		{
			Debug.LogWarning("No existe el grupo "+groupKey);
		}
		else
		{
			CustomAudioClip _clip = _group.GetRandomClip(subGroupKey);
			
			if(_clip == null)
			{
				Debug.LogWarning("No hay clips en el grupo solicitado.");
			}
			else
			{
				GetComponent<AudioSource>().PlayOneShot(_clip.clip, _clip.volume);
			}
		}
	}
	
	public void Play(AudioClip clip, float volume)
	{
		if(mute)
			return;
		
		// Behaves the same as PlayClip(AudioClip, float).
		GetComponent<AudioSource>().PlayOneShot(clip, volume);	
	}

}
