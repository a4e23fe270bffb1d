/*
 * Fetches the texture manifest at startup. It first asks the platform server, synchronously, for
 * settings and the current manifest version, then downloads textures.xml into persistent storage
 * when a version comes back, and finally parses the saved file. Parsing fills
 * Game.role.textureDownMap with each file's name, byte length and add/nadd flags, which
 * TextureUtils and TextureDownObj use to build URLs and check cached copies. The JSON reply also
 * sets the asset-bundle and resource URLs, the GM button list and the add-loading flag. A failed
 * parse retries the whole fetch once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using game;
using MiniJSON;
using UnityEngine;
using net;
using UnityEngine.UI;

public class TextureManager : MonoBehaviour
{
	private string xmlFileName = "textures.xml";

	//存放路径
	public static string FileDir_BG = "bg/";
	public static string FileDir_Good = "good/";
	public static string FileDir_Button = "but/";
	public static string FileDir_JiaoB = "jiaob/";
	public static string FileDir_InfoBut = "infobut/";
	public static string FileDir_Mainicon = "mainicon/";
	public static string FileDir_GuiZu = "guiz/";

	/// <summary>
	/// 0 selects the normal resource folders and 1 the beta ones; Start reads it from PlayerPrefs
	/// and UIGM switches it.
	/// </summary>
	public static int texBeta = 0;

	private bool bLoadXmlError;

	void Start ()
	{
		if (PlayerPrefs.HasKey("texBeta"))
		{
			texBeta = PlayerPrefs.GetInt("texBeta");
		}
		loadTextureXml();
	}

	private void loadTextureXml()
	{
		// This is always "0", so the server is asked as if no manifest were saved.
		string saveVersion = "0";
		string url = Game.plamResXmlUrl + "handler=getTextureXmlVer&plamid=" + Game.plamId + "&gameid=" + Game.gameId + "&ver=" + saveVersion + "&gver=" + Game.version;
		if (texBeta == 1)
		{
			url = url + "&beta=1";
		}
		// For platform ids up to 10, the saved phone and password go into the query when both are
		// set.
		if (Game.plamId <= 10)
		{//sdk登录临时方案
			if (Game.role.saveObj != null)
			{
				if (Game.role.saveObj.phone != 0 && !string.IsNullOrEmpty(Game.role.saveObj.pw))
				{
					url = url + "&phone=" + Game.role.saveObj.phone + "&pw=" + Game.role.saveObj.pw;
				}
			}
		}
		string json = GHttp.getStrByUrl(url);
		Debug.Log("_______________json:" + json + ",saveVersion:" + saveVersion);
		if (!string.IsNullOrEmpty(json))
		{
			// A reply that isn't a JSON object becomes an empty map, which leads to loading the
			// local file.
			Dictionary<string, object> paraMap = Json.Deserialize(json) as Dictionary<string, object> ?? new Dictionary<string, object>();

            if (paraMap.ContainsKey("abResUrl"))
            {
                ABUtils.abResUrl = paraMap["abResUrl"].ToString();
            }

            if (paraMap.ContainsKey("loadABSer"))
            {
                ABUtils.loadABFromServer = paraMap["loadABSer"].ToString() == "1";
            }

            if (paraMap.ContainsKey("plamResUrl"))
            {
                Game.plamResUrl = paraMap["plamResUrl"].ToString();
            }

            // Presence of the key alone turns phone-only login on; its value is ignored.
            if (paraMap.ContainsKey("onlyPhoneLogin"))
            {
                LoadLogin.onlyPhoneLogin = true;
            }


            if (paraMap.ContainsKey("code") && paraMap["code"].ToString().Equals("1"))
			{
				if (paraMap.ContainsKey("gm"))
				{
					Game.role.gmButList = paraMap["gm"] as List<object>;
				}

				if (paraMap.ContainsKey("add"))
				{
					UILoading.bLoadAdd = true;
				}

                // With code 1 and a non-empty ver, the download coroutine takes over and itself
                // ends by loading the local file; every other case loads the local file right
                // away.
                string curVersion = paraMap["ver"].ToString();
				if (!string.IsNullOrEmpty(curVersion))
				{
					StartCoroutine(downLoadTextureXml(curVersion));
					return;
				}
			}
		}
		loadLocalTextureXml();
	}

	private IEnumerator downLoadTextureXml(string curVersion)
	{
        string url = Game.plamResUrl + "/texture/";
        if (texBeta == 1)
        {
            url = Game.plamResUrl + "/textureBeta/";
        }

        WWW www = new WWW(url + xmlFileName);

        yield return www;
		if (www.isDone && string.IsNullOrEmpty(www.error))
		{
			// Only a successful download replaces the saved file and version; on failure the
			// previously saved manifest is still parsed.
			File.WriteAllBytes(Application.persistentDataPath + "/" + xmlFileName, www.bytes);
			PlayerPrefs.SetString("tex_version", curVersion);
		}
		loadLocalTextureXml();
    }

	private void loadLocalTextureXml()
	{
		string path = Application.persistentDataPath + "/" + xmlFileName;
		XmlDocument mXmlDoc = new XmlDocument();
		// A null resolver keeps XmlDocument from fetching external resources such as DTDs named in
		// the file.
		mXmlDoc.XmlResolver = null;
		try
		{
			mXmlDoc.Load(path);
			if (mXmlDoc != null)
			{
				int addCount = 0;
				XmlNodeList nodeLis = mXmlDoc.GetElementsByTagName("file");
				foreach (XmlElement item in nodeLis)
				{
					string name = item.GetAttribute("name");
					int len = int.Parse(item.GetAttribute("len"));

					MTextureDownObj mTextureDownObj = new MTextureDownObj();
					mTextureDownObj.name = name;
					mTextureDownObj.size = len;

					// add files are counted only while add-loading is on, and loadAllCount is then
					// the number of add files instead of all files.
					if (UILoading.bLoadAdd && !string.IsNullOrEmpty(item.GetAttribute("add")))
					{
						addCount++;
						mTextureDownObj.add = 1;
					}
					if (!string.IsNullOrEmpty(item.GetAttribute("nadd")))
					{
						mTextureDownObj.nadd = 1;
					}

					Game.role.textureDownMap.Add(mTextureDownObj.name, mTextureDownObj);
				}

				if (UILoading.bLoadAdd)
				{
					UILoading.loadAllCount = addCount;
				}
				else
				{
					UILoading.loadAllCount = Game.role.textureDownMap.Count;
				}
				Debug.Log("_______________loadLocalTextureXml______addCount:" + addCount + ",bAdd:" + UILoading.bLoadAdd + ",mapSize:" + Game.role.textureDownMap.Count);
			}
		}
		catch (Exception)
		{
			// Any failure, including a missing file or a non-numeric len, resets the saved version
			// and retries the whole fetch once. bLoadXmlError is never cleared, so a second
			// failure shows the error tip.
			PlayerPrefs.SetString("tex_version", "0");
			if (!bLoadXmlError)
			{
				bLoadXmlError = true;
				loadTextureXml();
			}
			else
			{
                DontDestroy.ShowTips("资源加载出错！");
            }
        }
	}
}
