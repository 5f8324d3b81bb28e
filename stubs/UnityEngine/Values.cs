// A plain stand-in for the Unity engine's value types, written for this project: not Unity.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// The shortest rotation from one direction to another: axis from the cross product, half the angle.
		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Vector3 c = new Vector3(from.y * to.z - from.z * to.y, from.z * to.x - from.x * to.z, from.x * to.y - from.y * to.x);
			float w = (float)Math.Sqrt((from.x * from.x + from.y * from.y + from.z * from.z) * (to.x * to.x + to.y * to.y + to.z * to.z))
				+ from.x * to.x + from.y * to.y + from.z * to.z;
			if (w < 1e-6f) // opposite directions: half a turn about any axis across from
			{
				c = Math.Abs(from.x) > Math.Abs(from.z) ? new Vector3(-from.y, from.x, 0) : new Vector3(0, -from.z, from.y);
				w = 0;
			}
			float n = (float)Math.Sqrt(c.x * c.x + c.y * c.y + c.z * c.z + w * w);
			return new Quaternion(c.x / n, c.y / n, c.z / n, w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }
		/// <summary>
		/// Yellow here is pure (1, 1, 0, 1); Unity's Color.yellow is (1, 0.92, 0.016, 1).
		/// </summary>
		public static Color yellow { get { return new Color(1, 1, 0, 1); } }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		/// <summary>
		/// Only collider exists here; Unity's RaycastHit also has point, normal and distance.
		/// </summary>
		public Collider collider;
	}
}
