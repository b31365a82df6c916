// Stand-in for Unity: box colliders, rigidbody, raycasts and the camera's screen rays; no forces.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 position
        {
            get => transform.position;
            set => transform.position = value;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(BoxCollider other)
        {
            // Boxes are compared as axis-aligned, ignoring rotation and scale, unlike Unity's box
            // colliders.
            Vector3 d = transform.position - other.transform.position, s = (size + other.size) / 2;
            return System.MathF.Abs(d.x) < s.x && System.MathF.Abs(d.y) < s.y && System.MathF.Abs(d.z) < s.z;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class Camera : Component
    {
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float h = System.MathF.Tan(System.MathF.PI / 6);
            var d = new Vector3((pos.x / 400 - 1) * h * 4 / 3, (pos.y / 300 - 1) * h, 1);
            return new Ray { origin = transform.position, direction = (transform.rotation * d).normalized };
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (var box in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 lo = box.transform.position - box.size / 2, hi = box.transform.position + box.size / 2;
                // Because near starts at 0, a ray from inside a box hits it at the ray's origin;
                // Unity's Raycast ignores colliders that contain the origin.
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float o = Axis(ray.origin, i), d = Axis(ray.direction, i), t1 = (Axis(lo, i) - o) / d, t2 = (Axis(hi, i) - o) / d;
                    near = System.MathF.Max(near, System.MathF.Min(t1, t2));
                    far = System.MathF.Min(far, System.MathF.Max(t1, t2));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hitInfo.point = ray.origin + ray.direction * near;
                }
            }
            return nearest < float.MaxValue;
        }

        static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
    }
}
