/*
 * Builds C# delegates that forward to Lua functions, so Lua code can be passed to C# and library
 * APIs that expect typed callbacks. The static constructor fills dict through Register.
 * CreateDelegate looks up the requested delegate type and calls its factory. RemoveDelegate undoes
 * a subscription by finding the wrapper around a given Lua function in a multicast delegate's
 * invocation list. Each factory returns a do-nothing delegate when given no Lua function.
 * Otherwise it builds a private LuaDelegate subclass whose Call method matches the delegate's
 * signature, and binds the new delegate to that method.
 */
using System;

public static class DelegateFactory
{
    /// <summary>
    /// Shape shared by every factory. It takes the Lua function, which may be null, and returns a
    /// delegate of the type it is registered under, typed only as Delegate. Callers must cast the
    /// result back to that concrete delegate type.
    /// </summary>
    public delegate Delegate DelegateValue(LuaInterface.LuaFunction func);
    /// <summary>
    /// Keyed by exact Type, so DOGetter&lt;float&gt; and DOGetter&lt;int&gt; are separate keys. A
    /// delegate type not listed here has no entry, even if its signature matches one that is
    /// listed.
    /// </summary>
    public static System.Collections.Generic.Dictionary<Type, DelegateValue> dict = new System.Collections.Generic.Dictionary<Type, DelegateValue>();

    /// <summary>
    /// The static constructor runs once, before the first access to any static member. This means
    /// dict is already filled when CreateDelegate or RemoveDelegate is first reached.
    /// </summary>
    static DelegateFactory() 
    {
        Register();
    }

    [LuaInterface.NoToLua]
    public static void Register()
    {
        // Register can be called again to rebuild the table. Dictionary.Add throws
        // ArgumentException on a key that is already present, so without this Clear a second call
        // would fail on the first Add. Clearing also drops any entries that other code added to
        // the public dict.
        dict.Clear();
        // Each entry pairs a delegate type with the method group of its factory, which converts to
        // DelegateValue because every factory takes a LuaFunction and returns Delegate. Supporting
        // a new type takes three pieces: a factory, an Event wrapper class of the same shape, and
        // an Add line here.
        dict.Add(typeof(System.Action), System_Action);
        // UnityAction has the same empty signature as System.Action, but C# delegate types are not
        // convertible into one another. Each type therefore needs its own key and its own factory.
        dict.Add(typeof(UnityEngine.Events.UnityAction), UnityEngine_Events_UnityAction);
        dict.Add(typeof(FairyGUI.EventCallback0), FairyGUI_EventCallback0);
        dict.Add(typeof(DG.Tweening.TweenCallback), DG_Tweening_TweenCallback);
        dict.Add(typeof(FairyGUI.TimerCallback), FairyGUI_TimerCallback);
        dict.Add(typeof(FairyGUI.EventCallback1), FairyGUI_EventCallback1);
        dict.Add(typeof(FairyGUI.ListItemRenderer), FairyGUI_ListItemRenderer);
        dict.Add(typeof(FairyGUI.PlayCompleteCallback), FairyGUI_PlayCompleteCallback);
        dict.Add(typeof(FairyGUI.TransitionHook), FairyGUI_TransitionHook);
        dict.Add(typeof(FairyGUI.GObjectPool.InitCallbackDelegate), FairyGUI_GObjectPool_InitCallbackDelegate);
        dict.Add(typeof(UnityEngine.Application.LogCallback), UnityEngine_Application_LogCallback);
        dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), UnityEngine_Application_AdvertisingIdentifierCallback);
        dict.Add(typeof(UnityEngine.Camera.CameraCallback), UnityEngine_Camera_CameraCallback);
        dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), UnityEngine_AudioClip_PCMReaderCallback);
        dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), UnityEngine_AudioClip_PCMSetPositionCallback);
        dict.Add(typeof(UnityEngine.RectTransform.ReapplyDrivenProperties), UnityEngine_RectTransform_ReapplyDrivenProperties);
        // A closed generic type such as Action<NotiData> is its own key, distinct from the
        // non-generic System.Action registered above.
        dict.Add(typeof(Action<NotiData>), System_Action_NotiData);
        // Getter and setter factories come in pairs, one pair for each value type listed below. A
        // tween over a type not in this list has no entry and fails in CreateDelegate.
        dict.Add(typeof(DG.Tweening.Core.DOGetter<float>), DG_Tweening_Core_DOGetter_float);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<float>), DG_Tweening_Core_DOSetter_float);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<int>), DG_Tweening_Core_DOGetter_int);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<int>), DG_Tweening_Core_DOSetter_int);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<uint>), DG_Tweening_Core_DOGetter_uint);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<uint>), DG_Tweening_Core_DOSetter_uint);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<long>), DG_Tweening_Core_DOGetter_long);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<long>), DG_Tweening_Core_DOSetter_long);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<ulong>), DG_Tweening_Core_DOGetter_ulong);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<ulong>), DG_Tweening_Core_DOSetter_ulong);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<string>), DG_Tweening_Core_DOGetter_string);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<string>), DG_Tweening_Core_DOSetter_string);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector2>), DG_Tweening_Core_DOGetter_UnityEngine_Vector2);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector2>), DG_Tweening_Core_DOSetter_UnityEngine_Vector2);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector3>), DG_Tweening_Core_DOGetter_UnityEngine_Vector3);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector3>), DG_Tweening_Core_DOSetter_UnityEngine_Vector3);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Vector4>), DG_Tweening_Core_DOGetter_UnityEngine_Vector4);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Vector4>), DG_Tweening_Core_DOSetter_UnityEngine_Vector4);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>), DG_Tweening_Core_DOGetter_UnityEngine_Quaternion);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>), DG_Tweening_Core_DOSetter_UnityEngine_Quaternion);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Color>), DG_Tweening_Core_DOGetter_UnityEngine_Color);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Color>), DG_Tweening_Core_DOSetter_UnityEngine_Color);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.Rect>), DG_Tweening_Core_DOGetter_UnityEngine_Rect);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.Rect>), DG_Tweening_Core_DOSetter_UnityEngine_Rect);
        dict.Add(typeof(DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>), DG_Tweening_Core_DOGetter_UnityEngine_RectOffset);
        dict.Add(typeof(DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>), DG_Tweening_Core_DOSetter_UnityEngine_RectOffset);
        // TweenCallback<float> and TweenCallback<int> are different keys from the parameterless
        // TweenCallback registered earlier.
        dict.Add(typeof(DG.Tweening.TweenCallback<float>), DG_Tweening_TweenCallback_float);
        dict.Add(typeof(DG.Tweening.EaseFunction), DG_Tweening_EaseFunction);
        dict.Add(typeof(DG.Tweening.TweenCallback<int>), DG_Tweening_TweenCallback_int);
        dict.Add(typeof(NetClient2.OnRevMsg), NetClient2_OnRevMsg);
        dict.Add(typeof(FairyGUI.ListItemProvider), FairyGUI_ListItemProvider);
        dict.Add(typeof(FairyGUI.UIPackage.LoadResource), FairyGUI_UIPackage_LoadResource);
        dict.Add(typeof(LuaInterface.LuaCSFunction), LuaInterface_LuaCSFunction);
        dict.Add(typeof(Nortavik.IAP.InitializedDelegate), Nortavik_IAP_InitializedDelegate);
        dict.Add(typeof(Nortavik.IAP.InitializeFailedDelegate), Nortavik_IAP_InitializeFailedDelegate);
        dict.Add(typeof(Nortavik.IAP.PurchaseStartDelegate), Nortavik_IAP_PurchaseStartDelegate);
        dict.Add(typeof(Nortavik.IAP.ProcessPurchaseDelegate), Nortavik_IAP_ProcessPurchaseDelegate);
        dict.Add(typeof(Nortavik.IAP.PurchaseFaileddDelegate), Nortavik_IAP_PurchaseFaileddDelegate);
        // Predicate, Action and Comparison over the same setting type are three separate keys,
        // even though they share the argument type.
        dict.Add(typeof(Predicate<Nortavik.IAP.IAPProductSetting>), System_Predicate_Nortavik_IAP_IAPProductSetting);
        dict.Add(typeof(Action<Nortavik.IAP.IAPProductSetting>), System_Action_Nortavik_IAP_IAPProductSetting);
        dict.Add(typeof(Comparison<Nortavik.IAP.IAPProductSetting>), System_Comparison_Nortavik_IAP_IAPProductSetting);
        // The four MediaPlayerCtrl delegate types each get their own entry. Three take no
        // arguments and VideoError takes two.
        dict.Add(typeof(MediaPlayerCtrl.VideoReady), MediaPlayerCtrl_VideoReady);
        dict.Add(typeof(MediaPlayerCtrl.VideoEnd), MediaPlayerCtrl_VideoEnd);
        dict.Add(typeof(MediaPlayerCtrl.VideoError), MediaPlayerCtrl_VideoError);
        dict.Add(typeof(MediaPlayerCtrl.VideoFirstFrameReady), MediaPlayerCtrl_VideoFirstFrameReady);
    }

    [LuaInterface.NoToLua]
    public static Delegate CreateDelegate(Type t, LuaInterface.LuaFunction func = null)
    {
        DelegateValue fn = null;

        // A miss throws a LuaException naming the type through LuaMisc.GetTypeName. Nothing is
        // returned and no fallback is tried.
        if (!dict.TryGetValue(t, out fn))
        {
            string ss = LuaInterface.LuaMisc.GetTypeName(t);
            throw new LuaInterface.LuaException(string.Format("Delegate {0} not register", ss));
        }

        // The factory's result is typed Delegate. Its runtime type is exactly t, so callers can
        // cast it to t.
        return fn(func);
    }

    [LuaInterface.NoToLua]
    public static Delegate RemoveDelegate(Delegate obj, LuaInterface.LuaFunction func)
    {
        // The state is fetched up front because it is the object that receives the removed Lua
        // function for deferred disposal.
        LuaInterface.LuaState l = func.GetLuaState();
        // GetInvocationList gives each subscribed entry in call order. A single, non-combined
        // delegate yields a one-element array.
        Delegate[] ds = obj.GetInvocationList();

        for (int i = 0; i < ds.Length; i++)
        {
            // Only entries created by the factories in this class have a LuaDelegate wrapper as
            // their Target. Plain C# methods and the do-nothing lambdas that factories return for
            // a null function are skipped.
            LuaInterface.LuaDelegate ld = ds[i].Target as LuaInterface.LuaDelegate;

            // A wrapper matches when its stored function compares equal to func. If the same Lua
            // function was subscribed twice, the break means only the first match in invocation
            // order is removed on this call.
            if (ld != null && ld.func == func)
            {
                // Delegate.Remove returns a new delegate rather than changing obj. It returns null
                // when the removed entry was the only one, so callers must be ready for a null
                // result.
                obj = Delegate.Remove(obj, ds[i]);
                // The matched wrapper's function goes to the state's DelayDispose, so it is not
                // disposed immediately inside this loop.
                l.DelayDispose(ld.func);
                break;
            }
        }

        // When no entry matched, obj comes back unchanged and nothing is disposed.
        return obj;
    }

    /// <summary>
    /// Every factory below follows this shape. A null func gives an empty delegate of the
    /// registered type. A non-null func gives a new wrapper object, and a delegate bound to the
    /// wrapper's Call method.
    /// </summary>
    public static Delegate System_Action(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            // Returning an empty lambda instead of null means the caller always receives a
            // delegate it can invoke or combine.
            System.Action a = () => {  };
            return a;
        }

        // The wrapper becomes the Target of the delegate built on the next line. RemoveDelegate
        // relies on this when it casts Target back to LuaDelegate.
        System_Action_Event ad = new System_Action_Event(func);
        System.Action fn = new System.Action(ad.Call);
        return fn;
    }

    /// <summary>
    /// Each wrapper keeps the Lua function in the func field it inherits from LuaDelegate. One
    /// wrapper is created for each delegate produced, so two delegates made from the same function
    /// have distinct Targets.
    /// </summary>
    private class System_Action_Event : LuaInterface.LuaDelegate
    {
        public System_Action_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// With no arguments to pass and no result to read, the wrapper uses the single func.Call
        /// instead of the begin, push, call and end sequence used by wrappers that take parameters.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces a UnityAction. Its body matches the System.Action factory, but it must construct
    /// this distinct delegate type.
    /// </summary>
    public static Delegate UnityEngine_Events_UnityAction(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            UnityEngine.Events.UnityAction a = () => {  };
            return a;
        }

        UnityEngine_Events_UnityAction_Event ad = new UnityEngine_Events_UnityAction_Event(func);
        UnityEngine.Events.UnityAction fn = new UnityEngine.Events.UnityAction(ad.Call);
        return fn;
    }

    private class UnityEngine_Events_UnityAction_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Events_UnityAction_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Parameterless forwarder: it runs the Lua function and discards anything it returns.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces a parameterless FairyGUI.EventCallback0. The null case yields an empty callback.
    /// </summary>
    public static Delegate FairyGUI_EventCallback0(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.EventCallback0 a = () => {  };
            return a;
        }

        FairyGUI_EventCallback0_Event ad = new FairyGUI_EventCallback0_Event(func);
        FairyGUI.EventCallback0 fn = new FairyGUI.EventCallback0(ad.Call);
        return fn;
    }

    private class FairyGUI_EventCallback0_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_EventCallback0_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Forwards with no arguments and ignores any Lua result.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces a parameterless DOTween TweenCallback. The null case yields an empty callback.
    /// </summary>
    public static Delegate DG_Tweening_TweenCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.TweenCallback a = () => {  };
            return a;
        }

        DG_Tweening_TweenCallback_Event ad = new DG_Tweening_TweenCallback_Event(func);
        DG.Tweening.TweenCallback fn = new DG.Tweening.TweenCallback(ad.Call);
        return fn;
    }

    private class DG_Tweening_TweenCallback_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_TweenCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Runs the Lua function with no arguments.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces a TimerCallback taking one object argument. The empty version accepts the argument
    /// and ignores it.
    /// </summary>
    public static Delegate FairyGUI_TimerCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.TimerCallback a = (object param0) => {  };
            return a;
        }

        FairyGUI_TimerCallback_Event ad = new FairyGUI_TimerCallback_Event(func);
        FairyGUI.TimerCallback fn = new FairyGUI.TimerCallback(ad.Call);
        return fn;
    }

    private class FairyGUI_TimerCallback_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_TimerCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// This is the pattern used by every wrapper that has arguments or a result. BeginPCall
        /// opens the call, each argument is pushed in declaration order, PCall runs the function,
        /// and EndPCall closes the call. Here the single object argument becomes the Lua function's
        /// first parameter.
        /// </summary>
        public void Call(object param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces an EventCallback1, which receives an EventContext. The null case yields a callback
    /// that ignores it.
    /// </summary>
    public static Delegate FairyGUI_EventCallback1(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.EventCallback1 a = (FairyGUI.EventContext param0) => {  };
            return a;
        }

        FairyGUI_EventCallback1_Event ad = new FairyGUI_EventCallback1_Event(func);
        FairyGUI.EventCallback1 fn = new FairyGUI.EventCallback1(ad.Call);
        return fn;
    }

    private class FairyGUI_EventCallback1_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_EventCallback1_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The EventContext is passed with PushObject, while primitive and string arguments
        /// elsewhere use Push.
        /// </summary>
        public void Call(FairyGUI.EventContext param0)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a ListItemRenderer taking an int and a GObject. The null case yields a renderer
    /// that does nothing.
    /// </summary>
    public static Delegate FairyGUI_ListItemRenderer(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.ListItemRenderer a = (int param0, FairyGUI.GObject param1) => {  };
            return a;
        }

        FairyGUI_ListItemRenderer_Event ad = new FairyGUI_ListItemRenderer_Event(func);
        FairyGUI.ListItemRenderer fn = new FairyGUI.ListItemRenderer(ad.Call);
        return fn;
    }

    private class FairyGUI_ListItemRenderer_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_ListItemRenderer_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Arguments are pushed int first, then GObject, so the Lua function receives them in that
        /// order. For example, a call with 3 and some object arrives in Lua as (3, object).
        /// </summary>
        public void Call(int param0, FairyGUI.GObject param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PushObject(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a parameterless PlayCompleteCallback. The null case yields an empty callback.
    /// </summary>
    public static Delegate FairyGUI_PlayCompleteCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.PlayCompleteCallback a = () => {  };
            return a;
        }

        FairyGUI_PlayCompleteCallback_Event ad = new FairyGUI_PlayCompleteCallback_Event(func);
        FairyGUI.PlayCompleteCallback fn = new FairyGUI.PlayCompleteCallback(ad.Call);
        return fn;
    }

    private class FairyGUI_PlayCompleteCallback_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_PlayCompleteCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Runs the Lua function with no arguments and no result read.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces a parameterless TransitionHook. The null case yields an empty hook.
    /// </summary>
    public static Delegate FairyGUI_TransitionHook(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.TransitionHook a = () => {  };
            return a;
        }

        FairyGUI_TransitionHook_Event ad = new FairyGUI_TransitionHook_Event(func);
        FairyGUI.TransitionHook fn = new FairyGUI.TransitionHook(ad.Call);
        return fn;
    }

    private class FairyGUI_TransitionHook_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_TransitionHook_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Runs the Lua function with no arguments.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces GObjectPool.InitCallbackDelegate, which takes one GObject.
    /// </summary>
    public static Delegate FairyGUI_GObjectPool_InitCallbackDelegate(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.GObjectPool.InitCallbackDelegate a = (FairyGUI.GObject param0) => {  };
            return a;
        }

        FairyGUI_GObjectPool_InitCallbackDelegate_Event ad = new FairyGUI_GObjectPool_InitCallbackDelegate_Event(func);
        FairyGUI.GObjectPool.InitCallbackDelegate fn = new FairyGUI.GObjectPool.InitCallbackDelegate(ad.Call);
        return fn;
    }

    private class FairyGUI_GObjectPool_InitCallbackDelegate_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_GObjectPool_InitCallbackDelegate_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The GObject is passed with PushObject as the only argument.
        /// </summary>
        public void Call(FairyGUI.GObject param0)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces Application.LogCallback with two strings and a LogType. The null case ignores all
    /// three.
    /// </summary>
    public static Delegate UnityEngine_Application_LogCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            UnityEngine.Application.LogCallback a = (string param0, string param1, UnityEngine.LogType param2) => {  };
            return a;
        }

        UnityEngine_Application_LogCallback_Event ad = new UnityEngine_Application_LogCallback_Event(func);
        UnityEngine.Application.LogCallback fn = new UnityEngine.Application.LogCallback(ad.Call);
        return fn;
    }

    private class UnityEngine_Application_LogCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Application_LogCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Three pushes in declaration order: the two strings, then the LogType enum value, which
        /// goes through Push rather than PushObject.
        /// </summary>
        public void Call(string param0, string param1, UnityEngine.LogType param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces Application.AdvertisingIdentifierCallback with a string, a bool and a string.
    /// </summary>
    public static Delegate UnityEngine_Application_AdvertisingIdentifierCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            UnityEngine.Application.AdvertisingIdentifierCallback a = (string param0, bool param1, string param2) => {  };
            return a;
        }

        UnityEngine_Application_AdvertisingIdentifierCallback_Event ad = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func);
        UnityEngine.Application.AdvertisingIdentifierCallback fn = new UnityEngine.Application.AdvertisingIdentifierCallback(ad.Call);
        return fn;
    }

    private class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes string, bool, string in that order, so Lua sees them as its first, second and
        /// third parameters.
        /// </summary>
        public void Call(string param0, bool param1, string param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces Camera.CameraCallback, which takes one Camera.
    /// </summary>
    public static Delegate UnityEngine_Camera_CameraCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            UnityEngine.Camera.CameraCallback a = (UnityEngine.Camera param0) => {  };
            return a;
        }

        UnityEngine_Camera_CameraCallback_Event ad = new UnityEngine_Camera_CameraCallback_Event(func);
        UnityEngine.Camera.CameraCallback fn = new UnityEngine.Camera.CameraCallback(ad.Call);
        return fn;
    }

    private class UnityEngine_Camera_CameraCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_Camera_CameraCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The Camera is passed with Push, not PushObject.
        /// </summary>
        public void Call(UnityEngine.Camera param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces AudioClip.PCMReaderCallback, which takes a float array.
    /// </summary>
    public static Delegate UnityEngine_AudioClip_PCMReaderCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            UnityEngine.AudioClip.PCMReaderCallback a = (float[] param0) => {  };
            return a;
        }

        UnityEngine_AudioClip_PCMReaderCallback_Event ad = new UnityEngine_AudioClip_PCMReaderCallback_Event(func);
        UnityEngine.AudioClip.PCMReaderCallback fn = new UnityEngine.AudioClip.PCMReaderCallback(ad.Call);
        return fn;
    }

    private class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The float array is passed as the only argument, and no result is read back.
        /// </summary>
        public void Call(float[] param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces AudioClip.PCMSetPositionCallback, which takes one int.
    /// </summary>
    public static Delegate UnityEngine_AudioClip_PCMSetPositionCallback(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            UnityEngine.AudioClip.PCMSetPositionCallback a = (int param0) => {  };
            return a;
        }

        UnityEngine_AudioClip_PCMSetPositionCallback_Event ad = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func);
        UnityEngine.AudioClip.PCMSetPositionCallback fn = new UnityEngine.AudioClip.PCMSetPositionCallback(ad.Call);
        return fn;
    }

    private class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the int as the single Lua argument.
        /// </summary>
        public void Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces RectTransform.ReapplyDrivenProperties, which takes one RectTransform.
    /// </summary>
    public static Delegate UnityEngine_RectTransform_ReapplyDrivenProperties(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            UnityEngine.RectTransform.ReapplyDrivenProperties a = (UnityEngine.RectTransform param0) => {  };
            return a;
        }

        UnityEngine_RectTransform_ReapplyDrivenProperties_Event ad = new UnityEngine_RectTransform_ReapplyDrivenProperties_Event(func);
        UnityEngine.RectTransform.ReapplyDrivenProperties fn = new UnityEngine.RectTransform.ReapplyDrivenProperties(ad.Call);
        return fn;
    }

    private class UnityEngine_RectTransform_ReapplyDrivenProperties_Event : LuaInterface.LuaDelegate
    {
        public UnityEngine_RectTransform_ReapplyDrivenProperties_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The RectTransform is passed with Push as the only argument.
        /// </summary>
        public void Call(UnityEngine.RectTransform param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces Action&lt;NotiData&gt;. The null case ignores the argument.
    /// </summary>
    public static Delegate System_Action_NotiData(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            System.Action<NotiData> a = (NotiData param0) => {  };
            return a;
        }

        System_Action_NotiData_Event ad = new System_Action_NotiData_Event(func);
        System.Action<NotiData> fn = new System.Action<NotiData>(ad.Call);
        return fn;
    }

    private class System_Action_NotiData_Event : LuaInterface.LuaDelegate
    {
        public System_Action_NotiData_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The NotiData argument is passed with PushObject.
        /// </summary>
        public void Call(NotiData param0)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a float getter. The null case always returns 0.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_float(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<float> a = () => { return 0; };
            return a;
        }

        DG_Tweening_Core_DOGetter_float_Event ad = new DG_Tweening_Core_DOGetter_float_Event(func);
        DG.Tweening.Core.DOGetter<float> fn = new DG.Tweening.Core.DOGetter<float>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_float_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_float_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Getters push nothing. The result is read after PCall and before EndPCall, because
        /// EndPCall closes the call whose result is being read. Reordering these two lines would
        /// read after the call is closed. CheckNumber's value is then narrowed to float.
        /// </summary>
        public float Call()
        {
            func.BeginPCall();
            func.PCall();
            float ret = (float)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a float setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_float(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<float> a = (float param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_float_Event ad = new DG_Tweening_Core_DOSetter_float_Event(func);
        DG.Tweening.Core.DOSetter<float> fn = new DG.Tweening.Core.DOSetter<float>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_float_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_float_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the new value as the only argument.
        /// </summary>
        public void Call(float param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces an int getter. The null case always returns 0.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_int(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<int> a = () => { return 0; };
            return a;
        }

        DG_Tweening_Core_DOGetter_int_Event ad = new DG_Tweening_Core_DOGetter_int_Event(func);
        DG.Tweening.Core.DOGetter<int> fn = new DG.Tweening.Core.DOGetter<int>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_int_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_int_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public int Call()
        {
            func.BeginPCall();
            func.PCall();
            // The cast drops any fraction toward zero. A Lua result of 2.9 becomes 2, and -2.9
            // becomes -2.
            int ret = (int)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces an int setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_int(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<int> a = (int param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_int_Event ad = new DG_Tweening_Core_DOSetter_int_Event(func);
        DG.Tweening.Core.DOSetter<int> fn = new DG.Tweening.Core.DOSetter<int>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_int_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_int_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the int value for the Lua function to store.
        /// </summary>
        public void Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a uint getter. The null case always returns 0.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_uint(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<uint> a = () => { return 0; };
            return a;
        }

        DG_Tweening_Core_DOGetter_uint_Event ad = new DG_Tweening_Core_DOGetter_uint_Event(func);
        DG.Tweening.Core.DOGetter<uint> fn = new DG.Tweening.Core.DOGetter<uint>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_uint_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_uint_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public uint Call()
        {
            func.BeginPCall();
            func.PCall();
            // For a non-negative Lua result the cast drops the fraction, so 7.6 becomes 7.
            uint ret = (uint)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a uint setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_uint(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<uint> a = (uint param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_uint_Event ad = new DG_Tweening_Core_DOSetter_uint_Event(func);
        DG.Tweening.Core.DOSetter<uint> fn = new DG.Tweening.Core.DOSetter<uint>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_uint_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_uint_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the uint value as the single argument.
        /// </summary>
        public void Call(uint param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a long getter. The null case always returns 0.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_long(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<long> a = () => { return 0; };
            return a;
        }

        DG_Tweening_Core_DOGetter_long_Event ad = new DG_Tweening_Core_DOGetter_long_Event(func);
        DG.Tweening.Core.DOGetter<long> fn = new DG.Tweening.Core.DOGetter<long>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_long_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_long_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public long Call()
        {
            func.BeginPCall();
            func.PCall();
            // The cast to long drops any fraction. A result of 10.99 becomes 10.
            long ret = (long)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a long setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_long(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<long> a = (long param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_long_Event ad = new DG_Tweening_Core_DOSetter_long_Event(func);
        DG.Tweening.Core.DOSetter<long> fn = new DG.Tweening.Core.DOSetter<long>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_long_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_long_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the long value as the single argument.
        /// </summary>
        public void Call(long param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a ulong getter. The null case always returns 0.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_ulong(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<ulong> a = () => { return 0; };
            return a;
        }

        DG_Tweening_Core_DOGetter_ulong_Event ad = new DG_Tweening_Core_DOGetter_ulong_Event(func);
        DG.Tweening.Core.DOGetter<ulong> fn = new DG.Tweening.Core.DOGetter<ulong>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_ulong_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_ulong_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public ulong Call()
        {
            func.BeginPCall();
            func.PCall();
            // For a non-negative Lua result the cast drops the fraction, as in the uint getter.
            ulong ret = (ulong)func.CheckNumber();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a ulong setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_ulong(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<ulong> a = (ulong param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_ulong_Event ad = new DG_Tweening_Core_DOSetter_ulong_Event(func);
        DG.Tweening.Core.DOSetter<ulong> fn = new DG.Tweening.Core.DOSetter<ulong>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_ulong_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_ulong_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the ulong value as the single argument.
        /// </summary>
        public void Call(ulong param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a string getter. The null case returns null rather than an empty string.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_string(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<string> a = () => { return null; };
            return a;
        }

        DG_Tweening_Core_DOGetter_string_Event ad = new DG_Tweening_Core_DOGetter_string_Event(func);
        DG.Tweening.Core.DOGetter<string> fn = new DG.Tweening.Core.DOGetter<string>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_string_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_string_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public string Call()
        {
            func.BeginPCall();
            func.PCall();
            // Reads the Lua result as a string while the call is still open.
            string ret = func.CheckString();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a string setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_string(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<string> a = (string param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_string_Event ad = new DG_Tweening_Core_DOSetter_string_Event(func);
        DG.Tweening.Core.DOSetter<string> fn = new DG.Tweening.Core.DOSetter<string>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_string_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_string_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the string as the single argument.
        /// </summary>
        public void Call(string param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Vector2 getter. The null case returns default(Vector2), which is (0, 0).
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector2(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Vector2> a = () => { return default(UnityEngine.Vector2); };
            return a;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event ad = new DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.Vector2> fn = new DG.Tweening.Core.DOGetter<UnityEngine.Vector2>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector2_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public UnityEngine.Vector2 Call()
        {
            func.BeginPCall();
            func.PCall();
            // CheckVector2 converts the Lua result to a Vector2 before the call is closed.
            UnityEngine.Vector2 ret = func.CheckVector2();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a Vector2 setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector2(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Vector2> a = (UnityEngine.Vector2 param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event ad = new DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.Vector2> fn = new DG.Tweening.Core.DOSetter<UnityEngine.Vector2>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector2_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the Vector2 through its Push overload.
        /// </summary>
        public void Call(UnityEngine.Vector2 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Vector3 getter. The null case returns the zero vector (0, 0, 0).
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector3(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Vector3> a = () => { return default(UnityEngine.Vector3); };
            return a;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event ad = new DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.Vector3> fn = new DG.Tweening.Core.DOGetter<UnityEngine.Vector3>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public UnityEngine.Vector3 Call()
        {
            func.BeginPCall();
            func.PCall();
            // CheckVector3 converts the Lua result to a Vector3 before EndPCall.
            UnityEngine.Vector3 ret = func.CheckVector3();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a Vector3 setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector3(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Vector3> a = (UnityEngine.Vector3 param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event ad = new DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.Vector3> fn = new DG.Tweening.Core.DOSetter<UnityEngine.Vector3>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector3_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the Vector3 as the single argument.
        /// </summary>
        public void Call(UnityEngine.Vector3 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Vector4 getter. The null case returns (0, 0, 0, 0).
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Vector4(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Vector4> a = () => { return default(UnityEngine.Vector4); };
            return a;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event ad = new DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.Vector4> fn = new DG.Tweening.Core.DOGetter<UnityEngine.Vector4>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Vector4_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public UnityEngine.Vector4 Call()
        {
            func.BeginPCall();
            func.PCall();
            // CheckVector4 converts the Lua result before the call is closed.
            UnityEngine.Vector4 ret = func.CheckVector4();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a Vector4 setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Vector4(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Vector4> a = (UnityEngine.Vector4 param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event ad = new DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.Vector4> fn = new DG.Tweening.Core.DOSetter<UnityEngine.Vector4>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Vector4_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the Vector4 as the single argument.
        /// </summary>
        public void Call(UnityEngine.Vector4 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Quaternion getter. The null case returns default(Quaternion), whose components
    /// are all zero. That is not the identity rotation, which is (0, 0, 0, 1).
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> a = () => { return default(UnityEngine.Quaternion); };
            return a;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event ad = new DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> fn = new DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public UnityEngine.Quaternion Call()
        {
            func.BeginPCall();
            func.PCall();
            // CheckQuaternion converts the Lua result before EndPCall.
            UnityEngine.Quaternion ret = func.CheckQuaternion();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a Quaternion setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> a = (UnityEngine.Quaternion param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event ad = new DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> fn = new DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Quaternion_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the Quaternion as the single argument.
        /// </summary>
        public void Call(UnityEngine.Quaternion param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Color getter. The null case returns default(Color), which is (0, 0, 0, 0): black
    /// with zero alpha.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Color(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Color> a = () => { return default(UnityEngine.Color); };
            return a;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_Color_Event ad = new DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.Color> fn = new DG.Tweening.Core.DOGetter<UnityEngine.Color>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_UnityEngine_Color_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Color_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public UnityEngine.Color Call()
        {
            func.BeginPCall();
            func.PCall();
            // CheckColor converts the Lua result before the call is closed.
            UnityEngine.Color ret = func.CheckColor();
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a Color setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Color(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Color> a = (UnityEngine.Color param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_Color_Event ad = new DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.Color> fn = new DG.Tweening.Core.DOSetter<UnityEngine.Color>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_UnityEngine_Color_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Color_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the Color as the single argument.
        /// </summary>
        public void Call(UnityEngine.Color param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Rect getter. The null case returns default(Rect), with zero position and size.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_Rect(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.Rect> a = () => { return default(UnityEngine.Rect); };
            return a;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event ad = new DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.Rect> fn = new DG.Tweening.Core.DOGetter<UnityEngine.Rect>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_Rect_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public UnityEngine.Rect Call()
        {
            func.BeginPCall();
            func.PCall();
            // Unlike the vector types, Rect is read through the general CheckObject with
            // typeof(Rect), then unboxed back to the struct.
            UnityEngine.Rect ret = (UnityEngine.Rect)func.CheckObject(typeof(UnityEngine.Rect));
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a Rect setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_Rect(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.Rect> a = (UnityEngine.Rect param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event ad = new DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.Rect> fn = new DG.Tweening.Core.DOSetter<UnityEngine.Rect>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_Rect_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public void Call(UnityEngine.Rect param0)
        {
            func.BeginPCall();
            // Rect is pushed with PushValue, whereas the vector, quaternion and color setters use
            // Push.
            func.PushValue(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a RectOffset getter. RectOffset is a class, so the null case returns null rather
    /// than a zeroed value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> a = () => { return null; };
            return a;
        }

        DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event ad = new DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(func);
        DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> fn = new DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOGetter_UnityEngine_RectOffset_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public UnityEngine.RectOffset Call()
        {
            func.BeginPCall();
            func.PCall();
            // Reads the result through CheckObject with typeof(RectOffset) and casts it to
            // RectOffset.
            UnityEngine.RectOffset ret = (UnityEngine.RectOffset)func.CheckObject(typeof(UnityEngine.RectOffset));
            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a RectOffset setter. The null case discards the value.
    /// </summary>
    public static Delegate DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> a = (UnityEngine.RectOffset param0) => {  };
            return a;
        }

        DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event ad = new DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(func);
        DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> fn = new DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>(ad.Call);
        return fn;
    }

    private class DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_Core_DOSetter_UnityEngine_RectOffset_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public void Call(UnityEngine.RectOffset param0)
        {
            func.BeginPCall();
            // Being a class instance, the RectOffset is passed with PushObject.
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces TweenCallback&lt;float&gt;. The null case ignores the float.
    /// </summary>
    public static Delegate DG_Tweening_TweenCallback_float(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.TweenCallback<float> a = (float param0) => {  };
            return a;
        }

        DG_Tweening_TweenCallback_float_Event ad = new DG_Tweening_TweenCallback_float_Event(func);
        DG.Tweening.TweenCallback<float> fn = new DG.Tweening.TweenCallback<float>(ad.Call);
        return fn;
    }

    private class DG_Tweening_TweenCallback_float_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_TweenCallback_float_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the float as the single argument.
        /// </summary>
        public void Call(float param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces an EaseFunction that takes four floats and returns a float. The null case returns 0
    /// whatever the inputs, for example 0 for (0.5, 1, 0, 0).
    /// </summary>
    public static Delegate DG_Tweening_EaseFunction(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.EaseFunction a = (float param0, float param1, float param2, float param3) => { return 0; };
            return a;
        }

        DG_Tweening_EaseFunction_Event ad = new DG_Tweening_EaseFunction_Event(func);
        DG.Tweening.EaseFunction fn = new DG.Tweening.EaseFunction(ad.Call);
        return fn;
    }

    private class DG_Tweening_EaseFunction_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_EaseFunction_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The four floats are pushed in declaration order. One float result is read before
        /// EndPCall, the same way as the float getter.
        /// </summary>
        public float Call(float param0, float param1, float param2, float param3)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.Push(param3);
            func.PCall();
            float ret = (float)func.CheckNumber();

            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces TweenCallback&lt;int&gt;. The null case ignores the int.
    /// </summary>
    public static Delegate DG_Tweening_TweenCallback_int(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            DG.Tweening.TweenCallback<int> a = (int param0) => {  };
            return a;
        }

        DG_Tweening_TweenCallback_int_Event ad = new DG_Tweening_TweenCallback_int_Event(func);
        DG.Tweening.TweenCallback<int> fn = new DG.Tweening.TweenCallback<int>(ad.Call);
        return fn;
    }

    private class DG_Tweening_TweenCallback_int_Event : LuaInterface.LuaDelegate
    {
        public DG_Tweening_TweenCallback_int_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the int as the single argument.
        /// </summary>
        public void Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces NetClient2.OnRevMsg, which takes a byte array. The null case ignores it.
    /// </summary>
    public static Delegate NetClient2_OnRevMsg(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            NetClient2.OnRevMsg a = (byte[] param0) => {  };
            return a;
        }

        NetClient2_OnRevMsg_Event ad = new NetClient2_OnRevMsg_Event(func);
        NetClient2.OnRevMsg fn = new NetClient2.OnRevMsg(ad.Call);
        return fn;
    }

    private class NetClient2_OnRevMsg_Event : LuaInterface.LuaDelegate
    {
        public NetClient2_OnRevMsg_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The byte array is pushed as the only argument, and no result is read.
        /// </summary>
        public void Call(byte[] param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a ListItemProvider that maps an int to a string. The null case returns null for
    /// every input.
    /// </summary>
    public static Delegate FairyGUI_ListItemProvider(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.ListItemProvider a = (int param0) => { return null; };
            return a;
        }

        FairyGUI_ListItemProvider_Event ad = new FairyGUI_ListItemProvider_Event(func);
        FairyGUI.ListItemProvider fn = new FairyGUI.ListItemProvider(ad.Call);
        return fn;
    }

    private class FairyGUI_ListItemProvider_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_ListItemProvider_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the int, runs the Lua function, and reads its result as a string before closing
        /// the call.
        /// </summary>
        public string Call(int param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            string ret = func.CheckString();

            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces UIPackage.LoadResource, taking two strings and a Type and returning a
    /// UnityEngine.Object. The null case returns null for every request.
    /// </summary>
    public static Delegate FairyGUI_UIPackage_LoadResource(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            FairyGUI.UIPackage.LoadResource a = (string param0, string param1, Type param2) => { return null; };
            return a;
        }

        FairyGUI_UIPackage_LoadResource_Event ad = new FairyGUI_UIPackage_LoadResource_Event(func);
        FairyGUI.UIPackage.LoadResource fn = new FairyGUI.UIPackage.LoadResource(ad.Call);
        return fn;
    }

    private class FairyGUI_UIPackage_LoadResource_Event : LuaInterface.LuaDelegate
    {
        public FairyGUI_UIPackage_LoadResource_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the two strings, then the Type, in declaration order.
        /// </summary>
        public UnityEngine.Object Call(string param0, string param1, Type param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            // The result is read with CheckObject against typeof(UnityEngine.Object), then cast to
            // that type, before EndPCall.
            UnityEngine.Object ret = (UnityEngine.Object)func.CheckObject(typeof(UnityEngine.Object));

            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces a LuaCSFunction that takes an IntPtr and returns an int. The null case returns 0
    /// without using the pointer.
    /// </summary>
    public static Delegate LuaInterface_LuaCSFunction(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            LuaInterface.LuaCSFunction a = (IntPtr param0) => { return 0; };
            return a;
        }

        LuaInterface_LuaCSFunction_Event ad = new LuaInterface_LuaCSFunction_Event(func);
        LuaInterface.LuaCSFunction fn = new LuaInterface.LuaCSFunction(ad.Call);
        return fn;
    }

    private class LuaInterface_LuaCSFunction_Event : LuaInterface.LuaDelegate
    {
        public LuaInterface_LuaCSFunction_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The IntPtr is pushed to Lua as the only argument. The numeric result is read back before
        /// the call is closed.
        /// </summary>
        public int Call(IntPtr param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            // The cast drops any fraction, so a result of 1.7 yields 1.
            int ret = (int)func.CheckNumber();

            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces the IAP InitializedDelegate, which receives a dictionary from string to IAPProduct.
    /// </summary>
    public static Delegate Nortavik_IAP_InitializedDelegate(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Nortavik.IAP.InitializedDelegate a = (System.Collections.Generic.Dictionary<string,Nortavik.IAP.IAPProduct> param0) => {  };
            return a;
        }

        Nortavik_IAP_InitializedDelegate_Event ad = new Nortavik_IAP_InitializedDelegate_Event(func);
        Nortavik.IAP.InitializedDelegate fn = new Nortavik.IAP.InitializedDelegate(ad.Call);
        return fn;
    }

    private class Nortavik_IAP_InitializedDelegate_Event : LuaInterface.LuaDelegate
    {
        public Nortavik_IAP_InitializedDelegate_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The whole dictionary is passed as one object with PushObject.
        /// </summary>
        public void Call(System.Collections.Generic.Dictionary<string,Nortavik.IAP.IAPProduct> param0)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces the IAP InitializeFailedDelegate, which takes one string.
    /// </summary>
    public static Delegate Nortavik_IAP_InitializeFailedDelegate(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Nortavik.IAP.InitializeFailedDelegate a = (string param0) => {  };
            return a;
        }

        Nortavik_IAP_InitializeFailedDelegate_Event ad = new Nortavik_IAP_InitializeFailedDelegate_Event(func);
        Nortavik.IAP.InitializeFailedDelegate fn = new Nortavik.IAP.InitializeFailedDelegate(ad.Call);
        return fn;
    }

    private class Nortavik_IAP_InitializeFailedDelegate_Event : LuaInterface.LuaDelegate
    {
        public Nortavik_IAP_InitializeFailedDelegate_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Pushes the string as the single argument.
        /// </summary>
        public void Call(string param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces the IAP PurchaseStartDelegate, which takes one IAPProduct.
    /// </summary>
    public static Delegate Nortavik_IAP_PurchaseStartDelegate(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Nortavik.IAP.PurchaseStartDelegate a = (Nortavik.IAP.IAPProduct param0) => {  };
            return a;
        }

        Nortavik_IAP_PurchaseStartDelegate_Event ad = new Nortavik_IAP_PurchaseStartDelegate_Event(func);
        Nortavik.IAP.PurchaseStartDelegate fn = new Nortavik.IAP.PurchaseStartDelegate(ad.Call);
        return fn;
    }

    private class Nortavik_IAP_PurchaseStartDelegate_Event : LuaInterface.LuaDelegate
    {
        public Nortavik_IAP_PurchaseStartDelegate_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The product is passed with PushObject.
        /// </summary>
        public void Call(Nortavik.IAP.IAPProduct param0)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces the IAP ProcessPurchaseDelegate, taking a product and two strings.
    /// </summary>
    public static Delegate Nortavik_IAP_ProcessPurchaseDelegate(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Nortavik.IAP.ProcessPurchaseDelegate a = (Nortavik.IAP.IAPProduct param0, string param1, string param2) => {  };
            return a;
        }

        Nortavik_IAP_ProcessPurchaseDelegate_Event ad = new Nortavik_IAP_ProcessPurchaseDelegate_Event(func);
        Nortavik.IAP.ProcessPurchaseDelegate fn = new Nortavik.IAP.ProcessPurchaseDelegate(ad.Call);
        return fn;
    }

    private class Nortavik_IAP_ProcessPurchaseDelegate_Event : LuaInterface.LuaDelegate
    {
        public Nortavik_IAP_ProcessPurchaseDelegate_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The product goes first with PushObject, then the two strings with Push, so Lua receives
        /// them as (product, string, string).
        /// </summary>
        public void Call(Nortavik.IAP.IAPProduct param0, string param1, string param2)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces the IAP PurchaseFaileddDelegate, taking a product and a string.
    /// </summary>
    public static Delegate Nortavik_IAP_PurchaseFaileddDelegate(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Nortavik.IAP.PurchaseFaileddDelegate a = (Nortavik.IAP.IAPProduct param0, string param1) => {  };
            return a;
        }

        Nortavik_IAP_PurchaseFaileddDelegate_Event ad = new Nortavik_IAP_PurchaseFaileddDelegate_Event(func);
        Nortavik.IAP.PurchaseFaileddDelegate fn = new Nortavik.IAP.PurchaseFaileddDelegate(ad.Call);
        return fn;
    }

    private class Nortavik_IAP_PurchaseFaileddDelegate_Event : LuaInterface.LuaDelegate
    {
        public Nortavik_IAP_PurchaseFaileddDelegate_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The product is pushed first, then the string.
        /// </summary>
        public void Call(Nortavik.IAP.IAPProduct param0, string param1)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Predicate over IAPProductSetting. The null case returns false for every item, so
    /// a search such as List.Find using it finds nothing and yields the default value.
    /// </summary>
    public static Delegate System_Predicate_Nortavik_IAP_IAPProductSetting(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Predicate<Nortavik.IAP.IAPProductSetting> a = (Nortavik.IAP.IAPProductSetting param0) => { return false; };
            return a;
        }

        System_Predicate_Nortavik_IAP_IAPProductSetting_Event ad = new System_Predicate_Nortavik_IAP_IAPProductSetting_Event(func);
        Predicate<Nortavik.IAP.IAPProductSetting> fn = new Predicate<Nortavik.IAP.IAPProductSetting>(ad.Call);
        return fn;
    }

    private class System_Predicate_Nortavik_IAP_IAPProductSetting_Event : LuaInterface.LuaDelegate
    {
        public System_Predicate_Nortavik_IAP_IAPProductSetting_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        public bool Call(Nortavik.IAP.IAPProductSetting param0)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            // Reads the Lua result as a boolean before EndPCall.
            bool ret = func.CheckBoolean();

            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces Action&lt;IAPProductSetting&gt;. The null case ignores the item.
    /// </summary>
    public static Delegate System_Action_Nortavik_IAP_IAPProductSetting(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Action<Nortavik.IAP.IAPProductSetting> a = (Nortavik.IAP.IAPProductSetting param0) => {  };
            return a;
        }

        System_Action_Nortavik_IAP_IAPProductSetting_Event ad = new System_Action_Nortavik_IAP_IAPProductSetting_Event(func);
        Action<Nortavik.IAP.IAPProductSetting> fn = new Action<Nortavik.IAP.IAPProductSetting>(ad.Call);
        return fn;
    }

    private class System_Action_Nortavik_IAP_IAPProductSetting_Event : LuaInterface.LuaDelegate
    {
        public System_Action_Nortavik_IAP_IAPProductSetting_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// The setting is passed with PushObject as the only argument.
        /// </summary>
        public void Call(Nortavik.IAP.IAPProductSetting param0)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces a Comparison over IAPProductSetting. The null case returns 0, treating every pair
    /// as equal.
    /// </summary>
    public static Delegate System_Comparison_Nortavik_IAP_IAPProductSetting(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            Comparison<Nortavik.IAP.IAPProductSetting> a = (Nortavik.IAP.IAPProductSetting param0, Nortavik.IAP.IAPProductSetting param1) => { return 0; };
            return a;
        }

        System_Comparison_Nortavik_IAP_IAPProductSetting_Event ad = new System_Comparison_Nortavik_IAP_IAPProductSetting_Event(func);
        Comparison<Nortavik.IAP.IAPProductSetting> fn = new Comparison<Nortavik.IAP.IAPProductSetting>(ad.Call);
        return fn;
    }

    private class System_Comparison_Nortavik_IAP_IAPProductSetting_Event : LuaInterface.LuaDelegate
    {
        public System_Comparison_Nortavik_IAP_IAPProductSetting_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Both settings are pushed, first then second. The Lua function should return a negative,
        /// zero or positive number, as for any Comparison.
        /// </summary>
        public int Call(Nortavik.IAP.IAPProductSetting param0, Nortavik.IAP.IAPProductSetting param1)
        {
            func.BeginPCall();
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();
            // The cast drops fractions toward zero. A Lua result of -0.5 becomes 0, which the
            // caller reads as "equal", so only whole-number results keep their sign.
            int ret = (int)func.CheckNumber();

            func.EndPCall();
            return ret;
        }
    }

    /// <summary>
    /// Produces MediaPlayerCtrl.VideoReady, which takes no arguments. The null case yields an empty
    /// callback.
    /// </summary>
    public static Delegate MediaPlayerCtrl_VideoReady(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            MediaPlayerCtrl.VideoReady a = () => {  };
            return a;
        }

        MediaPlayerCtrl_VideoReady_Event ad = new MediaPlayerCtrl_VideoReady_Event(func);
        MediaPlayerCtrl.VideoReady fn = new MediaPlayerCtrl.VideoReady(ad.Call);
        return fn;
    }

    private class MediaPlayerCtrl_VideoReady_Event : LuaInterface.LuaDelegate
    {
        public MediaPlayerCtrl_VideoReady_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Runs the Lua function with no arguments.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces MediaPlayerCtrl.VideoEnd, which takes no arguments.
    /// </summary>
    public static Delegate MediaPlayerCtrl_VideoEnd(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            MediaPlayerCtrl.VideoEnd a = () => {  };
            return a;
        }

        MediaPlayerCtrl_VideoEnd_Event ad = new MediaPlayerCtrl_VideoEnd_Event(func);
        MediaPlayerCtrl.VideoEnd fn = new MediaPlayerCtrl.VideoEnd(ad.Call);
        return fn;
    }

    private class MediaPlayerCtrl_VideoEnd_Event : LuaInterface.LuaDelegate
    {
        public MediaPlayerCtrl_VideoEnd_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Runs the Lua function with no arguments and ignores its result.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }

    /// <summary>
    /// Produces MediaPlayerCtrl.VideoError, which takes two MEDIAPLAYER_ERROR values. The null case
    /// ignores both.
    /// </summary>
    public static Delegate MediaPlayerCtrl_VideoError(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            MediaPlayerCtrl.VideoError a = (MediaPlayerCtrl.MEDIAPLAYER_ERROR param0, MediaPlayerCtrl.MEDIAPLAYER_ERROR param1) => {  };
            return a;
        }

        MediaPlayerCtrl_VideoError_Event ad = new MediaPlayerCtrl_VideoError_Event(func);
        MediaPlayerCtrl.VideoError fn = new MediaPlayerCtrl.VideoError(ad.Call);
        return fn;
    }

    private class MediaPlayerCtrl_VideoError_Event : LuaInterface.LuaDelegate
    {
        public MediaPlayerCtrl_VideoError_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Both enum values are passed with Push, in declaration order.
        /// </summary>
        public void Call(MediaPlayerCtrl.MEDIAPLAYER_ERROR param0, MediaPlayerCtrl.MEDIAPLAYER_ERROR param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Produces MediaPlayerCtrl.VideoFirstFrameReady, which takes no arguments.
    /// </summary>
    public static Delegate MediaPlayerCtrl_VideoFirstFrameReady(LuaInterface.LuaFunction func)
    {
        if (func == null)
        {
            MediaPlayerCtrl.VideoFirstFrameReady a = () => {  };
            return a;
        }

        MediaPlayerCtrl_VideoFirstFrameReady_Event ad = new MediaPlayerCtrl_VideoFirstFrameReady_Event(func);
        MediaPlayerCtrl.VideoFirstFrameReady fn = new MediaPlayerCtrl.VideoFirstFrameReady(ad.Call);
        return fn;
    }

    private class MediaPlayerCtrl_VideoFirstFrameReady_Event : LuaInterface.LuaDelegate
    {
        public MediaPlayerCtrl_VideoFirstFrameReady_Event(LuaInterface.LuaFunction func) : base(func)
        {
        }

        /// <summary>
        /// Runs the Lua function with no arguments.
        /// </summary>
        public void Call()
        {
            func.Call();
        }
    }
}
