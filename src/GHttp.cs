/*
 * Fetches a URL's body as a string, blocking, through one shared HttpClient with a ten-second
 * timeout; on failure it logs the inner error and returns null.
 */
using System;
using System.Net.Http;
using UnityEngine;

namespace net;

public class GHttp
{
    private static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

    public static string getStrByUrl(string url)
    {
        try
        {
            return http.GetStringAsync(url).Result;
        }
        catch (AggregateException e)
        {
            Debug.Log("getStrByUrl " + url + " failed: " + e.InnerException.Message);
            return null;
        }
    }
}
