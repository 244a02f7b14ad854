// Stand-in for the iTween tweening library, written from the calls in the game: each tween is a
// component on its object, advanced by the frame loop's Update, so it pauses, stops and dies with
// its object. At the end it sets the exact target and sends "oncomplete" by SendMessage.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInSine, easeOutSine, easeInOutSine, easeInCubic, easeOutExpo, easeInBack, easeOutBack, easeOutElastic }

    static long launched;
    long serial;
    string kind;
    Hashtable args;
    float time, delay;
    double elapsed;
    bool begun, paused;
    EaseType ease;
    Vector3 from, to;
    Vector3 shakeOrigin;
    float[] fromAlphas;

    /// <summary>What the tween does, for the host's listings.</summary>
    public string Describe() => kind + (begun ? " to " + (kind == "fade" ? from.x.ToString() : to.ToString()) : " waiting") + (paused ? " (paused)" : "");

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // Keys and values are read in pairs, and a trailing odd argument is dropped; iTween itself
        // logs an error and returns null when the count is odd.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);
    public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, "shake", args);

    static iTween[] Tweens(GameObject target) =>
        target ? target.components.OfType<iTween>().Where(t => !t.isDestroyed).ToArray() : new iTween[0];

    /// <summary>Removes the object's tweens without their callbacks.</summary>
    public static void Stop(GameObject target) { foreach (var t in Tweens(target)) t.Remove(); }
    public static void Pause(GameObject target) { foreach (var t in Tweens(target)) t.paused = true; }
    public static void Resume(GameObject target) { foreach (var t in Tweens(target)) t.paused = false; }
    public static int Count(GameObject target) => Tweens(target).Length;

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.serial = ++launched;
        tween.kind = kind;
        tween.args = args;
        tween.time = Number(args, "time", 1);
        tween.delay = Number(args, "delay", 0);
        // Only an EaseType value is read here; iTween also accepts the ease type as a string,
        // which this stub ignores and replaces with easeOutExpo.
        tween.ease = args["easetype"] is EaseType e ? e : EaseType.easeOutExpo;
        // The tween runs from this frame's Update on.
        tween.started = true;
    }

    static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Remove()
    {
        isDestroyed = true;
        go.components.Remove(this);
    }

    void Update()
    {
        if (paused || isDestroyed) return;
        elapsed += Time.deltaTime;
        if (elapsed + 1e-6f < delay) return;
        if (!begun) Begin();
        float t = time <= 0 ? 1 : Mathf.Clamp01((float)((elapsed - delay) / time));
        Apply(t >= 1 ? 1 : Ease(ease, t), t >= 1);
        if (t < 1) return;
        Remove();
        if (args["oncomplete"] is string message)
        {
            var receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            if (receiver) Engine.SendMessage(receiver, message, args["oncompleteparams"], false);
        }
    }

    void Begin()
    {
        begun = true;
        // A new tween of the same kind replaces the running one when it starts.
        foreach (var old in Tweens(gameObject).Where(t => t.kind == kind && t.serial < serial)) old.Remove();
        switch (kind)
        {
            case "move": from = transform.position; to = (Vector3)args["position"]; break;
            case "scale": from = transform.localScale; to = (Vector3)args["scale"]; break;
            case "rotate":
                from = transform.eulerAngles; to = (Vector3)args["rotation"];
                to = new Vector3(from.x + Mathf.DeltaAngle(from.x, to.x), from.y + Mathf.DeltaAngle(from.y, to.y), from.z + Mathf.DeltaAngle(from.z, to.z));
                break;
            // This stub reads only x and y and ignores z and an "amount" vector, both of which
            // iTween's ShakePosition also accepts.
            case "shake": shakeOrigin = transform.position; to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), 0); break;
            case "fade": fromAlphas = Colors().Select(c => c.Get().a).ToArray(); from.x = Number(args, "alpha", 0); break;
        }
    }

    void Apply(float e, bool end)
    {
        switch (kind)
        {
            case "move": transform.position = end ? to : Vector3.LerpUnclamped(from, to, e); break;
            case "scale": transform.localScale = end ? to : Vector3.LerpUnclamped(from, to, e); break;
            case "rotate": transform.rotation = Quaternion.Euler(end ? (Vector3)args["rotation"] : Vector3.LerpUnclamped(from, to, e)); break;
            case "shake":
                // Shakes by up to x and y, dying away, and returns to where it started.
                float left = 1 - e;
                transform.position = end ? shakeOrigin : shakeOrigin + new Vector3(UnityEngine.Random.Range(-to.x, to.x) * left, UnityEngine.Random.Range(-to.y, to.y) * left, 0);
                break;
            case "fade":
                var colors = Colors();
                for (int i = 0; i < colors.Length && i < fromAlphas.Length; i++)
                {
                    var c = colors[i].Get();
                    c.a = fromAlphas[i] + (from.x - fromAlphas[i]) * e;
                    colors[i].Set(c);
                }
                break;
        }
    }

    (Func<Color> Get, Action<Color> Set)[] Colors()
    {
        var all = new[] { gameObject }.Concat(Descendants(transform)).SelectMany(g => g.components).ToArray();
        return all.Select<Component, (Func<Color>, Action<Color>)>(c => c switch
        {
            Renderer r => (() => r.material.color, v => r.material.color = v),
            GUITexture g => (() => g.color, v => g.color = v),
            GUIText g => (() => g.color, v => g.color = v),
            Graphic g => (() => g.color, v => g.color = v),
            _ => (null, null)
        }).Where(p => p.Item1 != null).ToArray();
    }

    static System.Collections.Generic.IEnumerable<GameObject> Descendants(Transform t) =>
        t.children.SelectMany(c => new[] { c.gameObject }.Concat(Descendants(c)));

    /// <summary>Each ease type's curve, from 0 at t = 0 to 1 at t = 1.</summary>
    public static float Ease(EaseType type, float t)
    {
        const float back = 1.70158f;
        switch (type)
        {
            case EaseType.easeInSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2);
            case EaseType.easeInOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutExpo: return t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t);
            case EaseType.easeInBack: return t * t * ((back + 1) * t - back);
            case EaseType.easeOutBack: { float u = t - 1; return 1 + u * u * ((back + 1) * u + back); }
            case EaseType.easeOutElastic:
                return t <= 0 ? 0 : t >= 1 ? 1 : Mathf.Pow(2, -10 * t) * Mathf.Sin((t * 10 - 0.75f) * (2 * Mathf.PI / 3)) + 1;
            default: return t;
        }
    }
}
