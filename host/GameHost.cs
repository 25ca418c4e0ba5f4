using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Does Unity's part for the game: registers the scenes and prefabs, drives the frames and
    /// carries out the start's commands.
    /// </summary>
    public static class GameHost
    {
        /// <summary>Seconds of game time a frame lasts.</summary>
        public const float FrameTime = 0.02f;

        public const string FirstScene = "IntroScene";

        /// <summary>Registers every scene and prefab and opens the first scene.</summary>
        public static void Start()
        {
            EngineLoop.Reset();
            Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene(FirstScene);
            EngineLoop.Frame(FrameTime);
        }

        public static void Wait(float seconds)
        {
            EngineLoop.Run(seconds, FrameTime);
        }

        /// <summary>Carries out one command line; an unknown command or a failed call prints one
        /// error line.</summary>
        public static void Execute(string line, TextWriter output)
        {
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            try
            {
                switch (words[0])
                {
                    case "wait":
                        Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                        break;
                    case "key":
                        Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                        EngineLoop.Frame(FrameTime);
                        EngineLoop.Frame(FrameTime);
                        break;
                    case "call":
                        object result = Call(words[1], words[2], words.Skip(3).ToArray());
                        if (result != null)
                        {
                            output.WriteLine(result);
                        }
                        break;
                    case "show":
                        Show(output);
                        break;
                    case "tap":
                        Tap(words[1]);
                        break;
                    case "swipe":
                        float[] at = words.Skip(1).Take(4).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                        Swipe(new Vector3(at[0], at[1], 0f), new Vector3(at[2], at[3], 0f));
                        break;
                    default:
                        output.WriteLine("error: unknown command " + words[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t ? t.InnerException : e;
                output.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message);
            }
        }

        /// <summary>Calls a method of the first active component of the type in the open scenes (with
        /// "Type@Object", the one on that object or under it), as a button, a key binding or an engine
        /// event would; a StateMachineBehaviour is found on the Animators (on the Animator argument's
        /// first), a static method needs no component. Missing trailing struct arguments are default.</summary>
        public static object Call(string typeName, string methodName, params string[] args)
        {
            string[] names = typeName.Split('@');
            Type type = FindType(names[0]) ?? throw new ArgumentException("no type " + names[0]);
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .OrderBy(m => m.GetParameters().Length).ThenBy(m => m.IsPublic ? 0 : 1)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length >= args.Length
                    && m.GetParameters().Skip(args.Length).All(p => p.ParameterType.IsValueType))
                ?? throw new ArgumentException("no method " + typeName + "." + methodName + " taking " + args.Length + " arguments");
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                values[i] = i < args.Length ? Convert(args[i], parameters[i].ParameterType) : Activator.CreateInstance(parameters[i].ParameterType);
            }
            object target = method.IsStatic ? null : Target(type, names.Length > 1 ? names[1] : null, values.OfType<Animator>().FirstOrDefault())
                ?? throw new ArgumentException("no active " + typeName + " in the open scenes");
            return method.Invoke(target, values);
        }

        private static object Target(Type type, string objectName, Animator animator)
        {
            if (typeof(StateMachineBehaviour).IsAssignableFrom(type))
            {
                IEnumerable<Animator> animators = EngineLoop.LiveObjects(typeof(Animator), false).Cast<Animator>();
                return (animator != null ? animators.Prepend(animator) : animators)
                    .SelectMany(a => a.GetBehaviours<StateMachineBehaviour>()).FirstOrDefault(type.IsInstanceOfType);
            }
            return EngineLoop.LiveObjects(type, false).FirstOrDefault(c => objectName == null || Under(((Component)c).transform, objectName));
        }

        private static bool Under(Transform t, string objectName)
        {
            return t != null && (t.name == objectName || Under(t.parent, objectName));
        }

        public static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetName().Name == "Game" || a.GetName().Name == "Stubs" || a.GetName().Name == "Host")
                .SelectMany(a => a.GetTypes())
                .Where(t => t.Name == name || t.FullName == name)
                .OrderBy(t => t.Assembly.GetName().Name == "Game" ? 0 : t.Assembly.GetName().Name == "Stubs" ? 1 : 2)
                .FirstOrDefault();
        }

        private static object Convert(string text, Type type)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = EngineLoop.LiveObjects(typeof(GameObject), true).Cast<GameObject>().FirstOrDefault(g => g.name == text)
                    ?? throw new ArgumentException("no object named " + text);
                return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The open scenes, then the text of every active label, one a line.</summary>
        public static void Show(TextWriter output)
        {
            output.WriteLine("scenes: " + string.Join(", ", EngineLoop.OpenScenes));
            foreach (string text in Labels())
            {
                output.WriteLine(text);
            }
        }

        /// <summary>
        /// Clicks the button or toggle at path (an active object's name, then /child by name or by index, as
        /// a cell of a grid: WearGrid/1/Button_Equip) as a finger would: a shown child of it that
        /// carries a collider lies on top and takes the tap, and a button whose collider is off
        /// ignores it. Then runs one frame.
        /// </summary>
        public static void Tap(string path)
        {
            string[] parts = path.Split('/');
            Transform t = EngineLoop.LiveObjects(typeof(GameObject), false).Cast<GameObject>().FirstOrDefault(g => g.name == parts[0])?.transform;
            foreach (string part in parts.Skip(1))
            {
                t = t == null ? null : int.TryParse(part, out int i) ? (i < t.childCount ? t.GetChild(i) : null) : t.Find(part);
            }
            if (t == null || !t.gameObject.activeInHierarchy || (t.GetComponent<UIButton>() == null && t.GetComponent<UIToggle>() == null))
            {
                throw new ArgumentException("no shown button at " + path);
            }
            if (!t.Cast<Transform>().Any(c => c.gameObject.activeSelf && c.GetComponent<Collider>() != null && c.GetComponent<Collider>().enabled))
            {
                t.gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            }
            EngineLoop.Frame(FrameTime);
        }

        /// <summary>A finger pressed at from, moved to to and lifted there, over two frames.</summary>
        public static void Swipe(Vector3 from, Vector3 to)
        {
            Input.mousePosition = from;
            Input.Press(KeyCode.Mouse0);
            EngineLoop.Frame(FrameTime);
            Input.mousePosition = to;
            EngineLoop.Frame(FrameTime);
        }

        /// <summary>The text of every active label in the open scenes.</summary>
        public static IEnumerable<string> Labels()
        {
            foreach (string typeName in new[] { "UILabel", "Text" })
            {
                Type type = FindType(typeName);
                PropertyInfo text = type?.GetProperty("text");
                if (text == null)
                {
                    continue;
                }
                foreach (object label in EngineLoop.LiveObjects(type, false))
                {
                    string value = text.GetValue(label) as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        yield return value;
                    }
                }
            }
        }
    }
}
