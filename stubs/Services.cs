// Stand-ins for outside packages that can't be had here: Unity Ads, the CnControls joystick and
// CI.QuickSave (of which nothing is called).
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    /// <summary>The ad service: always ready; showing an ad prints it.</summary>
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => System.Console.WriteLine("[ad shown]");
    }
}

namespace CnControls
{
    /// <summary>The on-screen joystick: an axis reads what the start last set, 0 before.</summary>
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}

namespace CI.QuickSave { }
