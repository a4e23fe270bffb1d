/*
 * Countdown label: holds a number of seconds, lowers it by one per elapsed second in Update, and
 * renders it as [days天]hh:mm:ss, optionally inside a format string. At zero it shows "已结束" and
 * calls the handler's doTimeEnd.
 */
using System;
using game;
using UnityEngine;
using Object = System.Object;

public class UILenTime : MonoBehaviour
{
    public UILabel lab_time;

    private long beforTime = DateTime.Now.Ticks;

    private int lenTime;

    private LenTimeHandler handler;

    private string tips;

    private bool pause;

    private bool showDayAndHour = true;

    public void setTime(int lenTime)
    {
        this.lenTime = lenTime;
        setText();
    }

    /// <summary>
    /// The placeholder {0} in this text receives the formatted time.
    /// </summary>
    public void setTips(String tips)
    {
        this.tips = tips;
    }

    public void setHandler(LenTimeHandler handler)
    {
        this.handler = handler;
    }

    void Update()
    {
        if (pause || lenTime <= 0)
        {
            return;
        }

        long ct = DateTime.Now.Ticks;
        // At most one second is removed per frame, even if several seconds passed since the last
        // tick.
        if ((ct - beforTime) / TimeSpan.TicksPerSecond < 1)
        {
            return;
        }
        beforTime = ct;
        lenTime--;
        if (lenTime < 0)
        {
            lenTime = 0;
        }
        setText();
    }

    public void setPause(bool set)
    {
        if (set != pause)
        {
            pause = set;
        }
    }

    public void setShowDayAndHour(bool set)
    {
        showDayAndHour = set;
    }
    /// <summary>
    /// 90061 seconds gives "1天01:01:01". With days and hours off, 3725 gives "02:05", because whole
    /// hours are dropped.
    /// </summary>
    private void setText()
    {
        string str = "";
        if (showDayAndHour)
        {
            if (lenTime >= 24 * 3600)
            {
                str += lenTime / (24 * 3600) + "天";
            }
            int hour = (lenTime % (24 * 3600)) / 3600;
            if (hour < 10)
            {
                str += "0";
            }
            str += hour + ":";
        }

        int min = (lenTime % 3600) / 60;
        if (min < 10)
        {
            str += "0";
        }
        str += min + ":";

        int sec = (lenTime % 60);
        if (sec < 10)
        {
            str += "0";
        }
        str += sec;

        if (tips != null)
        {
            lab_time.text = String.Format(tips, str);
        }
        else
        {
            lab_time.text = str;
        }

        // Update reaches this once, on the tick that hits zero, and stops afterwards; setTime(0)
        // also calls the handler.
        if (lenTime <= 0)
        {
            lab_time.text = "已结束";
            if (handler != null)
            {
                handler.doTimeEnd();
            }
        }
    }
}
