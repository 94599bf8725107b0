/*
 * Uses the object's UIScrollView, adding one if it is absent. Whenever the view reports momentum
 * movement, it resets the view to its start position if the child "Grid" holds no more than
 * turnPageItemNum UIDragScrollView items.
 */
using UnityEngine;

public class PageItemModifier : MonoBehaviour
{
	public int turnPageItemNum;
	UIScrollView _ScrollView;
	void Awake()
	{
		_ScrollView = gameObject.GetComponent<UIScrollView> ();
		if(null == _ScrollView)
		{
            _ScrollView = gameObject.AddComponent<UIScrollView>();
		}
		_ScrollView.onMomentumMove = moveHandler;
	}

	void moveHandler()
	{
		if(getItemNum() <= turnPageItemNum)
		{
			turnBackToStart();
		}
	}

	void turnBackToStart()
	{
		_ScrollView.ResetPosition ();
	}

	int getItemNum()
	{
		int num = 0;
		// A missing Grid counts as zero items, so with turnPageItemNum at zero or above the view
		// resets.
		Transform grid = this.transform.Find ("Grid");
		if (grid != null)
		{
			UIDragScrollView[] itemTrans = grid.GetComponentsInChildren<UIDragScrollView> ();
			if (itemTrans != null)
			{
				num = itemTrans.Length;
			}
		}
		return num;
	}
}
