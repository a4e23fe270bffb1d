/*
 * Keeps two URL-keyed texture caches and starts downloads on the TextureDownObj component of
 * DontDestroy.dontObj. Manifest textures go through setTextureByUrl, which turns a file name into
 * a URL under Game.plamResUrl. It then answers from the cache, or queues a null placeholder and
 * starts a download. Arbitrary icon URLs use a separate cache capped at ten entries.
 */
using System.Collections.Generic;
using System.IO;
using game;
using UnityEngine;
using UnityEngine.UI;

#region 加载图片

public class TextureUtils
{

	private static Dictionary<string, Texture> iconMap=new Dictionary<string, Texture>();
	private static Dictionary<string, Texture> map=new Dictionary<string, Texture>();
	
	private static string imagePath=null;

	/// <summary>
	/// Type 1 empties the cache. Any other type drops only the entries whose path after "texture/"
	/// is a manifest file marked nadd; for example, ".../texture/good/a.png" checks "good/a.png".
	/// </summary>
	public static void clearCache(int type)
	{
		if(type == 1)
		{
			map.Clear();
			return;
		}
		List<string> keyss = new List<string>(map.Keys);
		for (int i = 0; i < keyss.Count;i++ )
		{
			string key = keyss[i];
			if (key.Length > 8)
			{
				string subS = key.Substring(key.IndexOf("texture/")+8);
				if (Game.role.textureDownMap.ContainsKey(subS) && Game.role.textureDownMap[subS].nadd == 1)
				{
					map.Remove(key);
				}
				
			}
		}
	}
	
	public static void getTextureByUtil(string url, UITexture tex)
	{
		if (url == null || tex == null)
		{
			return;
		}
		lock (iconMap)
		{
			if (iconMap.ContainsKey(url))
			{
				tex.mainTexture = iconMap[url];
			}
			else
			{
				// When the icon cache is full it is cleared entirely rather than evicting a single
				// entry.
				if (iconMap.Count >= 10)
				{
					iconMap.Clear();
				}
				DontDestroy.dontObj.GetComponent<TextureDownObj>().init(iconMap,url, tex);
			}
		}
	}


    public static string getTextureSavePath()
    {
        if (imagePath == null)
        {
            imagePath = Application.persistentDataPath + "/cacheImage/";
            if (!Directory.Exists(imagePath))
            {
                Directory.CreateDirectory(imagePath);
            }
        }
        return imagePath;
    }
    
	public static void setTextureByUrl(TextureDownEvent downEvent, string url, string name, int getType)
	{
		imagePath = getTextureSavePath();
		lock (map)
		{
			MTextureDownObj mDownObj = null;
			if (!string.IsNullOrEmpty(name))
			{
				// The manifest is searched by name, and a name not found there is refused
				// silently.
				foreach (var downObj in Game.role.textureDownMap.Values)
				{
					if (downObj.name.Equals(name))
					{
						mDownObj = downObj;
						break;
					}
				}
				if (mDownObj == null)
				{
					Debug.Log("_________setTextureByUrl_________return________name:" + name);
					return;
				}
				url = Game.plamResUrl + "texture/" + name;
            }
			else if (!string.IsNullOrEmpty(url))
			{
				if (string.IsNullOrEmpty(name))
				{
					name = url.Substring(url.LastIndexOf("/") + 1);
				}
			}
			else
			{
				return;
			}
			// A key that holds null (download pending or failed) falls through and starts another
			// download.
			if (map.ContainsKey(url))
			{
				Texture tex = map[url];
				if (tex != null)
				{
                    if (downEvent != null)
                    {
                        downEvent.DownFinish(tex, name);
                    }
                    return;
                }
            }
			else
			{
				map.Add(url, null);
			}

            DontDestroy.dontObj.GetComponent<TextureDownObj>().init(downEvent, map, mDownObj, url, imagePath, name, getType);
        }
	}
	
	public static void setGoodTextureName(TextureObj textureObj,int goodId)
	{
		if(SysData.sysGoodMap.ContainsKey(goodId) && textureObj!=null)
		{
			MGoodObj mgoodObj=SysData.sysGoodMap[goodId];
			textureObj.setTextrueName(mgoodObj.img);
		}
	}
}

#endregion
