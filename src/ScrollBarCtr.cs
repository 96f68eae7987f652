/*
 * Shows or hides a scroll arrow sprite from the list's size and the bar's value. It optionally
 * bobs the arrow. The list's active children are counted only once, in Start.
 */
using UnityEngine;
public class ScrollBarCtr : MonoBehaviour {

    private UIProgressBar uibar;
    private UISprite arrow;
    public Transform List;
    private int AcitveObjCount;
    public bool isNeedShake = true;
	// Use this for initialization
	void Start () {
        uibar = gameObject.GetComponent<UIProgressBar>();
        arrow = gameObject.GetComponent<UISprite>();
        if(isNeedShake&&gameObject.GetComponent<TweenPosition>() == null)
        {
            TweenPosition tween = gameObject.AddComponent<TweenPosition>();
            tween.duration = 0.3f;
            // Ping-pongs between 4 units below and 4 above the start position, each leg taking 0.3
            // seconds.
            tween.from = transform.localPosition + new Vector3(0, -4, 0);
            tween.to = transform.localPosition + new Vector3(0, 4, 0);
            tween.style = UITweener.Style.PingPong;
        }
        AcitveObjCount = 0;

        if(List != null)
        {
            for (int i = 0; i < List.childCount; i++)
            {
                if (List.GetChild(i).gameObject.activeInHierarchy)
                {
                    AcitveObjCount++;
                }
            }
        }
	}

    void Update()
    {
        if (gameObject.activeSelf && uibar != null)
        {
            // Four or fewer active items, or a value above 0.95, drop the arrow to alpha 0.01; 6
            // items at value 0.5 show it fully.
            if (this.List != null && AcitveObjCount <= 4)
            {
                arrow.alpha = 0.01f;
            }
            else if(uibar.value > 0.95f)
            {
                arrow.alpha = 0.01f;
            }
            else
            {
                arrow.alpha = 1f;
            }
        }
    }
}
