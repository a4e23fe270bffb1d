// Stand-in for the Unity engine: fetches an http:// or file:// URL in the background.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine;

public class WWW : IDisposable
{
    private static HttpClient http = new HttpClient();
    private Task<byte[]> task;

    public WWW(string url)
    {
        task = url.StartsWith("file://") ? Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath)) : http.GetByteArrayAsync(url);
    }

    public bool isDone
    {
        get { return task.IsCompleted; }
    }

    public string error
    {
        get
        {
            try
            {
                task.Wait();
                return null;
            }
            catch (AggregateException e)
            {
                return e.InnerException.Message;
            }
        }
    }

    public byte[] bytes
    {
        get { return error == null ? task.Result : new byte[0]; }
    }

    public int size
    {
        get { return bytes.Length; }
    }

    public Texture2D texture
    {
        // This decodes nothing from the bytes, unlike Unity, which loads the image.
        get { return error == null ? new Texture2D() : null; }
    }

    public AssetBundle assetBundle
    {
        get { return error == null ? new AssetBundle(Encoding.UTF8.GetString(bytes)) : null; }
    }

    public void Dispose()
    {
    }
}
