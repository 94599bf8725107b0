/*
 * Builds DOTween tweens that move a FairyGUI GObject's z or x toward a target value through getter
 * and setter delegates. Every tween uses SetUpdate(true), which makes it ignore Time.timeScale.
 * Each tween also has obj as its target, so killing tweens by that object stops them. The
 * overloads differ only in the completion and update callbacks they attach, and in the linear ease
 * on the x variant.
 */
using DG.Tweening;
using DG.Tweening.Core;
using FairyGUI;
using UnityEngine;
public class DataUtil{



	public static  Tweener TweenMoveZ(GObject obj,float endValue,float  duration,bool snapping)
	{
		return TweenSettingsExtensions.SetTarget<Tweener>(TweenSettingsExtensions.SetUpdate<Tweener>(TweenSettingsExtensions.SetOptions(DOTween.To(new DOGetter<float>(delegate ()
			{
				return obj.z;
			}), delegate (float x) {
				obj.z =x;
			}
			, endValue, duration),snapping), true), obj);
	}

	/// <summary>
	/// The completion callback is attached first and the per-frame update callback second; both go
	/// on the same tween.
	/// </summary>
	public static  Tweener TweenMoveZ(GObject obj,float endValue,float  duration,bool snapping,DG.Tweening.TweenCallback completeFun,DG.Tweening.TweenCallback updateFun)
	{
		return TweenSettingsExtensions.OnUpdate<Tweener>(TweenSettingsExtensions.OnComplete(TweenSettingsExtensions.SetTarget<Tweener>(TweenSettingsExtensions.SetUpdate<Tweener>(TweenSettingsExtensions.SetOptions(DOTween.To(new DOGetter<float>(delegate ()
				{
					return obj.z;
				}), delegate (float x) {
					obj.z =x;
				}
				, endValue, duration),snapping), true), obj), completeFun), updateFun);
	}

	public static  Tweener TweenMoveZ(GObject obj,float endValue,float  duration,bool snapping,DG.Tweening.TweenCallback completeFun)
	{
		return TweenSettingsExtensions.OnComplete<Tweener>(TweenSettingsExtensions.SetTarget<Tweener>(TweenSettingsExtensions.SetUpdate<Tweener>(TweenSettingsExtensions.SetOptions(DOTween.To(new DOGetter<float>(delegate ()
				{
					return obj.z;
				}), delegate (float x) {
					obj.z =x;
				}
				, endValue, duration),snapping), true), obj), completeFun);
	}


	/// <summary>
	/// Only this x variant forces Ease.Linear; the z variants keep DOTween's default ease.
	/// </summary>
	public static  Tweener TweenMoveX(GObject obj,float endValue,float  duration,bool snapping,DG.Tweening.TweenCallback completeFun)
	{
		return TweenSettingsExtensions.OnComplete<Tweener>(TweenSettingsExtensions.SetEase<Tweener>(TweenSettingsExtensions.SetTarget<Tweener>(TweenSettingsExtensions.SetUpdate<Tweener>(TweenSettingsExtensions.SetOptions(DOTween.To(new DOGetter<float>(delegate ()
				{
					return obj.x;
				}), delegate (float x) {
					obj.x =x;
				}
				, endValue, duration),snapping), true), obj), Ease.Linear), completeFun);
	}

}
