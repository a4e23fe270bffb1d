/*
 * Console host: builds a boot object carrying audio, texture, DontDestroy and TextureManager
 * components, plus a Test scene when the first argument is Test. It then steps the engine by real
 * elapsed time while each input line calls a public DontDestroy method, and ends on
 * Application.quitting or end of input.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

public class Example
{
    public static void Main(string[] args)
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        GameObject boot = new GameObject("DontDestroy");
        boot.AddComponent<AudioSource>();
        boot.AddComponent<TextureDownObj>();
        DontDestroy dontDestroy = boot.AddComponent<DontDestroy>();
        boot.AddComponent<TextureManager>();
        if (args.Length > 0 && args[0] == "Test")
        {
            Test test = new GameObject("Test").AddComponent<Test>();
            test.tranMove = new GameObject("tranMove").transform;
            test.tranTarget = new GameObject("tranTarget").transform;
            test.tranTarget.position = new Vector3(300, 200, 0);
        }
        // Read on a worker so frames keep running while waiting; a null line means input ended.
        Task<string> input = Task.Run(Console.ReadLine);
        DateTime last = DateTime.Now;
        while (!quit)
        {
            if (input.IsCompleted)
            {
                if (input.Result == null)
                {
                    break;
                }
                // At most two parts: 'Foo a b' calls Foo with 'a b'.
                string[] words = input.Result.Split(' ', 2);
                MethodInfo method = typeof(DontDestroy).GetMethod(words[0]);
                if (method == null)
                {
                    Console.WriteLine("no such method: " + words[0]);
                }
                else
                {
                    // Methods with parameters get the rest of the line, or an empty string if
                    // there is none.
                    method.Invoke(dontDestroy, method.GetParameters().Length == 0 ? null : new object[] { words.Length > 1 ? words[1] : "" });
                }
                input = Task.Run(Console.ReadLine);
            }
            Thread.Sleep(20);
            Engine.step((float)(DateTime.Now - last).TotalSeconds);
            last = DateTime.Now;
        }
    }
}
