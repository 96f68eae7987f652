/*
 * Builds and drives the seven-day login reward panel from GameDataManager.awardData.login_awards,
 * with one child of logGiftPanent per award day. setLoginGift, run from Awake, fills each day
 * entry: it hides surplus entries, masks days not yet reached, switches claimed days to the "have"
 * marker and fills reward slots with the items that pass their attchk test. SetShowDays repeats
 * the fill without resetting the claimed state, then moves only the clicked day on screen and
 * lights its faguang highlight. getLoginGift sends the claim request for a clicked day when the
 * day count since character creation allows it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Cross;

public class Pad_SevenDays : PadBase
{
    /// <summary>
    /// Parent of the day entries. In each entry, child 0 carries the base UISprite, with the mask
    /// as its grandchild 0 and the claimed "have" marker as grandchild 1; child 1 holds the
    /// GuiBagItem reward slots.
    /// </summary>
    public Transform logGiftPanent = null;
    /// <summary>
    /// Day number taken from the clicked object's name in SetShowDays; the entry index is this
    /// value minus one.
    /// </summary>
    uint _showDay = 0;
    public void OncloseSevenDays()
    {
        ShowPad(false);
    }
    protected override void Awake()
    {
        base.Awake();
        // Fills the panel once at startup; the call returns at once if the object is not active in
        // the hierarchy.
        setLoginGift();
    }
    /// <summary>
    /// Click handler. go.name must be a day number: "3", for example, places entry index 2 at (-21,
    /// -149, 0) and parks every other entry far off-screen.
    /// </summary>
    public void SetShowDays(GameObject go)
    {
        if (gameObject.activeInHierarchy == false)
            return;

        List<Variant> datas = GameDataManager.awardData.login_awards;

        if (datas != null && logGiftPanent != null)
        {
            // Only the surplus tail is hidden. With 5 award days and 7 entries, the loop hides
            // entries 6 and 5; deactivating children does not change childCount, so the index
            // stays stable.
            if (datas.Count < logGiftPanent.childCount)
            {
                for (int i = 0; i < logGiftPanent.childCount - datas.Count; i++)
                {
                    logGiftPanent.GetChild(logGiftPanent.childCount - i - 1).gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < logGiftPanent.childCount; i++)
                {
                    logGiftPanent.GetChild(i).gameObject.SetActive(true);
                }
            }

            // cur_server_tm is divided by 1000 to bring it to seconds before firstracttmt is
            // subtracted. The difference is rounded up to whole days, so 3 days plus 1 second
            // gives day 4, and exactly 0 seconds gives day 0.
            long serverSeconds = NetSocket.Connection.cur_server_tm / 1000 - GameDataManager.activityData.firstracttmt;
            uint serverDay = (uint)Math.Ceiling(serverSeconds / (double)(24 * 60 * 60));

            for (int i = 0; i < datas.Count; i++)
            {
                Transform tmf = this.logGiftPanent.GetChild(i);
                tmf.name = this.logGiftPanent.GetChild(i).name = datas[i]["day"];
                // A day later than the current day count is shown as locked by turning on its
                // mask.
                if (serverDay < (uint)datas[i]["day"])
                {
                    tmf.GetChild(0).GetChild(0).gameObject.SetActive(true);     //sprite mask
                }

                // Collects the rewards in the first award entry's "itm" and "eqp" lists. A reward
                // with an "attchk" condition is kept only when checks.is_attchk accepts it for the
                // current character; a reward without one is always kept.
                List<Variant> items = new List<Variant>();
                if (datas[i]["awd"][0].ContainsKey("itm"))
                {
                    for (int j = 0; j < datas[i]["awd"][0]["itm"]._arr.Count; j++)
                    {
                        Variant data = datas[i]["awd"][0]["itm"][j];

                        if (data.ContainsKey("attchk"))
                        {
                            if (checks.is_attchk(data["attchk"], PlayerManager.characterInfo))
                            {
                                items.Add(datas[i]["awd"][0]["itm"][j]);
                            }
                        }
                        else
                        {
                            items.Add(datas[i]["awd"][0]["itm"][j]);
                        }
                    }
                }

                if(datas[i]["awd"][0].ContainsKey("eqp"))
                {
                    for (int j = 0; j < datas[i]["awd"][0]["eqp"].Count; j++)
                    {
                        Variant data = datas[i]["awd"][0]["eqp"][j];

                        if (data.ContainsKey("attchk"))
                        {
                            if (checks.is_attchk(data["attchk"], PlayerManager.characterInfo))
                            {
                                items.Add(datas[i]["awd"][0]["eqp"][j]);
                            }
                        }
                        else
                        {
                            items.Add(datas[i]["awd"][0]["eqp"][j]);
                        }
                    }
                }

                // Kept reward i goes into slot i of the entry's child 1. After each fill, the
                // trailing slots beyond the kept count are hidden: 4 slots and 2 rewards hide
                // slots 3 and 2. With no kept rewards the body never runs, so no slot is hidden
                // here.
                for (int itemCount = 0; itemCount < items.Count; itemCount++)
                {
                    Variant wish = items[itemCount];
                    int childCount = items.Count;

                    GuiBagItem bagItem = tmf.GetChild(1).GetChild(itemCount).GetComponent<GuiBagItem>();
                    bagItem.gameObject.SetActive(true);

                    bagItem.SetValue(wish["id"]._int32);
                    bagItem.SetItemNum(wish["cnt"]._int32, 0);

                    int num = tmf.GetChild(1).childCount - childCount;
                    for (int j = 0; j < num; j++)
                    {
                        tmf.GetChild(1).GetChild(tmf.GetChild(1).childCount - 1 - j).gameObject.SetActive(false);
                    }
                }
            }
        }

        // Convert.ToUInt32 throws on a non-numeric name, before any entry is moved.
        _showDay = Convert.ToUInt32(go.name);
        for (int i = 0; i < logGiftPanent.childCount; i++)
        {
            logGiftPanent.GetChild(i).gameObject.transform.localPosition = new Vector3(100000, 100000, 10000);
        }
        logGiftPanent.GetChild((int)(_showDay) - 1).gameObject.transform.localPosition = new Vector3( -21, - 149, 0);

        // Only the highlight whose index equals the clicked day minus one is active; faguang is
        // indexed in step with the day entries.
        for (int i = 0; i < faguang.Length; i++)
        {
            Transform tmf = this.logGiftPanent.GetChild(i);
            if (i == go.name.ToInt() - 1)
                faguang[i].SetActive(true);
            else
                faguang[i].SetActive(false);
        }
    }
    /// <summary>
    /// Full refresh that, unlike SetShowDays, resets each entry's claimed state before applying it
    /// again.
    /// </summary>
    public void setLoginGift(bool resetGrid = true)
    {
        if (gameObject.activeInHierarchy == false)
            return;

        List<Variant> datas = GameDataManager.awardData.login_awards;

        if (datas != null && logGiftPanent != null)
        {
            if (datas.Count < logGiftPanent.childCount)
            {
                for (int i = 0; i < logGiftPanent.childCount - datas.Count; i++)
                {
                    logGiftPanent.GetChild(logGiftPanent.childCount - i - 1).gameObject.SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < logGiftPanent.childCount; i++)
                {
                    logGiftPanent.GetChild(i).gameObject.SetActive(true);
                }
            }

            long serverSeconds = NetSocket.Connection.cur_server_tm / 1000 - GameDataManager.activityData.firstracttmt;
            uint serverDay = (uint)Math.Ceiling(serverSeconds / (double)(24 * 60 * 60));

            for (int i = 0; i < datas.Count; i++)
            {
                Transform tmf = this.logGiftPanent.GetChild(i);
                tmf.name = this.logGiftPanent.GetChild(i).name = datas[i]["day"];
                // Each entry starts with the locked look: mask on, base sprite shown, "have"
                // marker off. The checks below then adjust it.
                tmf.GetChild(0).GetChild(0).gameObject.SetActive(true);      //sprite mask
                tmf.GetChild(0).GetComponent<UISprite>().enabled = true;        //sprite base
                tmf.GetChild(0).GetChild(1).gameObject.SetActive(false);        //sprite have
                if (serverDay < (uint)datas[i]["day"])
                {
                    tmf.GetChild(0).GetChild(0).gameObject.SetActive(true);     //sprite mask
                }

                // A day listed in GetHasAwdDays overrides the mask: the mask and base sprite are
                // hidden and the "have" marker is shown, the same look getLoginGift sets right
                // after a claim.
                for (int have = 0; have < GameDataManager.awardData.GetHasAwdDays.Count; have++)
                {
                    if (GameDataManager.awardData.GetHasAwdDays[have] == datas[i]["day"]._uint)
                    {
                        tmf.GetChild(0).GetChild(0).gameObject.SetActive(false);
                        tmf.GetChild(0).GetComponent<UISprite>().enabled = false;
                        tmf.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    }
                }

                List<Variant> items = new List<Variant>();
                if (datas[i]["awd"][0].ContainsKey("itm"))
                {
                    for (int j = 0; j < datas[i]["awd"][0]["itm"]._arr.Count; j++)
                    {
                        Variant data = datas[i]["awd"][0]["itm"][j];

                        if (data.ContainsKey("attchk"))
                        {
                            if (checks.is_attchk(data["attchk"], PlayerManager.characterInfo))
                            {
                                items.Add(datas[i]["awd"][0]["itm"][j]);
                            }
                        }
                        else
                        {
                            items.Add(datas[i]["awd"][0]["itm"][j]);
                        }
                    }
                }

                if (datas[i]["awd"][0].ContainsKey("eqp"))
                {
                    for (int j = 0; j < datas[i]["awd"][0]["eqp"].Count; j++)
                    {
                        Variant data = datas[i]["awd"][0]["eqp"][j];

                        if (data.ContainsKey("attchk"))
                        {
                            if (checks.is_attchk(data["attchk"], PlayerManager.characterInfo))
                            {
                                items.Add(datas[i]["awd"][0]["eqp"][j]);
                            }
                        }
                        else
                        {
                            items.Add(datas[i]["awd"][0]["eqp"][j]);
                        }
                    }
                }

                for (int itemCount = 0; itemCount < items.Count; itemCount++)
                {
                    Variant wish = items[itemCount];
                    int childCount = items.Count;

                    GuiBagItem bagItem = tmf.GetChild(1).GetChild(itemCount).GetComponent<GuiBagItem>();
                    bagItem.gameObject.SetActive(true);

                    bagItem.SetValue(wish["id"]._int32);
                    bagItem.SetItemNum(wish["cnt"]._int32, 0);

                    int num = tmf.GetChild(1).childCount - childCount;
                    for (int j = 0; j < num; j++)
                    {
                        tmf.GetChild(1).GetChild(tmf.GetChild(1).childCount - 1 - j).gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Claim handler; go.name is the day number. The day count here is measured from the
    /// character's creation time crttm, while the fill methods use firstracttmt.
    /// </summary>
    public void getLoginGift(GameObject go)
    {
        DateTime loginTime = APP.Instance.timer.ConvertIntDateTime(PlayerManager.characterInfo.crttm);
        string timeStr = loginTime.GetDateTimeFormats('t')[0].ToString();
        string[] aStr = timeStr.split(":");
        int hour = loginTime.Hour;
        Debug.Log(timeStr);

        // Moves the hour into 24-hour form when the short-time text contains "P" and the hour is
        // below 12.
        if (timeStr.IndexOf("P") > -1 && hour < 12)
        {
            hour += 12;
        }
        // Adding the creation hour lines the count up with calendar days. A character created at
        // 15:00 and claiming 10 hours later gives 36000 + 54000 = 90000 seconds, which rounds up
        // to day 2.
        long serverSeconds = NetSocket.Connection.cur_server_tm / 1000 - PlayerManager.characterInfo.crttm + hour * 3600;
        uint serverDay = (uint)Math.Ceiling(serverSeconds / (double)(24 * 60 * 60));

        int name = go.name.ToInt();
        // Day 1 is sent without checking the day count.
        if (name == 1)
        {
            GameDataManager.awardData.C2S_get_clogdawd(Convert.ToUInt32(go.name));
            Transform tmf = this.logGiftPanent.GetChild(name - 1);
            tmf.GetChild(0).GetChild(1).gameObject.SetActive(true);        //sprite have
            tmf.GetChild(0).GetChild(0).gameObject.SetActive(false);        //sprite mask
            tmf.GetChild(0).GetComponent<UISprite>().enabled = false;        //sprite base
        }
        else
        {
            // Days beyond the count show a mid-screen system tip instead of sending a request. An
            // allowed day switches to the claimed look at once, before any server reply.
            if (name <= (int)serverDay)
            {
                GameDataManager.awardData.C2S_get_clogdawd(Convert.ToUInt32(go.name));
                Transform tmf = this.logGiftPanent.GetChild(name - 1);
                tmf.GetChild(0).GetChild(1).gameObject.SetActive(true);        //sprite have
                tmf.GetChild(0).GetChild(0).gameObject.SetActive(false);        //sprite mask
                tmf.GetChild(0).GetComponent<UISprite>().enabled = false;        //sprite base
            }
            else
                UIToolTipManager.Instance.ShowPopTipMessage("未達到領取條件", PopTipMsgType.SYSMSG_TYPE_MIDMSG);
        }
    }

    /// <summary>
    /// Wraps each character in a "[y...]" tag, so "ab" becomes "[ya][yb]"; an empty string gives an
    /// empty result.
    /// </summary>
    string transToHeadword(string text)
    {
        string tempText = string.Empty;
        for (int i = 0; i < text.Length; i++)
        {
            char ch = text[i];
            tempText += string.Format("[y{0}]",ch);
        }
        return tempText;
    }

    /// <summary>
    /// Per-day highlight objects, shown one at a time by SetShowDays.
    /// </summary>
    public GameObject[] faguang = null;
}
