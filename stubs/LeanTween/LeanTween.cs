// Stand-in for LeanTween (outside library): local-rotation tweens driven each frame by a hidden "~LeanTween" object, using Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeOutExpo
}

/// <summary>One running tween: rotates a transform's local Euler angles from their start value to <c>to</c>.</summary>
public class LTDescr
{
    internal Transform trans;
    internal Vector3 from;
    internal Vector3 to;
    internal float time;
    internal float passed;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType easeType)
    {
        ease = easeType;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    /// <summary>Advances by dt seconds; returns true when the tween has finished.</summary>
    internal bool Step(float dt)
    {
        passed += dt;
        float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        if (t >= 1f)
        {
            trans.localEulerAngles = to;
            return true;
        }
        float e = ease == LeanTweenType.easeOutExpo ? 1f - Mathf.Pow(2f, -10f * t) : t;
        trans.localEulerAngles = new Vector3(Mathf.LerpAngle(from.x, to.x, e), Mathf.LerpAngle(from.y, to.y, e), Mathf.LerpAngle(from.z, to.z, e));
        return false;
    }
}

/// <summary>Starts tweens; its single instance (on the hidden "~LeanTween" object) runs them every frame.</summary>
public class LeanTween : MonoBehaviour
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();

    /// <summary>Rotates gameObject's local Euler angles to <paramref name="to"/> over <paramref name="time"/> seconds.</summary>
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        if (FindObjectOfType<LeanTween>() == null)
        {
            GameObject holder = new GameObject("~LeanTween");
            DontDestroyOnLoad(holder);
            holder.AddComponent<LeanTween>();
        }
        LTDescr tween = new LTDescr();
        tween.trans = gameObject.transform;
        tween.from = tween.trans.localEulerAngles;
        tween.to = to;
        tween.time = time;
        tweens.Add(tween);
        return tween;
    }

    void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.trans == null)
            {
                tweens.Remove(tween);
            }
            else if (tween.Step(Time.deltaTime))
            {
                tweens.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }
}
