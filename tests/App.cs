// Starts the app as the host does (example/Scenes.cs) and drives it as a player can, for the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EZ_Pooling;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class App
{
    public static StringWriter Out, Errors;

    /// <summary>Saved progress as a player's would be: only what is given.</summary>
    public static void Prefs(params (string key, object value)[] values)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in values)
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else PlayerPrefs.SetString(key, (string)value);
    }

    /// <summary>A fresh start of the app with scene 0 (Home) or 1 (Game) loaded.</summary>
    public static void Start(int scene, int seed = 1)
    {
        Engine.Reset();
        Scenes.Register();
        Random.InitState(seed);
        Console.SetOut(Out = new StringWriter());
        Console.SetError(Errors = new StringWriter());
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Home, past the splash.</summary>
    public static Home Home()
    {
        Start(0);
        Engine.Run(3.5f);
        return Script<Home>();
    }

    /// <summary>The Game scene at that level with that craft.</summary>
    public static PlayerScript Level(int level, int craft = 0, params (string key, object value)[] more)
    {
        Prefs(more.Concat(new (string, object)[] { ("CurrentLevel", level), ("Player", craft), ("Sound", "On") }).ToArray());
        Start(1);
        Engine.Frame();
        return Script<PlayerScript>();
    }

    public static T Script<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T), true); }

    public static GameObject Find(string path) { return GameObject.Find(path); }

    public static string Text(string path) { return Find(path).GetComponent<Text>().text; }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static Vector3 Camera { get { return UnityEngine.Camera.main.transform.position; } }

    /// <summary>Runs frames until the condition holds, for at most that long; whether it held.</summary>
    public static bool RunUntil(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++) Engine.Frame();
        return condition();
    }

    /// <summary>Brings one of the scene's prefabs in there, as the game's scripts spawn them.</summary>
    public static Transform Spawn(Transform prefab, Vector3 at) { return EZ_PoolManager.Spawn(prefab, at, Quaternion.identity); }

    public static Transform Power(string name) { return SpecialEffectsHelper.Instance.SpecialPower.First(p => p.name == name); }

    public static Transform Enemy(string name) { return Script<GameController>().enemy.First(p => p.name == name); }

    public static Transform BossBullet(int i) { return Script<GameController>().Boss[0].GetComponent<BossScript>().Bullet[i]; }

    /// <summary>How many objects with one of those tags the pool brought in over that many seconds.</summary>
    public static int Spawns(float seconds, params string[] tags)
    {
        Transform pool = Find("PoolManager").transform;
        var active = new HashSet<Transform>(Enumerable.Range(0, pool.childCount).Select(pool.GetChild).Where(t => t.gameObject.activeSelf));
        int count = 0;
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            Engine.Frame();
            for (int i = 0; i < pool.childCount; i++)
            {
                Transform t = pool.GetChild(i);
                if (!tags.Contains(t.tag)) continue;
                if (!t.gameObject.activeSelf) active.Remove(t);
                else if (active.Add(t)) count++;
            }
        }
        return count;
    }
}
