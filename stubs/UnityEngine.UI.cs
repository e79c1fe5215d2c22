// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events), with no rendering.
// What src/ relies on holds: setting InputField.text fires its change event when the text changes,
// and switching a Toggle on in a ToggleGroup switches the others off, each firing its event.
// Events hold persistent calls, a target and a method name as a scene wires them, so that
// Instantiate can point a copied prefab's events at the copy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        internal readonly List<KeyValuePair<Object, string>> calls = new List<KeyValuePair<Object, string>>();

        /// <summary>Calls target's public method of that name; a method with one parameter gets the event's value.</summary>
        public void AddPersistentListener(Object target, string methodName)
        {
            calls.Add(new KeyValuePair<Object, string>(target, methodName));
        }

        public bool Calls(string methodName) { return calls.Any(c => c.Value == methodName); }

        protected void InvokeCalls(object value)
        {
            foreach (var call in calls.ToList())
            {
                var method = call.Key.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).First(m => m.Name == call.Value);
                try
                {
                    method.Invoke(call.Key, method.GetParameters().Length == 1 ? new[] { value } : null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void Invoke() { InvokeCalls(null); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 value) { InvokeCalls(value); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public class Image : Graphic { }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = string.Empty;
        public UnityEvent<string> onValueChanged = new UnityEvent<string>();
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        public string text
        {
            get => m_Text;
            set
            {
                if (m_Text == value) return;
                m_Text = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Toggle : Selectable
    {
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group?.toggles.Remove(this);
                m_Group = value;
                m_Group?.toggles.Add(this);
            }
        }

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (value && m_Group != null)
                {
                    foreach (var other in m_Group.toggles.Where(t => t != this).ToList())
                    {
                        other.isOn = false;
                    }
                }
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        [SerializeField] internal List<Toggle> toggles = new List<Toggle>();

        public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t.isOn); }
    }
}
