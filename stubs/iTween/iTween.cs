// Stand-in for iTween (outside library): MoveTo along a "path" (Catmull-Rom curve through the nodes, linear in time), driven by an
// iTween component on the moved object each frame with Time.deltaTime; "looktarget" and "oncomplete"/"oncompletetarget" are honoured.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    private Vector3[] points;
    private float time;
    private float passed;
    private object lookTarget;
    private string onComplete;
    private GameObject onCompleteTarget;

    /// <summary>Builds the argument table from name/value pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Moves target along args["path"] (Vector3[]) in args["time"] seconds (default 1), starting from where it is now.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3[] path = (Vector3[])args["path"];
        iTween tween = target.AddComponent<iTween>();
        // As iTween's "movetopath": the curve starts at the object's current position, then the path nodes, with a
        // mirrored control point added at each end.
        int n = path.Length + 1;
        tween.points = new Vector3[n + 2];
        tween.points[1] = target.transform.position;
        Array.Copy(path, 0, tween.points, 2, path.Length);
        tween.points[0] = tween.points[1] + (tween.points[1] - tween.points[2]);
        tween.points[n + 1] = tween.points[n] + (tween.points[n] - tween.points[n - 1]);
        tween.time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
        tween.lookTarget = args["looktarget"];
        tween.onComplete = args["oncomplete"] as string;
        tween.onCompleteTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
    }

    void Update()
    {
        passed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        transform.position = Interp(t);
        if (lookTarget is Vector3)
        {
            transform.LookAt((Vector3)lookTarget);
        }
        else if (lookTarget is Transform)
        {
            transform.LookAt((Transform)lookTarget);
        }
        if (t >= 1f)
        {
            Destroy(this);
            if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
            {
                onCompleteTarget.SendMessage(onComplete, null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>Point at t (0..1) on the Catmull-Rom curve through points[1..^1].</summary>
    private Vector3 Interp(float t)
    {
        int sections = points.Length - 3;
        int i = Mathf.Min(Mathf.FloorToInt(t * sections), sections - 1);
        float u = t * sections - i;
        Vector3 a = points[i], b = points[i + 1], c = points[i + 2], d = points[i + 3];
        return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
    }
}
