// Stand-in for the Unity engine: the device's screen settings.
namespace UnityEngine;

public class Screen
{
    public static int sleepTimeout;
}
