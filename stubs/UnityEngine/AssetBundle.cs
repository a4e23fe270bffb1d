// Stand-in for the Unity engine: a downloaded bundle holding prefab text.
namespace UnityEngine;

public class AssetBundle : Object
{
    private string text;

    internal AssetBundle(string text)
    {
        this.text = text;
    }

    public T LoadAsset<T>(string name) where T : Object
    {
        GameObject asset = Prefab.build(text, false);
        return asset.name == name ? asset as T : null;
    }
}
