/*
 * Checks the DontDestroy component: what adding it reads from saved settings and sets up, its
 * background music, tips that vanish after a few seconds and come back, and its SDK callbacks.
 * Each test builds its object through GameTest, which resets shared state first.
 */
using System;
using game;
using UnityEngine;
using Xunit;

public class DontDestroyTest : GameTest
{
    [Fact]
    public void bootReadsSettingsSetsVolumeMutesMusicAndConnects()
    {
        PlayerPrefs.SetString("data_phone", "13800000000");
        PlayerPrefs.SetString("data_pw", "secret");
        PlayerPrefs.SetInt("set_music", 1);
        PlayerPrefs.SetInt("set_yinxiao", 1);
        PlayerPrefs.SetInt("set_soundvalue", 50);
        // A port nothing listens on, so the connection attempt made during startup fails and
        // prints the message checked at the end; it overrides the game port GameTest set.
        int port = freePort();
        Game.ServerPort = port;
        GameObject obj = new GameObject("DontDestroy");
        AudioSource audio = obj.AddComponent<AudioSource>();
        audio.clip = new AudioClip();

        // Adding the component runs its startup, so the console output captured here includes the
        // failed connection.
        string printed = log(() => obj.AddComponent<DontDestroy>());

        MClientSaveObj saved = Game.role.saveObj;
        // The saved phone string comes back as a number, and a sound value of 50 becomes a volume
        // of 50 / 100 = 0.5.
        Assert.Equal(13800000000, saved.phone);
        Assert.Equal("secret", saved.pw);
        Assert.Equal(1, saved.openMusic);
        Assert.Equal(1, saved.openVoice);
        Assert.Equal(0.5f, audio.volume);
        // The clip set above is gone after startup even though set_music is 1.
        Assert.Null(audio.clip);
        Assert.Contains("GSocket connect 127.0.0.1:" + port + " failed", printed);
    }

    [Fact]
    public void backgroundMusicLoadsAndCloses()
    {
        GameObject obj = boot();
        AudioSource audio = obj.GetComponent<AudioSource>();

        obj.GetComponent<DontDestroy>().PlayBGMusic();
        Assert.Equal("bgm_game", audio.clip.name);

        obj.GetComponent<DontDestroy>().CloseBGMusic();
        Assert.Null(audio.clip);
    }

    [Fact]
    public void tipsShowHideAndShowAgain()
    {
        DontDestroy dontDestroy = boot().GetComponent<DontDestroy>();

        DontDestroy.ShowTips("hello");
        GameObject tips = GameObject.Find("UITips");
        Assert.Equal("hello", tips.GetComponentInChildren<UILabel>().text);

        // Three seconds of game time are enough for the tip to stop being found.
        Engine.step(3);
        Assert.Null(GameObject.Find("UITips"));

        // The second call brings back the same UITips instance with the new text rather than
        // building another.
        dontDestroy.AndoidShowTipsTell("again");
        Assert.Same(tips, GameObject.Find("UITips"));
        Assert.Equal("again", tips.GetComponentInChildren<UILabel>().text);
    }

    [Fact]
    public void sdkCallbacksLogLoadTheSceneAndQuit()
    {
        DontDestroy dontDestroy = boot().GetComponent<DontDestroy>();
        new GameObject("Scene");
        bool quit = false;
        Action onQuit = () => quit = true;
        // Application.quitting is static, so the handler is removed again before the assert to
        // keep it from firing in later tests.
        Application.quitting += onQuit;

        Assert.Contains("sdk says", log(() => dontDestroy.AndroidShowTips("sdk says")));

        // Loading the scene drops the plain Scene object but keeps the DontDestroy one.
        dontDestroy.AndroidInitSDKFinish();
        Assert.Equal("LoadScene", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Scene"));
        Assert.NotNull(GameObject.Find("DontDestroy"));

        dontDestroy.AndroidQuit();
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
