// Stand-in for NGUI: the on-screen log, printed.
using UnityEngine;

public class NGUIDebug
{
    public static void Log(string text)
    {
        Debug.Log(text);
    }
}
