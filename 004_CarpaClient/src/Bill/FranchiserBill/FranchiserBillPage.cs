/*
 * Runs the franchise-store bill screens: order requests, distribution, distribution returns,
 * receipts and return receipts, each chosen by the bill's VchType. Setup runs through Initialize,
 * InitTitle, InitColumns and BindControlEvents, which decide which header fields show, which grid
 * columns exist and which handlers fire. The price type lives in the PriceType control's Tag and
 * is read and written only through the prtypeid property, whose setter reprices every grid row and
 * reapplies price-field limits. At save time RebuildBillIndex, RebuildBillDetails and BillAccounts
 * turn header, grid rows and account lines into the records passed on. Store (Mdtype) changes,
 * both on binding and after posting, copy the store's business unit, discount and price type into
 * the bill.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.FranchiserBill
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.BillRunner;
    using CarpaClient.Other;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Bill;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Bill.Proxy;
    using GraspControls;
    using GraspControls.Tc;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using MenuItem = Galbenia.Windows.Controls.MenuItem;

    /// <summary>
    /// Specializes the shared goods page for franchise bills; Service is the franchise proxy used
    /// here for price-type names and warehouse price types, and AdjectiveLogic supplies the
    /// FranchiserBill logic object.
    /// </summary>
    public class FranchiserBillPage : GoodsPage<CarpaServer.Bill.Proxy.FranchiserBillPageServiceProxy>
    {
        /// <summary>
        /// Has no backing field: the value is the PriceType control's Tag, and the getter returns
        /// "" when Tag is null. The setter treats "" differently from any other value: a non-empty
        /// id looks up its display name, reprices all rows and reapplies cost-field limits, while
        /// "" only blanks the text and leaves prices as they are. Assigning the current value again
        /// still runs the full refresh.
        /// </summary>
        private string prtypeid
        {
            get
            {
                if (this.Form.PriceType.Tag != null)
                {
                    return this.Form.PriceType.Tag.ToString();
                }
                return "";
            }
            set
            {
                this.Form.PriceType.Tag = value;
                if (value != "")
                {
                    // One server round trip per assignment to fetch the price type's display name.
                    this.Form.PriceType.Text = this.Service.GetPrtypeName(value);
                    // Rows are repriced before the field limits are set, so the limits act on the
                    // new prices.
                    this.RefreashAllPrice();
                    this.SetGridCostPRtype(value);
                }
                else
                {
                    this.Form.PriceType.Text = "";
                }
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // Grid expressions need operator grant 0x1b9; InitColumns checks the same grant again
            // and turns them off when it is missing.
            this.Form.Grid.AllowExpression = LimitUtils.Limit(0x1b9, OperatorLimit.Grant, 0);
            // Bills opened for modify or view are flagged on the bill logic before any cell edits
            // happen.
            if ((base.GoodsBillState.BillOpenState == BillOpenState.Modi) || (base.GoodsBillState.BillOpenState == BillOpenState.View))
            {
                base.GoodsBill.isTcChangeCell = true;
            }
            // The COSTPLAN selector unit goes on the first warehouse for distribution returns and
            // on the second warehouse for distribution bills.
            if (base.VchModel.VchType == VchType.FRANCHISEROUT)
            {
                this.Form.Ktype.Mode.Units.Add(SelectorUnit.COSTPLAN);
            }
            if (base.VchModel.VchType == VchType.FRANCHISERIN)
            {
                this.Form.Ktype2.Mode.Units.Add(SelectorUnit.COSTPLAN);
            }
            // Order requests carry no price type, so all price-type defaulting is skipped for
            // them.
            if (base.VchModel.VchType != VchType.FRANCHISERORDER)
            {
                if (base.GoodsBillState.BillOpenState == BillOpenState.New)
                {
                    // A new bill with no price type, or with "0000", gets "0013". Any other
                    // current value is assigned to itself so the setter still reprices the grid
                    // and applies the field limits.
                    if (string.IsNullOrEmpty(this.prtypeid) || (this.prtypeid == "0000"))
                    {
                        this.prtypeid = "0013";
                    }
                    else
                    {
                        this.prtypeid = this.prtypeid;
                    }
                    // When the user's price limit check fails, the price type is cleared to "",
                    // which blanks the text without repricing.
                    IList priceUserList = new System.Collections.ArrayList();
                    if (!FunAppc.GetUserPriceLimit(priceUserList, UserInfo.UserID, "0002", SysCon.SysConUserPrice))
                    {
                        this.prtypeid = "";
                    }
                    // Runs even after the clear above, so a non-empty price type returned for the
                    // second warehouse replaces whatever was set before.
                    this.GetRationPRType(this.Form.Ktype2.Value.ToString());
                }
                else
                {
                    // Queued on the grid's dispatcher so it runs after the loaded bill has filled
                    // the form. On a saved distribution bill the PriceType text still holds the
                    // raw id with no Tag; the id is moved into Tag and the text is replaced by its
                    // name. Writing Tag directly skips the setter, so loaded prices are not
                    // recalculated.
                    this.Form.Grid.Dispatcher.BeginInvoke(delegate {
                        if (((base.VchModel.VchType == VchType.FRANCHISERIN) && !this.Form.PriceType.Text.Trim().Equals(string.Empty)) && (this.Form.PriceType.Tag == null))
                        {
                            this.Form.PriceType.Tag = this.Form.PriceType.Text;
                            this.Form.PriceType.Text = this.Service.GetPrtypeName(this.Form.PriceType.Text.Trim());
                        }
                    });
                }
            }
            // Runs for every bill type and open state, after the price type is settled.
            this.SetMdtypeValue();
        }

        /// <summary>
        /// An empty warehouse id makes no server call, and an empty reply leaves the current price
        /// type alone. A non-empty reply goes through the setter and reprices the grid.
        /// </summary>
        public void GetRationPRType(string ktypeid)
        {
            if (!string.IsNullOrEmpty(ktypeid))
            {
                string rationPRType = this.Service.GetRationPRType(ktypeid);
                if (rationPRType != "")
                {
                    this.prtypeid = rationPRType;
                }
            }
        }

        /// <summary>
        /// For MenType 1 with a nonzero store id, the store field is filled from that store's
        /// record and locked; return bills move focus to Etype and distribution returns take
        /// SysData.MenInBtype as business unit. For MenType 2 distribution bills that already have
        /// a store, the business unit comes from the store's mdbtypeid.
        /// </summary>
        public void SetMdtypeValue()
        {
            IHashObject mdType;
            if ((SysData.MenType == 1) && (SysData.JMMenDianID != 0))
            {
                mdType = ClientBillUtils.GetMdTypeInfo(SysData.JMMenDianID.ToString());
                // A missing store record leaves the store field, its lock and the business unit
                // untouched.
                if (mdType != null)
                {
                    this.SetSelectorEdit(this.Form.Mdtype, mdType.GetValue<string>("mdtypeid", string.Empty), mdType.GetValue<string>("mdfullname", string.Empty));
                    this.Form.Mdtype.IsReadOnly = true;
                    if (base.VchModel.VchType == VchType.FRANCHISERRETURN)
                    {
                        this.Form.ActiveControl = "Etype";
                    }
                    if (base.VchModel.VchType == VchType.FRANCHISEROUT)
                    {
                        this.Form.Btype.Value = SysData.MenInBtype;
                    }
                }
            }
            if ((SysData.MenType == 2) && (base.VchModel.VchType == VchType.FRANCHISERIN) && !string.IsNullOrEmpty(this.Form.Mdtype.Value.ToString()))
            {
                mdType = ClientBillUtils.GetMdTypeInfo(this.Form.Mdtype.Value.ToString());
                this.Form.Btype.Value = mdType.GetValue<string>("mdbtypeid", string.Empty);
            }
        }

        /// <summary>
        /// Each read builds a new FranchiserBill with a fresh FranchiserBillModel; nothing is
        /// cached here.
        /// </summary>
        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            get
            {
                return new CarpaClient.Bill.FranchiserBill.FranchiserBill(this, new FranchiserBillModel());
            }
        }

        protected override void InitSelectorModel()
        {
            base.InitSelectorModel();
        }

        /// <summary>
        /// For MenType 1 the shared product mode gets mentype 2 and loses the PRICE unit. The bcode
        /// column is cloned before STOCK is removed, so it keeps the STOCK unit while the code and
        /// name columns do not.
        /// </summary>
        protected override void InitSelectorPModel()
        {
            base.InitSelectorPModel();
            GraspXWSelectorColumn column = this.Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn column2 = this.Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
            if (SysData.MenType == 1)
            {
                base.GoodsBillState.PtypeMode.Param["mentype"] = 2;
                base.GoodsBillState.PtypeMode.Units.Remove(SelectorUnit.PRICE);
                if (ClientBillUtils.GridColumnIsExist(this.Form.Grid, "bcode"))
                {
                    GraspXWSelectorColumn column3 = this.Form.Grid.Columns["bcode"] as GraspXWSelectorColumn;
                    column3.Mode = base.GoodsBillState.PtypeMode.Clone();
                }
            }
            if (SysData.MenType == 1)
            {
                base.GoodsBillState.PtypeMode.Units.Remove(SelectorUnit.STOCK);
            }
            // Chained assignment: the code and name columns receive one and the same clone, so a
            // later change to either column's Mode affects both.
            column.Mode = column2.Mode = base.GoodsBillState.PtypeMode.Clone();
        }

        /// <summary>
        /// Only the four bill types listed get a subject type (15 or 0x10); order requests keep
        /// whatever the base class set.
        /// </summary>
        protected override void InitSelectorFormAtypeModel()
        {
            base.InitSelectorFormAtypeModel();
            switch (base.VchModel.VchType)
            {
                case VchType.FRANCHISERIN:
                    this.Form.Atype.Subjecttype = 15;
                    return;

                case VchType.FRANCHISEROUT:
                    this.Form.Atype.Subjecttype = 0x10;
                    return;

                case VchType.FRANCHISERINACCETP:
                    this.Form.Atype.Subjecttype = 0x10;
                    return;

                case VchType.FRANCHISERINRETURN:
                    this.Form.Atype.Subjecttype = 15;
                    return;
            }
        }

        /// <summary>
        /// Store field and Accept button follow the bill's read-only flag. For receipts and return
        /// receipts the account detail stays visible only in read-only mode, and only when it was
        /// already visible.
        /// </summary>
        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            base.SetControlsReadOnly(readOnlyFlag);
            this.Form.Mdtype.IsReadOnly = base.GoodsBillState.BillReadOnlyFlag;
            this.Form.Accept.IsEnabled = !base.GoodsBillState.BillReadOnlyFlag;
            if (this.Form.AccountDetail.IsVisible && VchTypeHelper.CheckExists(base.VchModel.VchType, new VchType[] { VchType.FRANCHISERINACCETP, VchType.FRANCHISERINRETURN }))
            {
                this.Form.AccountDetail.IsVisible = base.GoodsBillState.BillReadOnlyFlag;
            }
        }

        /// <summary>
        /// Receipts and return receipts opened for viewing lock every grid column and then reopen
        /// the warehouse, stock location and accepted-quantity columns, so receiving can still be
        /// recorded on a viewed bill.
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            if (VchTypeHelper.CheckExists(base.VchModel.VchType, new VchType[] { VchType.FRANCHISERINACCETP, VchType.FRANCHISERINRETURN }) && (base.GoodsBillState.BillOpenState == BillOpenState.View))
            {
                foreach (Column column in this.Form.Grid.Columns)
                {
                    column.IsReadOnly = true;
                    if (column.DataField == "kusercode")
                    {
                        column.IsReadOnly = false;
                    }
                    if (column.DataField == "kfullname")
                    {
                        column.IsReadOnly = false;
                    }
                    if (column.DataField == "slusercode")
                    {
                        column.IsReadOnly = false;
                    }
                    if (column.DataField == "slfullname")
                    {
                        column.IsReadOnly = false;
                    }
                    if (column.DataField == "acceptqty")
                    {
                        column.IsReadOnly = false;
                    }
                    if (column.DataField == "acceptsideqty")
                    {
                        column.IsReadOnly = false;
                    }
                }
            }
            // Receipts hide barcode entry, product merge, import and attachments; the previous,
            // next and code-view buttons show only while the bill is a draft.
            if (base.VchModel.VchType == VchType.FRANCHISERINACCETP)
            {
                this.Form.BarCodeEntry.IsVisible = false;
                this.Form.PtypeMerger.IsVisible = false;
                this.Form.BillImport.IsVisible = false;
                this.Form.Attachment.IsVisible = false;
                this.Form.ForwardBill.IsVisible = base.GoodsBillState.BillOpenState == BillOpenState.Draft;
                this.Form.NextBill.IsVisible = base.GoodsBillState.BillOpenState == BillOpenState.Draft;
                this.Form.ViewCodeBill.IsVisible = base.GoodsBillState.BillOpenState == BillOpenState.Draft;
            }
        }

        public override void FormLoaded()
        {
            base.FormLoaded();
            // Only MenType 1 order requests switch to the store-side report layout.
            if ((SysData.MenType == 1) && (base.VchModel.VchType == VchType.FRANCHISERORDER))
            {
                this.Form.PrintReport.ReportName = "加盟店要货申请单(加盟店)";
            }
        }

        /// <summary>
        /// Shared visibility is set first, then each bill type sets its title, labels and the
        /// fields it needs, and only then base.InitTitle runs. The account detail rule at the end
        /// matches the one in SetControlsReadOnly.
        /// </summary>
        protected override void InitTitle()
        {
            this.Form.CollectionProcess.IsVisible = false;
            this.Form.MoneyPanel.IsVisible = true;
            this.Form.BtypeDetail.IsVisible = false;
            this.Form.PtypeCodeSwith.IsVisible = false;
            this.Form.BillType.IsVisible = false;
            this.Form.Btype.IsVisible = false;
            this.Form.Dtype.IsVisible = true;
            this.Form.VipCard.IsVisible = false;
            this.Form.Ktype2.IsVisible = false;
            this.Form.PreferenTotalPanel.IsVisible = false;
            switch (base.VchModel.VchType)
            {
                case VchType.FRANCHISERORDER:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "加盟店要货申请单";
                    this.Form.Mdtype.Label = "要货门店";
                    this.Form.GatherDate.Label = "交货日期";
                    // On order requests the store field shows only for MenType 2; MenType 1 gets
                    // the store from SetMdtypeValue instead.
                    this.Form.Mdtype.IsVisible = SysData.MenType == 2;
                    this.Form.SaleOrder.IsVisible = true;
                    this.Form.AccountDetail.IsVisible = false;
                    this.Form.Ktype.IsVisible = false;
                    this.Form.MoneyPanel.IsVisible = false;
                    break;

                case VchType.FRANCHISERIN:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "加盟店配送单";
                    this.Form.PriceType.IsVisible = true;
                    this.Form.Ktype.Label = "配送仓库";
                    this.Form.Mdtype.Label = "要货门店";
                    this.Form.Mdtype.IsVisible = true;
                    this.Form.SaleOrder.Text = "加盟店要货申请";
                    this.Form.SaleOrder.IsVisible = true;
                    this.Form.AccountDetail.IsVisible = true;
                    this.Form.GatherDate.IsVisible = false;
                    break;

                case VchType.FRANCHISEROUT:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "加盟店配送退货单";
                    this.Form.Ktype.Label = "退货仓库";
                    this.Form.Mdtype.Label = "退货门店";
                    this.Form.Ktype2.IsVisible = false;
                    this.Form.Mdtype.IsVisible = false;
                    this.Form.SaleOrder.Text = "调加盟店配送单";
                    this.Form.SaleOrder.IsVisible = true;
                    this.Form.AccountDetail.IsVisible = true;
                    this.Form.GatherDate.IsVisible = false;
                    break;

                case VchType.FRANCHISERINACCETP:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "加盟店配送收货入库单";
                    this.Form.Ktype.Label = "收货仓库";
                    this.Form.Mdtype.IsVisible = false;
                    this.Form.SaleOrder.IsVisible = false;
                    this.Form.AccountDetail.IsVisible = true;
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.DefDiscount.IsVisible = false;
                    this.Form.Atype.Label = "付款账户";
                    this.Form.GatherTotal.Label = "付款金额";
                    this.Form.Accept.IsVisible = true;
                    break;

                case VchType.FRANCHISERINRETURN:
                    base.GoodsBill.FormTitle = base.GoodsBill.HelpItem = "加盟店配送退货入库单";
                    this.Form.Ktype.Label = "收货仓库";
                    this.Form.Mdtype.Label = "退货门店";
                    this.Form.Mdtype.IsVisible = true;
                    this.Form.DefDiscount.IsVisible = false;
                    this.Form.SaleOrder.IsVisible = false;
                    this.Form.AccountDetail.IsVisible = true;
                    this.Form.GatherDate.IsVisible = false;
                    this.Form.Atype.Label = "付款账户";
                    this.Form.GatherTotal.Label = "付款金额";
                    break;
            }
            base.InitTitle();
            if (this.Form.AccountDetail.IsVisible && VchTypeHelper.CheckExists(base.VchModel.VchType, new VchType[] { VchType.FRANCHISERINACCETP, VchType.FRANCHISERINRETURN }))
            {
                this.Form.AccountDetail.IsVisible = base.GoodsBillState.BillReadOnlyFlag;
            }
        }

        /// <summary>
        /// Takes the grid's current rows, reprices each row that has a product and is not a gift,
        /// recomputes it, and writes the same list back with Refresh. An empty or null row list
        /// skips the loop but still refreshes the grid.
        /// </summary>
        public void RefreashAllPrice()
        {
            IList dataList = this.Form.Grid.SaveData();
            if ((dataList != null) && (dataList.Count != 0))
            {
                foreach (IHashObject data in dataList)
                {
                    string value = data.GetValue<string>("ptypeid", "");
                    // Skips rows with no product and rows whose status is the same gift text the
                    // F4 grid menu uses, so gift lines keep their price.
                    if (!((value == "") || (data.GetValue<string>("pstutas") == "赠品")))
                    {
                        string str2;
                        if (base.VchModel.VchType == VchType.FRANCHISEROUT)
                        {
                            str2 = this.Form.Ktype2.Value.ToString();
                        }
                        else if (this.CheckMutiKtype() && !CustomString.Empty(data.GetValue<string>("ktypeid", string.Empty).Trim()))
                        {
                            data.GetValue<string>("ktypeid");
                        }
                        else
                        {
                            str2 = base.VchModel.KtypeID;
                        }
                        // GetOneTrackPrice looks up the row's price under the current price type,
                        // and RowComput then recomputes the row with qty as the changed field.
                        this.GetOneTrackPrice(data);
                        ClientBillUtils.RowComput(data, "qty");
                    }
                }
            }
            this.Form.Grid.Refresh(dataList);
        }

        /// <summary>
        /// Opens the price-type picker in mode 2 with the current Tag preselected and no warehouse,
        /// product or unit filter.
        /// </summary>
        internal void DoPriceTypeClick(object sender, EventArgs e)
        {
            BillPtypePriceAction action = new BillPtypePriceAction();
            action.PageParams["prtypeid"] = this.Form.PriceType.Tag;
            action.PageParams["cmode"] = 2;
            action.PageParams["onlytypecolumn"] = true;
            action.PageParams["ktypeid"] = "";
            action.PageParams["ptypeid"] = "";
            action.PageParams["unit"] = 0;
            action.ExecuteModal();
            // On Ok the picked row's prtypeid goes through the setter, so every row is repriced
            // before focus goes back to the grid on the dispatcher.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject selectedRowData = action.Form.ptypeGrid.SelectedRowData;
                this.prtypeid = selectedRowData.GetValue<string>("prtypeid");
                this.Form.Dispatcher.BeginInvoke(delegate {
                    this.Form.Grid.Focus();
                });
            };
        }

        /// <summary>
        /// Adds a paste item that is enabled only when a column is selected and that column is
        /// editable and enabled. The CheckContainsMenuItem check stops a second item being added
        /// each time the menu opens.
        /// </summary>
        internal void PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            Column selectedColumn = e.TargetGrid.SelectedColumn;
            bool flag = (selectedColumn != null) && (!selectedColumn.IsReadOnly && selectedColumn.IsEnabled);
            PopupMenu popupMenu = e.PopupMenu;
            MenuItem item = new MenuItem {
                Text = "粘贴"
            };
            item.IsEnabled = flag;
            item.Click += new EventHandler(this.PopopMenuClick);
            if (!ClientBillUtils.CheckContainsMenuItem(popupMenu, item))
            {
                popupMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// Clipboard reads can throw SecurityException when the platform denies access; the catch
        /// swallows it so the menu click never raises.
        /// </summary>
        internal void PopopMenuClick(object sender, EventArgs e)
        {
            try
            {
                Clipboard.GetText();
                Column selectedColumn = this.Form.Grid.SelectedColumn;
            }
            catch (SecurityException)
            {
            }
        }

        public override void InitColumns()
        {
            base.InitColumns();
            // The bill type comes from PageParams (0 when absent), not VchModel; any value not
            // listed below adds no columns beyond the base set.
            VchType vchtype = (VchType) base.PageParams.GetValue<int>("vchtype", 0);
            switch (vchtype)
            {
                case VchType.FRANCHISERORDER:
                    this.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid", false);
                    this.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);
                    // TraDevVersion 4 adds the product-flavour code and name columns after the
                    // product columns.
                    if (SysData.TraDevVersion == 4)
                    {
                        this.Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                        this.Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
                    }
                    this.Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid", false);
                    this.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
                    this.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);
                    this.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
                    this.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);
                    this.Add(BillColumn.QtyColumn("要货数量", "qty", true, false, true), "Grid", false);
                    this.Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid", false);
                    this.Add(BillColumn.PriceColumn("单价", "price", true, false), "Grid", false);
                    this.Add(BillColumn.TotalColumn("金额", "total", true, false, true), "Grid", false);
                    this.Add(BillColumn.BillToQtyColumn("配送数量", "rationqty", true, true), "Grid", false);
                    this.Add(BillColumn.BillAccQtyColumn("验收数量", "acceptqty", true, true), "Grid", false);
                    this.Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid", false);
                    this.Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid", false);
                    this.Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid", false);
                    this.Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);
                    this.Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);
                    if (this.IsDisUNIT2())
                    {
                        this.Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid", false);
                    }
                    // AddColCon columns come after the Add columns, with the bill-state column
                    // last.
                    this.AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
                    this.AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
                    this.AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
                    this.AddColCon(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid");
                    break;

                case VchType.FRANCHISERIN:
                case VchType.FRANCHISEROUT:
                    this.AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid");
                    this.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid", false);
                    this.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);
                    // The boxed VchType values compare by value, so this picks the distribution
                    // warehouse labels for FRANCHISERIN and the return labels for FRANCHISEROUT.
                    if (Enum.Equals(vchtype, VchType.FRANCHISERIN))
                    {
                        this.Add(BillColumn.SelectKtypeColumnUserCode("配送仓库编号", "kusercode"), "Grid", false);
                        this.Add(BillColumn.SelectKtypeColumnName("配送仓库全名", "kfullname"), "Grid", false);
                        // Stock location columns appear only when locations are switched on and
                        // this bill type is one that uses them.
                        if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(base.VchModel.VchType))
                        {
                            this.Add(BillColumn.SelectSLtypeColumnUserCode("配送货位编号", "slusercode", false), "Grid", false);
                            this.Add(BillColumn.SelectSLtypeColumnName("配送货位全名", "slfullname"), "Grid", false);
                        }
                    }
                    else
                    {
                        this.Add(BillColumn.SelectKtypeColumnUserCode("退货仓库编号", "kusercode"), "Grid", false);
                        this.Add(BillColumn.SelectKtypeColumnName("退货仓库全名", "kfullname"), "Grid", false);
                        if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(base.VchModel.VchType))
                        {
                            this.Add(BillColumn.SelectSLtypeColumnUserCode("退货货位编号", "slusercode", false), "Grid", false);
                            this.Add(BillColumn.SelectSLtypeColumnName("退货货位全名", "slfullname"), "Grid", false);
                        }
                    }
                    if (SysData.TraDevVersion == 4)
                    {
                        this.Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                        this.Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
                    }
                    this.Add(BillColumn.DateColumn("日期", "data", true, true), "Grid", false);
                    this.Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid", false);
                    this.Add(BillColumn.BillProdateColumn("生产日期", "prodate", true, true), "Grid", false);
                    this.Add(BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true), "Grid", false);
                    this.Add(BillColumn.BillBlocknoColumn("批号", "blockno", true, true), "Grid", false);
                    this.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
                    this.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);
                    this.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
                    this.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);
                    // Prefix for the quantity, price and amount headers: the distribution-return
                    // text for FRANCHISEROUT, the distribution text otherwise.
                    string str = (vchtype == VchType.FRANCHISEROUT) ? "配送退货" : "配送";
                    // The qty column type follows TraDevVersion: PG adds whole-case, detail-code
                    // and total-piece columns before qty, SN uses a serial-number quantity column,
                    // and every other version uses the plain quantity column.
                    switch (((TraDevVersion) SysData.TraDevVersion))
                    {
                        case TraDevVersion.PG:
                            this.Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);
                            this.Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid", false);
                            this.Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true), "Grid", false);
                            this.Add(BillColumn.PGSaleQtyColumn(str + "数量", "qty", true, false, true), "Grid", false);
                            break;

                        case TraDevVersion.SN:
                            this.Add(BillColumn.BillSnColumn(str + "数量", "qty", true, false, true), "Grid", false);
                            break;

                        default:
                            this.Add(BillColumn.QtyColumn(str + "数量", "qty", true, false, true), "Grid", false);
                            break;
                    }
                    this.Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid", false);
                    // TraDevVersion 2 shows the accepted quantities as case-style columns, three
                    // in all; every other version gets a single accepted-quantity column.
                    if (SysData.TraDevVersion == 2)
                    {
                        this.Add(BillColumn.PGSaleQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收数量" : "验收数量", "acceptqty", true, true, true), "Grid", false);
                        this.Add(BillColumn.PGSaleQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收整件数量" : "验收整件数量", "acceptpgholqty", true, true, true), "Grid", false);
                        this.Add(BillColumn.PGSaleQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收总件数" : "验收总件数", "acceptpgholinqty", true, true, true), "Grid", false);
                    }
                    else
                    {
                        this.Add(BillColumn.BillToQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收数量" : "验收数量", "acceptqty", true, true), "Grid", false);
                    }
                    this.Add(BillColumn.SideQtyColumn("验收副单位数量", "acceptsideqty", true, true), "Grid", false);
                    this.Add(BillColumn.PriceColumn(str + "单价", "price", true, false), "Grid", false);
                    this.Add(BillColumn.TotalColumn(str + "金额", "total", true, false, true), "Grid", false);
                    this.Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid", false);
                    this.Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid", false);
                    this.Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid", false);
                    this.Add(BillColumn.TaxRateColumn("税率", "taxrate", true, false), "Grid", false);
                    this.Add(BillColumn.TaxTotalColumn("税额", "taxtotal", true, true), "Grid", false);
                    this.Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice", true, false), "Grid", false);
                    this.Add(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal", true, false), "Grid", false);
                    this.Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);
                    this.Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);
                    if (this.IsDisUNIT2())
                    {
                        this.Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid", false);
                    }
                    this.AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
                    this.AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
                    this.AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPromoVchcodeColumn("促销单号", "promovchcode", false, true), "Grid");
                    this.AddColCon(BillColumn.BillVipCardIdColumn("会员卡ID", "vipcardid", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
                    this.AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
                    this.AddColCon(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid");
                    break;

                // Receipts and return receipts share one layout with the receiving-warehouse
                // labels. Unlike the distribution layout, the accepted columns are added inside
                // the TraDevVersion switch next to qty.
                case VchType.FRANCHISERINACCETP:
                case VchType.FRANCHISERINRETURN:
                    this.AddColCon(BillColumn.SelectBtypeColumnUserCode("对方商品编号"), "Grid");
                    this.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"), "Grid", false);
                    this.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"), "Grid", false);
                    if (Enum.Equals(vchtype, VchType.FRANCHISERIN))
                    {
                        this.Add(BillColumn.SelectKtypeColumnUserCode("配送仓库编号", "kusercode"), "Grid", false);
                        this.Add(BillColumn.SelectKtypeColumnName("配送仓库全名", "kfullname"), "Grid", false);
                        if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(base.VchModel.VchType))
                        {
                            this.Add(BillColumn.SelectSLtypeColumnUserCode("配送货位编号", "slusercode", false), "Grid", false);
                            this.Add(BillColumn.SelectSLtypeColumnName("配送货位全名", "slfullname"), "Grid", false);
                        }
                    }
                    else
                    {
                        this.Add(BillColumn.SelectKtypeColumnUserCode("收货仓库编号", "kusercode"), "Grid", false);
                        this.Add(BillColumn.SelectKtypeColumnName("收货仓库全名", "kfullname"), "Grid", false);
                        if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(base.VchModel.VchType))
                        {
                            this.Add(BillColumn.SelectSLtypeColumnUserCode("收货货位编号", "slusercode", false), "Grid", false);
                            this.Add(BillColumn.SelectSLtypeColumnName("收货货位全名", "slfullname"), "Grid", false);
                        }
                    }
                    if (SysData.TraDevVersion == 4)
                    {
                        this.Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid", false);
                        this.Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid", false);
                    }
                    this.Add(BillColumn.DateColumn("日期", "data", true, true), "Grid", false);
                    this.Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid", false);
                    this.Add(BillColumn.BillProdateColumn("生产日期", "prodate", true, true), "Grid", false);
                    this.Add(BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true), "Grid", false);
                    this.Add(BillColumn.BillBlocknoColumn("批号", "blockno", true, true), "Grid", false);
                    this.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty", true, true), "Grid", false);
                    this.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty", true, true), "Grid", false);
                    this.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false), "Grid", false);
                    this.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false), "Grid", false);
                    switch (((TraDevVersion) SysData.TraDevVersion))
                    {
                        case TraDevVersion.PG:
                            this.Add(BillColumn.PGSaleQtyColumn("整件数量", "pgholqty", true, false, true), "Grid", false);
                            this.Add(BillColumn.BillPGManCodeMangeColumn("明细码", "pgdetail", true, true), "Grid", false);
                            this.Add(BillColumn.PGSaleQtyColumn("总件数", "pgholinqty", true, false, true), "Grid", false);
                            this.Add(BillColumn.PGSaleQtyColumn("配送数量", "qty", true, false, true), "Grid", false);
                            // In the PG layout all three accepted quantities come right after the
                            // distributed quantity.
                            this.Add(BillColumn.PGSaleQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收整件数量" : "验收整件数量", "acceptpgholqty", true, true, true), "Grid", false);
                            this.Add(BillColumn.PGSaleQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收总件数" : "验收总件数", "acceptpgholinqty", true, true, true), "Grid", false);
                            this.Add(BillColumn.PGSaleQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收数量" : "验收数量", "acceptqty", true, true, true), "Grid", false);
                            break;

                        case TraDevVersion.SN:
                            this.Add(BillColumn.BillSnColumn("配送数量", "qty", true, false, true), "Grid", false);
                            this.Add(BillColumn.BillSnColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收数量" : "验收数量", "acceptqty", true, false, true), "Grid", false);
                            break;

                        default:
                            this.Add(BillColumn.QtyColumn("配送数量", "qty", true, false, true), "Grid", false);
                            this.Add(BillColumn.BillAccQtyColumn((vchtype == VchType.FRANCHISEROUT) ? "退货验收数量" : "验收数量", "acceptqty", true, true), "Grid", false);
                            break;
                    }
                    this.Add(BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false), "Grid", false);
                    this.Add(BillColumn.SideQtyColumn("验收副单位数量", "acceptsideqty", true, false), "Grid", false);
                    this.Add(BillColumn.PriceColumn("配送单价", "price", true, false), "Grid", false);
                    this.Add(BillColumn.TotalColumn("配送金额", "total", true, false, true), "Grid", false);
                    this.Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid", false);
                    this.Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid", false);
                    this.Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid", false);
                    this.Add(BillColumn.TaxRateColumn("税率", "taxrate", true, false), "Grid", false);
                    this.Add(BillColumn.TaxTotalColumn("税额", "taxtotal", true, true), "Grid", false);
                    this.Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice", true, false), "Grid", false);
                    this.Add(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal", true, false), "Grid", false);
                    this.Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid", false);
                    this.Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid", false);
                    if (this.IsDisUNIT2())
                    {
                        this.Add(BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true), "Grid", false);
                    }
                    this.AddColCon(BillColumn.BillCostPriceColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillCostTotalColumnVis(false, true), "Grid");
                    this.AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
                    this.AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false, true), "Grid");
                    this.AddColCon(BillColumn.BillZeroPriceColumn("零成本", "zerocostprice", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPromoVchcodeColumn("促销单号", "promovchcode", false, true), "Grid");
                    this.AddColCon(BillColumn.BillVipCardIdColumn("会员卡ID", "vipcardid", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillGoodsNoColumn("批次", "goodsno", false, true), "Grid");
                    this.AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
                    this.AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
                    this.AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false, true), "Grid");
                    this.AddColCon(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid");
                    break;
            }
            // Column limits are set after all columns exist, and the price-type field limits are
            // applied again so they cover the price columns just added.
            base.SetColumnLimit();
            if (this.prtypeid != "")
            {
                this.SetGridCostPRtype(this.prtypeid);
            }
            if (!LimitUtils.Limit(0x1b9, OperatorLimit.Grant, 0))
            {
                this.Form.Grid.AllowExpression = false;
            }
        }

        public override void BindControlEvents()
        {
            base.BindControlEvents();
            // Any change on the form marks the bill as changed through DoAskChange.
            this.Form.Change += new EventHandler(this.DoAskChange);
            // On order requests, Enter in a non-empty Etype moves focus to Summary, matching the
            // tab order set in LoadBillDataInitForm.
            this.Form.Etype.EnterPress += delegate (object sender, EnterPressEventArgs e) {
                if ((this.Form.Etype.Text != "") && (base.VchModel.VchType == VchType.FRANCHISERORDER))
                {
                    this.Form.Dispatcher.BeginInvoke(delegate {
                        this.Form.Summary.Focus();
                    });
                }
            };
            this.Form.Summary.KeyDown += delegate (object sender, KeyEventArgs e) {
                // Tab (9) or Enter (13) in Summary jumps to the grid on every bill type except
                // distribution, where focus moves on to the price type.
                if ((base.VchModel.VchType != VchType.FRANCHISERIN) && ((e.PlatformKeyCode == 9) || (e.PlatformKeyCode == 13)))
                {
                    this.Form.Dispatcher.BeginInvoke(delegate {
                        this.Form.Grid.Focus();
                    });
                }
            };
            // Only distribution bills get the price-type picker button and the store lock tied to
            // order-linked rows.
            if (base.VchModel.VchType == VchType.FRANCHISERIN)
            {
                this.Form.PriceType.ButtonClick += new EventHandler(this.DoPriceTypeClick);
                // While any product row carries an order detail code, focusing the store makes it
                // read-only and records that in PageParams, so the LostFocus handler knows to make
                // it editable again.
                this.Form.Mdtype.GotFocus += delegate (object sender, EventArgs e) {
                    if (!this.CanModifyMdtype())
                    {
                        this.Form.Mdtype.IsReadOnly = true;
                        base.PageParams["CTL_MDTYPE_READONLY"] = 1;
                    }
                };
                this.Form.Mdtype.LostFocus += delegate (object sender, EventArgs e) {
                    if (base.PageParams.GetValue<int>("CTL_MDTYPE_READONLY", 0) == 1)
                    {
                        this.Form.Mdtype.IsReadOnly = false;
                    }
                };
            }
            // Clearing the price type text stores "0000" through the setter, so rows are repriced
            // at once.
            this.Form.PriceType.Change += delegate (object sender, EventArgs e) {
                if (this.Form.PriceType.Text == "")
                {
                    this.prtypeid = "0000";
                }
            };
            this.Form.PriceType.EnterPress += new EventHandler<EnterPressEventArgs>(this.PriceType_EnterPress);
            this.Form.Accept.Click += new EventHandler(this.Accept_Click);
            this.Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(this.Grid_SelectedRowDeleting);
            this.Form.Mdtype.Change += new EventHandler(this.Mdtype_Change);
            this.Form.PriceType.DataBind += new EventHandler(this.PriceType_DataBind);
            // Receipts unhook DoQuit from Enter on the amount field; the handler must be the same
            // Action.DoQuit method for the removal to match.
            if (base.VchModel.VchType == VchType.FRANCHISERINACCETP)
            {
                this.Form.GatherTotal.EnterPress -= new EventHandler<EnterPressEventArgs>(this.Action.DoQuit);
            }
        }

        /// <summary>
        /// With a price type chosen, Enter is cancelled and focus goes straight to the grid; with
        /// none, the default Enter handling runs.
        /// </summary>
        private void PriceType_EnterPress(object sender, EnterPressEventArgs e)
        {
            string source = FormatData.ObjToString(this.Form.PriceType.Value);
            if (!CustomString.Empty(source))
            {
                e.Cancel = true;
                this.Form.Grid.Focus();
            }
        }

        /// <summary>
        /// Keeps Tag in step with a data-bound value; a null value becomes "" and only clears the
        /// text.
        /// </summary>
        private void PriceType_DataBind(object sender, EventArgs e)
        {
            this.prtypeid = (this.Form.PriceType.Value == null) ? "" : this.Form.PriceType.Value.ToString();
        }

        /// <summary>
        /// Returns false as soon as one row has a product and an orderdlycode above 0. Example:
        /// rows with codes 0 and 12 give false; an empty grid gives true.
        /// </summary>
        private bool CanModifyMdtype()
        {
            bool flag = true;
            IList list = this.Form.Grid.SaveData();
            if (list.Count > 0)
            {
                foreach (IHashObject obj2 in list)
                {
                    if ((obj2.GetValue<string>("ptypeid", "") != "") && (obj2.GetValue<double>("orderdlycode", 0.0) > 0.0))
                    {
                        flag = false;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Receipts reject every grid row deletion by cancelling the event.
        /// </summary>
        private void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            if (base.VchModel.VchType == VchType.FRANCHISERINACCETP)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Copies the new store id into the menid parameter of the product code, name and barcode
        /// selectors, so product lookups follow the chosen store.
        /// </summary>
        private void Mdtype_Change(object sender, EventArgs e)
        {
            GraspXWSelectorColumn column = this.Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn column2 = this.Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
            if (ClientBillUtils.GridColumnIsExist(this.Form.Grid, "bcode"))
            {
                GraspXWSelectorColumn column3 = this.Form.Grid.Columns["bcode"] as GraspXWSelectorColumn;
                column3.Mode.Param["menid"] = this.Form.Mdtype.Value.ToString();
            }
            // Affects only modes cloned from the shared product mode after this point; the column
            // modes below were cloned earlier and keep their units.
            base.GoodsBillState.PtypeMode.Units.Remove(SelectorUnit.STOCK);
            column.Mode.Param["menid"] = this.Form.Mdtype.Value.ToString();
            column2.Mode.Param["menid"] = this.Form.Mdtype.Value.ToString();
        }

        /// <summary>
        /// Accept posts the bill through the bill logic's BillPass.
        /// </summary>
        private void Accept_Click(object sender, EventArgs e)
        {
            base.GoodsBill.BillPass();
        }

        internal void DoAskChange(object sender, EventArgs e)
        {
            base.GoodsBillState.BillChangeTag = true;
        }

        public override void LoadBillDataInitForm()
        {
            base.LoadBillDataInitForm();
            // Focus moves by tab index from here on, so the TabIndex values below decide the order
            // of entry.
            this.Form.FocusNextControlDependOnTabIndex = true;
            // The pane reorder runs only while the bill logic is not yet initialized; otherwise
            // the control would be removed and inserted again on each reload.
            if (!base.GoodsBill.isInitialized)
            {
                // Order requests start at the store field, then employee, summary and grid. All
                // other types start at the warehouse and put the store third.
                if (base.VchModel.VchType == VchType.FRANCHISERORDER)
                {
                    this.Form.TopPane2.Items.Remove(this.Form.Mdtype);
                    this.Form.TopPane1.Items.Insert(0, this.Form.Mdtype);
                    this.Form.ActiveControl = this.Form.Mdtype.Name;
                    this.Form.Mdtype.TabIndex = 1;
                    this.Form.Etype.TabIndex = 2;
                    this.Form.Summary.TabIndex = 3;
                    this.Form.Grid.TabIndex = 4;
                }
                else
                {
                    this.Form.TopPane2.Items.Remove(this.Form.Ktype);
                    this.Form.TopPane1.Items.Insert(0, this.Form.Ktype);
                    this.Form.ActiveControl = this.Form.Ktype.Name;
                    this.Form.Ktype.TabIndex = 1;
                    this.Form.Etype.TabIndex = 2;
                    this.Form.Mdtype.TabIndex = 3;
                    this.Form.Summary.TabIndex = 4;
                    this.Form.Grid.TabIndex = 5;
                }
            }
        }

        public override IHashObject RebuildBillIndex(IHashObject billData)
        {
            // The raw header data is read first because olddata is set to null further down but is
            // still needed for the card fields.
            IHashObject value = billData.GetValue<IHashObject>("olddata");
            billData["vchtype"] = base.VchModel.VchType;
            billData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(base.VchModel.BillDate));
            billData["number"] = base.VchModel.BillNumber;
            billData["dtypeid"] = base.VchModel.DtypeID;
            billData["menid"] = base.VchModel.MenId;
            billData["mdtypeid"] = base.VchModel.MdTypeId;
            // Distribution returns, MenType 1 order requests and receipts replace the model's
            // store with SysData.JMMenDianID.
            if (base.VchModel.VchType == VchType.FRANCHISEROUT)
            {
                billData["mdtypeid"] = SysData.JMMenDianID;
            }
            if ((base.VchModel.VchType == VchType.FRANCHISERORDER) && (SysData.MenType == 1))
            {
                billData["mdtypeid"] = SysData.JMMenDianID;
            }
            billData["ktypeid"] = base.VchModel.KtypeID;
            billData["ktypeid2"] = base.VchModel.KtypeID2;
            billData["etypeid"] = base.VchModel.EtypeID;
            billData["defdiscount"] = base.VchModel.DefDiscount;
            // For Sale or Return bill types whose VchType uses discounts, the total is the
            // formatted summary of the tax-inclusive column; otherwise it is the summary of the
            // plain total column, unformatted. Both columns are resolved through
            // VchColConGetFeild.
            billData["total"] = !(((base.GoodsBill.BillType == BillType.Sale) || (base.GoodsBill.BillType == BillType.Return)) && VchTypeHelper.DisCountVchtypes(base.VchModel.VchType)) ? this.Form.Grid.Columns[this.VchColConGetFeild("total")].SummaryValue : new decimal?(FormatData.FormatTotal(this.Form.Grid.Columns[this.VchColConGetFeild("hantaxtotal")].SummaryValue));
            billData["arrivaldate"] = FormatData.DateTimeToDate(Convert.ToDateTime(this.Form.GatherDate.Text));
            billData["summary"] = billData.GetValue<string>("summary", "");
            billData["comment"] = this.Form.Mtype.Text;
            billData["state"] = base.VchModel.State;
            billData["vchcode"] = base.VchModel.VchCode;
            billData["modino"] = UserInfo.UserID;
            billData["isretail"] = base.VchModel.IsRetail ? 1 : 0;
            if (base.VchModel.VchType == VchType.FRANCHISERINACCETP)
            {
                billData["mdtypeid"] = SysData.JMMenDianID;
            }
            billData["btypeid"] = this.Form.Btype.Value;
            billData["gatherbtypeid"] = this.Form.Btype.Value;
            // New bills record the current user as entry operator and others keep the model's
            // InputNo. A saved bill (VchCode not 0) with draft not 3, saved while ModInputNo is
            // on, also switches to the current user.
            string inputNo = (base.GoodsBillState.BillOpenState == BillOpenState.New) ? UserInfo.UserID : base.VchModel.InputNo;
            if (((base.VchModel.VchCode != 0) && (base.VchModel.Draft != 3)) && (SysCon.ModInputNo && (base.GoodsBillState.BillSaveState == BillSaveState.Save)))
            {
                inputNo = UserInfo.UserID;
            }
            billData["inputno"] = inputNo;
            AuditFinishValidate validate = new AuditFinishValidate(base.GoodsBill);
            // With multi-step audit on and more than one step, steps 2 to inputn are checked in
            // turn. Each passing step adds "P" plus its number, so inputn 3 with both passing
            // gives "P2P3" and audit flag 1. One failing step sets the flag to 0, but passing
            // steps still appear in the string.
            if ((HightAuditData.GetValue<int>("hightaudit", 0) == 1) && (HightAuditData.GetValue<int>("inputn", 0) > 1))
            {
                string data = "";
                bool flag = true;
                for (int num = 2; num <= HightAuditData.GetValue<int>("inputn", 0); num++)
                {
                    if (validate.GetCheckResult(base.VchModel, num, "asc"))
                    {
                        data = data + "P" + num;
                    }
                    else
                    {
                        flag = false;
                    }
                }
                this.Form.HightAuditFlag.Value = data;
                billData["inputno1"] = data;
                this.Form.HightAudit.Value = flag ? 1 : 0;
            }
            else
            {
                this.Form.HightAudit.Value = 0;
            }
            // Draft 1 posts under the entry operator worked out above; any other draft value uses
            // the current user.
            billData["postno"] = (base.VchModel.Draft == 1) ? inputNo : UserInfo.UserID;
            billData["draft"] = base.VchModel.Draft;
            billData["billtype"] = base.GoodsBill.BillType;
            billData["gatheringdate"] = base.VchModel.GatheringDate;
            billData["projectid"] = base.VchModel.DtypeID;
            billData["vipcardid"] = Convert.ToString(this.Form.lblVipCardID.Value);
            // The stored card id is copied only when the raw data's lsSave is above 0; otherwise 0
            // is saved.
            billData["savecardid"] = (value.GetValue<int>("lsSave", 0) > 0) ? value.GetValue<decimal>("vipcardid", 0M) : 0M;
            billData["macaddress"] = AppUtilsClient.MacAddress;
            if ((base.VchModel.VchType == VchType.FRANCHISERIN) || (base.VchModel.VchType == VchType.FRANCHISEROUT))
            {
                billData["prtypeid"] = this.Form.PRTypeid.Value;
            }
            billData["hightauditstatus"] = this.Form.HightAudit.Value;
            billData["olddata"] = null;
            // The saved price type is the page's prtypeid, which is the PriceType Tag, or "" when
            // none is set.
            billData["prtypeid"] = this.prtypeid;
            // Franchise stock bill types are saved with isaccept 1.
            if (VchTypeHelper.FranchiserStockVchtypes(base.VchModel.VchType))
            {
                billData["isaccept"] = 1;
            }
            return billData;
        }

        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base class fills its fields first; olddata is the raw grid row that all values
            // below are read from.
            detail = base.RebuildBillDetails(detail);
            IHashObject oldData = detail.GetValue<IHashObject>("olddata");
            decimal num = 0M;
            // A row with no product returns the raw row instead of the rebuilt detail.
            if (CustomString.Empty(oldData.GetValue<string>("ptypeid")))
            {
                return oldData;
            }
            // Quantities are stored in base units: CalcBaseQty converts the entered qty with the
            // row's unit rate, and assqty keeps the entered figure.
            num = CalcRunner.CalcBaseQty(oldData.GetValue<decimal>("qty", 0M), oldData.GetValue<decimal>("urate", 0M));
            detail["modivchcode"] = base.VchModel.VchCode;
            detail["vchcode"] = base.VchModel.VchCode;
            // Row numbers are 1-based: grid row index 0 is saved as szrowid 1.
            detail["szrowid"] = detail.GetValue<int>("__rowIndex", 0) + 1;
            detail["rationqty"] = oldData.GetValue<decimal>("rationqty", 0M);
            detail["sideqty"] = ClientBillUtils.GetValueForDecimal(oldData, "sideqty", 0M);
            detail["btypeid"] = this.Form.Btype.Value;
            detail["etypeid"] = base.VchModel.EtypeID;
            detail["ktypeid"] = base.VchModel.KtypeID;
            // A row warehouse that is blank or whitespace falls back to the header warehouse,
            // replacing the value set on the line before.
            detail["ktypeid"] = CustomString.Empty(oldData.GetValue<string>("ktypeid", string.Empty).Trim()) ? base.VchModel.KtypeID : oldData.GetValue<string>("ktypeid");
            detail["ktypeid2"] = base.VchModel.KtypeID2;
            if (VchTypeHelper.StockLocationVchtypes(base.VchModel.VchType))
            {
                detail["sltypeid"] = oldData.GetValue<string>("sltypeid", string.Empty);
            }
            detail["ptypeid"] = oldData.GetValue<string>("ptypeid", string.Empty);
            detail["kwtypeid"] = oldData.GetValue<string>("kwtypeid", string.Empty);
            detail["qty"] = num;
            // Sale bill types with discounts keep the row discount (1 when discounts are hidden)
            // and all tax fields. Return bill types keep the tax fields with discount 1. Every
            // other case saves tax and tax total as 0 but keeps the tax-inclusive prices and
            // total.
            if ((base.GoodsBill.BillType == BillType.Sale) && VchTypeHelper.DisCountVchtypes(base.VchModel.VchType))
            {
                detail["discount"] = this.IsDisDiscount() ? FormatData.FormatDiscount(new decimal?(oldData.GetValue<decimal>("discount", 1M))) : 1M;
                detail["discountprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0M), oldData.GetValue<decimal>("urate", 0M));
                detail["assdiscountprice"] = oldData.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0M);
                detail["discounttotal"] = oldData.GetValue<decimal>(this.VchColConGetFeild("discounttotal"), 0M);
                // Tax is stored as a fraction: a rate of 13 is saved as 0.13 after FormatTax.
                detail["tax"] = FormatData.FormatTax(new decimal?(oldData.GetValue<decimal>("taxrate", 0M))) / 100M;
                detail["taxprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0M), oldData.GetValue<decimal>("urate", 0M));
                detail["asstaxprice"] = oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0M);
                detail["taxtotal"] = oldData.GetValue<decimal>("taxtotal", 0M);
                detail["tax_total"] = oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxtotal"), 0M);
            }
            else
            {
                detail["discount"] = 1;
                detail["discountprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0M), oldData.GetValue<decimal>("urate", 0M));
                detail["assdiscountprice"] = oldData.GetValue<decimal>(this.VchColConGetFeild("discountprice"), 0M);
                detail["discounttotal"] = oldData.GetValue<decimal>(this.VchColConGetFeild("discounttotal"), 0M);
                if (base.GoodsBill.BillType == BillType.Return)
                {
                    detail["tax"] = FormatData.FormatTax(new decimal?(oldData.GetValue<decimal>("taxrate", 0M))) / 100M;
                    detail["taxprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0M), oldData.GetValue<decimal>("urate", 0M));
                    detail["asstaxprice"] = oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0M);
                    detail["taxtotal"] = oldData.GetValue<decimal>("taxtotal", 0M);
                    detail["tax_total"] = oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxtotal"), 0M);
                }
                else
                {
                    detail["tax"] = 0;
                    detail["taxprice"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0M), oldData.GetValue<decimal>("urate", 0M));
                    detail["asstaxprice"] = oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxprice"), 0M);
                    detail["taxtotal"] = 0;
                    detail["tax_total"] = oldData.GetValue<decimal>(this.VchColConGetFeild("hantaxtotal"), 0M);
                }
            }
            // Cost total is unit cost times the base quantity: cost 1.5 with base quantity 24
            // gives 36 before FormatTotal.
            detail["costtotal"] = FormatData.FormatTotal(new decimal?((oldData.GetValue<decimal>("costprice", 0M) * num)));
            detail["costprice"] = oldData.GetValue<decimal>("costprice", 0M);
            detail["blockno"] = oldData.GetValue<string>("blockno", string.Empty);
            detail["goodsno"] = oldData.GetValue<string>("goodsno", string.Empty);
            // Price is stored per base unit through CalcBasePrice, and assprice keeps the entered
            // unit price.
            detail["price"] = CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(this.VchColConGetFeild("price"), 0M), oldData.GetValue<decimal>("urate", 0M));
            detail["total"] = oldData.GetValue<decimal>(this.VchColConGetFeild("total"), 0M);
            detail["prodate"] = FormatData.StringToDate(oldData.GetValue<string>("prodate", string.Empty), "");
            detail["usefulenddate"] = oldData.GetValue<string>("usefulenddate", string.Empty);
            detail["comment"] = oldData.GetValue<string>("vchmemo", string.Empty);
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(base.VchModel.BillDate));
            detail["assqty"] = FormatData.FormatQty(new decimal?(oldData.GetValue<decimal>("qty", 0M)));
            detail["assprice"] = oldData.GetValue<decimal>(this.VchColConGetFeild("price"), 0M);
            detail["unitrate"] = oldData.GetValue<decimal>("urate", 0M);
            detail["vchtype"] = base.VchModel.VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(oldData.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = oldData.GetValue<int>("unit", 0);
            detail["ordercode"] = oldData.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = oldData.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = oldData.GetValue<int>("ordervchtype", 0);
            detail["goodsbatchid"] = oldData.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = oldData.GetValue<string>("ubarcode", string.Empty);
            // Invoice total and retail price are saved only for Sale bill types of the matching
            // VchType groups; all others get 0.
            if ((base.GoodsBill.BillType == BillType.Sale) && VchTypeHelper.InvTotalVchtypes(base.VchModel.VchType))
            {
                detail["invocetotal"] = oldData.GetValue<decimal>("invocetotal", 0M);
            }
            else
            {
                detail["invocetotal"] = 0;
            }
            detail["projectid"] = base.VchModel.DtypeID;
            if ((base.GoodsBill.BillType == BillType.Sale) && VchTypeHelper.RetailVchtypes(base.VchModel.VchType))
            {
                detail["retailprice"] = oldData.GetValue<decimal>("retailprice", 0M);
            }
            else
            {
                detail["retailprice"] = 0;
            }
            // The row's zero-cost mark is saved as handinputzero.
            detail["handinputzero"] = FormatData.GetHashObject<int>(oldData, "zerocostprice", 0);
            detail["pstatus"] = AppUtilsClient.BillStateToInt(oldData.GetValue<string>("pstutas", string.Empty));
            detail["vipcardid"] = FormatData.GetHashObject<int>(oldData, "vipcardid", 0);
            detail["promovchcode"] = FormatData.GetHashObject<int>(oldData, "promovchcode", 0);
            detail["dlyorder"] = FormatData.GetHashObject<decimal>(oldData, "dlyorder", 0M);
            detail["sideqty"] = FormatData.FormatQty(new decimal?(FormatData.GetHashObject<decimal>(oldData, "sideqty", 0M)));
            // TraDevVersion 2 saves the case-style quantities and code. The detail data and string
            // are copied only when the row has those keys, so a missing key never adds an empty
            // value.
            if (SysData.TraDevVersion == 2)
            {
                detail["pgdetail"] = FormatData.GetHashObject<string>(oldData, "pgdetail", string.Empty);
                detail["pgholinqty"] = FormatData.FormatQty(new decimal?(FormatData.GetHashObject<decimal>(oldData, "pgholinqty", 0M)));
                detail["pgholqty"] = FormatData.FormatQty(new decimal?(FormatData.GetHashObject<decimal>(oldData, "pgholqty", 0M)));
                detail["pgmancode"] = FormatData.GetHashObject<int>(oldData, "pgmancode", 0);
                if (oldData.ContainsKey("pgdetaildata"))
                {
                    detail["pgdetaildata"] = oldData["pgdetaildata"];
                }
                if (oldData.ContainsKey("pgdetailstr"))
                {
                    detail["pgdetailstr"] = oldData["pgdetailstr"];
                }
            }
            // Serial-number details are copied only for TraDevVersion 3 rows that carry them.
            if ((SysData.TraDevVersion == 3) && oldData.ContainsKey("sndetails"))
            {
                detail["sndetails"] = oldData["sndetails"];
            }
            decimal num2 = 0M;
            if (CustomString.Empty(oldData.GetValue<string>("ptypeid")))
            {
                return oldData;
            }
            // Accepted quantity follows the same rule as qty: base units in acceptqty, the entered
            // figure in assacceptqty.
            num2 = CalcRunner.CalcBaseQty(oldData.GetValue<decimal>("acceptqty", 0M), oldData.GetValue<decimal>("urate", 0M));
            detail["acceptqty"] = num2;
            detail["assacceptqty"] = FormatData.FormatQty(new decimal?(FormatData.GetHashObject<decimal>(oldData, "acceptqty", 0M)));
            detail["acceptpgholinqty"] = FormatData.FormatQty(new decimal?(FormatData.GetHashObject<decimal>(oldData, "acceptpgholinqty", 0M)));
            detail["acceptpgholqty"] = FormatData.FormatQty(new decimal?(FormatData.GetHashObject<decimal>(oldData, "acceptpgholqty", 0M)));
            detail["acceptsideqty"] = FormatData.FormatQty(new decimal?(FormatData.GetHashObject<decimal>(oldData, "acceptsideqty", 0M)));
            detail["pstatus"] = AppUtilsClient.BillStateToInt(oldData.GetValue<string>("pstutas", string.Empty));
            detail["uniqueid"] = oldData.GetValue<string>("uniqueid", string.Empty);
            detail["orderuniqueid"] = oldData.GetValue<string>("orderuniqueid", string.Empty);
            // The raw row reference is cleared once every field has been copied out of it.
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// Account lines are passed through unchanged apart from dropping their raw row data.
        /// </summary>
        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            data["olddata"] = null;
            return data;
        }

        public override IList BillAccounts(IHashObject billData)
        {
            // Order requests carry no payment, so they always return an empty list.
            if (base.VchModel.VchType == VchType.FRANCHISERORDER)
            {
                return new List<IHashObject>();
            }
            RebuildVchData data = new RebuildVchData(base.Action);
            IList list = new List<IHashObject>();
            bool flag = false;
            int num = 0;
            IList list2 = billData["accountdetails"] as IList;
            if (list2 == null)
            {
                list2 = new List<IHashObject>();
            }
            // Counts account detail lines with a nonzero total and stops at the second one. Totals
            // 100, 0, 50 make the multi-account path; a single nonzero line goes to the
            // single-account path instead.
            foreach (IHashObject obj2 in list2)
            {
                if (obj2.GetValue<decimal>("total", 0M) != 0M)
                {
                    num++;
                    if (num > 1)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (flag)
            {
                foreach (IHashObject current in list2)
                {
                    if (current.GetValue<decimal>("total", 0M) != 0M)
                    {
                        IHashObject item = new HashObject();
                        item = data.RebuildAccounts(current);
                        // Multi-account lines are saved with usedtype "3" and their own totals.
                        item["usedtype"] = "3";
                        // In modify mode, when the account text differs from the fixed label
                        // compared here and the gather date is editable, each line's total is
                        // replaced with the header gather total.
                        if (((base.GoodsBillState.BillOpenState == BillOpenState.Modi) && (this.Form.Atype.Text.Trim() != "现金银行多账户")) && !this.Form.GatherDate.IsReadOnly)
                        {
                            item["total"] = base.VchModel.GatherTotal;
                        }
                        list.Add(item);
                    }
                }
            }
            else if (!CustomString.Empty(base.Data.GetValue<string>("atypeid", string.Empty)) && (base.VchModel.GatherTotal != 0M))
            {
                // Single-account path: needs an account id in the page data and a nonzero gather
                // total, and writes one usedtype "2" line using the model's account id.
                IHashObject obj4 = new HashObject();
                obj4 = data.RebuildAccounts(obj4);
                obj4["atypeid"] = base.VchModel.AtypeID;
                obj4["total"] = base.VchModel.GatherTotal;
                obj4["usedtype"] = "2";
                list.Add(obj4);
            }
            // A nonzero preferential total always adds one more usedtype "2" line booked to the
            // fixed account id on the next line, whichever path ran above.
            if (base.VchModel.PreferenTotal != 0M)
            {
                IHashObject obj3 = new HashObject();
                obj3 = data.RebuildAccounts(obj3);
                obj3["atypeid"] = "000040000390000";
                obj3["total"] = base.VchModel.PreferenTotal;
                obj3["usedtype"] = "2";
                list.Add(obj3);
            }
            return list;
        }

        /// <summary>
        /// No franchise-specific change to row conversion; the base result is returned as is.
        /// </summary>
        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = true)
        {
            IHashObject obj2 = base.ToRowData(selectedData, isImport, isCZD);
            return obj2;
        }

        protected override void InitSelectorBaseAllModel()
        {
            base.InitSelectorBaseAllModel();
            // The globally registered store selector is cloned, so adding the BILL unit and
            // mentype "1,2" changes only this page's store field.
            SelectorMode mode = GraspSelectorManager.FindSelector("mdtype", "mdtype").Clone();
            mode.Units.Add(SelectorUnit.BILL);
            mode.Param["mentype"] = "1,2";
            this.Form.Mdtype.Mode = mode;
        }

        /// <summary>
        /// After data loads, a non-empty store id is looked up again so the field shows both its id
        /// and full name.
        /// </summary>
        public override void loadDataAfted()
        {
            base.loadDataAfted();
            string arg = this.Form.Mdtype.Value.ToString();
            if (!string.IsNullOrEmpty(arg))
            {
                IHashObject mdTypeInfo = ClientBillUtils.GetMdTypeInfo(arg);
                this.SetSelectorEdit(this.Form.Mdtype, mdTypeInfo.GetValue<string>("mdtypeid", string.Empty), mdTypeInfo.GetValue<string>("mdfullname", string.Empty));
            }
        }

        public override void AfterMdtypeDataBind(IHashObjectList list)
        {
            base.AfterMdtypeDataBind(list);
            // Only the first bound store is used, so list must not be empty. The store info is
            // read only when the lookup returns it.
            this.SetSelectorEdit(this.Form.Mdtype, list[0].GetValue<string>("mdtypeid", string.Empty), list[0].GetValue<string>("mdfullname", string.Empty));
            IHashObject parameters = ClientBillUtils.GetMdTypeInfo(list[0].GetValue<string>("mdtypeid"));
            // Order requests and distribution bills take the store's business unit and default
            // discount. A discount of 0 is shown as empty text, and only a nonzero discount is
            // pushed into the grid rows through ModDefDis. Distribution returns use
            // SysData.MenInBtype even when no store info is found.
            switch (base.VchModel.VchType)
            {
                case VchType.FRANCHISERORDER:
                case VchType.FRANCHISERIN:
                    if (parameters != null)
                    {
                        this.Form.Btype.Value = parameters.GetValue<string>("mdbtypeid");
                        this.Form.DefDiscount.Value = parameters.GetValue<decimal>("mddiscount", 0M);
                        this.Form.DefDiscount.Text = (this.Form.DefDiscount.Text == "0") ? string.Empty : this.Form.DefDiscount.Text;
                        if (parameters.GetValue<decimal>("mddiscount", 0M) != 0M)
                        {
                            this.ModDefDis(this.Form.Grid);
                        }
                    }
                    break;

                case VchType.FRANCHISEROUT:
                    this.Form.Btype.Value = SysData.MenInBtype;
                    break;
            }
            // All types but order requests take the store's price type when it has one; the setter
            // then reprices every row.
            if ((base.VchModel.VchType != VchType.FRANCHISERORDER) && (parameters != null) && !string.IsNullOrEmpty(parameters.GetValue<string>("mdpricetype", string.Empty)))
            {
                this.prtypeid = parameters.GetValue<string>("mdpricetype", string.Empty);
            }
        }

        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            // flag is true when no row is selected or the selected row has no product; the gift
            // item is then disabled.
            bool flag = (grid.SelectedRowData == null) || string.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("ptypeid", string.Empty));
            // Only order requests get the choose-price item, enabled when the focused column is
            // price, the bill is not disabled, the first enable flag is set and the bill is not a
            // retail bill opened for viewing.
            if (VchTypeHelper.CheckExists(base.VchModel.VchType, new VchType[] { VchType.FRANCHISERORDER }))
            {
                if ((base.VchModel.VchType != VchType.INPUT) || LimitUtils.Limit(0x195, OperatorLimit.Grant, 0))
                {
                    menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, ((((grid.FocusedColumn.DataField == "price") && (base.GoodsBillState.BillCurrentState != BillCurrentState.Disable)) && (isEnabled1 != false)) && (!base.VchModel.IsRetail || (base.GoodsBillState.BillOpenState != BillOpenState.View))) != false));
                }
            }
            // The serial-number item appears for TraDevVersion 3 on bill types that use serial
            // numbers, enabled only when the selected row allows it.
            if ((SysData.TraDevVersion == 3) && !VchTypeHelper.NoSNVchtypes(base.VchModel.VchType))
            {
                menus.Add(GridMenu.CreateMenu("序列号", Shortcut.None, true, (AppUtilsClient.IsEnableSnMenu(grid.SelectedRowData) ? isEnabled1 : false) != false));
            }
            // Order requests get a save item on F12 that is disabled for drafts. Receipts get no
            // save items. All others get save-as-draft on F8 and direct post on F12, the latter
            // disabled for drafts.
            if (base.VchModel.VchType == VchType.FRANCHISERORDER)
            {
                menus.Add(GridMenu.CreateMenu("保存数据", Shortcut.F12, false, (base.GoodsBillState.BillOpenState != BillOpenState.Draft) != false));
            }
            else if (base.VchModel.VchType != VchType.FRANCHISERINACCETP)
            {
                menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.F8, true, isEnabled != false));
                menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.F12, false, (base.GoodsBillState.BillOpenState != BillOpenState.Draft) != false));
            }
            if (base.VchModel.VchType == VchType.INPUT)
            {
                menus.Add(GridMenu.CreateMenu("航天金穗接口", Shortcut.None, false, true));
            }
            // Gift on F4 is always disabled for retail bills; otherwise it needs the first enable
            // flag, a bill that is not disabled and a selected product row.
            if (VchTypeHelper.CheckExists(base.VchModel.VchType, new VchType[] { VchType.INPUT, VchType.SALE, VchType.OUTPUT, VchType.OUTPUTRETURN, VchType.FRANCHISERIN, VchType.FRANCHISERORDER, VchType.FRANCHISEROUT }))
            {
                if (base.VchModel.IsRetail)
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Shortcut.F4, true, false));
                }
                else
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Shortcut.F4, true, (isEnabled1 && (base.GoodsBillState.BillCurrentState != BillCurrentState.Disable)) && !flag));
                }
            }
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            // The remaining items depend only on the bill type: product distribution is left out
            // for inventory and move types, and the history price items appear only for the
            // OUTPUT, INPUT and SALE groups.
            if (!VchTypeHelper.CheckExists(base.VchModel.VchType, new VchType[] { VchType.INVENTORY, VchType.MOVE, VchType.INVENTORYPUT, VchType.INVENTORYLOSS }))
            {
                menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.F6, false, isEnabled1));
            }
            if ((base.VchModel.VchType == VchType.OUTPUT) || (base.VchModel.VchType == VchType.OUTPUTRETURN))
            {
                menus.Add(GridMenu.CreateMenu("历史进价", Shortcut.None, false, isEnabled1));
            }
            if (VchTypeHelper.CheckExists(base.VchModel.VchType, new VchType[] { VchType.INPUT, VchType.SALE }))
            {
                menus.Add(GridMenu.CreateMenu("历史售价", Shortcut.None, false, isEnabled1));
            }
        }

        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            base.UpdateTcMode(column, isEnterPrice);
            // For MenType 2 the product code, name and barcode selectors get the current store id
            // on every update, so lookups follow the store chosen in the header.
            if (SysData.MenType == 2)
            {
                if (((column.DataField == "pfullname") || (column.DataField == "pusercode")) || (column.DataField == "bcode"))
                {
                    column.Mode.Param["menid"] = this.Form.Mdtype.Value.ToString();
                }
            }
        }

        public void SetGridCostPRtype(string aprtypeid)
        {
            // Only distribution bills for operators without grant 0x193 are affected. For price
            // type "0101" or "0014" the price, amount and tax columns are restricted through
            // SetBillFieldLimit; for any other id the restriction is lifted again. Operators with
            // the grant see no change.
            if (base.VchModel.VchType == VchType.FRANCHISERIN)
            {
                if (!LimitUtils.Limit(0x193, OperatorLimit.Grant, 0))
                {
                    if ((aprtypeid == "0101") || (aprtypeid == "0014"))
                    {
                        string[] strArray = new string[] { "price", "total", "discountprice", "discounttotal", "hantaxprice", "hantaxtotal", "taxtotal" };
                        ClientBillUtils.SetBillFieldLimit(this.Form.Grid, strArray);
                    }
                    else
                    {
                        string[] strArray2 = new string[] { "price", "total", "discountprice", "discounttotal", "hantaxprice", "hantaxtotal", "taxtotal" };
                        string[] columntFields = new string[] { "" };
                        ClientBillUtils.CancelBillFieldLimit(this.Form.Grid, strArray2, columntFields);
                    }
                }
            }
        }

        public override void PassAfterToNewRefresh(IHashObject bill)
        {
            base.PassAfterToNewRefresh(bill);
            // When the next bill is refreshed after posting, it copies the store's business unit,
            // discount and price type ("0000" if none is set). Nothing is copied when the store
            // info is missing.
            IHashObject obj2 = ClientBillUtils.GetMdTypeInfo(bill.GetValue<string>("mdtypeid"));
            if (obj2 != null)
            {
                bill["btypeid"] = obj2.GetValue<string>("mdbtypeid");
                bill["defdiscount"] = obj2.GetValue<decimal>("mddiscount", 0M);
                bill["prtypeid"] = obj2.GetValue<string>("mdpricetype", "0000");
            }
            // Distribution bills rewrite the discount as text: 0 becomes "" and any other value is
            // formatted by DecimalExt.toString, so 0.9 is stored as its string form. Distribution
            // returns always use SysData.MenInBtype as business unit, even when no store info was
            // found.
            switch (base.VchModel.VchType)
            {
                case VchType.FRANCHISERIN:
                    if (obj2 != null)
                    {
                        bill["btypeid"] = obj2.GetValue<string>("mdbtypeid");
                        bill["defdiscount"] = obj2.GetValue<decimal>("mddiscount", 0M).Equals(new decimal(0)) ? "" : DecimalExt.toString(obj2.GetValue<decimal>("mddiscount", 0M));
                    }
                    break;

                case VchType.FRANCHISEROUT:
                    bill["btypeid"] = SysData.MenInBtype;
                    break;
            }
        }
    }
}
