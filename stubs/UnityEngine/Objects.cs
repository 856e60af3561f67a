// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour. A destroyed object compares equal to null, as in the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        internal bool _destroyed;
        public string name;

        public static bool operator ==(Object a, Object b)
        {
            var aNull = ReferenceEquals(a, null) || a._destroyed;
            var bNull = ReferenceEquals(b, null) || b._destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Destroys at once here: the component leaves its object's list and OnDisable is sent
        /// right away. Unity instead delays the destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var component = obj as Component;
            if (component != null)
            {
                component.gameObject._components.Remove(component);
            }
            obj.Release();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // There is no root check here; Unity keeps only root objects this way and warns for
            // others.
            var component = target as Component;
            (component != null ? component.gameObject : (GameObject)target)._kept = true;
        }

        internal virtual void Release()
        {
            _destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> _components = new List<Component>();
        internal bool _kept;
        private readonly Transform _transform;
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            _transform = AddComponent<Transform>();
            All.Add(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { _gameObject = this };
            _components.Add(component);
            var behaviour = component as Behaviour;
            if (behaviour != null)
            {
                behaviour.Refresh();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return _components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return _components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The first active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal override void Release()
        {
            foreach (var child in _transform._children.ToArray())
            {
                child.gameObject.Release();
            }
            foreach (var component in _components.ToArray())
            {
                component.Release();
            }
            _transform.parent = null;
            All.Remove(this);
            base.Release();
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// Keeps the local position and rotation.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                {
                    _parent._children.Remove(this);
                }
                _parent = value;
                if (value != null)
                {
                    value._children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }
    }

    /// <summary>
    /// Gets the engine's messages: Awake once when its object is first active, OnEnable and
    /// OnDisable whenever it turns live or not, and Start, Update and LateUpdate from the frames.
    /// </summary>
    public class Behaviour : Component
    {
        internal bool _live;
        internal bool _started;
        private bool _awoken;
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                Refresh();
            }
        }

        internal void Refresh()
        {
            if (_destroyed || Engine.Loading)
            {
                return;
            }
            if (!_awoken && gameObject.activeInHierarchy)
            {
                _awoken = true;
                Engine.Send(this, "Awake");
            }
            var live = _enabled && gameObject.activeInHierarchy && !_destroyed;
            if (live != _live)
            {
                _live = live;
                Engine.Send(this, live ? "OnEnable" : "OnDisable");
            }
        }

        internal override void Release()
        {
            if (_live)
            {
                _live = false;
                Engine.Send(this, "OnDisable");
            }
            base.Release();
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
