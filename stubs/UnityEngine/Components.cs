// A plain stand-in for the Unity engine's components and assets, written for this project: not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color;
		public Texture2D mainTexture;
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
				&& screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	// There are no clips here: an animation plays, by name or its default, until stopped.
	public class Animation : Behaviour
	{
		public bool isPlaying;
		string playing;

		public void Play()
		{
			Play("default");
		}

		public void Play(string animation)
		{
			playing = animation;
			isPlaying = true;
		}

		public bool IsPlaying(string animation)
		{
			return isPlaying && playing == animation;
		}

		public void Rewind()
		{
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		public int particleCount;

		public void Emit(int count)
		{
			particleCount += count;
		}
	}

	// There is no sound here: a clip played prints its name.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("Sound: " + clip.name);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return FindObjectsOfType<Camera>()[0]; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(position, new Vector3(0, 0, 1));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
