// Stand-in for iTween, the tweening library: only the calls the scripts make. Each call adds a tween to the
// object that, after "delay" seconds and over "time" seconds, moves it ("position", or "x", "y", "z") or fades
// its GUITexture ("alpha" or "a") from where it is to what the call names; MoveFrom and FadeFrom the other way.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInBounce }

    Hashtable args;
    bool from, fade, begun;
    float delay, time, elapsed, startAlpha, endAlpha;
    Vector3 start, end;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Add(target, args, false, false);
    public static void MoveFrom(GameObject target, Hashtable args) => Add(target, args, true, false);
    public static void FadeTo(GameObject target, Hashtable args) => Add(target, args, false, true);
    public static void FadeFrom(GameObject target, Hashtable args) => Add(target, args, true, true);

    static void Add(GameObject target, Hashtable args, bool from, bool fade)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.from = from;
        tween.fade = fade;
        tween.delay = Number(args, "delay", 0);
        tween.time = Number(args, "time", 1);
    }

    static float Number(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay)
            return;
        GUITexture texture = GetComponent<GUITexture>();
        if (!begun)
        {
            begun = true;
            Vector3 here = transform.position;
            Vector3 named = args.ContainsKey("position") ? (Vector3)args["position"]
                : new Vector3(Number(args, "x", here.x), Number(args, "y", here.y), Number(args, "z", here.z));
            float alpha = texture ? texture.color.a : 1;
            float namedAlpha = Number(args, "alpha", Number(args, "a", alpha));
            start = from ? named : here;
            end = from ? here : named;
            startAlpha = from ? namedAlpha : alpha;
            endAlpha = from ? alpha : namedAlpha;
        }
        float done = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
        if (!fade)
            transform.position = Vector3.Lerp(start, end, done);
        else if (texture)
            texture.color.a = startAlpha + (endAlpha - startAlpha) * done;
        if (done >= 1)
            enabled = false;
    }
}
