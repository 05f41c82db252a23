// Stand-in for the Unity engine: the built-in components and assets the game uses (Transform, Camera,
// colliders and raycasts, Rigidbody, AudioSource, Animator, Light, LensFlare, TextMesh, Material,
// Texture, AudioClip, RenderSettings).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Place of a GameObject: local position, rotation and scale relative to the parent. World position
	/// = parent.position + parent.rotation * (parent.lossyScale scaled localPosition), where lossyScale
	/// is the product of the local scales up the tree (exact for uniform scales).
	/// </summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		internal Vector3 localPositionValue;
		internal Quaternion localRotationValue = Quaternion.identity;
		internal Vector3 localScaleValue = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return localPositionValue; }
			set { localPositionValue = value; }
		}

		public Vector3 localScale
		{
			get { return localScaleValue; }
			set { localScaleValue = value; }
		}

		public Vector3 lossyScale
		{
			get
			{
				if (ReferenceEquals(parentTransform, null)) return localScaleValue;
				return Vector3.Scale(parentTransform.lossyScale, localScaleValue);
			}
		}

		public Vector3 position
		{
			get
			{
				if (ReferenceEquals(parentTransform, null)) return localPositionValue;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPositionValue);
			}
			set
			{
				if (ReferenceEquals(parentTransform, null))
				{
					localPositionValue = value;
					return;
				}
				Vector3 rel = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPositionValue = Divide(rel, parentTransform.lossyScale);
			}
		}

		public Quaternion rotation
		{
			get
			{
				if (ReferenceEquals(parentTransform, null)) return localRotationValue;
				return parentTransform.rotation * localRotationValue;
			}
			set
			{
				if (ReferenceEquals(parentTransform, null)) localRotationValue = value;
				else localRotationValue = Quaternion.Inverse(parentTransform.rotation) * value;
			}
		}

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (ReferenceEquals(value, parentTransform)) return;
				for (Transform t = value; !ReferenceEquals(t, null); t = t.parentTransform)
					if (ReferenceEquals(t, this)) return;
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if (!ReferenceEquals(parentTransform, null)) parentTransform.RemoveChild(this);
				parentTransform = value;
				if (!ReferenceEquals(value, null))
				{
					value.children.Add(this);
					localScaleValue = Divide(scale, value.lossyScale);
				}
				else localScaleValue = scale;
				position = pos;
				rotation = rot;
			}
		}

		internal void RemoveChild(Transform child)
		{
			children.RemoveAll(c => ReferenceEquals(c, child));
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f);
		}

		/// <summary>The world direction of the local z axis.</summary>
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>The direct child with that name, else null.</summary>
		public Transform Find(string name)
		{
			foreach (Transform c in children)
				if (!c.destroyed && c.go.name == name) return c;
			return null;
		}

		/// <summary>Turns by Euler angles (degrees) about the local axes.</summary>
		public void Rotate(Vector3 eulerAngles)
		{
			localRotationValue = (localRotationValue * Quaternion.Euler(eulerAngles)).Normalized();
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		/// <summary>Points forward at the world position, keeping world up as up.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir == Vector3.zero) return;
			rotation = Quaternion.LookRotation(dir);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}
	}

	/// <summary>A pinhole camera: vertical field of view in degrees, screen y up from the bottom, screen
	/// size from Screen.width/height.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		/// <summary>The first live enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Active<Camera>())
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>Camera-space direction to a screen point, scaled so that its z is 1.</summary>
		Vector3 LocalDirection(Vector3 screen)
		{
			float half = Screen.height / 2f;
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3((screen.x - Screen.width / 2f) / half * tan, (screen.y - half) / half * tan, 1f);
		}

		/// <summary>The ray from the near plane through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = LocalDirection(position);
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * (d * nearClipPlane), r * d);
		}

		/// <summary>The world point at depth position.z in front of the camera under the screen point.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * (LocalDirection(position) * position.z);
		}

		/// <summary>Screen pixel of a world point; z is its depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = Screen.height / 2f;
			float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			if (Math.Abs(local.z) < 1e-6f) return new Vector3(Screen.width / 2f, half, local.z);
			return new Vector3(Screen.width / 2f + local.x / local.z / tan * half, half + local.y / local.z / tan * half, local.z);
		}
	}

	public struct Ray
	{
		Vector3 originValue;
		Vector3 directionValue;

		public Ray(Vector3 origin, Vector3 direction)
		{
			originValue = origin;
			directionValue = direction.normalized;
		}

		public Vector3 origin
		{
			get { return originValue; }
		}

		public Vector3 direction
		{
			get { return directionValue; }
		}

		public Vector3 GetPoint(float distance)
		{
			return originValue + directionValue * distance;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest enabled BoxCollider on an active object that the ray enters within
		/// maxDistance (a box the ray starts inside is not hit).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			float best = maxDistance;
			foreach (BoxCollider box in Engine.Active<BoxCollider>())
			{
				if (!box.enabled) continue;
				float t;
				if (box.Hit(ray, out t) && t <= best)
				{
					best = t;
					hit = true;
					hitInfo.collider = box;
					hitInfo.distance = t;
					hitInfo.point = ray.GetPoint(t);
				}
			}
			return hit;
		}
	}

	public class Collider : Component
	{
		bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set { enabledFlag = value; }
		}
	}

	/// <summary>An axis-aligned box: world centre = position + center, size scaled by lossyScale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal bool Hit(Ray ray, out float distance)
		{
			distance = 0f;
			Vector3 c = transform.position + center;
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - Math.Abs(s.x) / 2f, c.y - Math.Abs(s.y) / 2f, c.z - Math.Abs(s.z) / 2f };
			float[] hi = { c.x + Math.Abs(s.x) / 2f, c.y + Math.Abs(s.y) / 2f, c.z + Math.Abs(s.z) / 2f };
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
				}
				if (t1 > tmin) tmin = t1;
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (tmin < 0f) return false;
			distance = tmin;
			return true;
		}
	}

	/// <summary>Moved by the engine each frame: velocity.y -= 9.81 * dt with gravity, then
	/// position += velocity * dt (dt = Time.deltaTime).</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1f;

		/// <summary>A force for one physics step of 0.02 s: velocity += force / mass * 0.02.</summary>
		public void AddForce(float x, float y, float z)
		{
			velocity = velocity + new Vector3(x, y, z) * (0.02f / mass);
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;

		/// <summary>Writes "sound CLIPNAME" when this source is enabled and its object active.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			if (ReferenceEquals(clip, null) || !enabled || destroyed || !gameObject.activeInHierarchy || gameObject.IsAsset) return;
			Engine.Write("sound " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture texture)
		{
			textures[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}

		/// <summary>The "_MainTex" texture.</summary>
		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	/// <summary>Keeps the bool parameters the scripts set.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool v;
			return bools.TryGetValue(name, out v) && v;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class LensFlare : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
