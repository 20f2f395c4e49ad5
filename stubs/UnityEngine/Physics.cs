// Stand-in for the Unity engine's physics queries (not Unity itself): colliders keep their shape,
// and Physics.Raycast tests a ray against the box colliders of active objects, honouring the layer
// mask, and reports the nearest hit. No bodies are simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's physics queries without simulating any bodies. Rays are tested only against
    /// enabled box colliders on active objects, so a MeshCollider or any other collider type is
    /// never hit, unlike in Unity.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Matrix4x4 m = transform.localToWorldMatrix;
                Bounds b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                    b.Encapsulate(m.MultiplyPoint3x4(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1))));
                return b;
            }
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    /// <summary>
    /// This hit has no collider or transform field, unlike Unity's RaycastHit, so a hit can't be
    /// traced back to the object it struck.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
            return hits.Length > 0;
        }

        /// <summary>Every box collider the ray meets within maxDistance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return hits.ToArray();
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                if (HitBox(box, origin, dir, maxDistance, out RaycastHit hit)) hits.Add(hit);
            }
            // Unity leaves the order of RaycastAll results undefined, so this nearest-first sort
            // belongs to the stub only.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        static bool HitBox(BoxCollider box, Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Matrix4x4 toWorld = box.transform.localToWorldMatrix, toLocal = toWorld.inverse;
            Vector3 o = toLocal.MultiplyPoint3x4(origin), d = toLocal.MultiplyVector(dir);
            Vector3 min = box.center - box.size * 0.5f, max = box.center + box.size * 0.5f;
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1E-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tNear) { tNear = t1; axis = i; }
                if (t2 < tFar) tFar = t2;
                if (tNear > tFar || tFar < 0f) return false;
            }
            if (tNear < 0f) return false;
            Vector3 localPoint = o + d * tNear;
            Vector3 point = toWorld.MultiplyPoint3x4(localPoint);
            float distance = Vector3.Distance(origin, point);
            if (distance > maxDistance) return false;
            Vector3 n = Vector3.zero;
            if (axis >= 0) n[axis] = d[axis] > 0f ? -1f : 1f;
            hit = new RaycastHit { point = point, distance = distance, normal = (box.transform.rotation * n).normalized };
            return true;
        }
    }
}
