// Stand-in for the Unity engine (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems,
// UnityEngine.SceneManagement): UI components as data, events with the inspector's persistent calls,
// and scene loading at the end of the frame. No layout, no rendering.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        private sealed class PersistentCall
        {
            internal Object target;
            internal string method;
            internal Object argument;
        }

        private List<PersistentCall> persistentCalls = new List<PersistentCall>();

        // host-facing: a call set up as Unity's inspector would, on the target's public method,
        // with the object argument where the method takes one
        public void AddPersistentListener(Object target, string methodName, Object argument = null)
        {
            persistentCalls.Add(new PersistentCall { target = target, method = methodName, argument = argument });
        }

        protected void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
            {
                MethodInfo m = call.target.GetType().GetMethod(call.method);
                try { m.Invoke(call.target, m.GetParameters().Length == 0 ? null : new object[] { call.argument }); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }

        // the persistent calls pointed into the clone; listeners added at run time are not copied
        internal UnityEventBase CloneWith(Dictionary<Object, Object> map)
        {
            UnityEventBase clone = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (PersistentCall call in persistentCalls)
                clone.persistentCalls.Add(new PersistentCall
                {
                    target = map.TryGetValue(call.target, out Object t) ? t : call.target,
                    method = call.method,
                    argument = call.argument != null && map.TryGetValue(call.argument, out Object a) ? a : call.argument
                });
            return clone;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    // while disabled, Host.Click passes on no click
    public class EventSystem : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // at the end of the frame the old scene's objects go and the host builds the new scene
        public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        public Texture mainTexture { get { return sprite == null ? null : sprite.texture; } }

        public void SetNativeSize()
        {
            if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        public ToggleGroup group;
        private bool on;

        // a change fires onValueChanged; in a group, turning one on turns the others off first,
        // and the last one on stays on
        public bool isOn
        {
            get { return on; }
            set
            {
                if (value == on) return;
                List<Toggle> others = new List<Toggle>();
                // Only toggles among the group object's direct children are seen. Unity's
                // ToggleGroup counts every toggle whose group is set to it, wherever that toggle
                // sits.
                if (group != null)
                    foreach (Transform t in group.transform)
                    {
                        Toggle other = t.GetComponent<Toggle>();
                        if (other != null && other != this && other.group == group && other.on) others.Add(other);
                    }
                // There is no allowSwitchOff, so the last toggle on in a group always stays on.
                // Unity lets it turn off when allowSwitchOff is set.
                if (!value && group != null && others.Count == 0) return;
                on = value;
                if (value)
                    foreach (Toggle other in others) other.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }
}
