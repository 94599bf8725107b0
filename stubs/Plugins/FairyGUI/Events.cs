// Stand-in for FairyGUI's events (EventListener, EventContext, the callback delegates): a listener calls its
// callbacks when the host or a test fires it with Call, e.g. button.onClick.Call() for a click.
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object sender { get; internal set; }
        public object data { get; internal set; }
    }

    public class EventListener
    {
        readonly object _owner;
        readonly List<System.Delegate> _callbacks = new List<System.Delegate>();

        internal EventListener(object owner)
        {
            _owner = owner;
        }

        /// <summary>A callback already added is not added twice.</summary>
        public void Add(EventCallback0 callback)
        {
            AddOnce(callback);
        }

        public void Add(EventCallback1 callback)
        {
            AddOnce(callback);
        }

        public void Remove(EventCallback0 callback)
        {
            _callbacks.Remove(callback);
        }

        void AddOnce(System.Delegate callback)
        {
            if (!_callbacks.Contains(callback))
            {
                _callbacks.Add(callback);
            }
        }

        public void Call()
        {
            Call(null);
        }

        public void Call(object data)
        {
            EventContext context = new EventContext { sender = _owner, data = data };
            foreach (System.Delegate d in _callbacks.ToArray())
            {
                if (d is EventCallback0)
                {
                    ((EventCallback0)d)();
                }
                else
                {
                    ((EventCallback1)d)(context);
                }
            }
        }
    }
}
