/*
 * Each frame, shows the arrow only when the list has four or more children and its y is below
 * childCount × 137.7 − 252, e.g. 436.5 for five children.
 */
using UnityEngine;

public class arrowscprite : MonoBehaviour {
	public GameObject arrow;
	public Transform Viewlist;
	private int index;
	float height = 137.7f;
	void Start () {
		// The child count is read once here, so children added later do not change the threshold.
		index = Viewlist.childCount;
	}
	void Update () {
		showArrow();
	}
	void showArrow()
	{
		if(index <= 3)
		{
			arrow.SetActive(false);
		}
		if(index >= 4)
		{
			float showNum = Viewlist.localPosition.y;
			if(showNum < index * height - 252)
			{
				arrow.SetActive(true);
			}else {
				arrow.SetActive(false);
			}
		}
	}
}
