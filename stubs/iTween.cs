// Stand-in for the iTween tweening plug-in: a small working replacement. ScaleTo and MoveTo tween
// an object's localScale or position to the target over "time" seconds, frame by frame, linearly
// or with easeOutSine.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutSine }

    bool isScale;
    Vector3 from, to;
    float time, elapsed;
    bool easeOutSine;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

    public static void Stop(GameObject target)
    {
        foreach (Component c in target.components.ToArray())
            if (c is iTween)
                Destroy(c);
    }

    static void Launch(GameObject target, Hashtable args, bool isScale)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.isScale = isScale;
        tween.from = isScale ? target.transform.localScale : target.transform.position;
        tween.to = (Vector3)args[isScale ? "scale" : "position"];
        tween.time = Convert.ToSingle(args["time"]);
        // Without an easetype this stub tweens linearly, unlike iTween, whose default ease is
        // easeOutExpo. A missing "time" gives 0 here, so the value jumps in one frame, while
        // iTween defaults to one second.
        tween.easeOutSine = args.ContainsKey("easetype") && (EaseType)args["easetype"] == EaseType.easeOutSine;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0 ? Math.Min(1f, elapsed / time) : 1f;
        if (easeOutSine)
            t = (float)Math.Sin(t * Math.PI / 2);
        Vector3 value = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
        if (isScale)
            transform.localScale = value;
        else
            transform.position = value;
        if (elapsed >= time)
            Destroy(this);
    }
}
