/*
 * Checks small helpers: scroll views that spring back, sound gated by the voice setting, string
 * parsing and number formatting, and the countdown label. The class implements LenTimeHandler
 * itself so the countdown's end callback sets timeEnded.
 */
using System;
using System.Threading;
using game;
using UnityEngine;
using Xunit;

public class UtilsTest : GameTest, LenTimeHandler
{
    private bool timeEnded;

    void LenTimeHandler.doTimeEnd()
    {
        timeEnded = true;
    }

    [Fact]
    public void scrollViewSpringsBackOnlyWhenContentIsSmaller()
    {
        // A 400 by 300 panel scrolling vertically holds a grid with one 100 by 100 item.
        GameObject view = new GameObject("view");
        UIPanel panel = view.AddComponent<UIPanel>();
        panel.width = 400;
        panel.height = 300;
        UIScrollView scrollView = view.AddComponent<UIScrollView>();
        scrollView.movement = UIScrollView.Movement.Vertical;
        ScrollViewReSpring spring = view.AddComponent<ScrollViewReSpring>();
        GameObject grid = new GameObject("grid");
        grid.transform.parent = view.transform;
        UIWidget item = new GameObject("item").AddComponent<UIWidget>();
        item.transform.parent = grid.transform;
        item.width = 100;
        item.height = 100;

        Func<float> dragDownAndLetGo = () =>
        {
            // Called on every drag so it measures the grid again after the item's height changes.
            spring.CheckIfSpringPanel(scrollView, grid.transform);
            view.transform.localPosition = new Vector3(0, 80, 0);
            scrollView.Press(false);
            Engine.step(1);
            return view.transform.localPosition.y;
        };

        // 100 high content fits in 300, so after release and a second the view is back at 0; at
        // 500 high it no longer fits and stays at 80.
        Assert.Equal(0, dragDownAndLetGo());
        Assert.True(spring.IsSpring);
        item.height = 500;
        Assert.Equal(80, dragDownAndLetGo());
        Assert.False(spring.IsSpring);
    }

    [Fact]
    public void soundPlaysOnlyWhenVoiceIsOn()
    {
        Game.role.saveObj = new MClientSaveObj();
        AudioClip clip = new AudioClip();
        clip.name = "click";

        // A fresh MClientSaveObj leaves the sound silent; setting openVoice to 1 makes it print.
        Assert.DoesNotContain("PlaySound click", log(() => SoundTools.PlaySound(clip)));

        Game.role.saveObj.openVoice = 1;
        Assert.Contains("PlaySound click", log(() => SoundTools.PlaySound(clip)));
    }

    [Fact]
    public void stringToDictionary()
    {
        // Keys are parsed as numbers; an empty string gives null, not an empty map.
        var dic = StringUtils.StringToDictionary("1=a&2=b");
        Assert.Equal("a", dic[1]);
        Assert.Equal("b", dic[2]);
        Assert.Null(StringUtils.StringToDictionary(""));
    }

    [Fact]
    public void goodNumberIsShortenedFromOneHundredThousand()
    {
        // 123456 / 10000 = 12.3456, shown with one decimal and 万 (ten thousand); 99999 stays as
        // is.
        Assert.Equal("12.3万", StringUtils.getGoodNumStr(123456));
        Assert.Equal("99999", StringUtils.getGoodNumStr(99999));
    }

    [Fact]
    public void lenTimeCountsDownAndEnds()
    {
        GameObject obj = new GameObject("time");
        UILenTime lenTime = obj.AddComponent<UILenTime>();
        UILabel label = obj.AddComponent<UILabel>();
        lenTime.lab_time = label;

        // 90061 = 86400 + 3600 + 60 + 1, one day and 01:01:01; exactly 86400 still shows the day
        // part.
        lenTime.setTime(90061);
        Assert.Equal("1天01:01:01", label.text);
        lenTime.setTime(86400);
        Assert.Equal("1天00:00:00", label.text);

        lenTime.setTips("剩余{0}");
        lenTime.setHandler(this);
        lenTime.setTime(2);
        Assert.Equal("剩余00:00:02", label.text);
        // Each wait sleeps over a real second and also steps a second of game time, so either
        // clock the countdown reads has moved on.
        Thread.Sleep(1100);
        Engine.step(1);
        Assert.Equal("剩余00:00:01", label.text);
        Thread.Sleep(1100);
        Engine.step(1);
        // At zero the label shows the ended text and the handler runs; a further tick leaves
        // timeEnded false, so it runs once.
        Assert.Equal("已结束", label.text);
        Assert.True(timeEnded);
        timeEnded = false;
        Thread.Sleep(1100);
        Engine.step(1);
        Assert.False(timeEnded);
    }
}
