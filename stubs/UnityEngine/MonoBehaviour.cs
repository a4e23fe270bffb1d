// Stand-in for the Unity engine: a script component; Engine.step runs its Start, Update, Invokes and coroutines.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool started;

    public void Invoke(string methodName, float time)
    {
        Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.routines.Add((this, routine));
        }
    }
}
