// The start. It does the engine's part only: the screen, the main camera, the XLuaManager object; then it runs the
// Lua file in XLuaManager's LuaEnv, as the game's Lua would run, and steps SECONDS (default 0) of frames.
using System;
using System.IO;
using System.Globalization;
using UnityEngine;
using XLua;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- FILE.lua [SECONDS]");
            return 2;
        }
        EngineHost.SetScreen(2048, 1536);
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        LuaEnv env = XLuaManager.Instance.GetLuaEnv();
        try
        {
            env.DoString(File.ReadAllText(args[0]), "@" + args[0]);
        }
        catch (LuaException e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
        EngineHost.Run(args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 0f);
        return 0;
    }
}
