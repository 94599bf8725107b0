/*
 * Drives per-frame and interval callbacks from one externally pumped update call. The update also
 * measures frame rate and compares game time with wall-clock time. The _updateFuns entries run on
 * every update. The _delayFuns entries are advanced at most once every MIN_DELAY seconds, and each
 * entry fires at most once per pass. Callbacks are matched by delegate equality, so the same
 * delegate registers once and unregisters by that same reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimerUtil
{
    public const float MIN_DELAY = 0.02f;
    /// <summary>
    /// Created lazily on first access of instance.
    /// </summary>
    private static TimerUtil __instance;
    private float _timerTime;
    private float _lastCheckTime = 0;
    private List<FuncMes> _delayFuns;
    private List<FuncMes> _updateFuns;
    private bool _initedGtime = false;
    private float _gtime = 0;
    private DateTime _lastcheckTime = DateTime.Now;

    private int _gameFPS = 0;
    private int _gameFPSCount = 0;
    private float _gameFPSEndTime = 0f;

    public TimerUtil()
    {
        _delayFuns = new List<FuncMes>();
        _updateFuns = new List<FuncMes>();
    }

    public static TimerUtil instance
    {
        get
        {
            if (__instance == null)
            {
                __instance = new TimerUtil();
            }
            return __instance;
        }
    }

    public int gameFPS
    {
        get
        {
            return _gameFPS;
        }
    }

    public void update(float t)
    {
        // The first call anchors both clocks, so time before it is not counted toward delays or
        // the 10-second check.
        if (!_initedGtime)
        {
            _lastcheckTime = DateTime.Now;
            _lastCheckTime = Time.time;
            _gtime = 0;
            _initedGtime = true;
        }
        // Counts update calls per one-second window of Time.time, so gameFPS reports the previous
        // window's count. The very first call sets it to 0.
        if(Time.time >= _gameFPSEndTime)
        {
            _gameFPS = _gameFPSCount;
            _gameFPSCount = 0;
            _gameFPSEndTime = Time.time + 1;
        }
        _gameFPSCount++;
        _gtime += Time.deltaTime;
        // After 10 seconds of accumulated deltaTime, the code checks real time. If under 8
        // wall-clock seconds have passed, the game clock ran more than 1.25 times too fast and the
        // application quits.
        if (_gtime >= 10)
        {
            DateTime newnow = DateTime.Now;
            TimeSpan delta = newnow - _lastcheckTime;
            if (delta.TotalSeconds < 8)
            {
                Application.Quit();
            }
            _lastcheckTime = DateTime.Now;
            _gtime = 0;
        }
        for (int i = 0; i < _updateFuns.Count; i++)
        {
            FuncMes mes = _updateFuns[i];
            if (mes.func2 != null)
            {
                mes.func2(mes.info);
            }
        }
        // Interval entries advance only when at least MIN_DELAY has passed since the last pass.
        // Update callbacks above run regardless.
        if (Time.time < _lastCheckTime + MIN_DELAY)
        {
            return;
        }
        float delt = Time.time - _lastCheckTime;
        _lastCheckTime = Time.time;
        int i1 = 0, i2 = _delayFuns.Count;
        // The loop re-reads Count on each step, so entries added or removed by a callback during
        // the pass are handled without overrun.
        while (i1 >= 0 && i1 < _delayFuns.Count)
        {
            FuncMes mes = _delayFuns[i1];
            // An entry with neither delegate can never fire, so it is dropped.
            if (mes.func == null && mes.func2 == null)
            {
                _delayFuns.RemoveAt(i1);
                i2--;
                continue;
            }
            mes.curTime += delt;
            if (mes.curTime >= mes.delayTime)
            {
                // Subtracting the delay rather than zeroing it keeps the leftover time. For
                // example, with delayTime 5 and curTime 4.98 plus delt 0.05, the entry fires and
                // curTime becomes 0.03.
                mes.curTime -= mes.delayTime;
                // A negative repeatCount is never decremented, so the entry repeats until
                // unregistered. For example, repeatCount 10 removes it after the tenth firing.
                if (mes.repeatCount > 0)
                {
                    mes.repeatCount--;
                }
                if (mes.repeatCount == 0)
                {
                    _delayFuns.RemoveAt(i1);
                    i2--;
                }
                else
                {
                    // The index moves past this entry only when it stays in the list. After a
                    // removal the same index already holds the next entry.
                    i1++;
                }
                // mes is held in a local variable, so the callback still runs after the entry was
                // removed above.
                mes.doFunc();
            }
            else
            {
                i1++;
            }
        }
    }

    public void addUpdateFunc(SimpleDelegate.ObjDelegate func, object info)
    {
        if (func == null)
        {
            return;
        }
        FuncMes mes = getUpdateFunMes(func);
        // A delegate already registered is left as is, and its stored info is not replaced.
        if (mes == null)
        {
            mes = new FuncMes(null, 0, 0);
            mes.func2 = func;
            mes.info = info;
            _updateFuns.Add(mes);
        }
    }

    /**
     * 移除每帧调用
     * */
    public void removeUpdateFunc(SimpleDelegate.ObjDelegate func)
    {
        // Removes only the first match. addUpdateFunc never stores duplicates.
        for (int i = 0; i < _updateFuns.Count; i++)
        {
            if (_updateFuns[i].func2 == func)
            {
                _updateFuns.RemoveAt(i);
                break;
            }
        }
    }

    private TimerUtil.FuncMes getUpdateFunMes(SimpleDelegate.ObjDelegate func)
    {
        for (int i = 0; i < _updateFuns.Count; i++)
        {
            if (_updateFuns[i].func2 == func)
            {
                return _updateFuns[i];
            }
        }
        return null;
    }

    /**
     * 重复注册间隔调用 demo:
     * 	registRepeatFunc(onTick,5);间隔5秒调用（无限次）
     * 	registRepeatFunc(onTick,5,10);间隔5秒调用（10次）
     * */
    public void registRepeatFunc(SimpleDelegate.VoidDelegate func, float delayTime, int repeatCount = -1)
    {
        // A count of 0 means the function should never run, so nothing is registered.
        if (repeatCount == 0)
        {
            return;
        }
        if (getFuncIdx(func) >= 0)
        {
            return;
        }
        // A too-small delay is still registered. It cannot fire more often than once per pass.
        if (delayTime < MIN_DELAY)
        {
            MyLog.LogWarning("delayTime is too small:" + MIN_DELAY + "," + delayTime);
        }
        FuncMes mes = new FuncMes(func, delayTime, repeatCount);
        _delayFuns.Add(mes);
    }

    public void registRepeatFunc(SimpleDelegate.VoidDelegate func, float delayTime, int repeatCount, SimpleDelegate.ObjDelegate func2, object info, bool checkUniq)
    {
        if (repeatCount == 0)
        {
            return;
        }
        // With checkUniq false the same func may be scheduled more than once, and lookups then
        // find only the first. The check looks for func, or for func2 when func is null.
        if (checkUniq && (func != null ? getFuncIdx(func) : getFuncIdx(func2)) >= 0)
        {
            return;
        }
        if (delayTime < MIN_DELAY)
        {
            MyLog.LogWarning("delayTime is too small:" + MIN_DELAY + "," + delayTime);
        }
        // When func is null, getFuncRetainTime and the VoidDelegate lookups cannot find this
        // entry. Only the ObjDelegate overloads match it, by func2.
        FuncMes mes = new FuncMes(func, delayTime, repeatCount, func2, info);
        _delayFuns.Add(mes);
    }

    private int getFuncIdx(SimpleDelegate.VoidDelegate func)
    {
        int len = _delayFuns.Count;
        for (int i = 0; i < len; i++)
        {
            if (_delayFuns[i].func == func)
            {
                return i;
            }
        }
        return -1;
    }

    private int getFuncIdx(SimpleDelegate.ObjDelegate func)
    {
        int len = _delayFuns.Count;
        for (int i = 0; i < len; i++)
        {
            if (_delayFuns[i].func2 == func)
            {
                return i;
            }
        }
        return -1;
    }

    /**
     * 取消间隔调用
     * */
    public void unregistRepeatFunc(SimpleDelegate.VoidDelegate func)
    {
        int idx = getFuncIdx(func);
        if (idx >= 0)
        {
            _delayFuns.RemoveAt(idx);
        }
    }

    public void unregistRepeatFunc(SimpleDelegate.ObjDelegate func)
    {
        int idx = getFuncIdx(func);
        if (idx >= 0)
        {
            _delayFuns.RemoveAt(idx);
        }
    }

    /**
     * 获得方法剩余执行次数
     * */
    public int getFuncRetainTime(SimpleDelegate.VoidDelegate func)
    {
        int idx = getFuncIdx(func);
        if (idx >= 0)
        {
            // A value of -1 or another negative number means unlimited repeats. 0 means the
            // function is not registered.
            return _delayFuns[idx].repeatCount;
        }
        return 0;
    }

    /// <summary>
    /// Holds one scheduled callback. curTime is time accumulated toward delayTime, and a negative
    /// repeatCount means no limit.
    /// </summary>
    private class FuncMes
    {
        public SimpleDelegate.VoidDelegate func;
        public SimpleDelegate.ObjDelegate func2;
        public float curTime;
        public float delayTime;
        public int repeatCount;
        public object info;

        public FuncMes(SimpleDelegate.VoidDelegate pFunc, float pDelayTime, int pRepeatCount)
        {
            this.func = pFunc;
            this.curTime = 0;
            this.delayTime = pDelayTime;
            this.repeatCount = pRepeatCount;
        }

        public FuncMes(SimpleDelegate.VoidDelegate pFunc, float pDelayTime, int pRepeatCount, SimpleDelegate.ObjDelegate tfunc2, object tinfo)
        {
            this.func = pFunc;
            this.curTime = 0;
            this.delayTime = pDelayTime;
            this.repeatCount = pRepeatCount;
            this.info = tinfo;
            this.func2 = tfunc2;
            this.info = tinfo;
        }

        public void doFunc()
        {
            // Both delegates run when both are set, func first and then func2 with info.
            if (func != null)
            {
                func();
            }
            if (func2 != null)
            {
                func2(info);
            }
        }
    }
}
