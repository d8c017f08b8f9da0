/*
 * Handles the header selector fields of a goods bill form. When the user picks or types an mtype,
 * zctype, btype, etype, dtype or ktype value, these handlers fill the related selectors and move
 * focus to the next field. They also call CustomHelper.BindEventsForDepencyObject on the changed
 * edits. Picked rows arrive as hash lists and are looked up in the AppUtilsClient base-info cache,
 * with most branches chosen by VchModel.VchType. Some steps continue only inside a confirmation
 * dialog callback or a BillService callback. Changing a ktype clears stock-location cells in Grid
 * and Grid2 unless the location belongs to the new ktype.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;

using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Bill;
using CarpaClient;



using CarpaClient.Custom;
using CarpaClient.Tc;

using GraspControls;

namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {
        /// <summary>
        /// Writes to Form.Mtype whatever edit raised the event, and does so only when exactly one
        /// row was picked. An empty or multi-row pick leaves Mtype unchanged, and a missing id or
        /// name is written as an empty string.
        /// </summary>
        internal void DoMtypeSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count != 1)
                return;
            this.SetSelectorEdit(this.Form.Mtype, list[0].GetValue("mtypeid", string.Empty), list[0].GetValue("mfullname", string.Empty));
        }

        /// <summary>
        /// Ignores any pick that is not exactly one row.
        /// </summary>
        internal void DoZctypeSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count != 1)
            { return; }

            IHashObject hashZ = list[0];

            // Fills the edit that raised the event, not a fixed form field, so the same handler
            // can serve more than one zctype edit.
            this.SetSelectorEdit(edit, hashZ.GetValue<string>("zctypeid"), hashZ.GetValue<string>("zcfullname"));

            // Only GoodsOnLineStore bills also fill Etype from the zctype's "phr" value. Each
            // early return in this block skips the event re-binding at the end, so Etype events
            // are re-bound only when Etype was actually filled.
            if (this.VchModel.VchType == VchType.GoodsOnLineStore)
            {
                string nZctypeid = hashZ.GetValue("zctypeid", string.Empty);
                if (nZctypeid == string.Empty) return;
                IHashObject nHash = AppUtilsClient.GetbaseInfoCach("zctype", nZctypeid);
                if (nHash == null) return;
                string nPhr = nHash.GetValue("phr", string.Empty);

                IHashObject hashE = AppUtilsClient.GetbaseInfoCach("etype", nPhr);
                // Reads the stop flag before the null check; a missing etype row gives 0, but the
                // next line returns in that case anyway.
                int nIsstop = hashE != null ? hashE.GetValue<int>("isstop", 0) : 0;   //获取停用属性

                if (hashE == null) return;
                // A blank phr or a stopped etype (isstop 1) leaves Etype untouched.
                if (CustomString.Empty(nPhr) || nIsstop == 1)
                {
                    return;
                }
                SetSelectorEdit(this.Form.Etype, nPhr, hashE.GetValue("efullname", string.Empty));
            }
            // Reached for every bill type other than GoodsOnLineStore, and for GoodsOnLineStore
            // only after Etype was set.
            CustomHelper.BindEventsForDepencyObject(Form, Form.Etype);
        }

        internal void DoBtypeSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            // Only the first row is used; an empty list or a null first row does nothing at all.
            if (list.Count == 0 || list[0] == null)
                return;
            
            this.BtypeSetEtype(edit, list);
            if (this.VchModel.VchType == VchType.SalesOrders || this.VchModel.VchType == VchType.RefSalesOrders)
            {
                // Sales orders load "jie" data for the picked btype before the focus decision
                // below.
                this.LoadJieData(list[0].GetValue<string>("btypeid"), "btype", 0, false);
                // With initBalance 2, focus is held on Btype; BtypeSetEtype also skips its
                // FocusNext in that case.
                if (this.GoodsBill.initBalance == 2)
                { this.Form.Btype.Focus(true);
                }
            }

            if (this.VchModel.VchType == VchType.ProTakeBill)
            {
                // For ProTakeBill the cost price of every non-empty grid row is recomputed for the
                // new btype. Each row is tagged with the grid name before GetBillCostPrice runs,
                // then written back at its "__rowIndex", which defaults to 0 when absent.
                IList billPtypeData = this.Form.Grid.SaveData();
                foreach (IHashObject billPtypeHash in billPtypeData)
                {
                    if (null == billPtypeHash || (billPtypeHash as IDictionary<string, object>).Count == 0)
                    {
                        continue;
                    }

                    billPtypeHash["databind_gridname"] = this.Form.Grid.Name;

                    GetBillCostPrice(billPtypeHash);

                    this.Form.Grid.ModifyRowData(billPtypeHash.GetValue<int>("__rowIndex", 0), billPtypeHash, true);
                }
            }
        }


        /// <summary>
        /// Fills the fields tied to a btype pick and chooses where focus goes. Vouchers outside
        /// GatheringVchtypes just fill and move on. Gathering vouchers may first swap in the gather
        /// btype, and may stop for an overdue-receivables confirmation before filling.
        /// </summary>
        private void BtypeSetEtype(GraspXWSelectorEdit edit, IHashObjectList list)
        {
            if (!CarpaClient.VchTypeHelper.GatheringVchtypes(this.VchModel.VchType))
            {
                // Both branches fill the same way; the difference is that PayBill and BackBill
                // never move focus here.
                if (this.VchModel.VchType == VchType.PayBill || this.VchModel.VchType == VchType.BackBill)
                {
                    this.SetBtypEtypeDtype(edit, list, false);
                }
                else
                {
                    this.SetBtypEtypeDtype(edit, list, false);
                    // Focus moves on only when the edit is not GatherBtype and initBalance is not
                    // 2.
                    if (edit.Name != "GatherBtype" && this.GoodsBill.initBalance != 2)
                        this.Form.Btype.FocusNext();
                }
            }
            else
            {
                string nBtypeid = list[0].GetValue<string>("btypeid");
                // Captured before anything changes, so a cancelled confirmation can restore the
                // earlier gather btype.
                string oldBtypeid = FormatData.ObjToString(this.Form.GatherBtype.Value);
                //收款单从往来单位中带出该单位的往来单位：Begin
                if (this.Form.GatherBtype.IsVisible && edit.Name == "Btype")
                {
                    // When GatherBtype is visible and Btype raised the event, the service maps the
                    // btype to its gather btype. That mapped id then drives GatherBtype,
                    // VchModel.GatherBtypeID, the overdue check and skqx below.
                    nBtypeid = BillService.GetGatherBtypeid(nBtypeid);
                    IHashObject nHashObject = AppUtilsClient.GetbaseInfoCach("btype", nBtypeid);
                    SetSelectorEdit(this.Form.GatherBtype, nHashObject.GetValue<string>("btypeid"), nHashObject.GetValue<string>("bfullname"));
                    this.VchModel.GatherBtypeID = nBtypeid;
                    CustomHelper.BindEventsForDepencyObject(Form, Form.GatherBtype);
                }
                //End
                bool bcheck = (this.VchModel.VchType == VchType.Order || this.VchModel.VchType == VchType.RefOrder) && SysData.BalanceMode != 1 && BillService.CheckBtype(nBtypeid);
                // skqx is a day count added to the login date for Order and RefOrder gathering
                // dates; for example, a skqx of 30 sets the gather date 30 days after the login
                // date.
                double skqx = Convert.ToDouble(AppUtilsClient.GetBaseInfoCacheKeyValue("btype", nBtypeid, "skqx"));
                // The overdue check applies only to Order and RefOrder when BalanceMode is not 1;
                // every other case fills without asking.
                if (!bcheck)
                {
                    this.SetBtypEtypeDtype(edit, list, false);
                    if (CarpaClient.VchTypeHelper.BillBuys(this.VchModel.VchType) || CarpaClient.VchTypeHelper.BillSales(this.VchModel.VchType))
                    {
                        if (this.VchModel.VchType == VchType.Order || this.VchModel.VchType == VchType.RefOrder)
                        {
                            // Order and RefOrder get the login date plus skqx days as a string,
                            // while other buy and sales bills get the login date itself.
                            Form.GatherDate.Value = Convert.ToDateTime(UserInfo.LoginDate).AddDays(skqx).ToString();
                        }
                        else
                        {
                            this.Form.GatherDate.Value = Convert.ToDateTime(UserInfo.LoginDate);
                        }
                    }
                    if (edit.Name != "GatherBtype")
                    {
                        this.Form.Btype.FocusNext();
                    }
                }
                else
                {
                    // The dialog answers through a callback. Cancelling restores the earlier state
                    // and returns focus to Btype, while confirming fills the fields with the true
                    // flag and moves on.
                    GraspMessageBox.Confirm("该单位有超期应收款，是否继续？", (onOk) =>
                            {
                                if (!onOk)
                                {
                                    //选择出的单位为空则清空单位
                                    if (CustomString.Empty(list[0].GetValue<string>("bfullname", string.Empty)))
                                    {
                                        this.Form.Btype.Text = "";
                                        this.Form.Btype.Value = "";
                                    }
                                    //选择的单位复原
                                    if (CarpaClient.VchTypeHelper.BillBuys(this.VchModel.VchType) || CarpaClient.VchTypeHelper.BillSales(this.VchModel.VchType))
                                    {
                                        if (this.VchModel.VchType == VchType.Order || this.VchModel.VchType == VchType.RefOrder)
                                        {
                                            // Restores GatherBtype from the id captured before the
                                            // change; when the cache has no row for it, both id
                                            // and name become empty.
                                            IHashObject oldbtypeRow = AppUtilsClient.GetbaseInfoCach("btype", oldBtypeid);
                                            SetSelectorEdit(this.Form.GatherBtype, oldbtypeRow == null ? string.Empty : oldbtypeRow.GetValue<string>("btypeid"), oldbtypeRow == null ? string.Empty : oldbtypeRow.GetValue<string>("bfullname"));
                                        }
                                        else
                                        {
                                            this.Form.GatherDate.Value = Convert.ToDateTime(UserInfo.LoginDate);
                                        }
                                    }
                                    // Returning focus to Btype lets the user pick a different
                                    // btype.
                                    if (edit.Name != "GatherBtype")
                                    {
                                        this.Form.Btype.Focus();
                                        return;
                                    }
                                }
                                else
                                {
                                    if (this.VchModel.VchType == VchType.Order || this.VchModel.VchType == VchType.RefOrder)
                                    {
                                        Form.GatherDate.Value = Convert.ToDateTime(UserInfo.LoginDate).AddDays(skqx).ToString();
                                    }
                                    // Only this confirmed path passes true; every other call in
                                    // this method passes false.
                                    SetBtypEtypeDtype(edit, list, true);

                                    CustomHelper.BindEventsForDepencyObject(Form, Form.Btype);
                                    CustomHelper.BindEventsForDepencyObject(Form, Form.GatherBtype);
                                    if (edit.Name != "GatherBtype")
                                    {
                                        this.Form.Btype.FocusNext();
                                    }
                                }
                            });

                }
                

            }
        }

        /// <summary>
        /// Re-binds the edit's events, and for edits whose name contains "ktype" in any case,
        /// clears stock locations that no longer match the chosen ktype.
        /// </summary>
        protected void TCSelected(object sender, EventArgs e)
        {
            CustomHelper.BindEventsForDepencyObject(Form, sender);
            if ((sender as GraspXWSelectorEdit).Name.ToLower().Contains("ktype"))
            {
                this.SetSlTypeToEmpty(sender as GraspXWSelectorEdit);
            }
        }

        /// <summary>
        /// Re-binds events only when the text has been cleared, so a cleared value resets dependent
        /// fields.
        /// </summary>
        protected void BaseInfoTCChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((sender as GraspXWSelectorEdit).Text))
            {
                CustomHelper.BindEventsForDepencyObject(Form, sender);
            }
        }

        /// <summary>
        /// When BPuserCodeState is 1, the btype text decides which product code column the grids
        /// show. An empty Btype hides "bcode", shows "pusercode" in Grid (and Grid2 when visible),
        /// and resets the state to 0. A non-empty Btype switches both grids through PtypeBCodeSwith
        /// instead.
        /// </summary>
        protected virtual void BtypeChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((sender as GraspXWSelectorEdit).Text))
            {
                CustomHelper.BindEventsForDepencyObject(Form, sender);
            }
            if (GoodsBillState.BPuserCodeState == 1)
            {
                if (CustomString.Empty(Convert.ToString(Form.Btype.Text.Trim())))
                {
                    if (this.Form.Grid2.IsVisible)
                    {
                        this.Form.Grid2.Columns["bcode"].IsVisible = false;
                        this.Form.Grid2.Columns["bcode"].DesignVisible = false;
                        this.Form.Grid2.Columns["pusercode"].IsVisible = true;
                        this.Form.Grid2.Columns["pusercode"].DesignVisible = true;
                    }
                    this.Form.Grid.Columns["bcode"].IsVisible = false;
                    this.Form.Grid.Columns["bcode"].DesignVisible = false;
                    this.Form.Grid.Columns["pusercode"].IsVisible = true;
                    this.Form.Grid.Columns["pusercode"].DesignVisible = true;

                    GoodsBillState.BPuserCodeState = 0;
                }
                else
                {
                    if (this.Form.Grid2.IsVisible)
                    {
                        this.PtypeBCodeSwith(this.Form.Grid2, true, false);
                    }
                    this.PtypeBCodeSwith(this.Form.Grid, true, false);
                }
            }
        }

        /// <summary>
        /// Reads the picked rows from the selector form's action. It asks the service for the dtype
        /// authorised for the current user and the picked etypeid, fills Dtype with it, then moves
        /// focus.
        /// </summary>
        internal void EtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            if (this.Form.Etype.IsVisible)
            {
                CustomHelper.BindEventsForDepencyObject(Form, sender);
            }
            IHashObjectList list = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            if (list == null || list.Count == 0)
            { return; }

            IHashObject hash = list[0];
            string dtypeID = this.BillService.GetAuthorisedDtypeID(UserInfo.UserID, hash.GetValue<string>("etypeid"));
            // With no authorised dtype, Dtype is emptied and only SalesBack2 moves focus, to
            // Summary.
            if (CustomString.Empty(dtypeID))
            {
                if (this.VchModel.VchType == VchType.SalesBack2)
                { this.Form.Summary.Focus(true); }

                this.Form.Dtype.Value = "";
                return;
            }

            this.SetSelectorEdit(
                this.Form.Dtype,
                dtypeID,
                FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeID, "dfullname"))
                );
            CustomHelper.BindEventsForDepencyObject(Form, Form.Dtype);

            // A mouse pick keeps focus on the selector; only an Enter press walks on to the next
            // field.
            if (!((ButtonEdit)e.Edit).IsEnterPressed)
            {
                ((Galbenia.Windows.Controls.Control)e.Edit).Focus(true);
                return;
            }

            // Focus chain by voucher type: BuyTake and ration bills go to Ktype2, SalesBack2 to
            // Summary, and SysBillDist to Zctype. Otherwise focus goes to Ktype, except
            // AdjustValue and RAdjustValue, where focus stays put.
            if (this.VchModel.VchType == VchType.BuyTake || CarpaClient.VchTypeHelper.BillRations(this.VchModel.VchType))
            { this.Form.Ktype2.Focus(true); }
            else if (this.VchModel.VchType == VchType.SalesBack2)
            { this.Form.Summary.Focus(true); }
            else if (SysCon.SysBillDist)
            { this.Form.Zctype.Focus(true); }
            else if (!CarpaClient.VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.AdjustValue, VchType.RAdjustValue))
            { this.Form.Ktype.Focus(true); }
        }

        public void ZtypeChange(object sender, EventArgs e)
        {
            CustomHelper.BindEventsForDepencyObject(Form, sender);
        }

        /// <summary>
        /// Stores the current ktype in PtypeMode.KtypeId before calling the DealKtypeChange hook,
        /// so overrides see the new value. RKaijiDan reads Ktype2, and every other voucher reads
        /// Ktype.
        /// </summary>
        public void KtypeChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((sender as GraspXWSelectorEdit).Text))
            {
                CustomHelper.BindEventsForDepencyObject(Form, sender);
            }
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.RKaijiDan))
            {
                GoodsBillState.PtypeMode.KtypeId = Convert.ToString(this.Form.Ktype2.Value);
            }
            else
            {
                GoodsBillState.PtypeMode.KtypeId = Convert.ToString(this.Form.Ktype.Value);
            }

            DealKtypeChange(sender, e);
        }

        /// <summary>
        /// Clears stock-location cells in Grid and Grid2 whose location does not belong to the
        /// chosen ktype. An edit name containing "2" marks the second ktype, and an empty value
        /// does nothing. It runs only when stock locations are in use for this voucher type. It
        /// also requires either a single ktype, or the second ktype of WOShipment or OtherSl2.
        /// </summary>
        public override void SetSlTypeToEmpty(GraspXWSelectorEdit edit)
        {
            string ktypeN = edit.Name.Contains("2") ? "ktypeid2" : "ktypeid";
            string ktypeV = edit.Value.ToString();
            if (string.IsNullOrEmpty(ktypeV)) return;
            if (SysCon.UseStockLocation && CarpaClient.VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                if (!CheckMutiKtype() || ((VchModel.VchType == VchType.WOShipment || VchModel.VchType == VchType.OtherSl2) && ktypeN == "ktypeid2"))
                {
                    // True when the new ktype's "usesl" is "1". Only then can a row keep its
                    // location; otherwise every row in the matched branches is cleared.
                    bool ktypeiskj = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeV, "usesl").ToString()) == "1";
                    IList brows = Form.Grid.SaveData();
                    foreach (IHashObject row in brows)
                    {
                        // For the first ktype, every voucher except ConfirmValue and ReckOnValue
                        // clears "sltypeid". For the second ktype, those two, together with
                        // GoodsReceived, OtherInNotice and ProOtherIn, clear "sltypeid" instead.
                        if (ktypeN == "ktypeid")
                        {
                            if (VchModel.VchType != VchType.ConfirmValue && VchModel.VchType != VchType.ReckOnValue)
                            {
                                // For example, a row whose location's cached ktypeid is K1 keeps
                                // it when the new ktype is K1 with usesl 1, and loses name, code
                                // and id when it is K2. The continue ends work on that row, so
                                // later blocks do not touch it.
                                if (ktypeiskj && KisAutoSl(row, "sltypeid", ktypeV))
                                {
                                    continue;
                                }
                                row["slfullname"] = "";
                                row["slusercode"] = "";
                                row["sltypeid"] = "";
                            }
                        }
                        else
                        {
                            if ((VchModel.VchType == VchType.ConfirmValue || VchModel.VchType == VchType.ReckOnValue) ||
                                    VchModel.VchType == VchType.GoodsReceived ||
                                    VchModel.VchType == VchType.OtherInNotice ||
                                    VchModel.VchType == VchType.ProOtherIn)
                            {
                                if (ktypeiskj && KisAutoSl(row, "sltypeid", ktypeV))
                                {
                                    continue;
                                }
                                row["slfullname"] = "";
                                row["slusercode"] = "";
                                row["sltypeid"] = "";
                            }
                            // These voucher types clear the second location columns ("sltypeid2"
                            // and its name and code) for the second ktype.
                            if (VchModel.VchType == VchType.RKaijiDan || VchModel.VchType == VchType.RAdjustBill || VchModel.VchType == VchType.WOShipment || VchModel.VchType == VchType.OtherSl2)
                            {
                                if (ktypeiskj && KisAutoSl(row, "sltypeid2", ktypeV))
                                {
                                    continue;
                                }
                                row["sl2fullname"] = "";
                                row["sl2usercode"] = "";
                                row["sltypeid2"] = "";
                            }
                            // Applies only to InventoryOrder, and only when PhysicalStocksVchtypes
                            // also includes it.
                            if (CarpaClient.VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType) && VchModel.VchType == VchType.InventoryOrder)
                            {
                                if (ktypeiskj && KisAutoSl(row, "sltypeid2", ktypeV))
                                {
                                    continue;
                                }
                                row["sl2fullname"] = "";
                                row["sl2usercode"] = "";
                                row["sltypeid2"] = "";
                            }

                        }
                    }
                    // Reassigning the data source pushes the edited rows back into the grid.
                    Form.Grid.DataSource = brows;

                    // Grid2 is handled separately. The first ktype affects it only for
                    // ProTakeBill, and the second ktype only for OtherSl, OtherSlBack and BuyTake.
                    // Both cases clear the "sltypeid" columns.
                    IList bbrows = Form.Grid2.SaveData();
                    foreach (IHashObject row in bbrows)
                    {
                        if (ktypeN == "ktypeid")
                        {
                            if (VchModel.VchType == VchType.ProTakeBill)
                            {
                                if (ktypeiskj && KisAutoSl(row, "sltypeid", ktypeV))
                                {
                                    continue;
                                }
                                row["slfullname"] = "";
                                row["slusercode"] = "";
                                row["sltypeid"] = "";
                            }
                        }
                        else if (VchModel.VchType == VchType.OtherSl ||
                                    VchModel.VchType == VchType.OtherSlBack ||
                                    VchModel.VchType == VchType.BuyTake)
                        {
                            if (ktypeiskj && KisAutoSl(row, "sltypeid", ktypeV))
                            {
                                continue;
                            }
                            row["slfullname"] = "";
                            row["slusercode"] = "";
                            row["sltypeid"] = "";
                        }
                    }
                    Form.Grid2.DataSource = bbrows;
                }
            }
        }

        /// <summary>
        /// Returns true when a row's location may stay under the given ktype. An empty location
        /// returns true because there is nothing to clear. Otherwise the result is whether the
        /// location's cached ktypeid equals the ktype.
        /// </summary>
        public bool KisAutoSl(IHashObject row, string sltypeidn, string ktypeid)
        {
            string sltypeid = row.GetValue<string>(sltypeidn, "");
            if (string.IsNullOrEmpty(sltypeid))
            {
                return true;
            }
            string ktypeidn = (AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid, "ktypeid")).ToString();
            return ktypeid == ktypeidn;
        }

        /// <summary>
        /// Empty hook for derived pages, called at the end of KtypeChange after PtypeMode.KtypeId
        /// is updated.
        /// </summary>
        protected virtual void DealKtypeChange(object sender, EventArgs e)
        {

        }

        internal void EtypeChange(object sender, EventArgs e)
        {
            if (this.Form.Etype.IsVisible)
            {
                CustomHelper.BindEventsForDepencyObject(Form, sender);
            }
        }

        /// <summary>
        /// Uses the callback form of GetAuthorisedDtypeID, so everything after it runs when the
        /// service answers. A blank Etype exits before any re-binding.
        /// </summary>
        internal void EtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            string eTypeID = FormatData.ObjToString(this.Form.Etype.Value);
            if (CustomString.Empty(eTypeID))
            { return; }
            CustomHelper.BindEventsForDepencyObject(Form, sender);
            this.BillService.GetAuthorisedDtypeID(UserInfo.UserID, eTypeID, (dtypeID) =>
                    {
                        if (CustomString.Empty(dtypeID))
                        { return; }
                        // Focus for PayBill and BackBill is queued on the dispatcher so that it
                        // runs after the current event handling ends.
                        if (VchModel.VchType == VchType.PayBill || VchModel.VchType == VchType.BackBill)
                        { this.Form.Dispatcher.BeginInvoke(() => { this.Form.Dtype.Focus(); }); }

                        this.SetSelectorEdit(
                            this.Form.Dtype,
                            dtypeID,
                            AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeID, "dfullname").ToString()
                            );
                        CustomHelper.BindEventsForDepencyObject(Form, Form.Dtype);

                        // Focus stops here if Dtype ended up with no name text.
                        if (CustomString.Empty(this.Form.Dtype.Text))
                        { return; }

                        // Same chain as EtypeSelected, but SalesBack2 is tested before BuyTake and
                        // the ration bills.
                        if (this.VchModel.VchType == VchType.SalesBack2)
                        { this.Form.Summary.Focus(true); }
                        else if (this.VchModel.VchType == VchType.BuyTake || CarpaClient.VchTypeHelper.BillRations(this.VchModel.VchType))
                        { this.Form.Ktype2.Focus(true); }
                        else if (SysCon.SysBillDist)
                        { this.Form.Zctype.Focus(true); }
                        else if (!CarpaClient.VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.AdjustValue, VchType.RAdjustValue))
                        { this.Form.Ktype.Focus(true); }
                    });
        }

        /// <summary>
        /// AskQuoteVchtypes vouchers return right after re-binding, without any focus change.
        /// Otherwise an Enter press sends focus to the grid through the dispatcher, so it runs
        /// after the selector finishes, while a mouse pick keeps focus on the edit.
        /// </summary>
        internal void DoDtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            CustomHelper.BindEventsForDepencyObject(Form, sender);
            if (CarpaClient.VchTypeHelper.AskQuoteVchtypes(this.VchModel.VchType)) return;
            GraspXWSelectorEdit edit = sender as GraspXWSelectorEdit;
            if (edit.IsEnterPressed)
            {
                this.Form.Grid.Dispatcher.BeginInvoke(() =>
                            {
                                this.Form.Grid.Focus();
                            });
            }
            else
                edit.Focus(true);
        }

        /// <summary>
        /// Does the same work as TCSelected for an Enter press in a ktype edit.
        /// </summary>
        internal void KtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            CustomHelper.BindEventsForDepencyObject(Form, sender);

            if ((sender as GraspXWSelectorEdit).Name.ToLower().Contains("ktype"))
            {
                this.SetSlTypeToEmpty(sender as GraspXWSelectorEdit);
            }
        }

        /// <summary>
        /// After re-binding, moves focus to the grid unless the voucher is an AskQuoteVchtypes
        /// type.
        /// </summary>
        internal void DtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            CustomHelper.BindEventsForDepencyObject(Form, sender);
            if (CarpaClient.VchTypeHelper.AskQuoteVchtypes(this.VchModel.VchType)) return;
            this.Form.Grid.Dispatcher.BeginInvoke(() =>
                        {
                            this.Form.Grid.Focus();
                        });
        }

        internal void DoBillHelp(object sender, EventArgs e)
        {
            // Opens the help page named by the bill's HelpItem.
            HelpOcx help = new HelpOcx();
            help.UseHelpChm(this.GoodsBill.HelpItem);
        }
    }
}
