/*
 * Persistent root object that builds the shared Game instance, opens the login socket, restores
 * the saved account and settings, and drives a once-per-second tick on the game. Awake creates
 * game and its socket before setGame, which writes the restored values into Game.role.saveObj and
 * sets the volume on dontObj's AudioSource. initGame and ReLogin reopen the socket and, three
 * seconds later, send a login or relogin message through HandleMessage. ShowTips is a static entry
 * point other screens use to pop up a message.
 */
using System;
using game;
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    public static Game game;
    public static GameObject dontObj;
    private static GameObject Tips;
    private long bgMusicStartTime;
    private bool isNeedReconn;

    void Awake()
    {
        // dontObj must be set here, before setGame, because setGame, CloseBGMusic and the texture
        // helpers look up components on it.
        dontObj = GameObject.Find("DontDestroy");
        game = new Game();
        game.setPlamUrl();
        game.initLoginSocket(game.host, Game.ServerPort);
        // Keeps the GameObject holding this component alive across scene loads.
        DontDestroyOnLoad(this);

        // -1 is SleepTimeout.NeverSleep, so the screen stays on.
        Screen.sleepTimeout = -1;
        Application.runInBackground = true;
        setGame();
    }

    private void Start()
    {
    }


    public void OnBillingResult(String result)
    {
    }

    #region 添加IOS/android的回掉

    public void AndroidInitSDKFinish()
    {
        Application.LoadLevel("LoadScene");
    }

    public void AndroidShowTips(String tips)
    {
        NGUIDebug.Log(tips);
    }

    public void AndoidShowTipsTell(String tips)
    {
        ShowTips(tips);
    }

    public void AndroidQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Creates the tip panel from the UITips prefab the first time, or again after it has been
    /// destroyed (Unity's null check is also true for a destroyed object), then shows it and hands
    /// the text to its Tips component.
    /// </summary>
    public static void ShowTips(String text)
    {
        if (Tips == null)
        {
            Tips = Instantiate(Resources.Load("Prefabs/UITips")) as GameObject;
            Tips.transform.localScale = new Vector3(1, 1, 1);
            Tips.transform.localPosition = new Vector3(0, 0, 0);
            Tips.name = "UITips";
        }

        if (!Tips.activeSelf)
        {
            Tips.SetActive(true);
        }

        Tips.GetComponentInChildren<Tips>().ShowWordTips(text);
    }

    private void sendReLogin()
    {
        HandleMessage.SendReLogin(game);
    }

    /// <summary>
    /// With no role object yet, this falls back to the full login path in initGame; otherwise it
    /// reopens the socket and schedules a relogin.
    /// </summary>
    public void ReLogin()
    {
        if (Game.role.roleObj == null)
        {
            initGame();
            return;
        }
        if (game != null)
        {
            game.socket.close();
        }
        game.initLoginSocket(game.host, Game.ServerPort);
        if (Game.role != null)
        {
            // Invoke finds the method by name, so renaming sendReLogin breaks this call without a
            // compile error; the delay separates opening the socket from sending on it.
            Invoke("sendReLogin", 3);
        }
    }

    #endregion

    /// <summary>
    /// Rebuilds the saved client state from PlayerPrefs; each settings key that is missing sets its
    /// field to 0, and long.Parse throws on a stored uid or phone that is not a whole number.
    /// </summary>
    private void setGame()
    {
        MClientSaveObj msaveobj = new MClientSaveObj();

        if (PlayerPrefs.HasKey("data_uid"))
        {
            String uidstr = PlayerPrefs.GetString("data_uid");
            if (!string.IsNullOrEmpty(uidstr))
            {
                msaveobj.uid = long.Parse(uidstr);
            }
        }

        if (PlayerPrefs.HasKey("data_phone"))
        {
            String phonestr = PlayerPrefs.GetString("data_phone");
            if (!string.IsNullOrEmpty(phonestr))
            {
                msaveobj.phone = long.Parse(phonestr);
            }
        }

        if (PlayerPrefs.HasKey("data_pw"))
        {
            String pwstr = PlayerPrefs.GetString("data_pw");
            if (!string.IsNullOrEmpty(pwstr))
            {
                msaveobj.pw = pwstr;
            }
        }


        if (PlayerPrefs.HasKey("set_music"))
        {
            int music = PlayerPrefs.GetInt("set_music");
            msaveobj.openMusic = music;
            // A stored music value of 1 means background music is off, matching PlayBGMusic, which
            // plays only when openMusic is not 1.
            if (music == 1)
            {
                CloseBGMusic();
            }
        }
        else
        {
            msaveobj.openMusic = 0;
        }

        if (PlayerPrefs.HasKey("set_yinxiao"))
        {
            msaveobj.openVoice = PlayerPrefs.GetInt("set_yinxiao");
        }
        else
        {
            msaveobj.openVoice = 0;
        }

        if (PlayerPrefs.HasKey("set_beforqu"))
        {
            msaveobj.beforqu = PlayerPrefs.GetInt("set_beforqu");
        }
        else
        {
            msaveobj.beforqu = 0;
        }

        if (PlayerPrefs.HasKey("set_yinshen"))
        {
            msaveobj.bYinShen = PlayerPrefs.GetInt("set_yinshen");
        }
        else
        {
            msaveobj.bYinShen = 0;
        }

        if (PlayerPrefs.HasKey("set_serverid"))
        {
            msaveobj.sreverId = PlayerPrefs.GetInt("set_serverid");
        }
        else
        {
            msaveobj.sreverId = 0;
        }

        // Volume is kept as a 0–100 integer; with no saved value, 80 gives an AudioSource volume
        // of 0.8.
        int yinxiao = 80;
        if (PlayerPrefs.HasKey("set_soundvalue"))
        {
            yinxiao = PlayerPrefs.GetInt("set_soundvalue");
        }

        DontDestroy.dontObj.GetComponent<AudioSource>().volume = yinxiao / 100f;

        // Game.role must already exist when Awake runs, or this assignment throws.
        Game.role.saveObj = msaveobj;
    }

    /// <summary>
    /// Closes any open socket, reconnects, and three seconds later sends a login with
    /// Game.role.loginRand through the name-based Invoke of sendLogin.
    /// </summary>
    public void initGame()
    {
        if (game != null)
        {
            game.socket.close();
        }
        game.initLoginSocket(game.host, Game.ServerPort);
        Invoke("sendLogin", 3);
    }

    private void sendLogin()
    {
        HandleMessage.SendLogin(game, Game.role.loginRand);
    }


    /// <summary>
    /// Loads the game-scene clip and toggles enabled off and on to take it into use; nothing here
    /// calls Play. The whole step is skipped while music is switched off.
    /// </summary>
    public void PlayBGMusic()
    {
        bgMusicStartTime = DateTime.Now.Ticks;

        int musicSet = Game.role.saveObj.openMusic;
        AudioSource music = dontObj.GetComponent<AudioSource>();
        if (music != null && musicSet != 1)
        {
            music.clip = Resources.Load("Music/GameScene/bgm_game", typeof(AudioClip)) as AudioClip;
            music.enabled = false;
            music.enabled = true;
        }
    }

    /// <summary>
    /// Clears the clip with the same off-on toggle, leaving the AudioSource enabled but silent.
    /// </summary>
    public void CloseBGMusic()
    {
        AudioSource music = dontObj.GetComponent<AudioSource>();
        if (music != null)
        {
            music.enabled = false;
            music.clip = null;
            music.enabled = true;
        }
    }

    /// <summary>
    /// The field initializer runs at construction, so the first tick comes about a second after
    /// this component is created.
    /// </summary>
    long beforTime = DateTime.Now.Ticks;

    /// <summary>
    /// Elapsed ticks are divided by TicksPerSecond with integer division: 0.9 s gives 0 and
    /// returns, 1.3 s gives 1 and ticks. beforTime then restarts from now, so a long frame still
    /// produces one tick, not several.
    /// </summary>
    private void Update()
    {
        long ct = DateTime.Now.Ticks;
        if ((ct - beforTime) / TimeSpan.TicksPerSecond < 1)
        {
            return;
        }
        beforTime = ct;
        game.UpdateOnSecond();
    }
}
