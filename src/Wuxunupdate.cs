/*
 * On Start, counts the active children of rowlist and stores count times 36 in height, so five
 * active rows give 180.
 */
using UnityEngine;

public class Wuxunupdate : MonoBehaviour
{
    public GameObject list;
    public GameObject upline;
    public GameObject downline;
    public Transform rowlist;
    float height;

    public UIScrollView _list;

    void Start()
    {
        int num = 0;
        for (int i = 0; i < rowlist.childCount;i++ )
        {
            if (rowlist.GetChild(i).gameObject.activeSelf)
                num += 1;
        }
        height = num*36f;
    }
    
}
