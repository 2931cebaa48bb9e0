using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// pubvar and the engine keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs scenes through the host's code and keeps what it prints, against the server stand-in.</summary>
static class Play
{
    public static GameServer Server;
    public static List<string> Printed = new List<string>();

    [ModuleInitializer]
    internal static void StartServer()
    {
        int port = FreePort();
        Server = new GameServer(port);
        Environment.SetEnvironmentVariable("SERVER_BASE_ADDR", "http://127.0.0.1:" + port);
    }

    public static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public static List<string> Scene(string scene, params string[] commands)
    {
        Printed = new List<string>();
        Engine.Print = Printed.Add;
        Host.Start(scene);
        Run(commands);
        return Printed;
    }

    public static void Run(params string[] commands)
    {
        foreach (string c in commands) Host.Run(c);
    }

    public static string Screen { get { return string.Join("\n", GUI.LastPass); } }

    /// <summary>The number of the first button on the screen with this text.</summary>
    public static string Button(string text) { return GUI.LastPass.First(c => c.kind == "button" && c.text == text).number.ToString(); }

    /// <summary>A session from the start to the final score, with the given items of tests 6, 7 and 8 answered wrong.</summary>
    public static void Session(int[] wrong6, int[] wrong7, int[] wrong8)
    {
        System.Array.Clear(pubvar.oxs);
        Scene("StartScene");
        for (int item = 1; item <= 20; item++)
        {
            int right = pubvar.myoptions[5];
            Run("key Alpha" + (wrong6.Contains(item) ? right % 4 + 1 : right));
        }
        Run("click Next Test");
        foreach (int[] wrong in new[] { wrong7, wrong8 })
        {
            for (int item = 1; item <= 10; item++) Run("type " + pubvar.xoopt1 + (wrong.Contains(item) ? "x" : string.Empty), "key Return");
            Run("click " + (wrong == wrong7 ? "Next Test" : "看成績"));
        }
    }
}
