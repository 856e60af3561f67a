// The engine's part: starts at the splash, runs frames of 1/30 s and turns each typed command
// into touches, device turns, gaze, clicks and slides, as the device and the event system would.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    public partial class App
    {
        private const float FrameTime = 1f / 30;
        private readonly Dictionary<GameObject, Action> _buttons = new Dictionary<GameObject, Action>();
        private readonly float _aspect;
        private int _scene;
        private GameObject _gazed;

        public App(float aspect)
        {
            _aspect = aspect;
            Input.deviceOrientation = DeviceOrientation.Portrait;
            Screen.orientation = ScreenOrientation.Portrait;
            Engine.Start(Build);
        }

        public int Scene
        {
            get { return _scene; }
        }

        public static void Main(string[] args)
        {
            var size = (args.Length > 0 ? args[0] : "16:9").Split(':');
            var app = new App(float.Parse(size[0]) / float.Parse(size[1]));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                app.Do(line);
            }
        }

        public void Do(string line)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                {
                    Do(words);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        private void Do(string[] words)
        {
            switch (words[0])
            {
                case "wait":
                    for (int i = 0; i < Math.Round(float.Parse(words[1]) * 30); i++)
                    {
                        Frame();
                    }
                    return;
                case "tap":
                    Touch(new Vector2());
                    return;
                case "drag":
                    Touch(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                    return;
                case "orient":
                    Input.deviceOrientation = Enum.Parse<DeviceOrientation>(words[1], true);
                    break;
                case "look":
                    Camera.main.transform.localRotation = Quaternion.Euler(float.Parse(words[1]), float.Parse(words[2]), 0);
                    break;
                case "gaze":
                    if (_gazed != null)
                    {
                        ExecuteEvents.Execute(_gazed, Pointer(), ExecuteEvents.pointerExitHandler);
                    }
                    _gazed = words.Length > 1 ? Find(words[1]) : null;
                    if (_gazed != null)
                    {
                        ExecuteEvents.Execute(_gazed, Pointer(), ExecuteEvents.pointerEnterHandler);
                    }
                    break;
                case "click":
                    Click(Find(words[1]));
                    break;
                case "slide":
                    Get<Slider>(words[1]).value = float.Parse(words[2]);
                    break;
                case "show":
                    Console.WriteLine("scene {0}, screen {1}", _scene, Screen.orientation);
                    foreach (var root in Engine.Roots)
                    {
                        Show(root.transform, "");
                    }
                    return;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return;
            }
            Frame();
        }

        private void Frame()
        {
            if (_gazed != null)
            {
                ExecuteEvents.Execute<IGvrPointerHoverHandler>(_gazed, Pointer(), (h, d) => h.OnGvrPointerHover((PointerEventData)d));
            }
            Engine.Frame(FrameTime);
        }

        /// <summary>
        /// One finger down, moved by delta when it is not zero, and lifted.
        /// </summary>
        private void Touch(Vector2 delta)
        {
            var phases = delta.magnitude > 0 ? new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended } : new[] { TouchPhase.Began, TouchPhase.Ended };
            foreach (var phase in phases)
            {
                Input.touches = new[] { new Touch { phase = phase, deltaPosition = phase == TouchPhase.Began ? new Vector2() : delta } };
                Frame();
            }
            Input.touches = new Touch[0];
        }

        private void Click(GameObject target)
        {
            Action onClick;
            if (_buttons.TryGetValue(target, out onClick))
            {
                onClick();
                return;
            }
            var toggle = target.GetComponent<Toggle>();
            if (toggle == null)
            {
                throw new ArgumentException(target.name + " is not a button or a toggle");
            }
            toggle.isOn = !toggle.isOn;
        }

        private static PointerEventData Pointer()
        {
            return new PointerEventData(EventSystem.current);
        }

        private static GameObject Find(string name)
        {
            var found = GameObject.Find(name);
            if (found == null)
            {
                throw new ArgumentException("nothing named " + name + " is on the screen");
            }
            return found;
        }

        private static T Get<T>(string name)
        {
            var component = Find(name).GetComponent<T>();
            if (component == null)
            {
                throw new ArgumentException(name + " is not a " + typeof(T).Name);
            }
            return component;
        }

        private static void Show(Transform transform, string indent)
        {
            if (!transform.gameObject.activeSelf)
            {
                return;
            }
            var line = indent + transform.gameObject.name;
            foreach (var component in transform.gameObject.GetComponents<Component>())
            {
                line += Describe(component);
            }
            if (transform.localPosition.magnitude > 0 || transform.localRotation.w != 1)
            {
                line += " at " + transform.position + " facing " + transform.forward;
            }
            Console.WriteLine(line);
            for (int i = 0; i < transform.childCount; i++)
            {
                Show(transform.GetChild(i), indent + "  ");
            }
        }

        private static string Describe(Component component)
        {
            switch (component)
            {
                case Text text:
                    var color = text.color;
                    return string.Format(" \"{0}\"", text.text) + (color.Equals(Color.white) ? "" : string.Format(" color {0:0.##} {1:0.##} {2:0.##} {3:0.##}", color.r, color.g, color.b, color.a));
                case Image image:
                    return string.Format(" alpha {0:0.##}", image.color.a);
                case Slider slider:
                    return string.Format(" slider {0:0.##} of {1:0.##}", slider.value, slider.maxValue);
                case Toggle toggle:
                    return (toggle.isOn ? " on" : " off") + (toggle.highlighted ? " highlighted" : "");
            }
            return "";
        }
    }
}
