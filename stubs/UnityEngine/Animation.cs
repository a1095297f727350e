// Stand-in for Unity's Animator: it records the triggers and parameters it is given. A scene may
// attach a clip's event (a method name and a time, and for a looping clip its length) to a trigger
// or a bool; entering that state then sends the method with SendMessage once the time has passed,
// as an animation event would, again each loop. A new state drops the events still pending from the
// last one. Its speed scales the time to the pending events. Root motion moves nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour, Engine.ITicking
    {
        readonly Dictionary<string, List<(string method, float time, float loop)>> clipEvents = new Dictionary<string, List<(string, float, float)>>();
        readonly List<(string method, float at, float loop)> pending = new List<(string, float, float)>();
        // Each clone keeps its own parameters: Instantiate does not copy them.
        [System.NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        float clock;

        public bool applyRootMotion { get; set; }
        /// <summary>How fast its clips play: 0 holds the pending events, 0.5 lands them twice as late.</summary>
        public float speed { get; set; } = 1;
        /// <summary>Every trigger set, in order.</summary>
        public List<string> triggers { get; } = new List<string>();

        /// <summary>The scene's part: an animation event on the clip that this trigger or bool starts.</summary>
        public void AddClipEvent(string parameter, string method, float time, float loop = 0)
        {
            if (!clipEvents.TryGetValue(parameter, out var list))
                clipEvents[parameter] = list = new List<(string, float, float)>();
            list.Add((method, time, loop));
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Enter(name);
        }


        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
            if (value)
                Enter(name);
        }

        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public void SetInteger(string name, int value) => parameters[name] = value;

        void Enter(string state)
        {
            pending.Clear();
            if (clipEvents.TryGetValue(state, out var list))
                foreach (var (method, time, loop) in list)
                    pending.Add((method, clock + time, loop));
        }

        void Engine.ITicking.Tick()
        {
            clock += Time.deltaTime * speed;
            foreach (var e in pending.ToArray())
                if (e.at <= clock && pending.Remove(e))
                {
                    if (e.loop > 0)
                        pending.Add((e.method, e.at + e.loop, e.loop));
                    gameObject.SendMessage(e.method, SendMessageOptions.DontRequireReceiver);
                }
        }

        /// <summary>Switched off, it drops its state, as Unity's animator does when it rebinds.</summary>
        internal override void Disabled()
        {
            pending.Clear();
            parameters.Clear();
            triggers.Clear();
        }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value) : this(time, value, 0, 0) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    /// <summary>Unity's curve: Hermite between keys, held flat outside them.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, slope), new Keyframe(timeEnd, valueEnd, slope, 0));
        }

        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0)
                return 0;
            if (time <= keys[0].time)
                return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe a = keys[i - 1], b = keys[i];
                if (time > b.time)
                    continue;
                float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
                       + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * dt * b.inTangent;
            }
            return keys[keys.Length - 1].value;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha, time;

        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    /// <summary>Unity's gradient: colour and alpha each blended between their keys.</summary>
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Blend(colorKeys.Length, i => colorKeys[i].time, i => colorKeys[i].color, time);
            Color a = Blend(alphaKeys.Length, i => alphaKeys[i].time, i => new Color(0, 0, 0, alphaKeys[i].alpha), time);
            return new Color(c.r, c.g, c.b, a.a);
        }

        static Color Blend(int n, System.Func<int, float> at, System.Func<int, Color> value, float time)
        {
            if (time <= at(0))
                return value(0);
            for (int i = 1; i < n; i++)
                if (time <= at(i))
                    return Color.Lerp(value(i - 1), value(i), (time - at(i - 1)) / (at(i) - at(i - 1)));
            return value(n - 1);
        }
    }
}
