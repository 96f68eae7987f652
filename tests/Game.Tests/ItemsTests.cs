/*
 * Tests the item module at two levels. Most tests build an InGame (managers, config tables, fresh
 * data modules, an empty bag) and drive its screens by sending them OnClick messages. They capture
 * what is sent with SentRequests.During and answer by writing a message's bit fields, which
 * InGame.Push decodes and dispatches. The last test instead runs a whole client with ClientRun
 * against a JSON server script built from LoginAndRole, MapChange, BagList, TempWarehouse and Vip.
 * It then checks the dumped screens with InOrder. xUnit makes a new instance per test, so each
 * test gets its own InGame, and Dispose tears it down.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using MessageDispatch;
using NetSocket;
using NetSocket.Request;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Items: the bag, shop and market, warehouse, using, selling, splitting, equipping, auction and trade. The screens
    /// (tips from assets/Resources/UI/Tips) do what a touch does; what they send is read back from a loopback socket as the
    /// server gets it; the server's answers are decoded from their wire form and dispatched to the item module.
    /// </summary>
    public class ItemsTests : IDisposable
    {
        /// <summary>
        /// A sentinel count. It is passed to _realUseItem as the count and is expected in
        /// c2s_use_uitem.cnt when a single item is used at once rather than through the count
        /// chooser.
        /// </summary>
        const int None = -9999999;
        /// <summary>
        /// Built by a field initializer, so every test starts with its own managers, data modules
        /// and empty bag.
        /// </summary>
        readonly InGame _client = new InGame();
        readonly SentRequests _sent = new SentRequests();

        public void Dispose()
        {
            // The request capture is released before the client's objects are destroyed.
            _sent.Dispose();
            _client.Dispose();
        }

        /// <summary>
        /// Both read the PlayerManager statics on every access, so they see the BagPacks and role
        /// that the InGame constructor installed.
        /// </summary>
        static BagPacks Bag { get { return PlayerManager.bagPacks; } }
        static RoleInfo Me { get { return PlayerManager.characterInfo; } }

        /// <summary>The bag as the server lists it (s2c_get_items_res, stackable items): (id, tpid, cnt).</summary>
        static void BagHolds(params (uint id, uint tpid, uint cnt)[] items)
        {
            InGame.Push<s2c_get_items_res>(w =>
            {
                // Bag answer layout: a bool that is false for the bag, then a 2-bit kind of 0. The
                // warehouse proper writes true there, and the temporary warehouse writes
                // ITEMS_TEMP_REPO as the kind.
                w.write_bool(false); w.write_uint(0, 2);          // prepo: no, sold 0: the bag
                // A presence bit and then the open-cell count in 10 bits. The bag screen's "2/40"
                // counter takes its 40 from here.
                w.write_bool(true); w.write_uint(40, 10);         // 40 cells open
                w.write_uint((uint)items.Length, 10);
                // Per stack: id in 32 bits, template in 16, count in 10, then two false bools.
                // BagList writes the same stack in JSON as bool false plus one absent field.
                foreach (var i in items) { w.write_uint(i.id, 32); w.write_uint(i.tpid, 16); w.write_uint(i.cnt, 10); w.write_bool(false); w.write_bool(false); }
                // Two empty 10-bit lists, so only stackable items arrive.
                w.write_uint(0, 10); w.write_uint(0, 10);           // no single items, no equipment
            });
        }

        /// <summary>The bag screen (GUIManager.BagPanel) opened on the given page.</summary>
        BagPad OpenBag(int tab = BagPad.TAB_BAG)
        {
            // Instantiate names the copy with a "(Clone)" suffix, and the next line puts back the
            // layout's own name.
            BagPad bag = _client.Screen<BagPad>("UI/Pad_Bag");
            bag.name = "Pad_Bag";
            // Writes GUIManager's _BagPanel field by reflection, so the GUI manager holds this
            // instance as its bag screen.
            InGame.Set(_client.Gui, "_BagPanel", bag);
            bag.ShowPad(true, tab);
            return bag;
        }

        static void Touch(BagPad bag, int cell)
        {
            // cell is the child index in itemList, starting at 0. The OnClick message stands in
            // for a touch on that cell.
            EngineLoop.SendMessage(bag.itemList.GetChild(cell).gameObject, "OnClick", null);
        }

        static uint CountOf(uint id)
        {
            BagItem item;
            // Gives 0 for an id that is not in the bag, so a 0 also means the stack has left the
            // bag.
            return Bag.BagItemPackIndexs.TryGetValue(id, out item) ? item.info.cnt : 0;
        }

        // ===================== tips =====================

        [Fact]
        public void ItemTip_TheBagScreenShowsTheStacksAndTouchingOneShowsItsNameAndDescription()
        {
            BagHolds((501, 50002, 5), (502, 20001, 1));
            BagPad bag = OpenBag();
            Assert.Equal("2/40", bag.countLab.text);
            GuiBagItem first = bag.itemList.GetChild(0).GetComponent<GuiBagItem>();
            Assert.Equal(501u, first.bagItem.info.id);
            Assert.Equal("5", first.numLabel.text);
            Assert.Null(bag.itemList.GetChild(2).GetComponent<GuiBagItem>().bagItem);

            // Touching cell 0 opens the info tip and makes that stack the bag's selection.
            Touch(bag, 0);
            UIToolInfoTip tip = UIToolTipManager.Instance.ToolInfoTip;
            Assert.True(tip.gameObject.activeSelf);
            Assert.Contains("小还丹", tip.labTitle.text);
            Assert.Equal(501u, bag.selected.info.id);
            _client.NoErrors();
        }

        // ===================== shop =====================

        /// <summary>The shop screen (GUIManager.PadShop) opened; its first good (强化石, 50 yb each) touched: the buy window.</summary>
        UIToolTipShop BuyFirstGood(out OnlineShop pad)
        {
            // Same setup as OpenBag: the name is restored and the screen is stored as GUIManager's
            // shop (_padShop) before it is shown.
            pad = _client.Screen<OnlineShop>("UI/Pad_OnlineShop");
            pad.name = "Pad_OnlineShop";
            InGame.Set(_client.Gui, "_padShop", pad);
            pad.ShowPad(true);
            // Touching the first good opens the buy window that is returned.
            EngineLoop.SendMessage(pad.shopItems[0].gameObject, "OnClick", null);
            return UIToolTipManager.Instance.ToolTipShop;
        }

        [Fact]
        public void ShopBuy_TheTypedCountIsSentAndTheAnswerPutsTheItemsInTheBagAndTakesTheYuanbao()
        {
            // 500 yuanbao covers two goods at 50 each, so the count of 2 typed below is kept.
            Me.yb = 500;
            OnlineShop pad;
            UIToolTipShop shop = BuyFirstGood(out pad);
            Assert.Equal("50", pad.shopItems[0].costmoney.text);                 // 强化石, 50 yb each
            Assert.Contains("强化石", pad.shopItems[0].itemName.text);
            Assert.False(pad.shopItems[3].gameObject.activeSelf);
            Assert.True(shop.gameObject.activeSelf);
            Assert.Equal("50", shop.Price.text);

            // A typed 0 is raised to the minimum of 1.
            shop.num.value = "0";                     // typed 0: the count stays at 1
            Assert.Equal("1", shop.num.value);
            shop.num.value = "2";
            // Price follows the count: 2 × 50 = 100.
            Assert.Equal("100", shop.Price.text);
            // During runs the click and returns what was sent during it. Single asserts there is
            // exactly one c2s_buy_item.
            List<DoWorkObject> sent = _sent.During(() => EngineLoop.SendMessage(shop.transform.Find("buy").gameObject, "OnClick", null));
            c2s_buy_item buy = SentRequests.Single<c2s_buy_item>(sent);
            Assert.Equal(60001u, buy.tpid);
            Assert.Equal(2u, buy.cnt);
            Assert.Equal(1u, buy.mktp);
            Assert.False(shop.gameObject.activeSelf);

            // Answer: result 1, then a present 32-bit yuanbao change of -100, ten absent money
            // fields and one new stack (id 601, template 60001, count 2).
            InGame.Push<s2c_buy_item_res>(w =>
            {
                w.write_int(1, 16);
                w.write_bool(true); w.write_int(-100, 32);         // yb
                for (int i = 0; i < 10; i++) w.write_bool(false);  // ybpt … mktp
                w.write_uint(1, 10);
                w.write_uint(601, 32); w.write_uint(60001, 16); w.write_bool(false); w.write_bool(true); w.write_uint(2, 10);
                for (int i = 0; i < 6; i++) w.write_bool(false);
            });
            Assert.Equal(2u, CountOf(601));
            // The -100 is applied as a change, not as a new total: 500 − 100 = 400.
            Assert.Equal(400u, Me.yb);
            Assert.Equal("400", _client.Gui.titleShow.YbLabel.text);      // the money bar at once
            _client.NoErrors();
        }

        [Fact]
        public void ShopBuy_NotEnoughYuanbaoSendsNothingAndOffersToRecharge()
        {
            // 60 yuanbao buys at most one 50-yuanbao good. Typing 2 is cut to 1, and OnClickAdd
            // cannot raise it.
            Me.yb = 60;
            OnlineShop pad;
            UIToolTipShop shop = BuyFirstGood(out pad);
            shop.num.value = "2";                     // the most 60 yb buys is one
            Assert.Equal("1", shop.num.value);
            shop.OnClickAdd();
            Assert.Equal("50", shop.Price.text);

            // The money drops after the count was chosen. OnClickBuy checks again at the moment of
            // the click, finds 40 < 50, sends nothing and opens the recharge dialog.
            Me.yb = 40;                               // spent meanwhile
            List<DoWorkObject> sent = _sent.During(shop.OnClickBuy);
            Assert.Empty(sent);
            UIToolDialogTip dialog = UIToolTipManager.Instance.ToolDialogTip;
            Assert.True(dialog.gameObject.activeSelf);
            Assert.Equal(_client.Text("firstcharge", "notenoughmoney"), dialog.labTitle.text);
            Assert.Equal(40u, Me.yb);
        }

        // ===================== market =====================

        [Fact]
        public void MarketBuy_AStallsItemWithoutEnoughYuanbaoIsNotBought()
        {
            const uint Seller = 20009;
            // A link of the form buymarket_<seller cid>_<item id> asks for that seller's stall
            // list.
            c2s_get_ply_auc_list ask = SentRequests.Single<c2s_get_ply_auc_list>(_sent.During(() =>
                UrlTrigger.Linkfun("buymarket_" + Seller + "_9001")));               // the link of a stall's item
            Assert.Equal(Seller, ask.cid);
            // the seller's stall: item 9001, three 小还丹 for 30 yb
            InGame.Push<s2c_get_ply_auc_list_res>(w =>
            {
                // Stall answer: seller cid in 24 bits, one item (7-bit count), then its price
                // fields with yuanbao 30 present. Item 9001 follows with template 50002 and count
                // 3.
                w.write_bool(true); w.write_uint(Seller, 24);
                w.write_bool(false); w.write_bool(false);
                w.write_uint(1, 7);
                w.write_uint(0, 32); w.write_bool(false); w.write_bool(false);
                w.write_bool(true); w.write_uint(30, 32);                 // yb
                w.write_bool(false); w.write_bool(false);
                w.write_uint(9001, 32); w.write_uint(50002, 16); w.write_bool(false); w.write_bool(true); w.write_uint(3, 10);
                for (int i = 0; i < 7; i++) w.write_bool(false);
            });
            UIToolMarketBuy tip = UIToolTipManager.Instance.ToolMarketBuy;
            Assert.True(tip.gameObject.activeSelf);
            Assert.Contains("小还丹", tip.labName.text);
            // 29 < 30: buying sends nothing and closes the tip.
            Me.yb = 29;
            Assert.Empty(_sent.During(tip.OnClickBuy));
            Assert.False(tip.gameObject.activeSelf);
            _client.NoErrors();
        }

        // ===================== using =====================

        [Fact]
        public void BatchUse_TheChosenCountIsSentTheAnswerLowersTheStackAndItsCooldownHoldsTheNextUse()
        {
            BagHolds((501, 50002, 5), (502, 50001, 1));
            BagPad bag = OpenBag();
            Touch(bag, 0);
            // A stack of 5 does not send on use. It opens the count chooser, which starts at the
            // whole stack.
            Assert.Empty(_sent.During(bag.OnClickUse));               // a stack: the count is chosen first
            UIToolBatchUseTip tip = UIToolTipManager.Instance.ToolBatchUseTip;
            Assert.True(tip.gameObject.activeSelf);
            Assert.Equal("5", tip.labNum.text);
            // 5 − 1 − 1 + 1 = 4, the count that the batch-use request carries.
            tip.OnClickMinus();
            tip.OnClickMinus();
            tip.OnClickAdd();
            c2s_use_uitem use = SentRequests.Single<c2s_use_uitem>(_sent.During(tip.OnClickBatchUse));
            Assert.Equal(501u, use.id);
            Assert.Equal(4, use.cnt);
            Assert.False(tip.gameObject.activeSelf);

            // four used, one left, 5 s before the next
            InGame.Push<s2c_use_uitem_res>(w => { w.write_int(1, 16); w.write_uint(501, 32); w.write_uint(1, 10); w.write_uint(5000, 24); });
            Assert.Equal(1u, CountOf(501));
            // The tip has closed and the cooldown is running, so nothing more is sent.
            Assert.Empty(_sent.During(tip.OnClickBatchUse));
            Assert.Equal(2u, GameDataManager.itemData._realUseItem(501, 50002, None, 1));

            // a single one is used at once; used up, it leaves the bag
            Touch(bag, 1);
            // A single item is used at once with the None count, with no chooser.
            c2s_use_uitem one = SentRequests.Single<c2s_use_uitem>(_sent.During(bag.OnClickUse));
            Assert.Equal(502u, one.id);
            Assert.Equal(None, one.cnt);
            // A count of 0 left in the answer removes the stack from the bag.
            InGame.Push<s2c_use_uitem_res>(w => { w.write_int(1, 16); w.write_uint(502, 32); w.write_uint(0, 10); w.write_uint(0, 24); });
            Assert.False(Bag.BagItemPackIndexs.ContainsKey(502));
            _client.NoErrors();
        }

        [Fact]
        public void BatchUse_ACountPastTheStackIsCutToTheStackZeroSendsNothingAndAnItemNotInTheBagIsRefused()
        {
            BagHolds((501, 50001, 5));
            // SetBatchData with 99 on a stack of 5 sends 5, so the count is cut to the stack size.
            c2s_use_uitem use = SentRequests.Single<c2s_use_uitem>(_sent.During(() => Bag.SetBatchData(Bag.BagItemPackIndexs[501], 99)));
            Assert.Equal(5, use.cnt);
            Assert.Empty(_sent.During(() => Bag.SetBatchData(Bag.BagItemPackIndexs[501], 0)));
            Assert.Empty(_sent.During(() => Assert.Equal(3u, GameDataManager.itemData._realUseItem(501, 50001, None, 0))));

            Assert.Empty(_sent.During(() => Assert.Equal(1u, GameDataManager.itemData._realUseItem(777, 50001, None, 1))));
            // The refusal also shows a floating message whose text comes from the language table.
            Assert.Equal(_client.Text("newpanel", "bagpad46"), _client.PopTip());
        }

        [Fact]
        public void RandomBox_ThePackagesAreShownAndTheChosenOneIsSentWithTheUse()
        {
            BagHolds((510, 30001, 1));
            BagPad bag = OpenBag();
            Touch(bag, 0);
            // A random box opens the package chooser instead of sending. Its use button stays
            // disabled until a package is touched.
            Assert.Empty(_sent.During(bag.OnClickUse));               // a random box: a package is chosen first
            UIToolUseRndTitem box = UIToolTipManager.Instance.ToolUseRndTitem;
            Assert.True(box.gameObject.activeSelf);
            Assert.Equal("节日礼盒", box.ItemName.text);
            Assert.False(box.UseBtn.isEnabled);                   // nothing chosen yet
            Assert.Equal(50002u, box.Items[1].bagItem.info.tpid);
            // The box shows two packages here, so the third cell stays empty.
            Assert.Null(box.Items[2].bagItem);

            EngineLoop.SendMessage(box.Items[1].gameObject, "OnClick", null);
            Assert.True(box.UseBtn.isEnabled);
            Assert.Equal("小还丹", box.ItemsName[1].text);
            c2s_use_uitem use = SentRequests.Single<c2s_use_uitem>(_sent.During(box.UseItemBtn));
            Assert.Equal(510u, use.id);
            // idx is the index of the touched package: Items[1], the second one.
            Assert.Equal(1, use.idx);
            Assert.False(box.gameObject.activeSelf);
            _client.NoErrors();
        }

        // ===================== selling, splitting, equipping =====================

        [Fact]
        public void Sell_TheItemLeavesTheBagForTheBuyBackListWithItsEarningsAndBuyingBackReturnsIt()
        {
            BagHolds((501, 60002, 3));
            Me.gold = 100;
            BagPad bag = OpenBag();
            Touch(bag, 0);
            Assert.Equal(501u, SentRequests.Single<c2s_sell_item>(_sent.During(() => bag.OnClickSell())).id);
            // Answer: result 1, the sold id and 60 copper earned, so 100 + 60 = 160 gold. The
            // whole stack of 3 moves into soldItems.
            InGame.Push<s2c_sell_item_res>(w => { w.write_int(1, 16); w.write_uint(501, 32); w.write_uint(60, 24); });
            Assert.False(Bag.BagItemPackIndexs.ContainsKey(501));
            Assert.Equal(160u, Me.gold);
            Assert.Single(GameDataManager.itemData.soldItems, s => s.id == 501 && s.item.info.cnt == 3);

            // Buying back pays the same 60: 160 − 60 = 100. The full stack of 3 returns, and the
            // buy-back list empties.
            InGame.Push<s2c_buy_sold_item_res>(w => { w.write_int(1, 16); w.write_uint(501, 32); w.write_uint(60, 24); });
            Assert.Equal(3u, CountOf(501));
            Assert.Equal(100u, Me.gold);
            Assert.Empty(GameDataManager.itemData.soldItems);

            // refused: nothing moves, the server's reason is shown
            InGame.Push<s2c_sell_item_res>(w => w.write_int(-1, 16));
            Assert.Equal(3u, CountOf(501));
            Assert.Equal(100u, Me.gold);
            Assert.Equal("操作失败", _client.PopTip());
        }

        [Fact]
        public void SplitAndCombine_AStackSplitsInTwoAndCombiningEmptiesTheOther()
        {
            BagHolds((501, 60002, 10));
            // Split answer: the old stack with its new count, then the new stack's id and count.
            // 10 becomes 6 + 4, and the new stack 502 takes 501's template.
            InGame.Push<s2c_split_item_res>(w => { w.write_int(1, 16); w.write_uint(501, 32); w.write_uint(6, 10); w.write_uint(502, 32); w.write_uint(4, 10); });
            Assert.Equal(6u, CountOf(501));
            Assert.Equal(4u, CountOf(502));
            Assert.Equal(60002u, Bag.BagItemPackIndexs[502].info.tpid);

            // Combine answer: 501 back to 10, and 502 with a count of 0, which removes it from the
            // bag.
            InGame.Push<s2c_combine_item_res>(w => { w.write_int(1, 16); w.write_uint(501, 32); w.write_uint(10, 10); w.write_uint(502, 32); w.write_uint(0, 32); });
            Assert.Equal(10u, CountOf(501));
            Assert.False(Bag.BagItemPackIndexs.ContainsKey(502));
        }

        [Fact]
        public void ChangeEquipment_TheNewPieceGoesOnAndTheOneItReplacesReturnsToTheBag()
        {
            BagHolds((801, 20001, 1), (802, 20002, 1));
            // The first bool chooses putting on. The piece goes from the bag into equipment slot
            // 1.
            InGame.Push<s2c_change_eqp_res>(w => { w.write_int(1, 16); w.write_bool(true); w.write_uint(801, 32); w.write_bool(false); });
            Assert.Equal(801u, Bag.EquipmentPackIndexs[1].info.id);
            Assert.False(Bag.BagItemPackIndexs.ContainsKey(801));

            // A second piece for the same slot pushes 801 back into the bag.
            InGame.Push<s2c_change_eqp_res>(w => { w.write_int(1, 16); w.write_bool(true); w.write_uint(802, 32); w.write_bool(false); });
            Assert.Equal(802u, Bag.EquipmentPackIndexs[1].info.id);
            Assert.True(Bag.BagItemPackIndexs.ContainsKey(801));

            // With the first bool false the other branch takes the piece in slot 1 off and returns
            // 802 to the bag.
            InGame.Push<s2c_change_eqp_res>(w => { w.write_int(1, 16); w.write_bool(false); w.write_bool(true); w.write_uint(1, 2); w.write_uint(802, 32); });
            Assert.False(Bag.EquipmentPackIndexs.ContainsKey(1));
            Assert.True(Bag.BagItemPackIndexs.ContainsKey(802));
            _client.NoErrors();
        }

        // ===================== warehouse =====================

        [Fact]
        public void Warehouse_OpeningAsksForItsItemsTheyFillTheCellsAndDoubleTouchingOneTakesItToTheBag()
        {
            BagPad bag = OpenBag();
            UIToolWareHouse wh = bag.GetComponentInChildren<UIToolWareHouse>(true);
            Assert.False(wh.gameObject.activeSelf);
            c2s_get_items ask = SentRequests.Single<c2s_get_items>(_sent.During(() =>
                EngineLoop.SendMessage(bag.transform.Find("tabs/warehouse").gameObject, "OnClick", null)));
            // The warehouse tab asks for the temporary warehouse first.
            Assert.Equal((uint)ItemData.PKG_TEMP_REPO, ask.tp);

            // what did not fit in the bag: two stacks in a 10-cell temporary warehouse
            InGame.Push<s2c_get_items_res>(w =>
            {
                // Temporary-warehouse layout differs from the bag's. The kind is ITEMS_TEMP_REPO,
                // the cell count comes before a false bool, and each stack is id, template, false,
                // present, count and six false bools.
                w.write_bool(false); w.write_uint(ItemData.ITEMS_TEMP_REPO, 2);
                w.write_uint(10, 10); w.write_bool(false);
                w.write_uint(2, 10);
                w.write_uint(701, 32); w.write_uint(50002, 16); w.write_bool(false); w.write_bool(true); w.write_uint(7, 10); for (int i = 0; i < 6; i++) w.write_bool(false);
                w.write_uint(702, 32); w.write_uint(60001, 16); w.write_bool(false); w.write_bool(true); w.write_uint(1, 10); for (int i = 0; i < 6; i++) w.write_bool(false);
            });
            // The denominator is the screen's own cell count (wh.Items.Length), not the 10 in the
            // answer. The run shows "1/50" the same way.
            Assert.Equal("2/" + wh.Items.Length, wh.numLab.text);
            Assert.Equal(701u, wh.Items[0].bagItem.info.id);
            Assert.Equal("7", wh.Items[0].numLabel.text);
            Assert.Equal(702u, wh.Items[1].bagItem.info.id);
            Assert.Null(wh.Items[2].bagItem);

            // sorted by the server (by template): one handler reorders the cells
            Assert.Equal(1, InGame.Push<s2c_item_change>(w =>
            {
                // A present 16-bit count of 2, then pairs of present template (32 bits) and cell
                // index (16 bits). Template 60001 goes to cell 0, so stack 702 moves to the front.
                w.write_bool(true); w.write_uint(2, 16);
                w.write_bool(true); w.write_uint(60001, 32); w.write_uint(0, 16);
                w.write_bool(true); w.write_uint(50002, 32); w.write_uint(1, 16);
            }));
            Assert.Equal(702u, wh.Items[0].bagItem.info.id);

            // A double-click on a warehouse cell asks to take that stack out.
            c2s_trans_repo_itm take = SentRequests.Single<c2s_trans_repo_itm>(_sent.During(() => EngineLoop.SendMessage(wh.Items[0].gameObject, "OnDoubleClick", null)));
            Assert.Equal(702u, take.id);

            // the warehouse proper: its open cells and what it holds
            InGame.Push<s2c_get_items_res>(w =>
            {
                // First bool true: the warehouse proper. It has 30 open cells, and its stacks use
                // the bag's layout.
                w.write_bool(true); w.write_uint(0, 2);
                w.write_bool(true); w.write_uint(30, 10);
                w.write_uint(1, 10); w.write_uint(705, 32); w.write_uint(60002, 16); w.write_uint(9, 10); w.write_bool(false); w.write_bool(false);
                w.write_uint(0, 10); w.write_uint(0, 10);
            });
            Assert.Equal(30u, GameDataManager.itemData._repo_maxi);
            Assert.Single(GameDataManager.itemData.repoItems, i => i.id == 705 && i.cnt == 9);
            // This answer fills repoItems and _repo_maxi only. The bag stays empty.
            Assert.Empty(Bag.BagItemPackIndexs);
            _client.NoErrors();
        }

        // ===================== auction stall, trade, gems =====================

        [Fact]
        public void Stall_AnItemPutUpLeavesTheBagTakingItDownBringsItBackAndASaleRemovesIt()
        {
            BagHolds((501, 60002, 3), (502, 50002, 1));
            // Put-up answer: a 4-bit result of 0, the stack id, a 32-bit 0, then the price fields
            // with 80 yuanbao present.
            Action<uint> putUp = id => InGame.Push<s2c_add_auc_itm_res>(w =>
            {
                w.write_uint(0, 4); w.write_uint(id, 32); w.write_uint(0, 32);
                w.write_bool(false); w.write_bool(true); w.write_uint(80, 32);
                for (int i = 0; i < 4; i++) w.write_bool(false);
                w.write_bool(false);
            });
            putUp(501);
            putUp(502);
            // A stack put up leaves the bag and is listed in selfAucItems (2 entries).
            Assert.False(Bag.BagItemPackIndexs.ContainsKey(501));
            Assert.Equal(2, GameDataManager.itemData.selfAucItems.Count);

            // Taking 501 down returns all 3 to the bag.
            InGame.Push<s2c_rmv_auc_itm_res>(w => { w.write_uint(0, 4); w.write_uint(501, 32); });
            Assert.Equal(3u, CountOf(501));

            // someone bought 502 off the stall; its money is fetched later
            Me.gold = 10;
            // The sale answer carries our own cid and the stack id. The stack leaves the list and
            // the bag, and gold stays at 10.
            InGame.Push<s2c_buy_auc_itm_res>(w => { w.write_uint(0, 4); w.write_uint(Me.cid, 24); w.write_uint(502, 32); });
            Assert.Empty(GameDataManager.itemData.selfAucItems);
            Assert.False(Bag.BagItemPackIndexs.ContainsKey(502));
            Assert.Equal(10u, Me.gold);
        }

        [Fact]
        public void Trade_WhatEachSidePutsUpChangesHandsWhenItIsDone()
        {
            const uint Other = 20005;
            BagHolds((501, 60002, 10), (502, 50001, 2));
            Me.gold = 100;
            InGame.Push<s2c_trade_add_itm>(w =>
            {
                // Our side offers 30 gold and two stacks: 4 of 501 and 2 of 502. Each stack is
                // followed by eight false bools.
                w.write_uint(Me.cid, 24); w.write_bool(true); w.write_uint(30, 32);
                w.write_bool(true); w.write_uint(2, 7);
                w.write_uint(501, 32); w.write_uint(60002, 16); w.write_bool(false); w.write_bool(true); w.write_uint(4, 10); for (int i = 0; i < 8; i++) w.write_bool(false);
                w.write_uint(502, 32); w.write_uint(50001, 16); w.write_bool(false); w.write_bool(true); w.write_uint(2, 10); for (int i = 0; i < 8; i++) w.write_bool(false);
            });
            // Our 502 is taken back off the offer, so it never changes hands.
            InGame.Push<s2c_trade_rmv_itm>(w => { w.write_uint(Me.cid, 24); w.write_bool(true); w.write_uint(1, 7); w.write_uint(502, 32); w.write_uint(50001, 16); });
            InGame.Push<s2c_trade_add_itm>(w =>
            {
                // The other side offers 5 gold and 3 of stack 901.
                w.write_uint(Other, 24); w.write_bool(true); w.write_uint(5, 32);
                w.write_bool(true); w.write_uint(1, 7);
                w.write_uint(901, 32); w.write_uint(50003, 16); w.write_bool(false); w.write_bool(true); w.write_uint(3, 10); for (int i = 0; i < 8; i++) w.write_bool(false);
            });
            InGame.Push<s2c_trade_lock_state>(w => { w.write_uint(Me.cid, 24); w.write_bool(true); });
            InGame.Push<s2c_trade_lock_state>(w => { w.write_uint(Other, 24); w.write_bool(true); });
            Assert.True(GameDataManager.itemData.tradeSelf.locked && GameDataManager.itemData.tradeOther.locked);
            Assert.Equal(10u, CountOf(501));                     // nothing moves before it is done

            // Done: 501 gives 10 − 4 = 6, 502 stays 2, 901 arrives with 3, and gold is 100 − 30 +
            // 5 = 75. The trade state is then cleared.
            InGame.Push<s2c_trade_done>(w => w.write_uint(Other, 24));
            Assert.Equal(6u, CountOf(501));
            Assert.Equal(2u, CountOf(502));
            Assert.Equal(3u, CountOf(901));
            Assert.Equal(75u, Me.gold);
            Assert.Null(GameDataManager.itemData.tradeSelf);
        }

        [Fact]
        public void GemMerge_ASuccessSpendsTheStonesAndAddsTheNewGemAFailureOnlySpends()
        {
            BagHolds((701, 60101, 5));
            InGame.Push<s2c_stn_merge_res>(w =>
            {
                // Result 1, then a false bool. The next bool, true, marks a success that brings a
                // new gem.
                w.write_int(1, 16); w.write_bool(false);
                // Spent list: one entry (3-bit count) of stone 701 with 3 used, so 5 − 3 = 2
                // remain.
                w.write_bool(true); w.write_uint(1, 3); w.write_uint(701, 32); w.write_uint(3, 3);
                // The new gem: id 702, template 60102, count 1.
                w.write_uint(702, 32); w.write_uint(60102, 16); w.write_bool(false); w.write_uint(1, 10);
                w.write_bool(false);
            });
            Assert.Equal(2u, CountOf(701));
            Assert.Equal(1u, CountOf(702));

            InGame.Push<s2c_stn_merge_res>(w =>
            {
                // The second false bool marks a failure: stones are spent and no gem is added.
                w.write_int(1, 16); w.write_bool(false); w.write_bool(false);
                // 2 more of 701 spent: 2 − 2 = 0 removes the stack, while the gem from the success
                // stays.
                w.write_bool(true); w.write_uint(1, 3); w.write_uint(701, 32); w.write_uint(2, 3);
            });
            Assert.False(Bag.BagItemPackIndexs.ContainsKey(701));
            Assert.Equal(1u, CountOf(702));
        }

        // ===================== the run =====================

        /// <summary>
        /// The server stand-in for the run: one level-60 role; entering the map brings the bag (a gold brick, 小还丹 ×7,
        /// 洗练石 ×3, a 节日礼盒, 披风·疾影 needing level 30); using the brick gives 500 yuanbao; the box used with its second
        /// package and three 小还丹 used at once leave the bag; buying answers two 强化石 for 100 yuanbao; the temporary
        /// warehouse holds 回气丹 ×4, and taking it out lists the bag again; selling the 洗练石 earns 30 copper. A chat line
        /// links to item 9001 of 20009's stall (three 还魂丹 for 30 yuanbao); buying it costs 30 yuanbao and 20 copper.
        /// Not a VIP; the VIP card (35) costs 300 yuanbao, and its use (bag id 602) is answered with VIP level 2.
        /// </summary>
        internal const string LoginAndRole = @"
            { ""type"": 10001, ""send"": [ { ""type"": 50050, ""fields"": [ [""int"", 8, 0], [""present""], [""uint"", 4, 1],
              [""uint"", 32, 20001], [""str"", ""英雄""], [""uint"", 2, 1], [""uint"", 4, 1], [""uint"", 8, 60], [""uint"", 16, 100],
              [""uint"", 4, 1], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 32, 0], [""uint"", 8, 0], [""uint"", 32, 0],
              [""bool"", false], [""bool"", false], [""uint"", 5, 0], [""present""], [""now_s"", 32], [""now_ms"", 10] ] } ] },
            { ""type"": 10044, ""send"": [ { ""type"": 50057, ""fields"": [ [""int"", 16, 0] ] } ] },";

        /// <summary>
        /// The map-change message in the script's JSON field form. It is internal, so it can be
        /// reused within the test assembly.
        /// </summary>
        internal const string MapChange = @"{ ""type"": 50058, ""name"": ""s2c_ret_map_change"", ""fields"": [ [""uint"", 12, 100], [""uint"", 12, 7],
              [""uint"", 4, 0], [""uint"", 15, 5000], [""uint"", 15, 4000], [""uint"", 10, 500], [""uint"", 32, 1000], [""uint"", 24, 500], [""bool"", false], [""absent"", 2] ] }";

        /// <summary>
        /// The JSON form of the bag answer written by BagHolds. The second per-stack bool is
        /// written as one absent field, and the stacks keep the argument order.
        /// </summary>
        internal static string BagList(params (uint id, uint tpid, uint cnt)[] items)
        {
            var sb = new System.Text.StringBuilder(@"{ ""type"": 50065, ""name"": ""s2c_get_items_res"", ""fields"": [ [""bool"", false], [""uint"", 2, 0], [""present""], [""uint"", 10, 40], [""uint"", 10, " + items.Length + "]");
            foreach (var i in items) sb.Append(@", [""uint"", 32, " + i.id + @"], [""uint"", 16, " + i.tpid + @"], [""uint"", 10, " + i.cnt + @"], [""bool"", false], [""absent"", 1]");
            return sb.Append(@", [""uint"", 10, 0], [""uint"", 10, 0] ] }").ToString();
        }

        /// <summary>
        /// The temporary-warehouse answer in JSON: kind 2, 10 cells. Unlike BagList it has no
        /// trailing empty lists, and called with no stacks it lists an empty warehouse.
        /// </summary>
        static string TempWarehouse(params (uint id, uint tpid, uint cnt)[] items)
        {
            var sb = new System.Text.StringBuilder(@"{ ""type"": 50065, ""name"": ""s2c_get_items_res"", ""fields"": [ [""bool"", false], [""uint"", 2, 2], [""uint"", 10, 10], [""absent"", 1], [""uint"", 10, " + items.Length + "]");
            foreach (var i in items) sb.Append(@", [""uint"", 32, " + i.id + @"], [""uint"", 16, " + i.tpid + @"], [""bool"", false], [""present""], [""uint"", 10, " + i.cnt + @"], [""absent"", 6]");
            return sb.Append(" ] }").ToString();
        }

        /// <summary>
        /// static readonly rather than const because it is built from method calls. Entries sharing
        /// a request type (10048 four times, 10906 twice) differ only in their "when" lists, such
        /// as the bag id used or the template bought.
        /// </summary>
        static readonly string RunScript = @"{
          ""accounts"": [ { ""unm"": ""test"", ""pwd"": ""123"", ""uid"": 1001 } ],
          ""servers"": [ { ""sid"": 1, ""srv_name"": ""本地服"" } ],
          ""security"": { ""type"": 1, ""key"": ""abc123"" },
          ""requests"": [ " + LoginAndRole + @"
            { ""type"": 10022, ""send"": [ " + MapChange + ", " + BagList((501, 13038, 1), (502, 50002, 7), (503, 60002, 3), (504, 30001, 1), (505, 19, 1)) + @",
              { ""type"": 50160, ""name"": ""s2c_chat_msg"", ""fields"": [ [""uint"", 4, 6], [""absent"", 5], [""str"", ""[url=buymarket_20009_9001]路人甲的攤位：还魂丹×3[/url]""] ] } ] },
            { ""type"": 10048, ""when"": [ [""uint"", 32, 501] ], ""send"": [ { ""type"": 50068, ""name"": ""s2c_use_uitem_res"", ""fields"": [
              [""int"", 16, 1], [""uint"", 32, 501], [""uint"", 10, 0], [""uint"", 24, 0], [""present""], [""uint"", 3, 1], [""uint"", 32, 500], [""str"", ""yb""] ] } ] },
            { ""type"": 10048, ""when"": [ [""uint"", 32, 504], [""bool"", false], [""bool"", true], [""uint"", 8, 1] ], ""send"": [ { ""type"": 50068, ""fields"": [
              [""int"", 16, 1], [""uint"", 32, 504], [""uint"", 10, 0], [""uint"", 24, 0], [""absent""] ] } ] },
            { ""type"": 10048, ""when"": [ [""uint"", 32, 502], [""bool"", true], [""uint"", 16, 3] ], ""send"": [ { ""type"": 50068, ""fields"": [
              [""int"", 16, 1], [""uint"", 32, 502], [""uint"", 10, 4], [""uint"", 24, 0], [""absent""] ] } ] },
            { ""type"": 10906, ""when"": [ [""uint"", 32, 0], [""uint"", 32, 60001] ], ""send"": [ { ""type"": 50062, ""name"": ""s2c_buy_item_res"", ""fields"": [ [""int"", 16, 1], [""present""], [""int"", 32, -100],
              [""absent"", 10], [""uint"", 10, 1], [""uint"", 32, 601], [""uint"", 16, 60001], [""bool"", false], [""present""], [""uint"", 10, 2], [""absent"", 6] ] } ] },
            { ""type"": 10302, ""send"": [ " + TempWarehouse((701, 50003, 4)) + @" ] },
            { ""type"": 10301, ""send"": [ " + BagList((502, 50002, 4), (503, 60002, 3), (601, 60001, 2), (701, 50003, 4)) + ", " + TempWarehouse() + @" ] },
            { ""type"": 10304, ""when"": [ [""uint"", 32, 503] ], ""send"": [ { ""type"": 50063, ""name"": ""s2c_sell_item_res"", ""fields"": [
              [""int"", 16, 1], [""uint"", 32, 503], [""uint"", 24, 30] ] } ] },
            { ""type"": 10028, ""name"": ""c2s_get_ply_auc_list"", ""when"": [ [""uint"", 32, 20009] ], ""send"": [ { ""type"": 50203, ""name"": ""s2c_get_ply_auc_list_res"", ""fields"": [
              [""present""], [""uint"", 24, 20009], [""absent"", 2], [""uint"", 7, 1], [""uint"", 32, 0], [""absent"", 2], [""present""], [""uint"", 32, 30], [""absent"", 2],
              [""uint"", 32, 9001], [""uint"", 16, 50001], [""bool"", false], [""present""], [""uint"", 10, 3], [""absent"", 7] ] } ] },
            { ""type"": 10004, ""name"": ""c2s_buy_auc_itm"", ""when"": [ [""uint"", 32, 20009], [""uint"", 32, 9001] ], ""send"": [ { ""type"": 50202, ""name"": ""s2c_buy_auc_itm_res"", ""fields"": [
              [""uint"", 4, 0], [""uint"", 24, 20009], [""uint"", 32, 9001], [""present""], [""uint"", 32, 20], [""present""], [""uint"", 32, 30], [""present""],
              [""uint"", 32, 9001], [""uint"", 16, 50001], [""bool"", false], [""uint"", 10, 3], [""uint"", 5, 0], [""uint"", 30, 0], [""uint"", 22, 0], [""uint"", 22, 0], [""uint"", 24, 0],
              [""absent""], [""uint"", 3, 0], [""absent""], [""uint"", 5, 0], [""uint"", 16, 0], [""uint"", 32, 0], [""absent""], [""uint"", 24, 0], [""uint"", 24, 0], [""bool"", false], [""uint"", 5, 0] ] } ] },
            { ""type"": 10033, ""when"": [ [""int"", 8, 0] ], ""send"": [ " + Vip(0) + @" ] },
            { ""type"": 10906, ""when"": [ [""uint"", 32, 0], [""uint"", 32, 35] ], ""send"": [ { ""type"": 50062, ""fields"": [ [""int"", 16, 1], [""present""], [""int"", 32, -300],
              [""absent"", 10], [""uint"", 10, 1], [""uint"", 32, 602], [""uint"", 16, 35], [""bool"", false], [""present""], [""uint"", 10, 1], [""absent"", 6] ] } ] },
            { ""type"": 10048, ""when"": [ [""uint"", 32, 602] ], ""send"": [ { ""type"": 50068, ""fields"": [
              [""int"", 16, 1], [""uint"", 32, 602], [""uint"", 10, 0], [""uint"", 24, 0], [""absent""] ] }, " + Vip(2) + @" ] }
          ]
        }";

        /// <summary>s2c_get_vip_res: VIP level lvl, the level-2 gift not taken, until 2100.</summary>
        static string Vip(int lvl)
        {
            // lvl is placed in the 8-bit field after the first presence marker. Everything else is
            // the same for every level.
            return @"{ ""type"": 50091, ""name"": ""s2c_get_vip_res"", ""fields"": [ [""present""], [""uint"", 8, " + lvl + @"], [""uint"", 16, 0], [""present""], [""uint"", 16, 1],
              [""present""], [""uint"", 32, 2], [""uint"", 32, 1], [""uint"", 32, 4102444800], [""absent"", 1] ] }";
        }

        /// <summary>
        /// Unlike CutsceneTests, it enters with the existing role (choose/btn_enter) instead of
        /// creating one.
        /// </summary>
        internal static string[] EnterTheGame()
        {
            const string L = "UI Root/Camera/LoginPanel";
            return new[]
            {
                "wait 2", "click " + L + "/sdklogin/btn_start", "wait 1",
                "type " + L + "/login/username test", "type " + L + "/login/password 123", "click " + L + "/login/btn_login", "wait 2",
                "click " + L + "/agreement_confirm/agree", "click " + L + "/notice/btn_close", "wait 1", "click " + L + "/waitPanel/btn_quick", "wait 3",
                "click UI Root/Camera/CharacterBuilder/choose/btn_enter", "wait 6",
            };
        }

        [Fact]
        public void Run_UseABrickABoxAndThreeOfAStackBuyTwoTakeFromTheWarehouseSellOneAndBuyFromAChatLinksStallWithTheBagAndMoneyAfterEach()
        {
            // Path prefixes for the screens and tips the commands click and dump.
            const string C = "UI Root/Camera", B = "UI Root/Camera/Pad_Bag", M = "UI Root/Camera/Pad_MainGUI/bottom", T = "UIToolTipManager/UIToolTipShop",
                R = "UIToolTipManager/UIToolUseRndTitem", U = "UIToolTipManager/UIToolBatchUseTip", A = "UIToolTipManager/UIToolMarketBuy";
            var commands = new List<string>(EnterTheGame());
            commands.AddRange(new[]
            {
                "click " + M + "/btn_bag", "dump " + B + "/bag", "dump " + C + "/TitleShow",
                "click " + B + "/bag/items/item4", "dump UIToolTipManager/UIToolInfoTip/labExplane",
                "click " + B + "/bag/items/item0", "click " + B + "/bag/btn_use", "wait 0.5", "dump " + B + "/bag", "dump " + C + "/TitleShow",
                "click " + B + "/bag/items/item2", "click " + B + "/bag/btn_use", "click " + R + "/items/item1", "dump " + R, "click " + R + "/use", "wait 0.5",
                "click " + B + "/bag/items/item0", "click " + B + "/bag/btn_use", "click " + U + "/num/minus", "click " + U + "/num/minus",
                "click " + U + "/num/minus", "click " + U + "/num/minus", "dump " + U + "/num", "click " + U + "/use", "wait 0.5", "dump " + B + "/bag",
                "click " + C + "/TitleShow/yb/add", "dump " + C + "/Pad_OnlineShop", "click " + C + "/Pad_OnlineShop/tabs/goods",
                "click " + C + "/Pad_OnlineShop/btn_close", "click " + M + "/btn_shop", "click " + C + "/Pad_OnlineShop/goods/grid/good0",
                "type " + T + "/num 0", "dump " + T + "/num", "type " + T + "/num 2", "dump " + T + "/Price", "click " + T + "/buy", "wait 0.5",
                "dump " + C + "/TitleShow", "click " + M + "/btn_bag", "dump " + B + "/bag",
                "click " + B + "/tabs/warehouse", "wait 0.5", "dump " + B + "/WareHouse", "click " + B + "/WareHouse/btn_all", "wait 0.5",
                "dump " + B + "/bag",
                "click " + B + "/bag/items/item1", "click " + B + "/bag/btn_sell", "wait 0.5", "dump " + B + "/bag", "dump " + C + "/TitleShow",
                "click " + B + "/btn_close", "click " + M + "/btn_chat", "click " + C + "/Pad_ChatRoom/scroll/grid/line0/text", "wait 0.5",
                "dump " + A, "click " + A + "/buy", "wait 0.5", "click " + M + "/btn_bag", "dump " + B + "/bag", "dump " + C + "/TitleShow",
                "click UI Root/Camera/Pad_MainGUI/top/btn_vip", "wait 0.5", "click " + C + "/Pad_Vip/bottom/btn_get", "dump " + T + "/itemdesc",
                "click " + T + "/buy", "wait 0.5", "dump " + C + "/Pad_Vip/bottom/btn_get", "dump " + C + "/TitleShow",
            });
            var run = ClientRun.Start(RunScript, commands.ToArray());
            // The run's output marks an unknown path with "error:", so this checks that every
            // click and dump found its object.
            Assert.DoesNotContain("error:", run.Out);                              // every click reached an open screen
            Assert.DoesNotContain("Exception", run.Log);
            // Yuanbao trace: 0, then 500 after the brick, 400 after buying two for 100, 370 after
            // the 30-yuanbao stall item, and 70 after the 300-yuanbao VIP card. Copper: 30 from
            // the sale, then 30 − 20 = 10.
            InOrder(run.Out,
                "count  [UILabel \"5/40\"]", "num  [UILabel \"0\"]",                // entered: five stacks, no yuanbao
                "labExplane  [UILabel \"穿戴后获得披风技能疾影\\n需要等级：30\"]",          // 披风·疾影's tip: two lines
                "count  [UILabel \"4/40\"]", "num  [UILabel \"500\"]",              // the brick used up: 500 yuanbao
                "ItemName  [UILabel \"节日礼盒\"]", "name  [UILabel \"小还丹\"]",    // the box's chooser, the second package chosen
                "labNum  [UILabel \"3\"]", "Num  [UILabel \"4\"]", "count  [UILabel \"3/40\"]",   // 3 of 7 used; the box gone
                "  recharge\n    price", "Label  [UILabel \"1\"]", "Price  [UILabel \"100\"]",   // the yuanbao +: recharge; shop: 0 typed stays 1; two cost 100
                "num  [UILabel \"400\"]", "Icon  [UISprite sprite=60001]", "Num  [UILabel \"2\"]",   // the money bar at once
                "numLab  [UILabel \"1/50\"]",                                        // the temporary warehouse: one stack
                "Icon  [UISprite sprite=50003]", "Num  [UILabel \"4\"]", "count  [UILabel \"4/40\"]",
                "count  [UILabel \"3/40\"]", "num  [UILabel \"30\"]",               // 洗练石 sold for 30 copper
                "labName  [UILabel \"[00ff00]还魂丹\"]", "labCnt  [UILabel \"3\"]", "labPrice  [UILabel \"30\"]",   // the chat line's stall item
                "Icon  [UISprite sprite=50001]", "Num  [UILabel \"3\"]", "count  [UILabel \"4/40\"]",   // bought: in the bag
                "num  [UILabel \"370\"]", "num  [UILabel \"10\"]",             // 30 yuanbao and 20 copper taken
                "itemdesc  [UILabel \"使用后成为VIP\"]", "Label  [UILabel \"领取\"]", "num  [UILabel \"70\"]");   // the VIP card bought and used
            // Only the last bag dump is searched: the sold stack of template 60002 must not come
            // back.
            Assert.DoesNotContain("sprite=60002", run.Out.Substring(run.Out.LastIndexOf("\nbag\n", StringComparison.Ordinal)));
        }

        /// <summary>Each text appears in out, after the one before it.</summary>
        internal static void InOrder(string output, params string[] texts)
        {
            int at = 0;
            foreach (string t in texts)
            {
                // Each search starts where the last match ended, so texts must appear in order and
                // cannot share characters. Repeated labels such as "num" therefore match
                // successive dumps.
                int i = output.IndexOf(t, at, StringComparison.Ordinal);
                Assert.True(i >= 0, "not found after position " + at + ": " + t);
                at = i + t.Length;
            }
        }
    }
    /// <summary>
    /// The client as it is after entering the game, less the world: the managers of the main scene (system with the loaded
    /// config tables, GUI, game with its audio), server configs, a fresh set of data modules and an empty bag.
    /// Everything it creates is destroyed with it.
    /// </summary>
    sealed class InGame : IDisposable
    {
        /// <summary>
        /// Filled by OnLog with error and exception logs from the constructor onward. NoErrors
        /// reports all of them at once.
        /// </summary>
        public readonly List<string> Errors = new List<string>();
        public readonly GUIManager Gui;
        /// <summary>
        /// Every object this client creates or is given. Dispose destroys them all.
        /// </summary>
        readonly List<GameObject> _objects = new List<GameObject>();
        readonly DataBase _db;

        public InGame()
        {
            // Subscribed first, so errors raised while loading tables and starting managers are
            // caught too.
            Application.logMessageReceived += OnLog;
            EnginePaths.DataFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "assets", "persistent");
            GameObject dbObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("DataBase"));
            _objects.Add(dbObject);
            _db = dbObject.GetComponent<DataBase>();
            _db.Initial(true);

            var managers = new GameObject("ManagerControl");
            // The managers object stays inactive while its components are added. Unity runs their
            // Awake only on SetActive(true), after m_database is set and every manager exists.
            managers.SetActive(false);
            _objects.Add(managers);
            managers.AddComponent<Audio.AudioManager>();
            managers.AddComponent<APP>();
            managers.AddComponent<ParticleManager>();
            SystemManager system = managers.AddComponent<SystemManager>();
            system.m_database = _db;
            Gui = managers.AddComponent<GUIManager>();
            managers.AddComponent<GameManager>();
            managers.SetActive(true);
            // The money bar is instantiated here, and the shop test reads its yuanbao label.
            Gui.titleShow = Screen<TitleShow>("UI/TitleShow");    // the money bar the bag, shop and skill screens show

            LoadConfigManager.Instance.LoadFromLocal();
            LoadConfigManager.LoadClientConfig();
            // Data modules and the bag are replaced, so nothing carries over from an earlier
            // test's client.
            GameDataManager.Dispos();            // a fresh set of data modules, as after choosing a role
            PlayerManager.bagPacks = new BagPacks();
            RoleInfo me = PlayerManager.characterInfo;
            me.cid = 20001;
            me.level = 30;
            // Gold, yuanbao and bound yuanbao all start at 0. Tests set the amounts they need.
            me.gold = me.yb = me.bndyb = 0;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            // The tooltip manager is found by type rather than recorded at creation, and is added
            // so it is destroyed with the rest.
            UIToolTipManager tips = UnityEngine.Object.FindObjectOfType<UIToolTipManager>();
            if (tips != null) _objects.Add(tips.gameObject);
            foreach (GameObject go in _objects) UnityEngine.Object.DestroyImmediate(go);
        }

        void OnLog(string text, string stack, LogType type)
        {
            // Exceptions carry their stack after a line break. Plain errors keep only their text.
            if (type == LogType.Error || type == LogType.Exception) Errors.Add(text + (type == LogType.Exception ? "\n" + stack : ""));
        }

        /// <summary>Nothing logged an error or an exception.</summary>
        public void NoErrors()
        {
            Assert.True(Errors.Count == 0, string.Join("\n", Errors));
        }

        public string Text(string group, string key)
        {
            string text = _db.GetLanguagePark(group, key);
            // A missing text fails here, so tests never compare against an empty string.
            Assert.False(string.IsNullOrEmpty(text), "no language text " + group + "/" + key);
            return text;
        }

        /// <summary>The floating message shown now (it is laid out on the next frame).</summary>
        public string PopTip()
        {
            // One frame of 1/30 s runs before the label is read.
            EngineLoop.Frame(1f / 30f);
            return UIToolTipManager.Instance.ToolPopTip.labInfo.text;
        }

        /// <summary>A screen or tip from its layout (Resources path).</summary>
        public T Screen<T>(string resource) where T : Component
        {
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(resource));
            _objects.Add(go);
            return go.GetComponent<T>();
        }

        /// <summary>
        /// Lets a test hand over an object it built itself, so Dispose destroys it too.
        /// </summary>
        public void Own(GameObject go)
        {
            _objects.Add(go);
        }

        public static void Set(object target, string field, object value)
        {
            FieldInfo f = null;
            // Walks up the base types with DeclaredOnly, so private fields declared in a base
            // class are found. If no type declares the field, f stays null and SetValue throws.
            for (Type t = target.GetType(); t != null && f == null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            f.SetValue(target, value);
        }

        /// <summary>A message of type T decoded from the bits the writer puts and dispatched; the handlers it reached.</summary>
        public static int Push<T>(Action<BitsArray> fields) where T : Protocol_base
        {
            var w = new BitsArray();
            fields(w);
            // The buffer is trimmed to the bytes actually written before decoding.
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            // The type id is looked up from T. The decoded message must be a T before it is
            // dispatched.
            Protocol_base msg = Dispatcher.Decode(Dispatcher.GetMessageType(typeof(T)), bytes);
            Assert.IsType<T>(msg);
            return Dispatcher.Dispatch(msg);
        }
    }
}
