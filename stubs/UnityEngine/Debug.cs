// Stand-in for the Unity engine: the log, printed.
using System;

namespace UnityEngine;

public class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}
