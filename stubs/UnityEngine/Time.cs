// Stand-in for the Unity engine: the frame's clock, set by Engine.step.
namespace UnityEngine;

public class Time
{
    public static float deltaTime;
    public static float time;
}
