// Stand-in for the Unity engine's physics queries: rays and sphere casts against sphere colliders.
// Written from what the scripts in src/ call; not the engine's code.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider.transform;
        public float distance { get; internal set; }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;

        // Distance along the ray to where a sphere of the given radius first touches this collider,
        // or null; a cast that starts inside does not hit.
        internal abstract float? Cast(Ray ray, float castRadius);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float? Cast(Ray ray, float castRadius)
        {
            Vector3 scale = transform.lossyScale;
            float reach = radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z))) + castRadius;
            Vector3 toCentre = transform.position - ray.origin;
            if (toCentre.magnitude <= reach)
            {
                return null;
            }
            float along = Vector3.Dot(toCentre, ray.direction);
            float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
            if (along < 0 || missSquared > reach * reach)
            {
                return null;
            }
            return along - MathF.Sqrt(reach * reach - missSquared);
        }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return SphereCast(new Ray(origin, direction), 0f, out hitInfo, maxDistance);
        }

        // The nearest enabled collider of an active object along the ray, within maxDistance.
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider collider in GameObject.scene.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                float? distance = collider.enabled ? collider.Cast(ray, radius) : null;
                if (distance is float d && d <= maxDistance && d < nearest)
                {
                    nearest = d;
                    hitInfo = new RaycastHit { collider = collider, distance = d };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
