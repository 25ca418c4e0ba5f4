// Stand-in for UnityEngine.Gizmos (outside library, editor scene-view drawing): holds color and matrix; draw calls do nothing (no editor view).
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static Matrix4x4 matrix { get; set; } = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawRay(Vector3 from, Vector3 direction)
        {
        }
    }
}
