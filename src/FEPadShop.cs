/*
 * Two MonoBehaviours and a data holder for scrolling shop lists. ScrollViewLimitControl works out
 * how far a clipped panel can scroll from its child count and row height, then shows or hides an
 * arrow each frame. shopItem turns a ShopItmsInfo record into icon, name, price, currency sprite,
 * daily-limit and badge displays, and builds a TempShop from the same data. SetInfo must be called
 * first; OpenShopitem then fills in the purchase defaults and passes that TempShop to the
 * second-level shop pad.
 */
using System;
using UnityEngine;
using Cross;

public class ScrollViewLimitControl : MonoBehaviour
{
    public int limitCount;
    public GameObject arr;
    public Transform Parent;
    public int ColumnLimit;
    public int EachColumnDis;
    public UIPanel MyPanel;
    private float MaxDisY;
    private int rowCount = 0;
    
    private void GetMaxOffsetDis()
    {
        GetChildCount();
        // Example: 7 children with ColumnLimit 3 give 7/3 = 2.33, which rounds up to 3 rows.
        rowCount = Mathf.CeilToInt((float) limitCount/ (float) ColumnLimit);
        
        float panelY = gameObject.GetComponent<UIPanel>().finalClipRegion.w;
        
        // Continuing the example, 3 rows at EachColumnDis 100 in a clip region 250 high give
        // MaxDisY 50; a negative result means the content fits without scrolling. This runs only
        // in Start, so children added later are not counted.
        MaxDisY = rowCount * EachColumnDis - panelY;
    }

    void GetChildCount()
    {
        if (Parent != null)
        {
            limitCount = Parent.childCount;
        }
    }
    
    void Start()
    {
        GetMaxOffsetDis();
    }

    void Update()
    {
        if (arr != null)
        {
            if (MaxDisY < 0)
            {
                arr.SetActive(false);
            }
            else if (MaxDisY <= 10)
            {
                arr.SetActive(false);
            }
            else if (MyPanel.clipOffset.y * -1 >= (MaxDisY - 12))
            {
                // clipOffset.y goes negative as the list scrolls down, so negating it gives the
                // scrolled distance; the arrow hides once that is within 12 units of MaxDisY.
                arr.SetActive(false);
            }
            else
            {
                arr.SetActive(true);
            }

            // Runs after the branches above, so two rows or fewer always hide the arrow whatever
            // the scroll state.
            if (rowCount <= 2)
            {
                arr.SetActive(false);
            }
        }
    }
}

public class shopItem : MonoBehaviour
{
    private ShopItmsInfo  _data=null;
    private uint tpid = 0;
    public UILabel itemName;//物品名称		
    public TextureManager effect;//物品特效
    public UILabel costmoney;//价格
    public UISprite moneytype;//价格类型
    public GuiBagItem item;
    public UILabel leftcnt;  //个人剩余可购买的次数
    private int _mktp =(int)Market_tp.golden;//购买方式
    private TempShop _tempShop = new TempShop();
    void SetDate()
    {
        // item_id wins over tpid; if both are zero, tpid keeps its previous value.
        if (_data.item_id > 0)
        {
            tpid = _data.item_id;
        }
        else if (_data.tpid > 0)
        {
            tpid = _data.tpid;
        }
        _tempShop.tpid = tpid;
        Variant item_conf = LoadConfigManager.svrItemConfig.get_item_conf(tpid);
        item.SetValue((int)tpid);
        // The icon is already set by this point, but without item config the name, price and
        // currency labels are left untouched.
        if (item_conf == null) return;
        // Currency is picked by precedence: a bound-ingot price first, then an honour price, and
        // gold otherwise; mktp and the sprite name are kept in step with _mktp.
        if (_data.bndyb > 0)
        {
            _mktp = (int) Market_tp.Bindins;
            _tempShop.mktp = (uint) _mktp;
            _tempShop._moneySpritename = "绑元";
        }
        //点击物品的时候字需要替换掉
        else if (_data.hexp > 0)
        {
            _mktp = (int) Market_tp.rongyu;
            _tempShop.mktp = (uint) _mktp;
            _tempShop._moneySpritename = "荣誉";
        }
        else
        {
            _mktp = (int) Market_tp.golden;
            _tempShop.mktp = (uint) _mktp;
            _tempShop._moneySpritename = "元宝";
        }
            // A positive daily limit shows the remaining-count label; otherwise the label is
            // hidden.
            if (_data.daycanbuy > 0)
            {
            refreshDayCanBuyText((int)_data.daycanbuy);
        }
        else
        {
            leftcnt.gameObject.SetActive(false);
        }
            if (_data.showeff > 0)
            {
                showeffect((int)_data.showeff);
            }
            else
            {
                effect.gameObject.SetActive(false);
            }
            Variant conf = item_conf["conf"];
            string desc = string.Empty;
            string color = "ffffff";
            // Items whose config type is 3 get the bonus text as a prefix to the name; both
            // branches use the same quality colour.
            if (item_conf["tp"]._int == 3)
            {
                desc = SystemManager.database.GetLanguagePark("tool_tip", "tool_tip_exatt");//加成
                color = UIUtility.GetItemColorbyQual(conf["qual"]._int, false);
            }
            else
            {
                color = UIUtility.GetItemColorbyQual(conf["qual"]._int, false);
            }
            _tempShop.itemname = desc + color + SystemManager.database.GetLanguagePark("itemname", conf["id"]._str);
        ShopItmsInfo findItem = GUIManager.PadShop.checkDbmktItem(tpid);
        // When the discounted market list has this item with purchases left, getMoneyNum is
        // skipped and _costmoney keeps the value it already holds.
        if (findItem != null && findItem.cntleft > 0)//这种特殊的处理，获取的时候服务器已经计算了打折
        {
        }
        else
        {
            _tempShop._costmoney = getMoneyNum(conf);
        }
        // The labels are set from the TempShop fields, so the card and the purchase pad show the
        // same values.
        costmoney.text = _tempShop._costmoney.ToString();          
        itemName.text = _tempShop.itemname;
        moneytype.spriteName = _tempShop._moneySpritename;
    }

        public void SetInfo(ShopItmsInfo data)
        {
            _data = data;
            if (_data == null)
            {
                return;
            }
                SetDate();
        }
        private void showeffect(int eff = 0)//eff ==0 没有特效
        {
            if (effect != null)
            {
                if (eff == 1)//1热销
                {
                    effect.LoadTextureNow("rexiao");
                }
                else if (eff == 2)//2热卖
                {
                    effect.LoadTextureNow("bibei");
                }
                else
                {
                    effect.gameObject.SetActive(false);
                }
            }
        }

        private void refreshDayCanBuyText(int num)
        {
            string dayCanBuy = SystemManager.database.GetLanguagePark("shop", "dayCanBuy");
            int leftDayCanBuyCnt = GameDataManager.playerFunData.GetItemLeftCanBuyCnt(tpid, _mktp);
            // A result of -1 falls back to the configured daily limit passed in. Example: with no
            // recorded purchases and daycanbuy 5, the label is formatted with 5.
            if (leftDayCanBuyCnt != -1)
            {
                dayCanBuy = DebugTrace.Printf(dayCanBuy, leftDayCanBuyCnt.ToString());
            }
            else
            {
                dayCanBuy = DebugTrace.Printf(dayCanBuy, num.ToString());
            }
            leftcnt.text = dayCanBuy;
            leftcnt.gameObject.SetActive(true);
        }

        /// <summary>
        /// 获取购买所需货币数目
        /// </summary>
        /// <param name="conf"></param>
        /// <returns></returns>
        private int getMoneyNum(Variant conf)
        {
            int num = 0;
            // Reads the price field that matches the currency chosen in SetDate; gold prices come
            // from the item config's "yb" value rather than from the shop record.
            switch (_mktp)
            {
                case (int)Market_tp.Bindins:
                    num = (int)_data.bndyb;
                    break;
                case (int)Market_tp.rongyu:
                    num = (int)_data.hexp;
                    break;
                default:
                    num = conf["yb"]._int32;
                    break;
            }
            return num;
        }
        /// <summary>
        /// 打开购买页面
        /// </summary>
        public void OpenShopitem()//打开展示面板
        {
            // Purchase-related fields are reset on each open so that values left from an earlier
            // open are not reused.
            _tempShop.buyType = "shop";
            _tempShop.npcid=0;
            _tempShop.usegold=false;
            _tempShop.gift_cid=-1;
            _tempShop.cnt=1;
            _tempShop.buydata=null;
        //这里给经验府使用
        if (_tempShop.tpid == 44652)
        {
            // The item 44652 gets a callback that passes the same id to ExperiencePanel once the
            // purchase is done.
            _tempShop.buyCallback = () =>
            {
                GUIManager.ExperiencePanel._selectDeleteItem(44652);
            };
        }
        UIToolTipManager.Instance.ShowShopSecondPad(true, _tempShop);
        GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1", "jm_ty_1");
        }
}

/// <summary>
/// Filled by shopItem.SetDate and OpenShopitem and passed whole to ShowShopSecondPad.
/// </summary>
public class TempShop
{
    public uint tpid=0;
    public uint npcid=0;
    public bool usegold=false;
    public int gift_cid;
    public uint cnt;
    public uint mktp=0;
    public Variant buydata=null;
    public Action buyCallback=null;
    public Action closeCallback = null;
    public uint max;
    public uint num;
    public int index;
    public string btnDesc; //按钮标题
    public string _leftcnttxt ;//dbmk 购买时个人剩余次数
    public int _costmoney;//花费的货币
    public string _moneySpritename;//货币的图片
    public string itemname;		    //物品名称
    public string explain;		    //物品详细描述
    public string buyType;         //购买方式

    public TempShop()
    {
        
    }
}
