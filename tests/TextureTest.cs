/*
 * Checks texture loading from a URL and from the local cache, clearing the in-memory cache, and
 * choosing a texture by good id. The cache helper puts a small file and its list entry in place so
 * textures load from disk without the server.
 */
using System.IO;
using game;
using UnityEngine;
using Xunit;

public class TextureTest : GameTest
{
    /// <summary>
    /// The file and the list entry share the name plus .png and a size of 3, so the file matches
    /// its listing.
    /// </summary>
    private static void cache(string name, int nadd)
    {
        string path = TextureUtils.getTextureSavePath() + name + ".png";
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, new byte[] { 1, 2, 3 });
        MTextureDownObj downObj = new MTextureDownObj();
        downObj.name = name + ".png";
        downObj.size = 3;
        downObj.nadd = nadd;
        Game.role.textureDownMap[downObj.name] = downObj;
    }

    [Fact]
    public void textureByUrlOntoUITexture()
    {
        boot();
        string file = Path.Combine(Application.persistentDataPath, "icon.png");
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        UITexture tex = new GameObject("icon").AddComponent<UITexture>();

        TextureUtils.getTextureByUtil("file://" + file, tex);
        run(() => tex.mainTexture != null);

        Assert.NotNull(tex.mainTexture);
    }

    [Fact]
    public void clearCacheClearsAllOrOnlyNaddTextures()
    {
        boot();
        cache("good/a", 1);
        cache("good/b", 0);
        TextureObj a = textureObj("good/a");
        TextureObj b = textureObj("good/b");
        run(() => a.tex.mainTexture != null && b.tex.mainTexture != null);

        // After mode 2, setTexture refills b at once but not a, whose entry has nadd 1; mode 1
        // then leaves b empty too.
        TextureUtils.clearCache(2);
        a.tex.mainTexture = null;
        b.tex.mainTexture = null;
        a.setTexture();
        b.setTexture();
        Assert.Null(a.tex.mainTexture);
        Assert.NotNull(b.tex.mainTexture);

        TextureUtils.clearCache(1);
        b.tex.mainTexture = null;
        b.setTexture();
        Assert.Null(b.tex.mainTexture);
    }

    [Fact]
    public void goodTextureNameComesFromTheGood()
    {
        boot();
        cache("good/7", 0);
        MGoodObj good = new MGoodObj();
        good.img = "good/7";
        SysData.sysGoodMap[7] = good;
        TextureObj obj = textureObj(null);

        // The good with id 7 supplies the image name, which becomes the object's name and the
        // texture loaded.
        TextureUtils.setGoodTextureName(obj, 7);
        run(() => obj.tex.mainTexture != null);

        Assert.Equal("good/7", obj.name);
        Assert.NotNull(obj.tex.mainTexture);
    }
}
