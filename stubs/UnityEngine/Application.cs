// Stand-in for the Unity engine: the running application; a level load keeps only the objects kept by DontDestroyOnLoad.
using System;
using System.IO;

namespace UnityEngine;

public class Application
{
    public static bool runInBackground;
    public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game")).FullName;
    public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    public static string loadedLevelName;
    public static event Action quitting;

    public static void LoadLevel(string name)
    {
        Debug.Log("LoadLevel " + name);
        loadedLevelName = name;
        foreach (GameObject obj in Engine.objects.ToArray())
        {
            if (obj.transform.parent == null && !obj.keep)
            {
                Object.Destroy(obj);
            }
        }
    }

    public static void Quit()
    {
        if (quitting != null)
        {
            // Only raises quitting; Unity's Quit also shuts the player down.
            quitting();
        }
    }
}
