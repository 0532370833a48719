// Stand-in for what the Unity engine shows and plays: renderers, materials, text meshes, the camera, particles and audio. Nothing is drawn; audio prints.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;

		internal Material Copy()
		{
			return new Material { name = this.name, color = this.color };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material material_;

		// Each renderer has its own material, as Unity's renderer.material makes.
		public Material material
		{
			get
			{
				if (this.material_ == null)
				{
					this.material_ = new Material { name = this.name };
				}
				return this.material_;
			}
			set { this.material_ = value; }
		}

		internal override void OnCopied()
		{
			if (this.material_ != null)
			{
				this.material_ = this.material_.Copy();
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;

		internal override void OnAdded()
		{
			if (this.GetComponent<Renderer>() == null)
			{
				this.gameObject.AddComponent<MeshRenderer>();
			}
		}
	}

	// Orthographic: the screen's height spans twice orthographicSize units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 32;

		private float PixelsPerUnit { get { return Screen.height / (2 * this.orthographicSize); } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 center = this.transform.position;
			return new Vector3(center.x + (position.x - Screen.width / 2f) / this.PixelsPerUnit,
			                   center.y + (position.y - Screen.height / 2f) / this.PixelsPerUnit,
			                   center.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = this.ScreenToWorldPoint(position);
			origin.z = this.transform.position.z;
			return new Ray(origin, new Vector3(0, 0, 1));
		}
	}

	// Keeps its playing state; it plays from the start, as with play on awake.
	public class ParticleSystem : Component
	{
		public bool isPlaying = true;

		public bool isStopped { get { return !this.isPlaying; } }

		public void Play()
		{
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("AudioSource.Play " + (this.clip == null ? "(no clip)" : this.clip.name));
		}

		public void PlayOneShot(AudioClip one_shot)
		{
			Console.WriteLine("AudioSource.PlayOneShot " + (one_shot == null ? "(no clip)" : one_shot.name));
		}
	}
}
