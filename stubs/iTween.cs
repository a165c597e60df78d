// Stand-in for the iTween asset: MoveTo and RotateTo tween an object over the frames
// (linear or easeInOutCubic), then send onComplete to onCompleteTarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutCubic }

    Hashtable args;
    bool rotate, isLocal;
    Vector3 from, to;
    float elapsed, duration;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    /// <summary>
    /// iTween's delay and oncompleteparams arguments are ignored in this stub.
    /// </summary>
    static void Launch(GameObject target, Hashtable args, bool rotate)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.rotate = rotate;
        tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
        Vector3 from = tween.from = tween.Current;
        tween.to = new Vector3(tween.Target("x", from.x), tween.Target("y", from.y), tween.Target("z", from.z));
    }

    /// <summary>The key's value, else the current one; angles turn the short way round.</summary>
    float Target(string key, float current)
    {
        float value = args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
        return rotate ? current + ((value - current) % 360 + 540) % 360 - 180 : value;
    }

    Vector3 Current
    {
        get { return rotate ? (isLocal ? transform.localEulerAngles : transform.eulerAngles) : (isLocal ? transform.localPosition : transform.position); }
        set
        {
            if (rotate && isLocal) transform.localEulerAngles = value;
            else if (rotate) transform.eulerAngles = value;
            else if (isLocal) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp(elapsed / duration, 0f, 1f);
        // Without an easetype the tween stays linear here, whereas iTween defaults to easeOutExpo.
        if (args.ContainsKey("easetype") && (EaseType)args["easetype"] == EaseType.easeInOutCubic)
            t = t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(2f - 2f * t, 3) / 2f;
        Current = from + (to - from) * t;
        if (elapsed >= duration)
        {
            Destroy(this);
            var target = args["onCompleteTarget"] as GameObject ?? gameObject;
            if (args.ContainsKey("onComplete"))
                target.SendMessage((string)args["onComplete"]);
        }
    }
}
