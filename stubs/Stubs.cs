// Plain stand-ins for Unity, BepInEx, the game and its API, and a MonoMod Hook done with Harmony.
using System;
using System.Collections.Generic;
using System.Reflection;
using HarmonyLib;
using UnityEngine;
#pragma warning disable CS9113

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public string name;
    }

    public struct Vector2;

    public struct Color32(byte r, byte g, byte b, byte a);
}

namespace BepInEx
{
    public class BaseUnityPlugin : MonoBehaviour;

    public class BepInPlugin(string guid, string name, string version) : Attribute;

    public class BepInDependency(string guid) : Attribute;
}

namespace Gungeon
{
    public static class Game
    {
        public static Dictionary<string, AIActor> Enemies = new() { ["pot_fairy"] = new() { name = "pot_fairy" } };
    }
}

namespace MonoMod.RuntimeDetour
{
    public class Hook : IDisposable
    {
        private static Dictionary<MethodBase, MethodInfo> targets = new();
        private static bool inTarget;
        private Harmony harmony = new(Guid.NewGuid().ToString());

        public Hook(MethodBase from, MethodInfo to)
        {
            targets[from] = to;
            harmony.Patch(from, new HarmonyMethod(typeof(Hook).GetMethod("Prefix")));
        }

        /// <summary>
        /// Unlike a MonoMod Hook, which hands the hook method orig, the instance and every argument
        /// of the original and returns its result, this prefix passes only orig and the instance
        /// and drops any return value, so it fits only void instance methods without parameters.
        /// </summary>
        public static bool Prefix(object __instance, MethodBase __originalMethod)
        {
            if (inTarget)
            {
                return true;
            }
            MethodInfo to = targets[__originalMethod];
            Delegate orig = Delegate.CreateDelegate(to.GetParameters()[0].ParameterType, (MethodInfo)__originalMethod);
            inTarget = true;
            to.Invoke(null, new[] { orig, __instance });
            inTarget = false;
            return false;
        }

        public void Dispose()
        {
            harmony.UnpatchAll(harmony.Id);
        }
    }
}

public static class ETGModConsole
{
    public static CommandMap Commands = new();

    public static LogLine Log(string text)
    {
        Console.WriteLine(text);
        return new();
    }

    public class CommandMap : Dictionary<string, Action<string[]>>
    {
        public void AddUnit(string name, Action<string[]> command)
        {
            this[name] = command;
        }
    }

    public class LogLine
    {
        public Color32[] Colors = new Color32[1];
    }
}

public class MinorBreakable : MonoBehaviour
{
    public Sprite sprite = new();

    public void Break()
    {
        OnBreakAnimationComplete();
    }

    private void OnBreakAnimationComplete()
    {
        Console.WriteLine(name + " breaks");
    }

    public class Sprite
    {
        public Vector2 WorldCenter;
    }
}

public static class PotFairyEngageDoer
{
    public static bool InstantSpawn;
}

public class GameManager
{
    public static GameManager Instance = new();
    public Player PrimaryPlayer = new();

    public class Player
    {
        public List<AIActor> CurrentRoom = new();
    }
}

public class AIActor : MonoBehaviour
{
    public static void Spawn(AIActor prefab, Vector2 position, List<AIActor> room)
    {
        room.Add(new() { name = prefab.name });
        Console.WriteLine(prefab.name + " spawns" + (PotFairyEngageDoer.InstantSpawn ? " and engages at once" : ""));
    }
}
