// Stand-in for UnityEngine.Input: the mouse and touches, set by the host playing the finger.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly bool[] _mouseButtons = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static bool multiTouchEnabled { get; set; }

        public static List<Touch> touches { get; } = new List<Touch>();

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButton(int button) => _mouseButtons[button];

        public static void SetMouseButton(int button, bool held) => _mouseButtons[button] = held;
    }
}
