using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts on a reset engine with the game's statics back at their
/// initial values, and fails if a script threw.
/// </summary>
public abstract class SceneTest : IDisposable
{
    static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

    protected SceneTest()
    {
        Host.Reset();
        if (initial.Count == 0)
            foreach (Type type in typeof(MainMenu).Assembly.GetTypes())
                if (!type.ContainsGenericParameters)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
        foreach (KeyValuePair<FieldInfo, object> pair in initial)
        {
            object value = pair.Value;
            if (value is Array) value = ((Array)value).Clone();
            else if (value is ICollection) value = Activator.CreateInstance(value.GetType());
            pair.Key.SetValue(null, value);
        }
    }

    public void Dispose()
    {
        Assert.Empty(Host.Errors);
    }

    protected static GameObject Make(string name, Transform parent = null, Vector3 localPosition = default(Vector3))
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.localPosition = localPosition;
        return g;
    }

    /// <summary>The managers a first scene keeps across loads: the multiplayer manager, and the
    /// popups with the spinning loader.</summary>
    protected static void KeptManagers()
    {
        GameObject managers = Make("managers");
        managers.AddComponent<DontDestroy>();
        managers.AddComponent<MironoMultiManager>();
        PopupManager popups = managers.AddComponent<PopupManager>();
        popups.blurBoard = Make("blurBoard", managers.transform);
        popups.loadingAnim = Make("loading", managers.transform);
        popups.loadingAnim.AddComponent<charSelectLoader>();
        popups.popups = new[] { Make("popup", managers.transform) };
    }

    protected static Camera MainCamera(Vector3 position)
    {
        GameObject cam = Make("Main Camera", null, position);
        cam.tag = "MainCamera";
        return cam.AddComponent<Camera>();
    }

    /// <summary>A tap on the named object (or the child of that name), as the main camera shows it.</summary>
    protected static void Tap(string name, Transform within = null)
    {
        Transform target = within == null ? GameObject.Find(name).transform : within.Find(name);
        Host.Tap(Camera.main, target.position);
    }

    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        Host.Frame();
    }

    protected static void Swipe(float dx, float dy)
    {
        Vector2 middle = new Vector2(640f, 360f);
        Host.Swipe(middle, middle + new Vector2(dx, dy));
    }
}
