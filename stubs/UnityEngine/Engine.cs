// Stand-in for the Unity engine: the host's loop, holding the scene and running a frame at each step.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
    internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();

    public static void step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        foreach (GameObject obj in objects.ToArray())
        {
            foreach (Component component in obj.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.enabled && obj.inScene && obj.activeInHierarchy)
                {
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        call(behaviour, "Start");
                    }
                    call(behaviour, "Update");
                }
            }
        }
        foreach (var invoke in invokes.ToArray())
        {
            if (invoke.time <= Time.time && invokes.Remove(invoke) && invoke.target.gameObject.inScene)
            {
                call(invoke.target, invoke.method);
            }
        }
        foreach (var routine in routines.ToArray())
        {
            WWW www = routine.routine.Current as WWW;
            // Any yield but a WWW resumes next step, where Unity would honour WaitForSeconds and
            // the like; deactivating the owner does not stop it, as it would in Unity.
            if (!routine.owner.gameObject.inScene || (www == null || www.isDone) && !routine.routine.MoveNext())
            {
                routines.Remove(routine);
            }
        }
    }

    public static void clear()
    {
        foreach (GameObject obj in objects.ToArray())
        {
            Object.Destroy(obj);
        }
        invokes.Clear();
        routines.Clear();
    }

    internal static void add(GameObject obj)
    {
        obj.inScene = true;
        objects.Add(obj);
        foreach (Component component in obj.components.ToArray())
        {
            // Awake runs even on an inactive object, unlike Unity, which waits until it is active.
            call(component, "Awake");
        }
    }

    internal static void call(Component target, string method)
    {
        MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, System.Type.EmptyTypes);
        if (info != null)
        {
            info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
