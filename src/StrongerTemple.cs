/*
 * Fills a titled panel with description rows taken from a Variant. showValue first removes the
 * rows from the previous call. It then adds one row for the top-level infoDesc/infolinkDesc pair
 * and one row for each usable entry of urgentNeed and recomArr, stacking them under tweenObj. Two
 * sprites act as a toggle whose names flip between two states on click. addTemple and clearObj
 * share templeList and TempleChild, and showValue resets both before it adds any rows.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;

public class StrongerTemple : MonoBehaviour
{
    public UISprite packUp;
    public UISprite packUp1;
    public UILabel title;
    public UILabel linkDesc;
    public UILabel linkS;
    public GameObject tweenObj;
    public UIPlayTween uiTween;
    public GameObject temple;
    private int TempleChild = 0;

    private List<GameObject> templeList = new List<GameObject>();

    void Awake()
    {
        UIEventListener.Get(packUp.gameObject).onClick = checkPackOrSpread;
        UIEventListener.Get(packUp1.gameObject).onClick = checkPackOrSpread;
    }

    public void checkPackOrSpread(GameObject go)
    {
        // A sprite name other than the two known ones leaves both sprites unchanged.
        if (packUp.spriteName == "减1")
        {
            packUp.spriteName = "加2";
            packUp1.spriteName = "长条拉伸底板";
        }
        else if (packUp.spriteName == "加2")
        {
            packUp.spriteName = "减1";
            packUp1.spriteName = "长条拉伸底板（选中）";
        }
    }

    public void showValue(Variant data = null)
    {
        clearObj();
        string str1 = string.Empty;
        string str2 = string.Empty;
        string str3 = string.Empty;
        // Row placement restarts from the top on each call.
        TempleChild = 0;
        if (tweenObj.activeSelf)
        {
            packUp.spriteName = "加2";
            uiTween.Play(true);
        }
        if (data == null)
            return;
        if (data.ContainsKey("tileDesc"))
        {
            title.text = (string)data["tileDesc"];
            if (data.ContainsKey("comptStr"))
            {
                str1 = (string)data["comptStr"];
            }
            if (data.ContainsKey("infoDesc"))
            {
                str2 = (string)data["infoDesc"];
            }
            // The link text is taken only when fun and infolinkDesc both exist and are non-null.
            if (data.ContainsKey("fun") && data["fun"] != null && data.ContainsKey("infolinkDesc")
                 && data["infolinkDesc"] != null)
            {
                str3 = (string)data["infolinkDesc"];
            }
            if (str2 != string.Empty || str3 != string.Empty)
            {
                addTemple(str2, str3);
            }
        }
        // This is set even when tileDesc is missing, and in that case it is cleared to empty.
        linkDesc.text = str1;
        if (data.ContainsKey("urgentNeed"))
        {
            Variant a = data["urgentNeed"];
            createInfoTile(a);
        }
        if (data.ContainsKey("recomArr"))
        {
            Variant a = data["recomArr"];
            createInfoTile(a);
        }

        if (data.ContainsKey("linkDesc"))
        {
            linkS.text = (string)data["linkDesc"];
        }
    }

    private void createInfoTile(Variant data)
    {
        // Each entry either holds its keys directly or is an array whose first element holds them,
        // and the direct keys are tried first. An entry with neither text adds no row.
        for (int i = 0; i < data.Count; i++)
        {
            string str1 = string.Empty;
            string str2 = string.Empty;
            if (data[i].ContainsKey("infoDesc"))
            {
                str1 = (string)data[i]["infoDesc"];
            }
            else if (data[i].Count > 0 && data[i][0].ContainsKey("infoDesc"))
            {
                str1 = (string)data[i][0]["infoDesc"];
            }
            if (data[i].ContainsKey("fun") && data[i]["fun"] != null && data[i].ContainsKey("infolinkDesc")
                 && data[i]["infolinkDesc"] != null)
            {
                str2 = (string)data[i]["infolinkDesc"];
            }
            else if (data[i].Count > 0 && data[i][0].ContainsKey("fun") && data[i][0]["fun"] != null && data[i][0].ContainsKey("infolinkDesc")
                && data[i][0]["infolinkDesc"] != null)
            {
                str2 = (string)data[i]._arr[0]["infolinkDesc"];
            }
            if (str1 != string.Empty || str2 != string.Empty)
            {
                addTemple(str1, str2);
            }
        }

    }

    private void addTemple(string str1, string str2)
    {
        GameObject go = NGUITools.AddChild(tweenObj, temple);
        // Rows step down 50 units starting from -10: the first row sits at -10, the second at -60
        // and the third at -110.
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, -50 * TempleChild - 10, 0);
        go.SetActive(true);
        go.transform.FindChild("Label1").GetComponent<UILabel>().text = str1;
        // Resizes the label's collider to fit the text just assigned.
        NGUITools.UpdateWidgetCollider(go.transform.FindChild("Label1").gameObject);
        go.transform.FindChild("Label2").GetComponent<UILabel>().text = str2;
        NGUITools.UpdateWidgetCollider(go.transform.FindChild("Label2").gameObject);
        templeList.Add(go);
        TempleChild++;
    }

    private void clearObj()
    {
        for (int i = 0; i < templeList.Count; i++)
        {
            // Unity destroys these at the end of the frame. The list is cleared right away so that
            // new rows are counted from zero.
            Destroy(templeList[i]);
        }
        templeList.Clear();
    }
}
