// Stand-in for FairyGUI's MovieClip, PlayState, UpdateContext, BlendMode and the remaining callback delegates
// and types that the Lua bridge names (timers, lists, transitions, object pool).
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

    /// <summary>A clip of frames; the game makes none, so no clip advances a play state.</summary>
    public class MovieClip
    {
    }

    /// <summary>Where a clip's playing stands: frame, direction and finished cycles.</summary>
    public class PlayState
    {
        public bool ignoreTimeScale;
        public bool reachEnding { get; private set; }
        public bool reversed { get; private set; }
        public int repeatedCount { get; private set; }

        public int currrentFrame { get; set; }

        /// <summary>No clip has frames here, so an update ends no cycle: reachEnding is cleared.</summary>
        public void Update(MovieClip mc, UpdateContext context)
        {
            reachEnding = false;
        }

        public void Rewind()
        {
            currrentFrame = 0;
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
            currrentFrame = src.currrentFrame;
            reversed = src.reversed;
            reachEnding = src.reachEnding;
            repeatedCount = src.repeatedCount;
            ignoreTimeScale = src.ignoreTimeScale;
        }
    }
}
