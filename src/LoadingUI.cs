/*
 * Drives a progress bar found under the child "bar". After replay resets the bar to zero, Update
 * raises it by 0.01 every 1/frameRate seconds until it reaches 1; stop freezes it, and setValue
 * sets it directly.
 */
using UnityEngine;

public class LoadingUI : MonoBehaviour 
{
	UIProgressBar _bar;
	bool _playing = false;
	float _curTime = 0;
	float _framTime;
	public int frameRate = 20;
	void Awake()
	{
		_bar = TransformUtil.tryGetCompoent<UIProgressBar> (this.transform, "bar");
		UISortManager.instance.addPanelToLayer (GetComponent<UIPanel> (), UISortManager.LayerLoading, 0);
	}

	void Update()
	{
		if (_bar == null)
		{
			return;
		}
		if (_playing)
		{
			_curTime += Time.deltaTime;
			if (_curTime >= _framTime)
			{
				_curTime -= _framTime;
				_bar.value = Mathf.Min (_bar.value+0.01f, 1);
			}
		}
	}

	public void setValue(float f)
	{
		if (_bar)
		{
			_bar.value = f;
		}
	}

	public void replay()
	{
		_playing = true;
		// With frameRate 20 each step is 0.05 s, so a full bar from zero takes about 5 s.
		_framTime = 1.0f/frameRate;
		_curTime = 0;
		if (_bar)
		{
			_bar.value = 0;
		}
	}

	public void stop()
	{
		_playing = false;
	}
}
