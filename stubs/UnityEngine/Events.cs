// Stand-in for Unity's UnityEvent: listeners added at run time, and persistent listeners, the calls
// that Unity's inspector binds (a target object, a method name and its argument), which a clone made
// by Instantiate points at the clone and which RemoveAllListeners leaves in place.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<(Object target, string method, object[] args)> persistent = new List<(Object, string, object[])>();
        internal List<Delegate> runtime = new List<Delegate>();

        /// <summary>A call as the inspector binds it: the target's method by name, with its argument.</summary>
        public void AddPersistentListener(Object target, string methodName, params object[] args) =>
            persistent.Add((target, methodName, args));

        public int GetPersistentEventCount() => persistent.Count;

        public void RemoveAllListeners() => runtime.Clear();

        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.persistent = persistent.Select(p => (map.TryGetValue(p.target, out Object t) ? t : p.target, p.method, p.args)).ToList();
            return copy;
        }

        protected void Fire(object[] dynamicArgs)
        {
            foreach (var (target, method, args) in persistent.ToArray())
            {
                if (target == null)
                    continue;
                object[] values = args.Length > 0 ? args : dynamicArgs;
                var m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == values.Length)
                    ?? throw new MissingMethodException(target.GetType().Name, method);
                Call(() => m.Invoke(target, values));
            }
            foreach (Delegate d in runtime.ToArray())
                Call(() => d.DynamicInvoke(dynamicArgs));
        }

        /// <summary>A listener's exception reaches the caller as itself, not wrapped by reflection.</summary>
        static void Call(Func<object> call)
        {
            try
            {
                call();
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => runtime.Add(call);
        public void RemoveListener(UnityAction call) => runtime.Remove(call);
        public void Invoke() => Fire(Array.Empty<object>());
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => runtime.Add(call);
        public void RemoveListener(UnityAction<T0> call) => runtime.Remove(call);
        public void Invoke(T0 arg0) => Fire(new object[] { arg0 });
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => runtime.Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => runtime.Remove(call);
        public void Invoke(T0 arg0, T1 arg1) => Fire(new object[] { arg0, arg1 });
    }
}
