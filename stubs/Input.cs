// Stand-in for Unity: the keyboard and mouse as the host holds them, time, cursor, sound and waits.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Space, R, F, W, A, S, D, Mouse0 }

    public enum Space { World, Self }

    public enum CursorLockMode { None, Locked }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        static HashSet<KeyCode> last = new HashSet<KeyCode>();
        static Vector3 lastMouse;

        /// <summary>
        /// Any axis but Horizontal reads W and S here; Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? Held(KeyCode.D) - Held(KeyCode.A) : Held(KeyCode.W) - Held(KeyCode.S);

        public static float GetAxis(string axisName) =>
            (axisName == "Mouse X" ? mousePosition.x - lastMouse.x : mousePosition.y - lastMouse.y) * 0.1f;

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => last.Contains(KeyCode.Mouse0 + button) && !held.Contains(KeyCode.Mouse0 + button);

        static int Held(KeyCode key) => held.Contains(key) ? 1 : 0;

        internal static void Spend()
        {
            last = new HashSet<KeyCode>(held);
            lastMouse = mousePosition;
        }
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        /// <summary>
        /// Here isPlaying never turns false again, unlike Unity's, which does when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
