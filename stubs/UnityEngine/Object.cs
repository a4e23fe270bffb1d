// Stand-in for the Unity engine: the base of its objects; a destroyed object compares equal to null.
namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static Object Instantiate(Object original)
    {
        GameObject obj = Prefab.build(((GameObject)original).prefabText, true);
        obj.name += "(Clone)";
        return obj;
    }

    public static T Instantiate<T>(T original) where T : Object
    {
        return (T)Instantiate((Object)original);
    }

    public static void Destroy(Object obj)
    {
        // Takes effect at once; Unity delays the destruction until after the current frame's
        // Update loop.
        if (obj is GameObject)
        {
            ((GameObject)obj).destroy();
        }
        obj.destroyed = true;
    }

    public static void DontDestroyOnLoad(Object target)
    {
        (target as GameObject ?? ((Component)target).gameObject).keep = true;
    }

    public static bool operator ==(Object a, Object b)
    {
        return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
    }

    public static bool operator !=(Object a, Object b)
    {
        return !(a == b);
    }
}
