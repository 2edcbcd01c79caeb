// Replacement for Unity's standard-assets on-screen joystick input: the axes are the values the host
// sets with Engine.SetAxis. See README.md.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) { return Engine.Axis(name); }
    }
}
