// Stands in for UnityEngine.Animator: keeps its parameters; the clips' animation events come from a table the host
// fills (Animator.Events), sent to the animator's object in the animation phase of the next player-loop step.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Key -> method names (comma-separated). Keys: "Param=true"/"Param=false" (SetBool), "Param=3" (SetInteger),
        // "Trigger" (SetTrigger) and "State" (Play). A key's events are sent when that parameter changes to that value.
        public static readonly Dictionary<string, string> Events = new Dictionary<string, string>();
        static readonly List<(Animator anim, string method)> queue = new List<(Animator, string)>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;

        public void SetBool(string name, bool value)
        {
            if (parameters.TryGetValue(name, out var v) ? Equals(v, value) : !value) return;
            parameters[name] = value;
            Fire(name + "=" + (value ? "true" : "false"));
        }

        public void SetInteger(string name, int value)
        {
            if (parameters.TryGetValue(name, out var v) ? Equals(v, value) : value == 0) return;
            parameters[name] = value;
            Fire(name + "=" + value);
        }

        public void SetTrigger(string name) => Fire(name);
        public void Play(string stateName) => Fire(stateName);

        void Fire(string key)
        {
            if (!gameObject.activeInHierarchy) { parameters.Clear(); return; } // an inactive one plays nothing and starts anew
            if (Events.TryGetValue(key, out var methods))
                foreach (var m in methods.Split(',')) queue.Add((this, m.Trim()));
        }

        internal static void DeliverEvents()
        {
            foreach (var e in queue.ToArray())
            {
                if (!e.anim) { queue.Remove(e); continue; }
                if (!e.anim.enabled || !e.anim.gameObject.activeInHierarchy) continue;
                queue.Remove(e);
                if (!Engine.SendMessage(e.anim.gameObject, e.method))
                    Debug.LogError("'" + e.anim.name + "' AnimationEvent '" + e.method + "' has no receiver!");
            }
        }

        internal static void ResetQueue() => queue.Clear();
        // Disabled: back to the default state, whose clip has sent nothing yet.
        internal void ResetParameters()
        {
            parameters.Clear();
            queue.RemoveAll(e => e.anim == this);
        }
    }
}
