/*
 * Loads an asset bundle by relative path, from abResUrl when loadABFromServer is set and otherwise
 * from the StreamingAssets folder. It runs as a coroutine on the DontDestroy component of
 * DontDestroy.dontObj, and failures are only logged.
 */
using System.Collections;
using UnityEngine;

public class ABUtils
{
    public static string abResUrl;
    public static bool loadABFromServer;

    public static void LoadAB(string path, ABLoadHandler handler)
    {
        DontDestroy.dontObj.GetComponent<DontDestroy>().StartCoroutine(loadAB(path, handler));
    }

    private static IEnumerator loadAB(string path, ABLoadHandler handler)
    {
        string url = loadABFromServer ? abResUrl + path : "file://" + Application.streamingAssetsPath + "/" + path;
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            // 'a/b/c' is passed as 'c'; a path without '/' stays whole.
            handler.LoadFinish(www.assetBundle, path.Substring(path.LastIndexOf("/") + 1));
        }
        else
        {
            Debug.Log("LoadAB " + url + " failed: " + www.error);
        }
        www.Dispose();
    }
}
