// Stand-in for the Unity engine's physics: rigid bodies moved by velocity and gravity, colliders hit by rays. No collision detection: the host reports contacts.
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public enum ForceMode
	{
		Force,
		Impulse,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public static readonly Vector3 Gravity = new Vector3(0, -9.81f, 0);

		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public float mass = 1;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			this.velocity += Change(force, mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			this.angularVelocity += Change(torque, mode);
		}

		private Vector3 Change(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
			case ForceMode.Force:
				return force / this.mass * Time.fixedDeltaTime;
			case ForceMode.Impulse:
				return force / this.mass;
			default:
				return force;
			}
		}

		// One fixed step: gravity, then the move, with frozen axes held.
		internal void Step(float delta_time)
		{
			if (this.useGravity)
			{
				this.velocity += Gravity * delta_time;
			}
			this.velocity = Hold(this.velocity, RigidbodyConstraints.FreezePositionX);
			this.angularVelocity = Hold(this.angularVelocity, RigidbodyConstraints.FreezeRotationX);
			this.transform.position += this.velocity * delta_time;
			this.transform.rotation = Quaternion.Euler(this.transform.rotation.eulerAngles + this.angularVelocity * (Mathf.Rad2Deg * delta_time));
		}

		private Vector3 Hold(Vector3 value, RigidbodyConstraints freeze_x)
		{
			int first = (int)freeze_x;
			if ((this.constraints & freeze_x) != 0) value.x = 0;
			if (((int)this.constraints & first * 2) != 0) value.y = 0;
			if (((int)this.constraints & first * 4) != 0) value.z = 0;
			return value;
		}
	}

	public class Collider : Component
	{
		// Hits the box of the object's position and scale.
		public bool Raycast(Ray ray, out RaycastHit hit, float max_distance)
		{
			hit = new RaycastHit();
			// A SphereCollider is hit as this same axis-aligned box, and its radius is ignored.
			// The box also takes no account of rotation or parent scale, whereas Unity tests each
			// collider's real shape.
			Vector3 center = this.transform.position;
			Vector3 half = this.transform.localScale / 2;
			float near = 0;
			float far = max_distance;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] low = { center.x - Math.Abs(half.x), center.y - Math.Abs(half.y), center.z - Math.Abs(half.z) };
			float[] high = { center.x + Math.Abs(half.x), center.y + Math.Abs(half.y), center.z + Math.Abs(half.z) };
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(direction[axis]) < 1e-9f)
				{
					if (origin[axis] < low[axis] || origin[axis] > high[axis]) return false;
					continue;
				}
				float t1 = (low[axis] - origin[axis]) / direction[axis];
				float t2 = (high[axis] - origin[axis]) / direction[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hit.distance = near;
			hit.point = ray.origin + ray.direction * near;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		private readonly GameObject other;

		// Made by the host that reports the contact.
		public Collision(GameObject other)
		{
			this.other = other;
		}

		public GameObject gameObject { get { return this.other; } }
	}
}
