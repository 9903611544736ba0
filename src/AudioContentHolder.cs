/*
 * Asset holding the audio clip groups that AudioManager loads from Resources.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioContentHolder : ScriptableObject {

	public List<CustomAudioClipGroup> aGroups;
}
