// Stand-in for the Unity engine's components: renderers, meshes, light, camera, animation and sound.
// Art is a blank placeholder: meshes, clips and materials are names only. There is no speaker, so
// each sound played is printed as a line.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		/// <summary>Each renderer has its own material, as reading material gives in Unity.</summary>
		public Material material
		{
			get { return own ?? (own = new Material()); }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool ownMesh;

		/// <summary>
		/// Read first, it gives the filter its own copy of the shared mesh, named "name Instance";
		/// set, it holds the mesh as it is.
		/// </summary>
		public Mesh mesh
		{
			get
			{
				if (!ownMesh && sharedMesh != null)
					sharedMesh = new Mesh { name = sharedMesh.name + " Instance" };
				ownMesh = true;
				return sharedMesh;
			}
			set
			{
				sharedMesh = value;
				ownMesh = true;
			}
		}
	}

	public class MeshCollider : Component
	{
		public Mesh sharedMesh;
	}

	public enum LightShadows
	{
		None,
		Hard,
		Soft
	}

	public class Light : Behaviour
	{
		public LightShadows shadows;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
					if (o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled)
						return c;
				return null;
			}
		}
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation)
		{
			playing = animation;
		}

		public bool IsPlaying(string animation)
		{
			return playing == animation;
		}
	}

	public class Collision
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;

		public void Play()
		{
			Print(clip, volume);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Print(clip, volumeScale);
		}

		void Print(AudioClip played, float at)
		{
			Console.WriteLine("AudioSource " + gameObject.name + " plays " + played.name + " at " + at + (mute ? " muted" : ""));
		}
	}
}
