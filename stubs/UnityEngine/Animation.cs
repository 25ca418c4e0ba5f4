// Stand-in for Unity's animation module (Animator, state machine behaviours, clips): the Animator records its
// parameters and the state last played; no animation is evaluated. The host drives state time and
// StateMachineBehaviour events.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>Stand-in's own: the StateMachineBehaviour types on the controller's states; each
        /// Animator using the controller gets its own instances, as in Unity.</summary>
        public List<System.Type> BehaviourTypes { get; } = new List<System.Type>();
    }

    public class AnimationClip : Object
    {
        public float length { get; } = 1f;
    }

    public struct AnimatorClipInfo
    {
        internal AnimatorClipInfo(AnimationClip clip)
        {
            this.clip = clip;
        }

        public AnimationClip clip { get; }
    }

    public struct AnimatorStateInfo
    {
        private readonly string name;
        private readonly string tag;

        internal AnimatorStateInfo(string name, string tag, float normalizedTime)
        {
            this.name = name ?? "";
            this.tag = tag ?? "";
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }
        public float length { get { return 1f; } }

        /// <summary>True for the state's name or any dotted path ending in it ("Base Layer.Jump", "Damage.Jump").</summary>
        public bool IsName(string name)
        {
            string state = this.name ?? "";
            return name == state || name.EndsWith("." + state) || state.EndsWith("." + name);
        }

        public bool IsTag(string tag)
        {
            return tag == (this.tag ?? "");
        }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>
    /// Records parameters (triggers as bools) and the state last played. Layers are not told apart.
    /// PascalCase members are the stand-in's own, for the host and tests.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        private readonly AnimationClip clip = new AnimationClip();
        private RuntimeAnimatorController behavioursOf;

        [field: SerializeField] public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;

        /// <summary>State last played ("" before any).</summary>
        public string CurrentState { get; private set; } = "";
        /// <summary>Normalized time of the current state; Play sets it, the host may advance it.</summary>
        public float CurrentStateTime { get; set; }
        /// <summary>Tags of states by name, filled by the host (for AnimatorStateInfo.IsTag).</summary>
        public Dictionary<string, string> StateTags { get; } = new Dictionary<string, string>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }

        /// <summary>Makes stateName the current state; without a normalizedTime a new state starts at 0, the same state goes on.</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (!float.IsNegativeInfinity(normalizedTime))
            {
                CurrentStateTime = normalizedTime;
            }
            else if (stateName != CurrentState)
            {
                CurrentStateTime = 0f;
            }
            CurrentState = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            StateTags.TryGetValue(CurrentState, out string tag);
            return new AnimatorStateInfo(CurrentState, tag, CurrentStateTime);
        }

        /// <summary>One clip of length 1 (the stand-in has no clips).</summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new[] { new AnimatorClipInfo(clip) };
        }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour
        {
            return Behaviours().OfType<T>().ToArray();
        }

        /// <summary>This Animator's own instances of the controller's behaviours.</summary>
        private List<StateMachineBehaviour> Behaviours()
        {
            if (runtimeAnimatorController != null && behavioursOf != runtimeAnimatorController)
            {
                behavioursOf = runtimeAnimatorController;
                foreach (System.Type type in runtimeAnimatorController.BehaviourTypes)
                {
                    behaviours.Add((StateMachineBehaviour)System.Activator.CreateInstance(type));
                }
            }
            return behaviours;
        }
    }
}
