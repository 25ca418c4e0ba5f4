// Stand-in for UnityEngine.Object (Unity engine): names, instance ids, "destroyed == null",
// Destroy, Instantiate (a copy of an object's hierarchy, components and serialized fields),
// DontDestroyOnLoad and FindObject(s)OfType over the open scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags
    {
        HideAndDontSave = 61
    }

    public class Object
    {
        private static int nextInstanceId;
        private readonly int instanceId = ++nextInstanceId;
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        #region Destroy

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                EngineLoop.QueueDestroy(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                EngineLoop.DestroyNow(obj);
            }
        }

        [Obsolete("use Object.Destroy instead.")]
        public static void DestroyObject(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                // This stub moves the root of a child object into the DontDestroyOnLoad scene.
                // Unity only acts on root GameObjects, or on components of root GameObjects. For a
                // child, Unity logs a warning and leaves the object where it is.
                go.transform.root.gameObject.ownScene = EngineLoop.DontDestroyScene;
            }
        }

        #endregion

        #region Find

        public static Object FindObjectOfType(Type type)
        {
            return (Object)EngineLoop.LiveObjects(type, false).FirstOrDefault();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineLoop.LiveObjects(typeof(T), false).Cast<T>().ToArray();
        }

        #endregion

        #region Instantiate

        public static Object Instantiate(Object original)
        {
            return Instantiate(original, null);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Instantiate(original, parent, false);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // The clone here is a shallow memberwise copy. It keeps the original's instance id
                // and hash code, and it shares the original's reference fields, such as a
                // Material's property tables. Unity gives the copy a new instance id and copies
                // its serialized data.
                Object clone = (Object)original.MemberwiseClone();
                clone.destroyed = false;
                return clone;
            }

            var map = new Dictionary<Object, Object>();
            GameObject copy;
            using (EngineLoop.HoldMessages())
            {
                copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map.ToList())
                {
                    if (pair.Key is Component from && !(from is Transform))
                    {
                        CopyFields(from, (Component)pair.Value, map);
                    }
                }
                if (parent != null)
                {
                    copy.transform.SetParent(parent, instantiateInWorldSpace);
                }
            }
            EngineLoop.Awaken(copy);
            return original is Component c ? map[c] : copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Instantiate((Object)original, parent, false);
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelf;
            map[source] = copy;
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    Component added = copy.AddComponent(c.GetType());
                    if (c is Behaviour b)
                    {
                        ((Behaviour)added).enabledValue = b.enabled;
                    }
                    map[c] = added;
                }
            }
            foreach (Transform child in from.children.ToList())
            {
                CopyTree(child.gameObject, map).transform.SetParent(to, false);
            }
            return copy;
        }

        /// <summary>
        /// Copies what Unity serializes: public and [SerializeField] fields. References to objects
        /// inside the copied hierarchy point at their copies.
        /// </summary>
        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsNotSerialized && !f.IsInitOnly;
                    if (serialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        // Remap hands back some values unchanged, such as a Dictionary or an
                        // object of a class without [Serializable]. Both components then share
                        // that one object. Unity does not serialize those types, so in Unity the
                        // clone keeps whatever its own field initializer gave.
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map, int depth = 0)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map, depth), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map, depth));
                }
                return copy;
            }
            if (value is Delegate d && d.Target is Object target && map.TryGetValue(target, out Object newTarget) && d.GetInvocationList().Length == 1)
            {
                return Delegate.CreateDelegate(d.GetType(), newTarget, d.Method);
            }
            Type type = value?.GetType();
            if (type != null && depth < 10 && type.IsClass && type.IsSerializable && !(value is Delegate) && type.Assembly != typeof(object).Assembly)
            {
                // A serializable class of the game's or a library's is copied as Unity copies it, up to
                // Unity's depth of ten.
                object copy = CloneMethod.Invoke(value, null);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every field not marked [NonSerialized] is carried over, private ones
                        // included. MemberwiseClone has already copied the rest shallowly. Unity
                        // copies only the public and [SerializeField] fields of such a class and
                        // leaves the others at their constructor values.
                        if (!f.IsNotSerialized)
                        {
                            f.SetValue(copy, Remap(f.GetValue(value), map, depth + 1));
                        }
                    }
                }
                return copy;
            }
            return value;
        }

        private static readonly MethodInfo CloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        #endregion
    }
}
