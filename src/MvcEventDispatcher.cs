/// <summary>
/// Gives the game one shared event hub: instance creates a single MvcEventDispatcher on first
/// access and keeps it, and each method forwards unchanged to a private EventDispatcher. The
/// constructor is public, so a separately built instance has its own listeners.
/// </summary>
public class MvcEventDispatcher
{
    static MvcEventDispatcher _instance;
    public static MvcEventDispatcher instance
    {
        get {
            if (_instance == null) {
                _instance = new MvcEventDispatcher();
            }
            return _instance;
        }
    }

    EventDispatcher _dispatcher;
    public MvcEventDispatcher()
    {
        _dispatcher = new EventDispatcher();
    }

    public void addEventListener(string type, EventDispatcher.EventDelegate handler, bool once = false)
    {
        _dispatcher.addEventListener(type, handler, once);
    }

    public void removeEventListener(string type, EventDispatcher.EventDelegate handler)
    {
        _dispatcher.removeEventListener(type, handler);
    }

    public void dispatch(EventBase e)
    {
        _dispatcher.dispatch(e);
    }
}
