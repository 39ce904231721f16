// Stand-in for Unity's built-in components that src/ and example/ use: camera, 2D collider and
// raycast, line, audio, animator and mesh. There is no renderer and no sound device here.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera at the origin: one screen unit to one world unit.</summary>
    public class Camera : Component
    {
        public static Camera main => (Camera)FindObjectOfType(typeof(Camera));
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Transform transform { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction and distance, as src/ calls it: the active box that holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var box = Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider2D>()).FirstOrDefault(b => b != null
                && Math.Abs(origin.x - b.transform.position.x) <= b.size.x / 2 && Math.Abs(origin.y - b.transform.position.y) <= b.size.y / 2);
            return new RaycastHit2D { transform = box?.transform };
        }
    }

    public class LineRenderer : Component
    {
        Vector3[] points = new Vector3[0];
        /// <summary>Points are kept when the count changes; new ones start at zero.</summary>
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];

        internal override Component Copy()
        {
            var copy = (LineRenderer)base.Copy();
            copy.points = (Vector3[])points.Clone();
            return copy;
        }
    }

    public class AudioClip : Object { }

    /// <summary>No sound device: Play writes the clip's name and the volume on standard output.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public void Play() => Console.WriteLine("sound " + clip.name + " volume " + volume.ToString(CultureInfo.InvariantCulture));
    }

    public class Animator : Component
    {
        /// <summary>The state it was last told to play.</summary>
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class Mesh : Object
    {
        Vector3[] meshNormals = new Vector3[0];
        int[][] subMeshes = new int[0][];
        public Vector3[] normals { get => (Vector3[])meshNormals.Clone(); set => meshNormals = (Vector3[])value.Clone(); }
        public int subMeshCount => subMeshes.Length;
        public int[] GetTriangles(int submesh) => (int[])subMeshes[submesh].Clone();

        /// <summary>A submesh index one past the last adds a submesh.</summary>
        public void SetTriangles(int[] triangles, int submesh)
        {
            if (submesh == subMeshes.Length) Array.Resize(ref subMeshes, submesh + 1);
            subMeshes[submesh] = (int[])triangles.Clone();
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        /// <summary>AddComponent adds the required component first where the object lacks it.</summary>
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }
}
