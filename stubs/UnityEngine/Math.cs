// Stand-in for UnityEngine's small math types (Unity engine): Mathf, Random, Color, Rect, LayerMask, Ray, AnimationCurve, Keyframe.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>Float math helpers with Unity's semantics.</summary>
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 57.29578f;

        public static float Acos(float f) { return (float)Math.Acos(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return a < b ? a : b; }
        public static int Min(int a, int b) { return a < b ? a : b; }
        public static float Max(float a, float b) { return a > b ? a : b; }
        public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
        public static float Round(float f) { return (float)Math.Round(f); }
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }

        public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }
        public static int Clamp(int value, int min, int max) { return value < min ? min : (value > max ? max : value); }
        public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

        /// <summary>a + (b - a) * t with t clamped to [0, 1].</summary>
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp01((value - a) / (b - a)) : 0f; }

        /// <summary>Lerp between angles in degrees, taking the short way round.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float d = Repeat(b - a, 360f);
            if (d > 180f)
            {
                d -= 360f;
            }
            return a + d * Clamp01(t);
        }

        public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }

        private static int[] perm;

        /// <summary>2D gradient (Perlin) noise, about 0..1, 0.5 at integer points.</summary>
        public static float PerlinNoise(float x, float y)
        {
            // The permutation is shuffled once by System.Random seeded with 1. The noise is
            // therefore the same in every run, but it is not the same field that Unity's native
            // PerlinNoise gives for the same x and y.
            if (perm == null)
            {
                int[] p = new int[512];
                System.Random r = new System.Random(1);
                for (int i = 0; i < 256; i++)
                {
                    p[i] = i;
                }
                for (int i = 255; i > 0; i--)
                {
                    int j = r.Next(i + 1);
                    (p[i], p[j]) = (p[j], p[i]);
                }
                Array.Copy(p, 0, p, 256, 256);
                perm = p;
            }
            int xi = (int)Math.Floor(x) & 255, yi = (int)Math.Floor(y) & 255;
            float xf = x - (float)Math.Floor(x), yf = y - (float)Math.Floor(y);
            float u = Fade(xf), v = Fade(yf);
            int a = perm[xi] + yi, b = perm[xi + 1] + yi;
            float n = Lerp(Lerp(Grad(perm[a], xf, yf), Grad(perm[b], xf - 1f, yf), u),
                           Lerp(Grad(perm[a + 1], xf, yf - 1f), Grad(perm[b + 1], xf - 1f, yf - 1f), u), v);
            return (n + 1f) * 0.5f;
        }

        private static float Fade(float t) { return t * t * t * (t * (t * 6f - 15f) + 10f); }

        private static float Grad(int h, float x, float y) { return ((h & 1) == 0 ? x : -x) + ((h & 2) == 0 ? y : -y); }
    }

    /// <summary>Unity's global random generator.</summary>
    public static class Random
    {
        private static readonly System.Random rng = new System.Random();

        /// <summary>Random float in [0, 1] (both inclusive).</summary>
        public static float value { get { return (float)(rng.Next(0x1000001) / (double)0x1000000); } }

        /// <summary>Random float in [min, max] (both inclusive).</summary>
        public static float Range(float min, float max) { return min + (max - min) * value; }

        /// <summary>Random int in [min, max) (max excluded unless min == max).</summary>
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return rng.Next(min, max);
            }
            return min == max ? min : min - rng.Next(0, min - max);
        }
    }

    /// <summary>RGBA color, components 0..1.</summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
        public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    /// <summary>2D rectangle.</summary>
    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
    }

    /// <summary>Layer bit mask; also maps layer names to indices.</summary>
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        private static int nextLayer = 8;

        public int value { get; set; }

        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }

        /// <summary>Index of a layer name: built-in layers, then game layers numbered from 8 in order of first use.</summary>
        public static int NameToLayer(string layerName)
        {
            lock (layers)
            {
                // An unknown name gets the next free index here, counting up from 8 with no stop
                // at 31. Unity instead returns -1 for a layer that is not defined. For example,
                // the first two new names give 8 and 9.
                if (!layers.TryGetValue(layerName, out int index))
                {
                    index = nextLayer++;
                    layers[layerName] = index;
                }
                return index;
            }
        }
    }

    /// <summary>Half-line from origin along a unit direction.</summary>
    public struct Ray
    {
        private Vector3 dir;

        public Vector3 origin { get; set; }
        public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
    }

    /// <summary>A (time, value) key of an AnimationCurve.</summary>
    public struct Keyframe
    {
        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }

        public float time { get; set; }
        public float value { get; set; }
    }

    /// <summary>Curve through keys; evaluated linearly between keys, clamped at the ends.</summary>
    public class AnimationCurve
    {
        private readonly List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve(params Keyframe[] keys)
        {
            foreach (Keyframe k in keys)
            {
                AddKey(k);
            }
        }

        /// <summary>Adds a key in time order; returns its index, or -1 if a key already has that time.</summary>
        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < keyList.Count && keyList[i].time < key.time)
            {
                i++;
            }
            if (i < keyList.Count && keyList[i].time == key.time)
            {
                return -1;
            }
            keyList.Insert(i, key);
            return i;
        }

        public float Evaluate(float time)
        {
            if (keyList.Count == 0)
            {
                return 0f;
            }
            if (time <= keyList[0].time)
            {
                return keyList[0].value;
            }
            for (int i = 1; i < keyList.Count; i++)
            {
                Keyframe a = keyList[i - 1], b = keyList[i];
                if (time <= b.time)
                {
                    // The value runs in a straight line between neighbouring keys. Unity instead
                    // evaluates a cubic Hermite curve from each key's tangents, so values between
                    // keys differ. For keys (0, 0) and (2, 10), time 0.5 gives 0 + 10 * 0.5 / 2 =
                    // 2.5 here.
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            }
            return keyList[keyList.Count - 1].value;
        }
    }
}
