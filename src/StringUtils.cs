/*
 * Static helpers that parse "key=value&key=value" text into an int-keyed dictionary and shorten
 * large counts for display.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class StringUtils
{
    public static Dictionary<int, object> StringToDictionary(string value)
    {
        if (value.Length < 1)
        {
            return null;
        }
        Dictionary<int, object> dic = new Dictionary<int, object>();
        string[] kvs = value.Split('&');
        foreach (var kvstr in kvs)
        {
            var kv = kvstr.Split('=');
            dic.Add(int.Parse(kv[0]), kv[1]);
        }
        return dic;
    }

    /// <summary>
    /// 123456 becomes 12.3456, which rounds to "12.3万"; anything below 100000, such as 99999,
    /// prints in full.
    /// </summary>
    public static string getGoodNumStr(int num)
    {
        if(num >= 100000)
        {
            return Math.Round(num/10000.0f,1) + "万";
        }
        return num + "";
    }
}
