/*
 * Sends each event to the handlers registered for its type string, in the order they were added.
 * addEventListener and removeEventListener rebuild a per-type handler array, and a second per-type
 * list marks handlers to drop just before their first call. dispatch copies the array for e.type
 * and calls each handler. A flag and a counter shared across nested dispatch calls make the nested
 * call that reaches maxDispatchCalls, within one outermost dispatch, log an error and return.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using UnityEngine;

[Obfuscation(Exclude = true)]
public class EventDispatcher
{
    /// <summary>
    /// Each add or remove swaps in a new array of exact length, so while handlers are non-null the
    /// arrays hold no empty slots.
    /// </summary>
    Dictionary<string, EventDelegate[]> _callbacks;
    Dictionary<string, List<EventDelegate>> _onceCall;
    bool _isCallingDispatch = false;
    /// <summary>
    /// Rises once per nested dispatch and only resets when the outermost call ends or the limit
    /// trips, so three sibling dispatches from one handler count 3, not a depth of 1.
    /// </summary>
    int _dispatchcount = 0;
	int maxDispatchCalls = 2040;
    public delegate void EventDelegate(EventBase param);

    public EventDispatcher()
    {
        _callbacks = new Dictionary<string, EventDelegate[]>();
        _onceCall = new Dictionary<string, List<EventDelegate>>();
    }

    public void addEventListener(string type, EventDelegate handler, bool once = false)
    {
        EventDelegate[] other = null;
        _callbacks.TryGetValue(type, out other);
        int idx = -1;
        if (other == null) {
            other = new EventDelegate[1];
        } else {
            // Delegate equality compares target and method, so a duplicate leaves both the array
            // and the once list unchanged, even when once is true.
            idx = arrayIndexOf(other, handler);
            if (idx < 0) {
                // Copies the current handlers in order into an array one longer, leaving its last
                // slot empty for the new handler: [A,B] becomes [A,B,null], then [A,B,C].
                other = createArrayByLength(other, other.Length + 1);
            }
        }
        _callbacks[type] = other;
        if (idx < 0) {
            other[other.Length - 1] = handler;
        }
        if (once && idx < 0) {
            List<EventDelegate> onceCallFucs = null;
            if (!_onceCall.ContainsKey(type)) {
                _onceCall[type] = new List<EventDelegate>();
            }
            onceCallFucs = _onceCall[type];
            if (!onceCallFucs.Contains(handler)) {
                onceCallFucs.Add(handler);
            }
        }
    }

    public void removeEventListener(string type, EventDelegate handler)
    {
        EventDelegate[] other = null;
        _callbacks.TryGetValue(type, out other);
        int idx = -1;
        if (other != null) {
            idx = arrayIndexOf(other, handler);
            if (idx >= 0) {
                // Blanking the slot lets the copy compact: [A,B,C] minus B gives [A,null,C], then
                // [A,C]. The old array is changed, but a running dispatch holds its own copy.
                other[idx] = null;
                other = createArrayByLength(other, other.Length - 1);
                _callbacks[type] = other;
                if (_onceCall.ContainsKey(type)) {
                    _onceCall[type].Remove(handler);
                }
            }
        }
    }

    void removeAllEventListener(string type)
    {
        _callbacks.Remove(type);
        if (_onceCall.ContainsKey(type)) {
            _onceCall[type].Clear();
        }
    }

    public void dispatch(EventBase e)
    {
        bool fromOut = _isCallingDispatch;
        if (fromOut) {
            _dispatchcount++;
            if (_dispatchcount >= maxDispatchCalls) {
                // No handler runs for this event, and clearing both fields makes the next call
                // count as a new outermost dispatch.
                _isCallingDispatch = false;
                _dispatchcount = 0;
                Debug.LogError("dispatch max ! event" + e);
                Debug.LogException(new Exception());
                return;
            }
        }

        if (!fromOut) {
            _dispatchcount = 0;
            _isCallingDispatch = true;
        }

        // A throwing handler still ends an outermost dispatch.
        try {
            EventDelegate[] eventDels = null;
            _callbacks.TryGetValue(e.type, out eventDels);
            if (eventDels != null) {
                // Handlers that add or remove listeners during the loop below change the stored
                // array, not which handlers this pass calls.
                EventDelegate[] copy = new EventDelegate[eventDels.Length];
                eventDels.CopyTo(copy, 0);

                for (int i = 0; i < copy.Length; i++) {
                    // A one-shot handler is removed before it runs, so if it re-dispatches the
                    // same type, it is not called again.
                    if (_onceCall.ContainsKey(e.type) && _onceCall[e.type].Contains(copy[i])) {
                        removeEventListener(e.type, copy[i]);
                    }
                    copy[i](e);
                }
            }
        } finally {
            if (!fromOut) {
                _isCallingDispatch = false;
                _dispatchcount = 0;
            }
        }
    }

    class CallBackInfo
    {
        public EventDelegate func;
        public bool once;
    }

    /// <summary>
    /// Linear search by delegate equality; returns -1 when no entry matches.
    /// </summary>
    int getInfoIdx(IList<CallBackInfo> arr, EventDelegate func)
    {
        for (int i = 0, n = arr.Count; i < n; i++) {
            if (arr[i].func == func) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Keeps entries whose func is set, in order, and stops once length entries are copied.
    /// </summary>
    CallBackInfo[] createInfoArrayByLength(CallBackInfo[] source, int length)
    {
        CallBackInfo[] newarr = new CallBackInfo[length];

        int count = 0;
        for (int i = 0; i < source.Length; i++) {
            if (count >= length) break;
            if (source[i] != null && source[i].func != null) {
                newarr[count] = source[i];
                count++;
            }
        }
        return newarr;
    }

    bool arrayContains<T>(T[] arr, T v)
    {
        for (int i = 0; i < arr.Length; i++) {
            // Calls Equals on each element, so the array must not hold null.
            if (arr[i].Equals(v)) {
                return true;
            }
        }
        return false;
    }

    int arrayIndexOf<T>(T[] arr, T v)
    {
        int idx = 0;
        foreach (T tmp in arr) {
            if (tmp.Equals(v)) {
                return idx;
            }
            idx++;
        }
        return -1;
    }

    T[] createArrayByLength<T>(T[] source, int length)
    {
        T[] newarr = new T[length];

        int count = 0;
        for (int i = 0; i < source.Length; i++) {
            if (count >= length) break;
            if (source[i] != null) {
                newarr[count] = source[i];
                count++;
            }
        }
        return newarr;
    }
}
