/*
 * Base class for the tests: one test server starts for the whole run, and before every test the
 * engine, role, texture cache, ports and saved files are reset. Its helpers build the usual
 * objects, pump frames until a condition holds, capture console output and find unused ports.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using game;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTest
{
    private static int plamPort = freePort();
    private static int gamePort = freePort();

    static GameTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Server.start(plamPort, gamePort);
    }

    /// <summary>
    /// xUnit builds one instance per test, so this reset runs before each and puts back ports that
    /// earlier tests changed.
    /// </summary>
    public GameTest()
    {
        Engine.clear();
        Game.role = new Role();
        TextureUtils.clearCache(1);
        TextureManager.texBeta = 0;
        Game.PlamPort = plamPort;
        Game.ServerPort = gamePort;
        foreach (string file in Directory.GetFiles(Application.persistentDataPath, "*", SearchOption.AllDirectories))
        {
            File.Delete(file);
        }
    }

    protected static GameObject boot()
    {
        GameObject obj = new GameObject("DontDestroy");
        obj.AddComponent<AudioSource>();
        obj.AddComponent<TextureDownObj>();
        obj.AddComponent<DontDestroy>();
        return obj;
    }

    protected static TextureObj textureObj(string name)
    {
        GameObject obj = new GameObject(name);
        TextureObj textureObj = obj.AddComponent<TextureObj>();
        textureObj.tex = obj.AddComponent<UITexture>();
        textureObj.name = name;
        return textureObj;
    }

    /// <summary>
    /// At most 200 rounds of a 50 ms sleep plus 0.5 s of game time, about 10 s real and 100 s game;
    /// it never fails by itself, the asserts after it do.
    /// </summary>
    protected static void run(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            Thread.Sleep(50);
            Engine.step(0.5f);
        }
    }

    protected static string log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            // Restored in finally so a throwing action does not leave the console redirected for
            // later tests.
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>
    /// Port 0 lets the system pick; the listener is stopped again, so nothing answers there unless
    /// something binds it later.
    /// </summary>
    protected static int freePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
