// Stand-in for the Unity engine: input that play/ sets for each frame, and an orthographic camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { E, Escape, Space, Q, F, Z }

    public static class Input
    {
        /// <summary>In screen pixels, 1920x1080.</summary>
        public static Vector3 mousePosition;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool clicked;
        static Vector2 axes;

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? axes.x : axes.y;

        public static void Press(KeyCode key) => pressed.Add(key);
        public static void Click() => clicked = true;
        public static void Hold(float horizontal, float vertical) => axes = new Vector2(horizontal, vertical);

        internal static void EndFrame()
        {
            pressed.Clear();
            clicked = false;
        }
    }

    public class Camera : Behaviour
    {
        public const float width = 1920, height = 1080;
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(
            (p.x / width - 0.5f) * 2 * orthographicSize * width / height, (p.y / height - 0.5f) * 2 * orthographicSize, p.z);

        /// <summary>Sends OnBecameInvisible once a shown sprite leaves the view.</summary>
        internal void CheckVisibility()
        {
            foreach (SpriteRenderer r in Object.FindObjectsOfType<SpriteRenderer>())
            {
                Vector3 d = r.transform.position - transform.position;
                bool seen = System.Math.Abs(d.x) < orthographicSize * width / height + 0.5f && System.Math.Abs(d.y) < orthographicSize + 0.5f;
                if (r.seen && !seen) Engine.Send(r.gameObject, "OnBecameInvisible", null);
                r.seen = seen;
            }
        }
    }
}
