// Stand-in for the Unity engine's UI, events and event system: labels, images, sliders, toggles
// in groups, highlight on pointer enter and exit, and the scene's persistent listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public enum UnityEventCallState
    {
        Off,
        EditorAndRuntime,
        RuntimeOnly
    }

    /// <summary>
    /// Holds the persistent listeners that a scene file lists; one set Off is not called.
    /// </summary>
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> _calls = new List<Delegate>();
        private readonly List<UnityEventCallState> _states = new List<UnityEventCallState>();

        public void SetPersistentListenerState(int index, UnityEventCallState state)
        {
            _states[index] = state;
        }

        protected void AddCall(Delegate call)
        {
            _calls.Add(call);
            _states.Add(UnityEventCallState.RuntimeOnly);
        }

        protected IEnumerable<T> Calls<T>()
        {
            return _calls.Where((c, i) => _states[i] != UnityEventCallState.Off).Cast<T>().ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddPersistentListener(Action call)
        {
            AddCall(call);
        }

        public void Invoke()
        {
            foreach (var call in Calls<Action>())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddPersistentListener(Action<T0> call)
        {
            AddCall(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var call in Calls<Action<T0>>())
            {
                call(arg0);
            }
        }
    }

    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddPersistentListener(Action<T0, T1, T2> call)
        {
            AddCall(call);
        }

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (var call in Calls<Action<T0, T1, T2>>())
            {
                call(arg0, arg1, arg2);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public class EventSystem : Behaviour
    {
        public static EventSystem current;

        private void OnEnable()
        {
            current = this;
        }
    }

    public class BaseEventData
    {
        /// <summary>
        /// Ignores its argument, unlike Unity's BaseEventData, which keeps the event system it was
        /// made for.
        /// </summary>
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    /// <summary>
    /// Empty here, unlike Unity's RaycastResult, which carries the hit gameObject, the distance and
    /// other fields.
    /// </summary>
    public struct RaycastResult
    {
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler
        {
            get { return (handler, data) => handler.OnPointerEnter((PointerEventData)data); }
        }

        public static EventFunction<IPointerExitHandler> pointerExitHandler
        {
            get { return (handler, data) => handler.OnPointerExit((PointerEventData)data); }
        }

        /// <summary>
        /// Calls the T handlers of the live components on target; false when there is none.
        /// </summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var handlers = target.GetComponents<Behaviour>().Where(b => b._live).OfType<T>().ToArray();
            foreach (var handler in handlers)
            {
                functor(handler, eventData);
            }
            return handlers.Length > 0;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
    }

    /// <summary>
    /// Highlighted between pointer enter and exit.
    /// </summary>
    public class Selectable : Behaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private bool _highlighted;

        public bool highlighted
        {
            get { return _highlighted; }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            _highlighted = true;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            _highlighted = false;
        }
    }

    /// <summary>
    /// The value stays within 0 and maxValue; a change is sent to onValueChanged.
    /// </summary>
    public class Slider : Selectable
    {
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();
        private float _value;
        private float _maxValue = 1;

        public float maxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                this.value = _value;
            }
        }

        public float value
        {
            get { return _value; }
            set
            {
                // The lower bound is fixed at 0 here; Unity's Slider clamps between its minValue
                // and maxValue and can round to whole numbers.
                var clamped = Math.Max(0, Math.Min(_maxValue, value));
                if (clamped != _value)
                {
                    _value = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> _toggles = new List<Toggle>();
    }

    /// <summary>
    /// In a group, turning one on turns the others off, and the one that is on can't be turned
    /// off by itself.
    /// </summary>
    public class Toggle : Selectable
    {
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        private ToggleGroup _group;
        private bool _isOn;

        public ToggleGroup group
        {
            get { return _group; }
            // A null group throws here, and the old group keeps this toggle. Unity's setter
            // instead takes null to leave a group and unregisters the toggle from its previous
            // one.
            set
            {
                _group = value;
                value._toggles.Add(this);
            }
        }

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (value == _isOn || !value && _group != null)
                {
                    return;
                }
                _isOn = value;
                if (value && _group != null)
                {
                    foreach (var other in _group._toggles.Where(t => t != this && t._isOn))
                    {
                        other._isOn = false;
                        other.onValueChanged.Invoke(false);
                    }
                }
                onValueChanged.Invoke(value);
            }
        }
    }
}
