// Stand-in for Standard Assets' CrossPlatformInput: the host sets the on-screen stick's axes and presses its buttons.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();

        public static float GetAxis(string name)
        {
            return axes.TryGetValue(name, out float value) ? value : 0;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static bool GetButtonDown(string name)
        {
            return pressed.TryGetValue(name, out int frame) && frame == UnityEngine.Time.frameCount;
        }

        public static void SetButtonDown(string name)
        {
            pressed[name] = UnityEngine.Time.frameCount + 1;
        }
    }
}
