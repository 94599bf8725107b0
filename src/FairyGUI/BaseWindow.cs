/*
 * Hosts a FairyGUI window whose lifecycle hooks can be replaced by functions taken from a Lua
 * table. SetLuaObject reads each hook once. Each override calls its Lua function with the table as
 * argument if one was found, and otherwise runs the base window's behaviour or a default scale
 * tween. Showing centres the window on the root and, for modal windows, lets a click on the modal
 * layer hide it.
 */
using DG.Tweening;
using LuaInterface;
using SimpleFramework;
using UnityEngine;
using UnityEngine.UI;
namespace FairyGUI
{
    public class BaseWindow : Window
    {
        private LuaTable _luaTable;
        private LuaFunction _onInit;
        private LuaFunction _doShowAnimation; //显示动画
        private LuaFunction _doHideAnimation; //隐藏动画
        private LuaFunction _onShown;//显示完成
        private LuaFunction _onHide; //隐藏
        private LuaFunction _doHideCallBack;
        /// <summary>
        /// 是否开启缩放动画
        /// </summary>
        public static bool isDuration = true;
        public void SetLuaObject(object obj)
        {
            // The cast throws if obj is not a LuaTable. The functions are stored here, so later
            // changes to the table's entries are not seen. Without this call every field stays
            // null and only the default paths run.
            _luaTable = (LuaTable)obj;
            _onInit = (LuaFunction)_luaTable["OnInit"];
            _onShown = (LuaFunction)_luaTable["OnShown"];
            _onHide = (LuaFunction)_luaTable["OnHide"];
            _doHideAnimation = (LuaFunction)_luaTable["DoHideAnimation"];
            _doShowAnimation = (LuaFunction)_luaTable["DoShowAnimation"];
            _doHideCallBack = (LuaFunction)_luaTable["DoHideCallBack"];
        }
        protected override void OnInit()
        {
            if (_onInit != null)
            {
                _onInit.Call(_luaTable);
            }
            else
            {
                base.OnInit();
            }
        }
        protected override void OnShown()
        {
            // Centring runs first, so the Lua OnShown or the base OnShown already sees the final
            // position.
            CenterOn(GRoot.inst, true);
            if (_onShown != null)
            {
                _onShown.Call(_luaTable);
            }
            else
            {
                base.OnShown();
            }
            if (modal)
            {
                // The matching removal is in OnHide, so a click on the modal layer only hides this
                // window while it is shown.
                GRoot.inst.GetModalWindow.onClick.Add(this.Hide);
            }


        }

        protected override void OnHide()
        {
            // A hidden window no longer answers clicks on the modal layer.
            GRoot.inst.GetModalWindow.onClick.Remove(this.Hide);
            if (_onHide != null)
            {
                _onHide.Call(_luaTable);
            }
            else
            {
                base.OnHide();
            }
        }

        protected override void DoHideAnimation()
        {
            // A script DoHideAnimation has to finish hiding the window itself (HideImmediately). Else,
            // with a DoHideCallBack the script is told and the window is only hidden and kept, with or
            // without the tween; without one it is disposed after hiding.
            if (_doHideAnimation != null)
            {
                _doHideAnimation.Call(_luaTable);
            }
            else if (_doHideCallBack != null)
            {
                // isDuration is static, so one setting applies to every BaseWindow. It only turns
                // off the hide tween. The default show tween still runs.
                if (isDuration)
                {
                    TweenScale(new Vector2(0.1f, 0.1f), 0.3f).SetEase(Ease.OutQuad).OnComplete(LuaHide);
                }
                else
                {
                    LuaHide();
                }
            }
            else
            {
                if (isDuration)
                {
                    TweenScale(new Vector2(0.1f, 0.1f), 0.3f).SetEase(Ease.OutQuad).OnComplete(Destroy);
                }
                else
                {
                    Destroy();
                }
            }
        }
        /// <summary>
        /// Unlike LuaHide, this disposes the window after hiding it.
        /// </summary>
        protected void Destroy()
        {
            HideImmediately();
            Dispose();
        }
        protected void LuaHide()
        {
            // The script is told before the window is hidden.
            _doHideCallBack.Call(_luaTable);
            HideImmediately();
        }
        protected override void DoShowAnimation()
        {
            if (_doShowAnimation != null)
            {
                _doShowAnimation.Call(_luaTable);
            }
            else
            {
                // With the pivot centred, the window grows from its middle. It scales from 0.1 to
                // 1 over 0.3 s, then this class's OnShown runs.
                SetPivot(0.5f, 0.5f);
                this.SetScale(0.1f, 0.1f);
                TweenScale(new Vector2(1f, 1f), 0.3f).SetEase(Ease.OutQuad).OnComplete(OnShown);
            }
        }
    }
}
