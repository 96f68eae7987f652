/*
 * Lists recharge options and sends a purchase request for the selected one. GetData runs on every
 * enable. It keeps the database Recharges entries whose area matches a fixed string, builds one
 * Ybprefab per entry on its first run, and fills them. SetItems shows up to five reward slots for
 * an option and stores it as currInfo. Recharging then packs currInfo and player details into JSON
 * for the platform SDK's ExchangeGoods.
 */
using System.Collections.Generic;
using UnityEngine;
public class RechargePanel : PadBase
{
    public Transform PrefabList;
    public Transform ItemsList;
    public UILabel PriceOfYB;
    public GameObject YBPrefab;
    /// <summary>
    /// Built once by the first GetData, with as many entries as that call found; later calls reuse
    /// it.
    /// </summary>
    private List<Ybprefab> Ybprefabs;
    public GuiBagItem[] Items;
    private int selected;
    public GuiBagItem templateBg;
    private Rechargeinfo currInfo;
    private bool first = true;
    /// <summary>
    /// The 6 is only the list's starting capacity; the list still grows past it.
    /// </summary>
    private List<Rechargeinfo> itemlist = new List<Rechargeinfo>(6);

    public void Awake()
    {
    }

    /// <summary>
    /// Editor menu action that rebuilds the five reward slots. Items is nulled first, so the
    /// creation branch always runs.
    /// </summary>
    [ContextMenu("creatckbag")]
    public void creatckbag()
    {
        Items = null;
        NGUITools.DestroyChildren(ItemsList.transform);
        if (Items == null || Items.Length == 0)
        {
            Items = CreateGuiBagItems(ItemsList.transform, 5, 85);
        }
    }
    /// <summary>
    /// Clones templateBg into a single row spaced by width. With width 85 the x positions are 0,
    /// 85, 170 and so on.
    /// </summary>
    public GuiBagItem[] CreateGuiBagItems(Transform tf, int column, float width)
    {
        GuiBagItem[] m_GuiBagItems = new GuiBagItem[column];
        Vector3 v = Vector3.zero;
        for (int i = 0; i < column; i++)
        {
            GameObject g = Instantiate(templateBg.gameObject) as GameObject;
            g.transform.parent = tf;
            v.x = width * i;
            g.transform.localPosition = v;
            g.transform.localScale = Vector3.one;
            g.transform.GetComponent<GuiBagItem>().Maincreat();
            g.transform.GetComponent<GuiBagItem>().SetIcon(string.Empty);
            m_GuiBagItems[i] = g.transform.GetComponent<GuiBagItem>();
        }
        return m_GuiBagItems;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        GetData();
    }
    public override void ShowPad(bool isShow)
    {
        base.ShowPad(isShow);
        if (isShow)
        {
            // Raises this panel's depth and puts the option list one above it, so both draw over
            // panels at lower depths.
            this.gameObject.GetComponent<UIPanel>().depth = 1000;
            PrefabList.GetComponent<UIPanel>().depth = 1001;
        }
    }
    public void GetData()
    {
        itemlist.Clear();
        for (int i = 0; i < SystemManager.database.Recharges.Length; i++)
        {
            Rechargeinfo info = SystemManager.database.Recharges[i];
            string area = "xinma";
            if (info.area == area)
            {
                itemlist.Add(info);
            }
        }
        for (int i = 0; i < itemlist.Count; i++)
        {
            if (first)
            {
                CreatYBprefab(itemlist.Count);
                first = false;
            }
            Rechargeinfo info = itemlist[i];
            if (info != null)
            {
                Ybprefabs[i].SetData(info);
            }
        }
    }
    public void CreatYBprefab(int number)
    {
        Ybprefabs = new List<Ybprefab>();
        for (int i = 0; i < number; i++)
        {
            GameObject g = (GameObject)Instantiate(YBPrefab);
            g.name = (i + 1).ToString();
            g.transform.parent = PrefabList;
            g.transform.localPosition = Vector3.zero;
            g.transform.localScale = Vector3.one;
            g.SetActive(true);
            Ybprefab y = g.GetComponent<Ybprefab>();
            if (i == 0)
            {
                // Only the first option's toggle starts active, so it appears selected when the
                // list is first shown.
                g.transform.GetChild(0).GetComponent<UIToggle>().startsActive = true;
            }
            Ybprefabs.Add(y);
        }
    }

    public void SetRechargeYB(int mprice)
    {
        PriceOfYB.text =  mprice.ToString();
    }
    /// <summary>
    /// Slots 0–4 map to item1..item5. An id above 0 shows the slot with its count; otherwise the
    /// slot is hidden. Items must already hold five entries.
    /// </summary>
    public void SetItems(Rechargeinfo info)
    {
        if (info.item1 > 0)
        {
            Items[0].gameObject.SetActive(true);
            Items[0].SetValue(info.item1);
            Items[0].SetItemNum(info.item1cnt);
        }
        else
        {
            Items[0].gameObject.SetActive(false);
        }
        if (info.item2 > 0)
        {
            Items[1].gameObject.SetActive(true);
            Items[1].SetValue(info.item2);
            Items[1].SetItemNum(info.item2cnt);
        }
        else
        {
            Items[1].gameObject.SetActive(false);
        }
        if (info.item3 > 0)
        {
            Items[2].gameObject.SetActive(true);
            Items[2].SetValue(info.item3);
            Items[2].SetItemNum(info.item3cnt);
        }
        else
        {
            Items[2].gameObject.SetActive(false);
        }
        if (info.item4 > 0)
        {
            Items[3].gameObject.SetActive(true);
            Items[3].SetValue(info.item4);
            Items[3].SetItemNum(info.item4cnt);
        }
        else
        {
            Items[3].gameObject.SetActive(false);
        }
        if (info.item5 > 0)
        {
            Items[4].gameObject.SetActive(true);
            Items[4].SetValue(info.item5);
            Items[4].SetItemNum(info.item5cnt);
        }
        else
        {
            Items[4].gameObject.SetActive(false);
        }
        currInfo = info;
    }
    public void Close()
    {
        ShowPad(false);
    }
    /// <summary>
    /// Without a selected option no request is sent and only the sound plays. The option's gid
    /// fills both googleID and productId.
    /// </summary>
    public void Recharging()
    {
        if(currInfo != null)
        {
            Dictionary<string, string> tmpDic = new Dictionary<string, string>();
            tmpDic.Add("roleID", PlayerManager.characterInfo.cid.ToString());
            tmpDic.Add("itemID", currInfo.id.ToString());
            tmpDic.Add("googleID", currInfo.gid.ToString());
            tmpDic.Add("billTitle", "购买" + currInfo.ReturnYB + "元宝");
            tmpDic.Add("zoneID", SystemManager.sid.ToString());
            tmpDic.Add("roleName", PlayerManager.characterInfo.name);
            tmpDic.Add("roleLevel", PlayerManager.characterInfo.level.ToString());
            tmpDic.Add("productId", currInfo.gid.ToString());
            tmpDic.Add("productName", currInfo.ReturnYB + "元宝");
            tmpDic.Add("productDesc", currInfo.ReturnYB + "元宝");
            tmpDic.Add("price", currInfo.Price.ToString());
            tmpDic.Add("coinNum", PlayerManager.characterInfo.yb.ToString());
            tmpDic.Add("buyNum", "1");
            tmpDic.Add("currency", "元宝");
            tmpDic.Add("rate", "10");
            tmpDic.Add("extension", "");
            string jsonstr = UIUtility.ConvertToJSON(tmpDic);
            PlatformSdkManager.Instance.Connector.ExchangeGoods(jsonstr);
        }
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1", false, true);
    }
}
