/*
 * Fills a sweep popup. SetData builds one row from the sweepChild template for each entry on its
 * first call, then pushes each entry into its row. SetUIinfo writes the free and purchasable
 * counts into the labels from language templates. Close hides the popup through the copy map
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 扫荡弹窗
/// </summary>
public class SweepPanel : MonoBehaviour
{
    public UILabel Freecnt;
    public UILabel BuyCnd;
    public Transform ChilidList;
    public GameObject sweepChild;
    private List<SweepPrefab> Sweeps = new List<SweepPrefab>();
    private bool _firstopen = true;
    /// <summary>
    /// Rows are built only on the first call, sized to that call's entry count. Later calls reuse
    /// the same rows by index, so entry i always goes to row i.
    /// </summary>
    public void SetData(List<Cross.Variant> data)
    {
        if (_firstopen)
        {
            Sweeps = CreatPrefab(data.Count);
            _firstopen = false;
        }
        for (var i = 0; i < data.Count; i++)
        {
            Sweeps[i].SetData(data[i]);
        }
    }

    private List<SweepPrefab> CreatPrefab(int number)
    {
        List<SweepPrefab> list = new List<SweepPrefab>();
        for (var i = 0; i < number; i++)
        {
            var temp = Instantiate(sweepChild);
            temp.transform.parent = ChilidList;
            temp.transform.localScale = Vector3.one;
            temp.transform.localPosition = Vector3.zero;
            // Even rows (0, 2, 4 and so on) show the template's first child, and odd rows hide it.
            if (i %2 ==0)
            {
                temp.transform.GetChild(0).GetComponent<UISprite>().gameObject.SetActive(true);
            }
            else
            {
                temp.transform.GetChild(0).GetComponent<UISprite>().gameObject.SetActive(false);
            }
            var sweepPrefab = temp.GetComponent<SweepPrefab>();
            list.Add(sweepPrefab);

        }
        // Re-enables the grid so it lays out the new rows, then sets the scroll view's drag amount
        // to (1, 1).
        ChilidList.GetComponent<UIGrid>().enabled = true;
        ChilidList.GetComponent<UIScrollView>().SetDragAmount(1,1,false);
        return list;
    }
    public void SetUIinfo(int cnt, int buycnt)
    {
        string freecnt = SystemManager.database.GetLanguagePark("multiLvlInfo","freecnt");
        string cnd = SystemManager.database.GetLanguagePark("multiLvlInfo", "canbuycnt");
        freecnt = DebugTrace.Printf(freecnt, new[] {cnt.ToString()});
        cnd = DebugTrace.Printf(cnd, new[] {buycnt.ToString()});
        Freecnt.text = freecnt;
        BuyCnd.text = cnd;
    }

    public void Close()
    {
        GUIManager.pad_CopyMap.nineSweepPanel.gameObject.SetActive(false);
        // The model comes back only while the nine content is active and the copy map flag is set.
        if (GUIManager.pad_CopyMap._NineContent.gameObject.activeSelf && GUIManager.pad_CopyMap.flag)
        {
            GUIManager.pad_CopyMap._NineContent.ModelTrans.gameObject.SetActive(true);
        }
    }
}
