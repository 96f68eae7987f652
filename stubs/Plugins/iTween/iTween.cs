// Stand-in for the iTween plug-in: the tween calls the game makes, run over time by Update
using System.Collections;
using UnityEngine;

/// <summary>
/// 补间：把对象在 time 秒内移动/旋转到目标，delay 秒后开始，完成时向 oncompletetarget 发送 oncomplete（带 oncompleteparams）
/// </summary>
public class iTween : MonoBehaviour
{
    private enum Kind
    {
        Move,
        Rotate,
    }

    private Kind kind;
    private Vector3 from;
    private Vector3 to;
    private float delay;
    private float time;
    private float start;
    private bool started;
    private string oncomplete;
    private object oncompleteparams;
    private GameObject oncompletetarget;

    /// <summary>
    /// With an odd number of arguments the last one is dropped silently here, whereas real iTween
    /// logs an error and returns null.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            h[args[i]] = args[i + 1];
        }
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, Kind.Move, Hash("position", position, "time", time));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Rotate, args);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Launch(target, Kind.Rotate, Hash("rotation", rotation, "time", time));
    }

    /// <summary>
    /// A missing key gives 0 here, so a tween without "time" finishes at once on launch; real
    /// iTween falls back to its default time of one second.
    /// </summary>
    private static float Num(Hashtable args, string key)
    {
        if (!args.ContainsKey(key))
        {
            return 0f;
        }
        return System.Convert.ToSingle(args[key]);
    }

    private static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        if (target == null)
        {
            return;
        }
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.kind == kind)
            {
                Destroy(old);
            }
        }
        iTween tw = target.AddComponent<iTween>();
        tw.kind = kind;
        tw.to = kind == Kind.Move ? (Vector3)args["position"] : (Vector3)args["rotation"];
        tw.time = Num(args, "time");
        tw.delay = Num(args, "delay");
        tw.oncomplete = args.ContainsKey("oncomplete") ? (string)args["oncomplete"] : null;
        tw.oncompleteparams = args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null;
        tw.oncompletetarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
        tw.start = Time.time + tw.delay;
        if (tw.time <= 0 && tw.delay <= 0)
        {
            tw.Begin();
            tw.Apply(1f);
            tw.Complete();
        }
    }

    private void Begin()
    {
        started = true;
        from = kind == Kind.Move ? transform.position : transform.eulerAngles;
    }

    /// <summary>
    /// Always interpolates linearly and ignores any easetype; real iTween eases with easeOutExpo
    /// unless told otherwise.
    /// </summary>
    private void Apply(float t)
    {
        if (kind == Kind.Move)
        {
            transform.position = Vector3.Lerp(from, to, t);
        }
        else
        {
            transform.eulerAngles = new Vector3(Mathf.LerpAngle(from.x, to.x, t), Mathf.LerpAngle(from.y, to.y, t), Mathf.LerpAngle(from.z, to.z, t));
        }
    }

    private void Complete()
    {
        Destroy(this);
        if (!string.IsNullOrEmpty(oncomplete) && oncompletetarget != null)
        {
            if (oncompleteparams != null)
            {
                oncompletetarget.SendMessage(oncomplete, oncompleteparams, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                oncompletetarget.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void Update()
    {
        if (Time.time < start)
        {
            return;
        }
        if (!started)
        {
            Begin();
        }
        float t = time > 0 ? Mathf.Clamp01((Time.time - start) / time) : 1f;
        Apply(t);
        if (t >= 1f)
        {
            Complete();
        }
    }
}
