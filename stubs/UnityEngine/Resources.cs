// Stand-in for the Unity engine: loads the files under Resources/ beside the program; a GameObject from its .prefab text.
using System;
using System.IO;

namespace UnityEngine;

public class Resources
{
    public static Object Load(string path)
    {
        return Load(path, typeof(GameObject));
    }

    public static Object Load(string path, Type systemTypeInstance)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
        if (systemTypeInstance == typeof(GameObject))
        {
            return File.Exists(file + ".prefab") ? Prefab.build(File.ReadAllText(file + ".prefab"), false) : null;
        }
        string dir = Path.GetDirectoryName(file);
        if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(file) + ".*").Length == 0)
        {
            return null;
        }
        Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
        asset.name = Path.GetFileName(path);
        return asset;
    }
}
