// Stand-in for FairyGUI's display objects (GObject, GComponent, GButton, GTextField, GProgressBar, GLoader,
// Controller, relations): plain objects with position, size, scale, text and children; nothing is drawn.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    public enum RelationType
    {
        Size
    }

    public enum AlignType
    {
        Left,
        Center,
        Right
    }

    public class GObject
    {
        float _width;
        float _height;
        EventListener _onClick;
        readonly List<KeyValuePair<GObject, Vector2>> _sizeRelations = new List<KeyValuePair<GObject, Vector2>>();

        public string name = "";
        public object data;
        public float x;
        public float y;
        public float z;
        public Vector2 scale = Vector2.one;
        public Vector2 pivot;
        public string text { get; set; }
        public GComponent parent { get; internal set; }

        /// <summary>With a Size relation, the size follows the target's change since the relation was made.</summary>
        public virtual float width
        {
            get { return _width + RelationGrowth().x; }
            set { _width = value; }
        }

        public virtual float height
        {
            get { return _height + RelationGrowth().y; }
            set { _height = value; }
        }

        Vector2 RelationGrowth()
        {
            Vector2 g = new Vector2(0f, 0f);
            foreach (KeyValuePair<GObject, Vector2> r in _sizeRelations)
            {
                g = g + new Vector2(r.Key.width - r.Value.x, r.Key.height - r.Value.y);
            }
            return g;
        }

        public EventListener onClick
        {
            get { return _onClick ?? (_onClick = new EventListener(this)); }
        }

        public GComponent asCom
        {
            get { return this as GComponent; }
        }

        public GButton asButton
        {
            get { return this as GButton; }
        }

        public GTextField asTextField
        {
            get { return this as GTextField; }
        }

        public void SetPivot(float xv, float yv)
        {
            pivot = new Vector2(xv, yv);
        }

        public void SetScale(float wv, float hv)
        {
            scale = new Vector2(wv, hv);
        }

        public void AddRelation(GObject target, RelationType relationType)
        {
            _sizeRelations.Add(new KeyValuePair<GObject, Vector2>(target, new Vector2(target.width, target.height)));
        }

        public Tweener TweenScale(Vector2 endValue, float duration)
        {
            return DOTween.To(() => scale, v => scale = v, endValue, duration).SetUpdate(true).SetTarget(this);
        }

        public virtual void Dispose()
        {
            if (parent != null)
            {
                parent.RemoveChild(this);
            }
        }
    }

    public class GComponent : GObject
    {
        internal readonly List<GObject> children = new List<GObject>();
        internal readonly List<Controller> controllers = new List<Controller>();

        public bool fairyBatching;

        /// <summary>Adds on top; a child of another component moves here.</summary>
        public GObject AddChild(GObject child)
        {
            return AddChildAt(child, children.Count);
        }

        public GObject AddChildAt(GObject child, int index)
        {
            if (child.parent != null)
            {
                child.parent.RemoveChild(child);
            }
            // An index past the end is clamped to the end in this stub, while FairyGUI throws for
            // an out-of-range child index.
            children.Insert(Mathf.Min(index, children.Count), child);
            child.parent = this;
            return child;
        }

        public GObject RemoveChild(GObject child)
        {
            if (children.Remove(child))
            {
                child.parent = null;
            }
            return child;
        }

        public int GetChildIndex(GObject child)
        {
            return children.IndexOf(child);
        }

        /// <summary>The first child of that name, or null.</summary>
        public GObject GetChild(string name)
        {
            return children.Find(c => c.name == name);
        }

        public Controller GetController(string name)
        {
            return controllers.Find(c => c.name == name);
        }

        public override void Dispose()
        {
            foreach (GObject c in children.ToArray())
            {
                c.Dispose();
            }
            base.Dispose();
        }
    }

    /// <summary>
    /// An empty subclass in this stub: it has no title, icon, selected state or change event, which
    /// FairyGUI's GButton has, and only the inherited click listener.
    /// </summary>
    public class GButton : GComponent
    {
    }

    public class GTextField : GObject
    {
    }

    public class GLoader : GObject
    {
        public delegate void BeginLoad(Texture2D texture);

        /// <summary>
        /// A plain field in this stub: setting it loads nothing, unlike FairyGUI's GLoader, whose
        /// url setter loads the content.
        /// </summary>
        public string url;
    }

    public class GProgressBar : GComponent
    {
        Tweener _valueTween;

        public double max = 100;
        public double value;

        /// <summary>Moves the value to the given one over the duration, replacing a value tween still running.</summary>
        public Tweener TweenValue(double endValue, float duration)
        {
            if (_valueTween != null)
            {
                _valueTween.Kill();
            }
            _valueTween = DOTween.To(() => (float)value, v => value = v, (float)endValue, duration).SetUpdate(true).SetTarget(this);
            return _valueTween;
        }
    }

    public class Controller
    {
        internal readonly List<string> pages = new List<string>();
        int _selectedIndex;

        public string name;

        /// <summary>An index outside the controller's pages throws.</summary>
        public int selectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < 0 || value >= pages.Count)
                {
                    throw new System.ArgumentOutOfRangeException("selectedIndex", "controller " + name + " has " + pages.Count + " pages");
                }
                _selectedIndex = value;
            }
        }
    }
}
