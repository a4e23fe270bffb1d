/*
 * GM panel: lays out one button per entry in Game.role.gmButList, sends each press to the platform
 * server and shows the reply. It also switches between the normal and beta resource environments.
 * showGMUI creates the panel once and reuses it by object name.
 */
using System.Collections.Generic;
using game;
using UnityEngine;
using net;

public class UIGM : MonoBehaviour
{
    public UILabel lab_curBeta;

    public Transform parent;

    void Start()
    {
        setChangeText();
    }

    public void initData()
    {
        int id = 0;
        foreach (var gmObj in Game.role.gmButList)
        {
            var mgmObj = gmObj as Dictionary<string, object>;

            GameObject obj = Instantiate(Resources.Load("Prefabs/button")) as GameObject;
            obj.transform.parent = parent;

            float picX = -250;
            float picY = 150;

            // Two columns 400 apart, rows 150 down: id 0 sits at (-250,150), 1 at (150,150), 2 at
            // (-250,0) and 3 at (150,0).
            float xx = (id % 2) * 400 + picX;
            float yy = -(id / 2) * picY + picY;

            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(xx, yy, 0);

            obj.GetComponentInChildren<UILabel>().text = mgmObj["but"].ToString();
            // The handler is found by name, so a butid outside 1–6 names no method in this class.
            EventDelegate e = new EventDelegate(this, "ClickOnButton" + mgmObj["butid"].ToString());
            obj.GetComponent<UIButton>().onClick.Add(e);

            id++;
        }
    }

    void setChangeText()
    {
        if (TextureManager.texBeta == 0)
        {
            lab_curBeta.text = "当前:正式环境";
        }
        else
        {
            lab_curBeta.text = "当前:测试环境";
        }

    }

    public void ClickChangeBeta()
    {
        if (TextureManager.texBeta == 0)
        {
            TextureManager.texBeta = 1;
            DontDestroy.ShowTips("切换为测试环境，重新登陆游戏生效！");
        }
        else
        {
            TextureManager.texBeta = 0;
            DontDestroy.ShowTips("切换为正式环境，重新登陆游戏生效！");
        }
        // Saved for TextureManager.Start, which reads it when it next runs; the manifest already
        // loaded is not fetched again here.
        PlayerPrefs.SetInt("texBeta", TextureManager.texBeta);

        setChangeText();
    }

    void ClickOnButton1()
    {
        GMButtonEvent(1);
    }

    void ClickOnButton2()
    {
        GMButtonEvent(2);
    }
    void ClickOnButton3()
    {
        GMButtonEvent(3);
    }
    void ClickOnButton4()
    {
        GMButtonEvent(4);
    }
    void ClickOnButton5()
    {
        GMButtonEvent(5);
    }

    void ClickOnButton6()
    {
        GMButtonEvent(6);
    }

    private void GMButtonEvent(int butid)
    {
        // A synchronous request carrying the button id and the saved phone and password; a
        // non-empty reply is shown as a tip.
        string str = GHttp.getStrByUrl(Game.plamUrl + "handler=clickGMButton&gameid=" + Game.gameId + "&butid=" + butid + "&phone=" + Game.role.saveObj.phone+ "&pw=" + Game.role.saveObj.pw);
        if(!string.IsNullOrEmpty(str))
        {
            DontDestroy.ShowTips(str);
        }
    }

    public static void showGMUI()
    {
        GameObject obj = GameObject.Find("UIGM");
        if (obj == null)
        {
            obj = Instantiate(Resources.Load("Prefabs/UIGM")) as GameObject;
            obj.name = "UIGM";
            // initData runs only for a newly created panel, so reopening it doesn't duplicate the
            // buttons.
            obj.GetComponent<UIGM>().initData();
        }
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = new Vector3(0, 0, 0);
    }

    public void ClickOnClose()
    {
        Destroy(gameObject);
    }
}
