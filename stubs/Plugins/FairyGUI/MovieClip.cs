// Stand-in for FairyGUI's MovieClip, PlayState, UpdateContext, BlendMode and the remaining callback delegates
// and types that the Lua bridge names (timers, lists, transitions, object pool).
using UnityEngine;

namespace FairyGUI
{
    public delegate void TimerCallback(object param);
    public delegate void ListItemRenderer(int index, GObject item);
    public delegate string ListItemProvider(int index);
    public delegate void PlayCompleteCallback();
    public delegate void TransitionHook();

    public class GObjectPool
    {
        public delegate void InitCallbackDelegate(GObject obj);
    }

    public enum BlendMode
    {
    }

    public class UpdateContext
    {
    }

    /// <summary>A clip of frameCount frames shown interval seconds each; a swing clip plays back and forth.</summary>
    public class MovieClip
    {
        public int frameCount;
        public float interval = 0.1f;
        public bool swing;
    }

    /// <summary>Where a clip's playing stands: frame, time into it, direction and finished cycles.</summary>
    public class PlayState
    {
        int _frame;
        float _curFrameDelay;

        public bool ignoreTimeScale;
        public bool reachEnding { get; private set; }
        public bool reversed { get; private set; }
        public int repeatedCount { get; private set; }

        public int currrentFrame
        {
            get { return _frame; }
            set
            {
                _frame = value;
                _curFrameDelay = 0f;
            }
        }

        /// <summary>Advances by this frame's time; reachEnding tells that a cycle ended in this update.</summary>
        public void Update(MovieClip mc, UpdateContext context)
        {
            reachEnding = false;
            if (mc.frameCount == 0 || mc.interval <= 0f)
            {
                return;
            }
            _curFrameDelay += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            while (_curFrameDelay >= mc.interval)
            {
                _curFrameDelay -= mc.interval;
                Step(mc);
            }
        }

        void Step(MovieClip mc)
        {
            int last = mc.frameCount - 1;
            if (mc.swing && last > 0)
            {
                _frame += reversed ? -1 : 1;
                if (_frame >= last)
                {
                    _frame = last;
                    reversed = true;
                }
                else if (_frame <= 0 && reversed)
                {
                    _frame = 0;
                    reversed = false;
                    EndCycle();
                }
                return;
            }
            _frame++;
            if (_frame > last)
            {
                _frame = 0;
                EndCycle();
            }
        }

        void EndCycle()
        {
            reachEnding = true;
            repeatedCount++;
        }

        public void Rewind()
        {
            _frame = 0;
            _curFrameDelay = 0f;
            reversed = false;
            reachEnding = false;
        }

        public void Reset()
        {
            Rewind();
            repeatedCount = 0;
        }

        public void Copy(PlayState src)
        {
            _frame = src._frame;
            _curFrameDelay = src._curFrameDelay;
            reversed = src.reversed;
            reachEnding = src.reachEnding;
            repeatedCount = src.repeatedCount;
            ignoreTimeScale = src.ignoreTimeScale;
        }
    }
}
