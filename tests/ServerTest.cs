/*
 * Runs the game's network code against the test server started by GameTest: login and relogin, the
 * effect scene, and the texture manager with its list, fallbacks, downloads and GM panel. Each
 * test triggers work, then pumps frames with run until the expected state appears and checks it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ServerTest : GameTest
{
    [Fact]
    public void loginThenReLoginOnThePerSecondTick()
    {
        DontDestroy dontDestroy = boot().GetComponent<DontDestroy>();

        dontDestroy.initGame();
        run(() => Game.role.roleObj != null);
        Assert.Equal("10001", Game.role.roleObj[2]);

        dontDestroy.ReLogin();
        run(() => Game.role.roleObj[1].Equals("2"));
        Assert.Equal("2", Game.role.roleObj[1]);
        Assert.Equal("10001", Game.role.roleObj[2]);
    }

    [Fact]
    public void testSceneLoadsTheEffectAndFliesIt()
    {
        boot();
        Test test = new GameObject("Test").AddComponent<Test>();
        test.tranMove = new GameObject("tranMove").transform;
        test.tranTarget = new GameObject("tranTarget").transform;
        // tranMove stays at the origin, so it starts 500 from the target (a 300, 400, 500
        // triangle).
        test.tranTarget.position = new Vector3(300, 400, 0);

        run(() => test.tranMove.GetComponentInChildren<Animator>() != null);
        Assert.Equal(100, test.tranMove.GetComponentInChildren<Animator>().transform.localScale.x);
        Engine.step(1);
        // 300 left, 200 less than the starting 500, checked to two decimal places.
        Assert.Equal(300, Vector3.Distance(test.tranMove.position, test.tranTarget.position), 2);
        Engine.step(2);
        // Two more seconds cover the remaining 300 and the distance is exactly 0, with no
        // overshoot.
        Assert.Equal(0, Vector3.Distance(test.tranMove.position, test.tranTarget.position));
        Engine.step(3);
        Assert.Null(test.tranMove.GetComponentInChildren<Animator>());
    }

    [Fact]
    public void textureManagerFillsTheTexturesAndGmButtons()
    {
        boot().AddComponent<TextureManager>();
        // The counts below come from the data the test server serves.
        run(() => Game.role.textureDownMap.Count > 0);

        Assert.Equal(2, UILoading.loadAllCount);
        Assert.Equal(1, Game.role.textureDownMap["bg/main.png"].nadd);
        Assert.Equal(2, Game.role.gmButList.Count);
    }

    [Fact]
    public void textureManagerWithNoPlatformAndNoFileShowsTheError()
    {
        // A port with nothing on it makes the platform request fail, and GameTest already deleted
        // any saved list.
        Game.PlamPort = freePort();
        boot().AddComponent<TextureManager>();
        // One frame with no time passing is enough to show the error tip.
        Engine.step(0);

        Assert.Equal("资源加载出错！", GameObject.Find("UITips").GetComponentInChildren<UILabel>().text);
    }

    [Theory]
    [InlineData("texture/textures.xml#")]
    [InlineData("ver.json#")]
    public void textureManagerReadsTheSavedListWhenThePlatformOrTheDownloadFails(string platform)
    {
        // The written ver.json sends resource downloads to a dead port, while textures.xml is
        // copied into the data path as the saved list.
        string www = Path.Combine(AppContext.BaseDirectory, "www");
        File.WriteAllText(Path.Combine(www, "ver.json"), "{\"code\":1,\"ver\":\"1\",\"plamResUrl\":\"http://127.0.0.1:" + freePort() + "/\"}");
        File.Copy(Path.Combine(www, "texture", "textures.xml"), Path.Combine(Application.persistentDataPath, "textures.xml"));
        GameObject obj = boot();
        // Each case points the list URL at a different file; the test expects the two entries of
        // the saved list either way.
        Game.plamResXmlUrl = Game.plamResUrl + platform;
        obj.AddComponent<TextureManager>();
        run(() => Game.role.textureDownMap.Count > 0);

        Assert.Equal(2, Game.role.textureDownMap.Count);
    }

    [Fact]
    public void namedTextureIsFetchedCachedThenReadFromTheFile()
    {
        boot().AddComponent<TextureManager>();
        run(() => Game.role.textureDownMap.Count > 0);
        string cached = TextureUtils.getTextureSavePath() + "good/1001.png";
        string server = Game.plamResUrl;

        TextureObj fetched = textureObj("good/1001");
        run(() => fetched.tex.mainTexture != null);
        // The first load downloads and saves a file whose length matches the listed size.
        Assert.Equal(Game.role.textureDownMap["good/1001.png"].size, new FileInfo(cached).Length);

        // With the server unreachable and the memory cache cleared, this load can only succeed
        // from the saved file.
        Game.plamResUrl = "http://127.0.0.1:" + freePort() + "/";
        TextureUtils.clearCache(1);
        TextureObj fromFile = textureObj("good/1001");
        run(() => fromFile.tex.mainTexture != null);
        Assert.NotNull(fromFile.tex.mainTexture);

        // A one-byte file no longer matches the listed size, so with the server back the third
        // load downloads again and rewrites it at full size.
        File.WriteAllBytes(cached, new byte[1]);
        Game.plamResUrl = server;
        TextureUtils.clearCache(1);
        TextureObj again = textureObj("good/1001");
        run(() => again.tex.mainTexture != null);
        Assert.Equal(Game.role.textureDownMap["good/1001.png"].size, new FileInfo(cached).Length);
    }

    [Fact]
    public void gmPanelButtonsAskThePlatformAndBetaIsSaved()
    {
        boot().AddComponent<TextureManager>();
        // One frame lets TextureManager start before the panel is built.
        Engine.step(0);
        UIGM.showGMUI();
        UIGM gm = GameObject.Find("UIGM").GetComponent<UIGM>();
        UIButton[] buttons = gm.GetComponentsInChildren<UIButton>();
        Assert.Equal(2, buttons.Length);
        Assert.Equal("加等级", buttons[1].GetComponentInChildren<UILabel>().text);

        buttons[1].OnClick();
        Assert.Equal("GM button 2 done", GameObject.Find("UITips").GetComponentInChildren<UILabel>().text);

        // GameTest reset texBeta to 0 in memory; the toggle stores 1 in PlayerPrefs and updates
        // the label.
        gm.ClickChangeBeta();
        Assert.Equal(1, PlayerPrefs.GetInt("texBeta"));
        Assert.Equal("当前:测试环境", gm.lab_curBeta.text);

        gm.ClickOnClose();
        Assert.Null(GameObject.Find("UIGM"));
    }
}
