// Stand-in for UnityEngine.Component and Behaviour: a part of a GameObject.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Every field is copied shallowly, private and unserialized ones too, so a list stays shared
    /// with the original; Unity's Instantiate copies only serialized fields, and copies them deep.
    /// </summary>
    public class Component : Object
    {
        GameObject _gameObject;

        internal void Attach(GameObject go)
        {
            _gameObject = go;
        }

        internal Component CopyFor(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.destroyed = false;
            c._gameObject = go;
            c.OnCopied();
            return c;
        }

        /// <summary>Lets a copied component drop the state that belongs to its original.</summary>
        internal virtual void OnCopied()
        {
        }

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject != null ? _gameObject.name : base.name; }
            set
            {
                if (_gameObject != null)
                {
                    _gameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        protected override Object Clone()
        {
            GameObject copy = Instantiate(_gameObject);
            return copy.GetComponent(GetType());
        }

        internal override void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            // A Transform takes its whole GameObject with it, whereas Unity refuses to destroy a
            // Transform component.
            if (this is Transform)
            {
                _gameObject.DestroyNow();
                return;
            }
            EngineLoop.Removed(this);
            destroyed = true;
            _gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy)
                {
                    EngineLoop.EnabledChanged(this, value);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && gameObject != null && gameObject.activeInHierarchy; }
        }
    }
}
