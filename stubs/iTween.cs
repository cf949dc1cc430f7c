// A small replacement for the iTween tween library, written from the calls the game makes: each
// tween is a component on its target that runs over frames in scaled time, with linear easing
// for every ease type. Arguments: x, y, z, position, time (default 1 s), delay, looptype (loop
// restarts, pingPong turns back), islocal, a or alpha, color, from, to, onupdate, oncomplete and
// oncompletetarget.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only linear exists and Apply always interpolates linearly, so an easetype argument is
    /// ignored, whereas iTween's default ease is easeOutExpo.
    /// </summary>
    public enum EaseType { linear }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Scale, Rotate, Fade, Color, Value }

    Kind kind;
    Hashtable args;
    bool relative, local, begun, finished, backwards;
    float time = 1f, delay, waited, elapsed;
    LoopType loop;
    Vector3 fromVector, toVector;
    Color fromColor, toColor;
    float fromValue, toValue;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, true); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, false); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, false); }

    /// <summary>Sets the scale at once, then tweens back to the scale the object had.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Scale, false);
        Vector3 original = target.transform.localScale;
        target.transform.localScale = tween.Aim(original);
        tween.args["x"] = original.x;
        tween.args["y"] = original.y;
        tween.args["z"] = original.z;
    }

    /// <summary>Sets the alpha at once, then fades back to the alpha the object had.</summary>
    public static void FadeFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Fade, false);
        float original = Tint(target).a;
        Color c = Tint(target);
        c.a = tween.Number("a", original);
        SetTint(target, c);
        tween.args["a"] = original;
    }

    /// <summary>Removes the object's tweens.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in TweensOn(target))
        {
            tween.finished = true;
            Destroy(tween);
        }
    }

    static iTween Launch(GameObject target, Hashtable given, Kind kind, bool relative)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.relative = relative;
        tween.args = new Hashtable();
        foreach (DictionaryEntry e in given) tween.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        // A speed argument is ignored here; iTween works out the duration from it when it is
        // given.
        tween.time = tween.Number("time", 1f);
        tween.delay = tween.Number("delay", 0f);
        tween.local = tween.args["islocal"] is bool && (bool)tween.args["islocal"];
        object loop = tween.args["looptype"];
        tween.loop = loop is LoopType ? (LoopType)loop : loop is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)loop, true) : LoopType.none;
        return tween;
    }

    float Number(string key, float fallback)
    {
        object v = args[key];
        return v == null ? fallback : Convert.ToSingle(v);
    }

    /// <summary>The vector the tween aims at: "position" if given, else x, y and z over the current one.</summary>
    Vector3 Aim(Vector3 current)
    {
        if (args["position"] is Vector3) return (Vector3)args["position"];
        return new Vector3(Number("x", current.x), Number("y", current.y), Number("z", current.z));
    }

    void Begin()
    {
        begun = true;
        foreach (iTween other in TweensOn(gameObject))
            if (other != this && other.begun && !other.finished && other.kind == kind)
            {
                other.finished = true;
                Destroy(other);
            }
        switch (kind)
        {
            case Kind.Move:
                fromVector = local ? transform.localPosition : transform.position;
                toVector = Aim(fromVector);
                break;
            case Kind.Scale:
                fromVector = transform.localScale;
                toVector = Aim(fromVector);
                break;
            case Kind.Rotate:
                fromVector = local ? transform.localEulerAngles : transform.eulerAngles;
                toVector = relative ? fromVector + new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f)) * 360f : Aim(fromVector);
                break;
            case Kind.Fade:
            case Kind.Color:
                fromColor = Tint(gameObject);
                toColor = fromColor;
                if (kind == Kind.Color) toColor = (Color)args["color"];
                else toColor.a = Number("alpha", Number("a", fromColor.a));
                break;
            case Kind.Value:
                fromValue = Number("from", 0f);
                toValue = Number("to", 0f);
                break;
        }
        Apply(0f);
    }

    void Update()
    {
        if (finished) return;
        if (!begun)
        {
            waited += Time.deltaTime;
            if (waited >= delay) Begin();
            return;
        }
        elapsed += Time.deltaTime;
        float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
        Apply(backwards ? 1f - t : t);
        if (t < 1f) return;
        if (loop != LoopType.none)
        {
            elapsed = 0f;
            if (loop == LoopType.pingPong) backwards = !backwards;
            return;
        }
        finished = true;
        Destroy(this);
        // oncompleteparams is ignored, so the message goes without an argument, unlike iTween,
        // which passes that value.
        object callback = args["oncomplete"];
        if (callback == null) return;
        GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
        receiver.SendMessage(callback.ToString());
    }

    void Apply(float t)
    {
        switch (kind)
        {
            case Kind.Move:
                if (local) transform.localPosition = Between(fromVector, toVector, t);
                else transform.position = Between(fromVector, toVector, t);
                break;
            case Kind.Scale:
                transform.localScale = Between(fromVector, toVector, t);
                break;
            case Kind.Rotate:
                if (local) transform.localEulerAngles = Between(fromVector, toVector, t);
                else transform.eulerAngles = Between(fromVector, toVector, t);
                break;
            case Kind.Fade:
            case Kind.Color:
                SetTint(gameObject, t >= 1f ? toColor : Color.Lerp(fromColor, toColor, t));
                break;
            case Kind.Value:
                object callback = args["onupdate"];
                // onupdatetarget is ignored, so the value always goes to this object, unlike
                // iTween, which sends it to that target when one is given.
                if (callback != null) SendMessage(callback.ToString(), t >= 1f ? toValue : fromValue + (toValue - fromValue) * t);
                break;
        }
    }

    static Vector3 Between(Vector3 a, Vector3 b, float t)
    {
        return t >= 1f ? b : a + (b - a) * t;
    }

    static iTween[] TweensOn(GameObject g) { return g.components.OfType<iTween>().Where(t => !t.destroyed).ToArray(); }

    /// <summary>The colour a fade changes: the sprite's, else the renderer's material's, else the screen picture's.</summary>
    static Color Tint(GameObject g)
    {
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        if (sprite) return sprite.color;
        Renderer renderer = g.GetComponent<Renderer>();
        if (renderer) return renderer.material.color;
        GUITexture picture = g.GetComponent<GUITexture>();
        return picture ? picture.color : Color.white;
    }

    /// <summary>
    /// Only the object itself is tinted, while iTween's fades and colour tweens also reach its
    /// children by default.
    /// </summary>
    static void SetTint(GameObject g, Color c)
    {
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        Renderer renderer = g.GetComponent<Renderer>();
        GUITexture picture = g.GetComponent<GUITexture>();
        if (sprite) sprite.color = c;
        else if (renderer) renderer.material.color = c;
        else if (picture) picture.color = c;
    }
}
