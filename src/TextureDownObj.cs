/*
 * Runs the coroutines that fetch textures for TextureUtils, either from the server or from the
 * local image cache, and records each result in the caller's dictionary. For manifest textures, a
 * remote fetch is also written to disk, and a local copy whose byte size differs from the manifest
 * is fetched again remotely. A failed local read falls back to a remote fetch by calling
 * TextureUtils.setTextureByUrl again with type 1. A second, simpler path loads icon URLs straight
 * into a UITexture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using game;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class TextureDownObj : MonoBehaviour
{
	private IEnumerator DownLoadTexture(TextureDownEvent downEvent,Dictionary<string, Texture> map, game.MTextureDownObj mDownObj,string url,string filePath, string name,int getType)
	{
        string tempUrl = null;
        // Type 1 reads the remote URL; any other type reads the cached file at filePath + name.
        if (getType == 1)
        {
			tempUrl = url;
		}
        else
        {
            tempUrl = "file://" + filePath + name;
        }

        Debug.Log("DownLoadTexture___tempUrl:" + tempUrl + ",gatType:" + getType);
		Texture2D tempImage = null;
		WWW www = new WWW(tempUrl);
		yield return www;
		if (www.isDone && string.IsNullOrEmpty(www.error))
		{
			tempImage = www.texture;
            Debug.Log("downImageFinish____getType:"+getType+",size:"+www.size+",url:"+tempUrl+",name:"+name);

            // Only remote results are saved, and only when the target path resolves inside the
            // cache folder. The lock uses the same dictionary TextureUtils locks while queuing
            // requests.
            if (getType == 1 && !string.IsNullOrEmpty(name) && IsInsideFolder(filePath, filePath + name))
            {
                lock (map)
                {
                    string savePath = filePath + name;

                    // The path is cut at the last '/', so saving "good/a.png" under the cache root
                    // creates the good folder first.
                    string saveDirPath = savePath.Substring(0, savePath.LastIndexOf("/"));

                    if (!Directory.Exists(saveDirPath))
                    {
                        Directory.CreateDirectory(saveDirPath);
                        Debug.Log("_____downImageFinish____savePng___mkdir____saveDirPath:" + saveDirPath);
                    }

                    File.WriteAllBytes(savePath, www.bytes);
                    Debug.Log("downImageFinish____savePng___getSize:" + www.size);
                }
            }
        }

        if (tempImage != null)
        {
            // A cached file whose size differs from the manifest length is treated as stale: its
            // entry is dropped and a remote download replaces it.
            if (mDownObj != null && mDownObj.size != www.size && getType != 1)
            {
                Debug.Log("DownLoadTexture___mDownObj.size != www.size" + mDownObj.size);
                map.Remove(url);
                TextureUtils.setTextureByUrl(downEvent, url, name, 1);
            }
            else
            {
                if (map.ContainsKey(url))
                {
                    map[url] = tempImage;
                }
                else
                {
                    map.Add(url, tempImage);
                }
                if (downEvent != null)
                {
                    downEvent.DownFinish(tempImage,name);
                }

                // Counts one finished texture toward the loading screen's progress.
                UILoading.load3Count++;
            }
        }
        else
        {
            // Falls back to a remote fetch in every type 2 case. For type 3 it does so when
            // add-loading is off, or when it is on and this manifest entry is marked add. Example:
            // a type 2 request for a file not yet cached fails locally and restarts as type 1.
            if (www.isDone && (getType == 2 || (getType == 3 && (!UILoading.bLoadAdd || (mDownObj != null && mDownObj.add == 1 && UILoading.bLoadAdd)))))
            {
                Debug.Log("DownLoadTexture___本地没有找到图片," + name + "," + url);
                TextureUtils.setTextureByUrl(downEvent, url, name, 1);
            }
            else if (map.ContainsKey(url))
            {
                // This drops the null placeholder queued by setTextureByUrl, so a later request
                // retries; the item still counts toward loading progress.
                map.Remove(url);
                UILoading.load3Count++;
            }
        }
        www.Dispose();
    }



    /// <summary>
    /// Both paths are made absolute and the base gets a trailing separator, so "/c/img" does not
    /// accept "/c/img2/x". A name like "../x.png" resolves outside the cache and returns false, as
    /// does any path that throws.
    /// </summary>
    private static bool IsInsideFolder(string folder, string path)
    {
        try
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(string.IsNullOrEmpty(folder) ? Path.Combine(".", path) : path);
            return full.StartsWith(baseFull, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    public void init(TextureDownEvent downEvent,Dictionary<string, Texture> map, game.MTextureDownObj mDownObj,string url, string filePath, string name, int getType)
    {
        StartCoroutine(DownLoadTexture(downEvent, map, mDownObj, url, filePath, name, getType));
    }



    /// <summary>
    /// Icon path: the texture is cached only on success, so a failed URL is retried on the next
    /// request. It is applied only if the UITexture's object is still active.
    /// </summary>
    private IEnumerator DownLoadTexture(Dictionary<string, Texture> map, string url, UITexture tex)
    {
        WWW www = new WWW(url);
        Texture2D tempImage = null;
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            tempImage = www.texture;
            if (!map.ContainsKey(url))
            {
                map.Add(url, tempImage);
            }

            if (tex != null && tex.gameObject.activeSelf)
            {
                tex.mainTexture = tempImage;
            }
        }
        www.Dispose();
    }
    
    public void init(Dictionary<string, Texture> map, string url, UITexture tex)
    {
        StartCoroutine(DownLoadTexture(map, url, tex));
    }
}
