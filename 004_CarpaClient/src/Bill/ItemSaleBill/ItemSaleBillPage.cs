/*
 * Drives the client page for a combo-kit sale bill (ComboSale) and a combo-kit sale order
 * (ComboOrder). It sets up captions, control visibility, selector parameters and the columns of
 * two grids: the main Grid, where each row is a kit or an ordinary item, and ExpenseGrid, which
 * holds the component rows of each main row. A main row and its component rows share an integer
 * tmpdlyorder key. Form.FMaxdlyorder tracks the largest key given out; ToRowData assigns keys and
 * RowDeleting removes the linked component rows. To reload, DealExpenseGridData snapshots
 * ExpenseGrid and then walks the main rows one at a time through LoadOnePtypeDetail, SelItemSale,
 * LoadSelItemPtypes and DealWithExpenseGridRow; server loads resume that walk inside their
 * callbacks. Kit amounts are split among components by each component's share "lv" (GetBl and
 * GetValue), and the RebuildBill* methods and BillAccounts assemble the header, detail, component
 * ("itemsale") and account rows that are saved.
 */
using System;
using System.Windows;
using CarpaClient;
using Galbenia.Windows;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaClient.BillRunner;
using Galbenia.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using GraspControls;
using SelectorUnit = GraspControls.Tc.SelectorUnit;
using CustomString = Galbenia.Windows.Common.CustomString;
using Carpa.Net;
using System.Windows.Input;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.ItemSaleBill
{
    using Math = System.Math;
    /// <summary>
    /// Nearly every override calls the base implementation first and then adds ComboSale or
    /// ComboOrder specific changes, so base behaviour always runs before the changes made here.
    /// </summary>
    public class ItemSaleBillPage : GoodsPage<ItemSaleBillPageServiceProxy>
    {
        /// <summary>
        /// Snapshot of the ExpenseGrid rows, taken by DealExpenseGridData just before it clears
        /// that grid. During the reload pass that follows, DealWithExpenseGridRow reads it to
        /// restore the component rows of main rows that are neither new nor freshly pulled,
        /// matching them by tmpdlyorder. It stays null until DealExpenseGridData has run at least
        /// once.
        /// </summary>
        private IList tmpGrid2Details;

        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            get
            {
                // Every read of this property builds a new ItemSaleBill with a new
                // ItemSaleBillModel. Nothing is cached, so two reads return two separate
                // instances.
                return new ItemSaleBill(this, new ItemSaleBillModel());
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.ExpenseGrid.AllowXiWa = true;
            // Only a saved bill (VchCode above zero) has component rows from the server. They come
            // from the "istypedetail" list of the "_bill" server object, and an empty list is
            // bound when that list is missing. SetFMaxDlyOrder then lifts FMaxdlyorder above every
            // loaded key, so keys given to new rows cannot collide with the keys of rows already
            // linked.
            if (VchModel.VchCode > 0)
            {
                Form.ExpenseGrid.DataSource = (ServerContext["_bill"] as IHashObject).GetValue<IList>("istypedetail") != null ? (ServerContext["_bill"] as IHashObject).GetValue<IList>("istypedetail") : new List<IHashObject>();
                SetFMaxDlyOrder();
            }
            Form.PrintReport.InitReportStyle += new EventHandler<ReportInitStyleEventArgs>(PrintReport_InitReportStyle);
        }

        public void PrintReport_InitReportStyle(object sende, ReportInitStyleEventArgs e)
        {
        }

        /// <summary>
        /// Shows the order-specific controls for ComboOrder and the sale-specific controls for
        /// ComboSale. Any other vch type changes nothing here and gets only the base behaviour. The
        /// base call is made last, after the titles, labels and visibility flags have been set.
        /// </summary>
        protected override void InitTitle()
        {
            VchType vchType = VchModel.VchType;
            if (vchType != VchType.ComboOrder)
            {
                if (vchType == VchType.ComboSale)
                {
                    // The chained assignment gives the window title and the help topic the same
                    // text.
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "组合套件销售单";
                    Form.Btype.Label = "购买单位";
                    //定单处理
                    Form.SaleOrder.Text = "套件订单";
                    Form.SaleOrder.IsVisible = true;
                    //单据默认折扣
                    Form.DefDiscount.IsVisible = false;
                    //会员卡
                    Form.VipCard.IsVisible = false;
                    Form.SelectDD.IsVisible = false;
                    // The subject type numbers differ between the two kinds: 15 for the sale bill
                    // and 3 for the order. They are used as given.
                    Form.Atype.Subjecttype = 15;
                }
            }
            else
            {
                GoodsBill.FormTitle = GoodsBill.HelpItem = "组合套件销售订单";
                Form.Btype.Label = "购买单位";
                Form.GatherDate.Label = "交货日期";
                //过账增货 过账减货
                Form.Voucher.IsVisible = false;
                //单据默认折扣
                Form.DefDiscount.IsVisible = false;
                //优惠金额
                Form.PreferenTotal.IsVisible = false;
                //实收金额
                Form.PreferenedTotal.IsVisible = false;
                //会员卡
                Form.VipCard.IsVisible = false;
                //收支结算
                Form.CollectionProcess.IsVisible = false;
                //账户明细
                Form.AccountDetail.IsVisible = false;
                //定单处理
                Form.SaleOrder.IsVisible = false;
                Form.CheckOver.IsVisible = true;
                Form.Atype.Subjecttype = 3;
            }
            base.InitTitle();
        }

        public override void BindControlEvents()
        {
            // Base wiring goes first. After it the page hooks: component rows refreshed just
            // before ExpenseGrid binds, linked component rows removed when a main row is deleted,
            // colouring of component rows, the F6 key on main rows, and the print-layout checkbox.
            base.BindControlEvents();
            this.Form.ExpenseGrid.BeforeDataBind += new System.EventHandler(this.IsTypeBeforeDataBind);
            this.Form.Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.SelectedRowDeleting);
            this.Form.ExpenseGrid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(GridRowRendering);
            this.Form.Grid.RowKeyDown += new EventHandler<DataGridRowKeyDownEventArgs>(DoGridRowKeyDown);
           
            Form.CheckItemSalePrint.Change += DoCheckItemSalePrintChange;
        }

        internal void DoCheckItemSalePrintChange(object sender, EventArgs e)
        {
            // Writes the checkbox state through SysCon.SetSysCon and then reads
            // SysCon.ItemSalePrint back to pick the layout. With the option on, a ComboOrder
            // prints both grids ("Grid,ExpenseGrid") under the order title followed by the
            // component-table suffix. With it off, only "Grid" prints under the plain title.
            SysCon.SetSysCon(100, Form.CheckItemSalePrint.IsChecked);
            string title = VchModel.VchType == VchType.ComboOrder ? "组合套件销售订单" : "组合套件销售单";
            if (SysCon.ItemSalePrint)
            {
                Form.PrintReport.Grid = "Grid,ExpenseGrid";
                Form.PrintReport.ReportName = title + "明细商品分表";
            }
            else
            {
                Form.PrintReport.Grid = "Grid";
                Form.PrintReport.ReportName = title;

            }
        }

        /// <summary>
        /// 数据单元格编辑前
        /// </summary>
        internal override void GridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Saves the row's quantity as "oldqty" before the edit begins. GetDetailQty later
            // scales component quantities by new qty / oldqty. Example: oldqty 2 and a component
            // qty of 6; editing the kit to 3 gives the component 6 / 2 × 3 = 9. Blank rows (null
            // or no fields) are left alone.
            base.GridCellBeginEdit(sender, e);
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }
            rowData["oldqty"] = rowData.GetValue<decimal>("qty");
        }

        public override void SetGoodsBillState()
        {
            // ComboSale uses the base state rules. ComboOrder gets a new Guid on every call. Added
            // or modified orders become editable only when the operator holds the amend permission
            // for this vch type, and are read-only otherwise; browsed orders are always read-only.
            // Any other open state changes only the Guid, and other vch types change nothing.
            if (VchModel.VchType == VchType.ComboSale)
            {
                base.SetGoodsBillState();
            }
            else if (VchModel.VchType == VchType.ComboOrder)
            {
                GoodsBillState.Guid = Guid.NewGuid();
                switch (GoodsBillState.BillOpenState)
                {
                    case BillOpenState.AddNewBill:
                    case BillOpenState.ModifyBill:
                        if (LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.AmendLimit))
                        {
                            GoodsBillState.BillCurrentState = BillCurrentState.Edit;
                            GoodsBillState.BillReadOnlyFlag = false;
                        }
                        else
                        {
                            GoodsBillState.BillCurrentState = BillCurrentState.View;
                            GoodsBillState.BillReadOnlyFlag = true;
                        }
                        break;
                    case BillOpenState.BrowseBill:
                        GoodsBillState.BillCurrentState = BillCurrentState.View;
                        GoodsBillState.BillReadOnlyFlag = true;
                        break;
                }
            }
        }

        //明细数据表格上按键操作事件
        internal void DoGridRowKeyDown(object sender, DataGridRowKeyDownEventArgs e)
        {
            // F6 opens product distribution for the selected main row. It does nothing when no row
            // is selected or the row is a kit (typestate 1), which matches the "商品分布" menu entry
            // being disabled for kit rows in AddGridPopopMenu.
            if (e.Key == Key.F6)
            {
                IHashObject selectedRowData = Form.Grid.SelectedRowData;
                if (selectedRowData == null)
                {
                    return;
                }
                if (selectedRowData.GetValue<int>("typestate", 0) == 1)
                {
                    return;
                }
                DoPtypeDistribution(Form.KeyF6, e);
            }
        }

        private void GridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Colours ExpenseGrid rows only while a bill is browsed. An editable bill keeps the
            // grid's default colours. A red-word bill (RedWord "T") shows red text and every other
            // bill shows black.
            if (GoodsBillState.BillOpenState != CarpaServer.Common.Proxy.BillOpenState.BrowseBill)
            {
                return;
            }
            string color = "Black";
            if (this.VchModel.RedWord == "T")
            {
                color = "Red";
            }
            e.TextColor = color;
        }

        #region 页面控件状态操作
        public override void SetBillControlVisible()
        {
            // The Zctype selector appears only for ComboSale with SysBillDist on.
            base.SetBillControlVisible();
            if (VchModel.VchType == VchType.ComboSale && CarpaClient.SysCon.SysBillDist)
            {
                this.Form.Zctype.IsVisible = true;
            }
            //将单据显示为草稿状态
            DisVoucherBtn(int.Parse((this.Form.Draft.Value ?? 0).ToString()));
            Form.ExpensePanel.IsVisible = true;
            // The component grid is shown but read-only. Components are edited only through the
            // editor opened by double-clicking a kit quantity (QtyDoubleClick), and their amounts
            // are derived by CalPtypeDetail.
            Form.ExpenseGrid.IsReadOnly = true;
            Form.ExpenseGrid.ShowFooter = true;
            Form.ExpenseGrid.SummaryText = "合计";
            Form.ExpenseGrid.DefaultRowCount = 1;
            Form.VipPanelParent.IsVisible = false;
            Form.BillImport.IsVisible = false;
            // The linked-bill button appears only in browse mode. SetUnionViewButtonVisible relies
            // on this flag to hide the up and down buttons while a bill is being edited.
            Form.ViewCodeBill.IsVisible = GoodsBillState.BillOpenState == BillOpenState.BrowseBill;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.CheckItemSalePrint.IsVisible = Form.CheckItemSalePrint.IsEnabled = true;
            Form.CheckItemSalePrint.IsChecked = CarpaClient.SysCon.ItemSalePrint;
            if (CarpaClient.VchTypeHelper.GatheringVchtypes(VchModel.VchType))
            {
                // For gathering vch types, the separate gathering-unit selector is shown when the
                // system option asks for it. It is also shown when the bill already has a
                // non-empty gathering unit that differs from the buying unit and the selector is
                // still hidden, so that the stored value stays visible.
                if (CarpaClient.SysCon.GatheringBtype || (!CustomString.Empty(VchModel.GatherBtypeID) && VchModel.GatherBtypeID != VchModel.BtypeID && !Form.GatherBtype.IsVisible))
                {
                    Form.GatherBtype.IsVisible = true;
                }
            }
            Form.Grid.addType = 0;
        }

        public override void SetBillControlText()
        {
            base.SetBillControlText();
        }

        public override void SetUnionViewButtonVisible()
        {
            // A ComboOrder must be saved (VchCode not 0) to link anywhere; any other type must be
            // in browse mode. Both buttons are hidden whenever ViewCodeBill is hidden. After that,
            // a sale links up to its order only and an order links down to its sales only.
            base.SetUnionViewButtonVisible();
          
            if (VchModel.VchType == VchType.ComboOrder)
            {
                if (VchModel.VchCode == 0)
                {
                    Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                    return;
                }
            }
            else if (GoodsBillState.BillOpenState != BillOpenState.BrowseBill)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }
            if (!Form.ViewCodeBill.IsVisible)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }
            switch (VchModel.VchType)
            {
                case VchType.ComboSale:
                    Form.ViewUpBill.IsVisible = true;
                    Form.ViewDownBill.IsVisible = false;
                    break;
                case VchType.ComboOrder:
                    Form.ViewUpBill.IsVisible = false;
                    Form.ViewDownBill.IsVisible = true;
                    break;
            }
        }

        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            base.SetControlsReadOnly(readOnlyFlag);
            // Runs after the base pass so that the order account control's read-only state, set by
            // SetOrderAtypeReadOnly, wins over whatever the base set.
            SetOrderAtypeReadOnly();
        }
        #endregion


        protected override void DisArAp()
        {
            // The receivable summary is requested only for ComboSale. It uses the gathering unit
            // when that selector is visible and filled, and the buying unit otherwise. The server
            // result arrives later in clj, which fills the summary text.
            if (VchModel.VchType == VchType.ComboSale)
            {
                string btypeID = Form.GatherBtype.IsVisible && Form.GatherBtype.Value != null ? Convert.ToString(Form.GatherBtype.Value) : Convert.ToString(Form.Btype.Value);
                BillService.GetDisArAp(btypeID, VchModel.VchCode,this.clj);

            }
        }

        #region 添加列
        /// <summary>
        /// 初始化列
        /// </summary>
        public override void InitColumns()
        {
            // Main-grid columns are added in display order. Warehouse, stock-location and flavour
            // columns appear only when their settings allow. The Add calls build visible columns
            // and the AddColCon calls carry the keys and order links (typestate, tmpdlyorder,
            // ordercode and others) that the reload and save code read back from each row.
            // ExpenseGrid's columns are then rebuilt from scratch.
            base.InitColumns();
            Add(BillColumn.SelectPtypeColumnUserCode("套件编号", false, "isusercode"), "Grid");
            Add(BillColumn.SelectPtypeColumnName("套件全名", "isfullname"), "Grid");
            if (CheckMutiKtype())
            {
                Add(BillColumn.SelectKtypeColumnUserCode("仓库编号", "kusercode"), "Grid");
                Add(BillColumn.SelectKtypeColumnName("仓库全名", "kfullname"), "Grid");
            }
            if (CheckMutiSLtype() && CarpaClient.SysCon.UseStockLocation && CarpaClient.VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Add(BillColumn.SelectSLtypeColumnUserCode("货位编号", "slusercode", false), "Grid");
                Add(BillColumn.SelectSLtypeColumnName("货位全名", "slfullname"), "Grid");
            }
            if (SysData.TraDevVersion == 4)
            {
                Add(BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode"), "Grid");
                Add(BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname"), "Grid");
            }
            Add(BillColumn.BillUNameColumn("单位", "uname", true, true), "Grid");
            // The main quantity column gets QtyDoubleClick, which opens the component editor for
            // kit rows.
            Column calculator = (GraspExpressionTextColumn)BillColumn.QtyColumn("数量", "qty", true, false, true);
            calculator.DoubleClick += new EventHandler(QtyDoubleClick);
            Add(calculator, "Grid");
            Add(BillColumn.PriceColumn("单价", "price", true, false), "Grid");
            Add(BillColumn.TotalColumn("金额", "total", true, false, true), "Grid");
            Add(BillColumn.DiscountColumn("折扣", "discount", true, false), "Grid");
            Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false), "Grid");
            Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false), "Grid");
            Add(BillColumn.TaxRateColumn("税率", "taxrate", true, false), "Grid");
            Add(BillColumn.TaxTotalColumn("税额","taxtotal", true, true), "Grid");
            Add(BillColumn.HanTaxePriceColumn("含税单价", "hantaxprice", true, false), "Grid");
            Add(BillColumn.HanTaxTotalColumn("含税金额", "hantaxtotal", true, false), "Grid");
            Add(BillColumn.MemoColumn("单据备注", "vchmemo", true, false), "Grid");
            if (VchModel.VchType==VchType.ComboSale)
            Add(BillColumn.BillInvoceTotalColumn("开票金额", "invocetotal", true, false), "Grid");
            Add(BillColumn.BillStateColumn("状态", "pstutas", true, true), "Grid");
            Add(BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true), "Grid");
            AddColCon(BillColumn.BillREDColumn("红冲", "rowfontcolor", false, true), "Grid");
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false, true), "Grid");
            AddColCon(BillColumn.BillOrderCodeColumn("定单号", "ordercode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderDlyCodeColumn("定单DLYORDER", "orderdlycode", false, true), "Grid");
            AddColCon(BillColumn.BillOrderVchtypeColumn("定单OrderVchtype", "ordervchtype", false, true), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false, true), "Grid");
            AddColCon(BillColumn.BillPromoVchcodeColumn("促销单号", "promovchcode", false, true), "Grid");
            AddColCon(BillColumn.TextColumn("typestate", "typestate", false, true), "Grid");
            AddColCon(BillColumn.TextColumn("tmpdlyorder", "tmpdlyorder", false, true), "Grid");
            AddColCon(BillColumn.TextColumnVis("审核售价成本", "auditcostprice",true), "Grid");

            #region "组合销售单明细表格"
            // The column list is cleared first, so calling InitColumns again does not stack
            // duplicate component columns.
            Form.ExpenseGrid.Columns.Clear();
            Form.ExpenseGrid.Columns.Add(BillColumn.PtypeXWBaseInfoColumn("", "pusercode,pfullname,unit2", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("商品ID", "ptypeid", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumn("商品编号", "pusercode", true, true,BasicType.SpType,FieldsList.PtypeUserCode));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumn("商品全名", "pfullname", true, true,BasicType.SpType,FieldsList.PtypeFullName));
            if (SysData.TraDevVersion == 4)
            {
                Form.ExpenseGrid.Columns.Add(BillColumn.KwtypeXWBaseInfoColumn("", "kwusercode,kwfullname", true));
                Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis(SysData.KwTypeName + "ID", "kwtypeid", true));
                Form.ExpenseGrid.Columns.Add(BillColumn.TextColumn(SysData.KwTypeName + "编号", "kwusercode", true, true));
                Form.ExpenseGrid.Columns.Add(BillColumn.TextColumn(SysData.KwTypeName + "全名", "kwfullname", true, true));
            }
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumn("单位", "unitname", true, true));

            // The quantity column builder attaches a default double-click handler, and this column
            // detaches it. Double-clicking a component quantity therefore does not start the main
            // grid's double-click behaviour.
            Column qtyCalcul = BillColumn.QtyColumn("数量", "qty", true, false, true);
            //移除掉双击事件
            qtyCalcul.DoubleClick -= new EventHandler(BillColumn.DoQtyDoubleClick);
            Form.ExpenseGrid.Columns.Add(qtyCalcul);
            Form.ExpenseGrid.Columns.Add(CarpaClient.Common.HHColumn.BillPriceColumn("单价", "price", true, false));
            Form.ExpenseGrid.Columns.Add(BillColumn.TotalColumn("金额", "total", true, false, true));
            Form.ExpenseGrid.Columns.Add(BillColumn.DiscountColumn("折扣", "discount", true, false));
            Form.ExpenseGrid.Columns.Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice", true, false));
            Form.ExpenseGrid.Columns.Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal", true, false));
            Form.ExpenseGrid.Columns.Add(BillColumn.TaxRateColumnVis(false, true));
            // Component rows store the tax rate as a fraction, because LoadOnePtypeDetail and
            // CopyDetail divide the main row's rate by 100. This extra column multiplies it back
            // for display: a stored 0.13 shows as 13, and zero shows as blank.
            GraspControls.GraspAutoXWExpressionTextColumn taxRateColumn = new GraspAutoXWExpressionTextColumn();
            taxRateColumn.DisplayEmptyForZero = true;
            taxRateColumn.Expression = "taxrate*100";

            taxRateColumn.DecimalScale = CarpaClient.DitDefInfo.DitTax;
            taxRateColumn.Caption = "税率";
            taxRateColumn.DataField = "taxratedis";
            Form.ExpenseGrid.Columns.Add(taxRateColumn);
            Form.ExpenseGrid.Columns.Add(BillColumn.TaxTotalColumn("税额", "taxtotal", true, true));
            Form.ExpenseGrid.Columns.Add(BillColumn.HanTaxePriceColumn("含税单价", "taxprice", true, false));
            Form.ExpenseGrid.Columns.Add(BillColumn.HanTaxTotalColumn("含税金额", "tax_total", true, false));
            // "lv" is each component's share of its kit's price total, rounded to 8 places by
            // GetBl. GetValue multiplies the kit amounts by it to split them among the components.
            Form.ExpenseGrid.Columns.Add(BillColumn.ExpressionColumn("lv", "lv", 8, true, ColumnSummaryKind.None, false, true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("istypeid", "istypeid", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("isunit", "isunit", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("ordercode", "ordercode", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("orderdlycode", "orderdlycode", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("orderpdlycode", "orderpdlycode", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("ucode", "ucode", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("tmpdlyorder", "tmpdlyorder", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("costprice", "costprice", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("zerocostprice", "zerocostprice", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("rowfontcolor", "rowfontcolor", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("ordid", "ordid", true));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("rowidno", "rowidno", true));
            //初始化明细数量
            Form.FMaxdlyorder.Value = 0;
            VchType tmpVchType = (VchType)this.PageParams.GetValue<int>("vchtype", 0);
            // The grid's configuration id is derived from this page instance's hash code and the
            // "vchtype" page parameter.
            this.Form.ExpenseGrid.ConfigID = this.GetHashCode() + (int)tmpVchType + 1000;
            #endregion

            SetColumnLimit();
            // Only on the sale bill, missing amount permissions make fields read-only. Without
            // permission 894 the discount fields lock. Without permission 405 the price, amount
            // and tax-inclusive price and amount fields lock.
            if (VchModel.VchType == VchType.ComboSale)
            {
                if (!LimitUtils.Limit(894,OperatorLimit.AmountLimit))//数量单价金额限制
                {
                    CarpaClient.Vch.ClientBillUtils.SetBillFieldLimitReadOnly(this.Form.Grid, new string[] {  "discount", "discountprice", "discounttotal" });
                }
                if (!LimitUtils.Limit(405, OperatorLimit.AmountLimit))//数量单价金额限制,再加上审核价
                {
                    CarpaClient.Vch.ClientBillUtils.SetBillFieldLimitReadOnly(this.Form.Grid, new string[] { "price", "total","hantaxprice","hantaxtotal" });
                }
            }
        }
        #endregion

        #region 重载与OnHand相关的链接方法
        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // The selector parameters are reset on every call, so values left over from the
            // previously edited row cannot leak into this one. Each field is then refilled only
            // when the column being edited and the vch type call for it.
            column.Mode.Param["sltypeid"] = "";
            column.Mode.Param["ptypeid"] = "";
            column.Mode.Param["kwtypeid"] = "";
            // "goodsorderid" is removed here. The stock-location branch below adds it back only
            // for outbound location types.
            column.Mode.Param.Remove("goodsorderid");
            // rowdata is the row that owns the cell being edited. When it is null, every id read
            // from it falls back to an empty string.
            IHashObject rowdata = ClientBillUtils.GetRowFoTcMode(column);//current row data
            string dataSltypeId = "";
            bool isSLFullNameNull = false;//货位全名

            #region 货位
            if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                dataSltypeId = rowdata == null ? string.Empty : rowdata.GetValue<string>("sltypeid", string.Empty);
                string dataSltypeId2 = rowdata == null ? string.Empty : rowdata.GetValue<string>("sltypeid2", string.Empty);
                isSLFullNameNull = ClientBillUtils.GetRowIsNull(column, "slfullname", "slusercode");
                if (VchTypeHelper.BillChanges(VchModel.VchType) || VchModel.VchType == VchType.Scrap)
                {
                    ClientBillUtils.GetRowIsNull(column, "sl2fullname", "sl2usercode");
                }
                else
                {
                    ClientBillUtils.GetRowIsNull(column, "slfullname2", "slusercode2");
                }

            }
            #endregion
            #region 商品
            string dataPtypeId1 = rowdata == null ? string.Empty : rowdata.GetValue<string>("ptypeid", string.Empty);//判断是否将商品放入参数
            string dataKtypeId1 = rowdata == null ? string.Empty : rowdata.GetValue<string>("ktypeid", string.Empty);
            string dataKtypeId2 = rowdata == null ? string.Empty : rowdata.GetValue<string>("ktypeid2", string.Empty);
            string atypeId = rowdata == null ? string.Empty : rowdata.GetValue<string>("atypeid", string.Empty);
            #endregion
            string dataKwTypeId = "";
            bool isKwFullNameNull = false;
            bool isIsFullNameNull = ClientBillUtils.GetRowIsNull(column, "isfullname", "isusercode");//商品名全名

            bool isKFullNameNull = ClientBillUtils.GetRowIsNull(column, "kfullname", "kusercode");
            column.Mode.Param["sltypeid"] = "";

            if (SysData.TraDevVersion == 4)
            {
                dataKwTypeId = rowdata == null ? string.Empty : rowdata.GetValue<string>("kwtypeid", string.Empty);
                isKwFullNameNull = ClientBillUtils.GetRowIsNull(column, "kwfullname", "kwusercode");
            }


            if (VchTypeHelper.BillChanges(VchModel.VchType))
            {
                ClientBillUtils.GetRowIsNull(column, "ktypeid2name", "ktypeid2usercode");
            }
            else
            {
                ClientBillUtils.GetRowIsNull(column, "kfullname2", "kusercode2");
            }

            bool isAFullNameNull = ClientBillUtils.GetRowIsNull(column, "afullname", "ausercode");

            // For item bills, the selector's warehouse comes from the row only when the row
            // already has a kit or product, multiple warehouses are in use, and the row's
            // warehouse is filled. Otherwise the bill header warehouse is used. The stock location
            // follows the same pattern without the multi-warehouse check.
            if (VchTypeHelper.IsItemBill(VchModel.VchType))
            {
                //当前是否使用多仓库
                if (!isIsFullNameNull && CheckMutiKtype() && !isKFullNameNull)
                {
                    column.Mode.KtypeId = dataKtypeId1;
                }
                else
                {
                    column.Mode.KtypeId = VchModel.KtypeID;
                }
                //当前是否使用多货位
                if (!isIsFullNameNull && !isSLFullNameNull)
                {
                    column.Mode.Param["sltypeid"] = dataSltypeId;
                }
            }

            //商品编号   商品名称
            if (column.DataField == "isfullname" ||
                column.DataField == "isusercode" || column.DataField == "bcode")
            {
                column.SearchType = 0;
                // An empty product cell enables the MoneyIN, COO and COO2 selector units, and a
                // filled cell removes them. ToRowData checks whether COO is present on the
                // "isusercode" column to tell a fresh selection from a replacement inside an
                // existing row.
                if (isIsFullNameNull)
                {
                    column.Mode.Units.Add(SelectorUnit.MoneyIN);
                    column.Mode.Units.Add(SelectorUnit.COO);
                    column.Mode.Units.Add(SelectorUnit.COO2);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.MoneyIN);
                    column.Mode.Units.Remove(SelectorUnit.COO);
                    column.Mode.Units.Remove(SelectorUnit.COO2);
                }
                if (SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(VchModel.VchType))
                {
                    column.Mode.Units.Add(SelectorUnit.PtypeSaleDDOrder);
                }

                // When the lookup comes from typed-in text, the code and barcode columns search
                // with type 10 and base unit 2, and the name column searches with type 20. The
                // numbers are passed as given.
                if (isEnterPrice)
                {
                    if (column.DataField == "isusercode" || column.DataField == "bcode")
                    {
                        column.SearchType = 10; 
                        column.BaseUnit = 2;
                    }
                    else
                        column.SearchType = 20;
                }
            }

            if (column.DataField == "kfullname" || column.DataField == "kusercode")
            {
                if (VchTypeHelper.BillChanges(VchModel.VchType))
                {
                    if (VchModel.VchType == VchType.DamageOverflow || VchModel.VchType == VchType.StockAdd)
                    {
                        //增货减货单支持 批配置
                        column.Mode.Units.Add(SelectorUnit.OPE2);
                    }
                }
            }

            if (column.DataField == "afullname" || column.DataField == "ausercode")
            {
                if (VchTypeHelper.BillExpenses(VchModel.VchType))
                {
                    if (isAFullNameNull)
                    {
                        column.Mode.Units.Add(SelectorUnit.COO);
                        column.Mode.Units.Add(SelectorUnit.COO2);
                    }
                    else
                    {
                        column.Mode.Units.Remove(SelectorUnit.COO);
                        column.Mode.Units.Remove(SelectorUnit.COO2);
                    }
                }
                if (VchModel.VchType == VchType.IncomeStatement)
                {
                    if (isAFullNameNull)
                    {
                        column.Mode.Units.Add(SelectorUnit.COO2);
                    }
                    else
                    {
                        column.Mode.Units.Remove(SelectorUnit.COO2);
                    }
                }
            }

            // For stock-location columns, outbound location types pass the row's "goodsorderid"
            // (-1 when there is no row). The product is passed as well. The warehouse follows the
            // row when both product and warehouse are filled. Otherwise produce and switch bills
            // pick KtypeID or KtypeID2 depending on whether the column belongs to the main Grid,
            // and other types use KtypeID.
            if (column.DataField == "slusercode" || column.DataField == "slfullname")
            {
                if (BillRunner.ShowBillHelper.IsOutSltype(VchModel.VchType, "sltypeid"))
                {
                    int orderId = rowdata == null ? -1 : rowdata.GetValue<int>("goodsorderid", -1);
                    column.Mode.Param["goodsorderid"] = orderId;
                }
                if (VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
                {
                    column.Mode.Param["ptypeid"] = dataPtypeId1;
                    if (!isIsFullNameNull && !isKFullNameNull)
                    {
                        column.Mode.KtypeId = dataKtypeId1;
                    }
                    else
                    {
                        if (VchTypeHelper.BillProduces(VchModel.VchType) || VchTypeHelper.BillSwitchs(VchModel.VchType))
                        {
                            //1、生产件抄一出库 添加单仓库问题处理  在录入商品是时 列仓库二列仓库调整问题
                            column.Mode.KtypeId = (column.OwningGrid.Name == Form.Grid.Name ? VchModel.KtypeID : VchModel.KtypeID2);
                        }
                        else
                        {
                            column.Mode.KtypeId = VchModel.KtypeID;
                        }
                    }
                    if (SysData.TraDevVersion == 4)
                    {
                        if (!isIsFullNameNull && !isKwFullNameNull)
                        {
                            column.Mode.Param["kwtypeid"] = dataKwTypeId;
                        }
                        column.Mode.Param["smode"] = "KW";
                    }
                }
            }
            if (column.DataField == "bcode")
            {
                column.Mode.Units.Add(SelectorUnit.BarCode);
            }

            // Every lookup gets the query-criteria unit, whatever the column.
            column.Mode.Units.Add(SelectorUnit.PtypeSelectorQueryCriteria);
            //去除默认买卖单据选择商品批次功能
            column.Mode.Units.Remove(SelectorUnit.PtypeBatch);
            // Flavour lookups are narrowed to the row's product and to a warehouse chosen the same
            // way as for the product lookup. They also get a unit that allows adding a flavour.
            if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
            {
                column.Mode.Param["ptypeid"] = dataPtypeId1;
                if (!isIsFullNameNull && CheckMutiKtype() && !isKFullNameNull)
                {
                    column.Mode.Param["ktypeid"] = dataKtypeId1;
                }
                else
                {
                    column.Mode.Param["ktypeid"] = VchModel.KtypeID;
                }
                //口味选择增加添加按钮
                column.Mode.Units.Add(SelectorUnit.FLAVOR);
            }
        }
        #endregion

        #region 重载物流相关的操作

        public override void GetBillCostPrice(IHashObject rowData)
        {
            base.GetBillCostPrice(rowData);
        }

        public override void AfterPtypeSelectorToRowData(DataGrid grid, IList list)
        {
            base.AfterPtypeSelectorToRowData(grid, list);
        }

        public override void RowDataToGrid(System.Collections.IList list, int index, Galbenia.Windows.Controls.DataGrid grid = null, bool isImport = false)
        {
            // Checks the selected items one index at a time. An item with cost mode 3, or with the
            // fixed product id "20000", is refused with a message. The message callback then moves
            // on to the next index, or starts DealExpenseGridData after the last one, so one
            // refused item does not stop the rest. Example: three items with index 1 refused;
            // closing the message continues with RowDataToGrid(list, 2).
            if (list == null || list.Count == 0)
            {
                return;
            }
            IHashObject rowData = list[index] as IHashObject;//

            if (3 == rowData.GetValue<int>("costmode", 0))
            {
                CarpaClient.GraspMessageBox.Show("不支持手工指定法商品！", () =>
                {
                    if (index + 1 >= list.Count)
                    {
                        this.DealExpenseGridData();
                    }
                    else
                    {
                        this.RowDataToGrid(list, index + 1, grid, isImport);
                    }
                });

                return;
            }
            if (rowData.GetValue<string>("ptypeid", string.Empty) == "20000")
            {
                CarpaClient.GraspMessageBox.Show("请先维护组合套件设置！", () =>
                {
                    if (index + 1 >= list.Count)
                    {
                        this.DealExpenseGridData();
                    }
                    else
                    {
                        this.RowDataToGrid(list, index + 1, grid, isImport);
                    }
                });

                return;
            }
            // Accepted items are handed to the base implementation with the same index, grid and
            // import flag.
            base.RowDataToGrid(list, index, grid, isImport);
        }

        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            // A barcode entry, or a selection made while the product cell was empty (the COO unit
            // is present, see UpdateTcMode), always gets a new key. Only a replacement typed into
            // a filled row keeps that row's existing tmpdlyorder.
            bool isEnterBarCode = selectedData.GetValue<string>("operatetype", string.Empty) == "entryBarcode";
            int tmpdlyorder = 0;
            bool isParentCol = (((Galbenia.Windows.Controls.DataGrid)Form.Grid).Columns["isusercode"] as GraspXWSelectorColumn).Mode.Units.Contains(SelectorUnit.COO);
            IHashObject curRow = ((Galbenia.Windows.Controls.DataGrid)Form.Grid).SelectedRowData;
            if (curRow == null)
            {
                curRow = new HashObject();
            }
            if (!isParentCol && !isEnterBarCode && curRow.Count != 0)
            {
                tmpdlyorder = curRow.GetValue<int>("tmpdlyorder", 0);
            }

            IHashObject rowdata = base.ToRowData(selectedData, isImport, isCZD);//行数据
            //口味信息
            if (SysData.TraDevVersion == 4 && !CustomString.Empty(selectedData.GetValue<string>("kwtypeid", string.Empty)))
            {
                rowdata["kwtypeid"] = selectedData.GetValue<string>("kwtypeid", string.Empty);
                rowdata["kwusercode"] = selectedData.GetValue<string>("kwusercode", string.Empty);
                rowdata["kwfullname"] = selectedData.GetValue<string>("kwfullname", string.Empty);
            }
            GraspExpressionTextColumn qtyColumn = ((Galbenia.Windows.Controls.DataGrid)Form.Grid).Columns["qty"] as GraspExpressionTextColumn;
            //当前数量列改为(整数格式,最小为0)
            if (rowdata.GetValue<int>("typestate", 0) == 1)
            {
                qtyColumn.DecimalScale = 0;
                qtyColumn.NumberType = NumberType.Integer;
                qtyColumn.MinValue = new decimal(0);
                rowdata["qty"] = 1;
            }
            else
            {
                qtyColumn.DecimalScale = CarpaClient.DitDefInfo.DitQty;
                qtyColumn.NumberType = NumberType.Decimal;
                qtyColumn.MinValue = new decimal(-1000000000);
            }


            // FMaxdlyorder goes up on every call, even when the row keeps its old key. Example:
            // with the maximum at 4, a new selection gets key 5. Replacing the product on a row
            // keyed 2 keeps key 2, but the maximum still becomes 5.
            Form.FMaxdlyorder.Value = Convert.ToInt32(Form.FMaxdlyorder.Value) + 1;//当前商品tmpdlyOrder 一定的最大值+1
            rowdata["tmpdlyorder"] = tmpdlyorder == 0 ? Form.FMaxdlyorder.Value : tmpdlyorder;//生成组合销售单独有
            rowdata["isnewrow"] = true;
            // With "kwadd" set, the selected data itself is given the same key and appended to the
            // grid as an extra row, next to the row this method returns.
            if (selectedData.GetValue<bool>("kwadd"))
            {
                selectedData["tmpdlyorder"] = rowdata["tmpdlyorder"];
                Form.Grid.AppendRowData(selectedData);
            }

            //开票金额
            if (VchModel.VchType==VchType.ComboSale)
            rowdata["invocetotal"] = 0;

            // The row's amounts are recomputed from the quantity only after the kit quantity and
            // invoice amount have been set. The order links are then cleared to 0, so a freshly
            // selected row is not tied to any order.
            ClientBillUtils.RowComput(rowdata, "qty");

            rowdata["ordercode"] = 0;
            rowdata["ordervchtype"] = 0;
            rowdata["orderdlycode"] = 0;
            return rowdata;
        }

        public override void BarCodeCombinQty(IHashObject selectRowData, decimal barCodeQty, VchType vchType, DataGrid grid)
        {
            // "oldqty" must hold the quantity from before the base merges in the scanned amount.
            // CalPtypeDetail then scales the kit's components by new / old quantity, as in
            // GridCellBeginEdit.
            selectRowData["oldqty"] = selectRowData.GetValue<decimal>("qty");
            base.BarCodeCombinQty(selectRowData, barCodeQty, vchType, grid);
            CalPtypeDetail(selectRowData);
        }

        /// <summary>
        /// 生成组合销售单必要，因为在加载放弃编辑保存时将当前得单据的最大行，再添加行时会把滚动条调到最后
        /// </summary>
        private void SetFMaxDlyOrder()
        {
            // Takes the largest tmpdlyorder among the component rows and stores it as the current
            // maximum, or 0 when there are none. Example: keys 1, 3, 2 give 3, so the next new row
            // gets key 4. Only ExpenseGrid is scanned.
            IList list = Form.ExpenseGrid.SaveData();
            int tmpdlyorder = 0;
            foreach (IHashObject row in list)
            {
                if (row.GetValue<int>("tmpdlyorder", 0) > tmpdlyorder)
                {
                    tmpdlyorder = row.GetValue<int>("tmpdlyorder", 0);
                }
            }
            Form.FMaxdlyorder.Value = tmpdlyorder;//记录临时的最大订单号
        }

        /// <summary>
        /// 通过表格列得到列表的价格
        /// </summary>
        /// <param name="rowData"></param>
        public override void GetOneTrackPrice(IHashObject rowData)
        {
            // Ordinary rows (typestate 0) use the base price tracking. Kit rows get their
            // promotion code cleared. When discount tracking is on, they take either the base
            // tracking (the row has "RCal") or a default discount built from the traced discount,
            // 1 when none. Their price comes from SelfService.GetypeIsReperice4 for the kit id.
            if (rowData.GetValue<int>("typestate", 0) == 0)
            {
                //非组合销售单专用
                base.GetOneTrackPrice(rowData);
            }
            else
            {
                rowData["promovchcode"] = 0;
                if (CheckSysDisCountPursue())
                {
                    //追踪查价上次的单据信息有
                    bool IsContainRCalPrice = rowData.GetValue<bool>("RCal", false);
                    if (IsContainRCalPrice)
                    {
                        base.GetOneTrackPrice(rowData);
                    }
                    else
                    {
                        rowData["discount"] = CarpaClient.AppUtilsClient.CheckDefDiscount(VchModel.VchType, 0, rowData.GetValue<IHashObject>("resultData").GetValue<decimal>("tracediscount", 1));
                    }
                }

                rowData["pstutas"] = string.Empty;
                rowData[VchColConGetFeild("price")] = FormatData.FormatPrice(base.SelfService.GetypeIsReperice4(rowData.GetValue<string>("istypeid", string.Empty)));
                
            }
            if (VchModel.VchType==VchType.ComboSale)
            rowData["invocetotal"] = 0;

            // The order links survive only on rows pulled from an order ("diao"). Every other row
            // is unlinked before the amounts are recomputed.
            if (!rowData.GetValue<bool>("diao", false))
            {
                rowData["ordercode"] = 0;
                rowData["orderdlycode"] = 0;
            }

            ClientBillUtils.RowComput(rowData, "qty");
            // Component rows are refreshed only when the caller flagged "RecalDetail" and the row
            // is a kit. Otherwise pricing ends with the recomputed main row.
            if (!rowData.GetValue<bool>("RecalDetail", false))
            {
                return;
            }
            //查价的是明细行
            if (rowData.GetValue<int>("typestate",0) == 0)
            {
                return;
            }
            int tmpdlyorder = rowData.GetValue<int>("tmpdlyorder", 0);
            //当前父行里的所有nacapdetail的数据
            IList list = Form.ExpenseGrid.SaveData();
            foreach (IHashObject grid2Row in list)
            {
                if (tmpdlyorder == grid2Row.GetValue<int>("tmpdlyorder", 0))
                {
                    //只有是调出的拆分商品才计算金额
                    if (grid2Row.GetValue<decimal>("price", 0) == 0)
                    {
                        IHashObject detailItemPtype = base.SelfService.GetItemPtypeQtyPrice(grid2Row);//商品零售价
                        grid2Row["price"] = FormatData.FormatPrice(detailItemPtype.GetValue<decimal>("preprice4", 0));
                        grid2Row["total"] = FormatData.FormatTotal(detailItemPtype.GetValue<decimal>("preprice4", 0) * rowData.GetValue<decimal>("total", 0));//取自定义价4
                    }
                }
            }
            // Every row of the saved component list gets its share recomputed from its own parent
            // ("grid1RowData") and is appended. CalPtypeDetail then spreads the kit amounts over
            // the rows using those shares.
            foreach (IHashObject childRow in list)
            {
                childRow["lv"] = GetBl(childRow, childRow.GetValue<IHashObject>("grid1RowData") ?? new HashObject(), list);
                Form.ExpenseGrid.AppendRowData(childRow);
            }
            CalPtypeDetail(rowData, list);
        }
        #endregion

        #region 重载删除编辑方法
        /// <summary>
        /// 删除方法，重载是因为需要计算删除组合销售单一个临时拆分订单号的值。
        /// </summary>
        /// <param name="rowData"></param>
        protected override void RowDeleting(IHashObject rowData)
        {
            // The base removal runs first. Component rows whose tmpdlyorder matches the deleted
            // row are then dropped. Key 0 means the row was never linked, so no component row is
            // touched. The list is walked backwards so that RemoveAt does not shift rows that have
            // not been checked yet.
            base.RowDeleting(rowData);

            if (rowData == null)
            {
                return;
            }
            //加载放弃编辑等刷新字表格时需要用到
            int tmpdlyorder = rowData.GetValue<int>("tmpdlyorder", 0);
            if (tmpdlyorder == 0)
            {
                return;
            }
            //删除后剩下子表格数据
            IList grid2List = Form.ExpenseGrid.SaveData();
            for (int i = grid2List.Count - 1; i >= 0; i--)
            {
                IHashObject row = grid2List[i] as IHashObject;
                if (row != null)
                {
                    int value2 = row.GetValue<int>("tmpdlyorder", 0);
                    if (tmpdlyorder == value2)
                    {
                        grid2List.RemoveAt(i);
                    }
                }
            }
            // The grid is reloaded with what is left, since removing rows from the saved list does
            // not change the grid by itself.
            Form.ExpenseGrid.Refresh(grid2List);
        }
        #endregion

        #region 调出套件

        /// <summary>
        /// 先根据父行和当前行的序号替换编辑过的数据，再插入子表格列表
        /// </summary>
        private void DealWithExpenseGridRow(IList gridList, int index, IList listRow, bool editFlag = false)
        {
            // Two modes. In the normal reload pass (editFlag false), an empty component list just
            // advances to the next main row. With editFlag, the list is the replacement for one
            // kit's components, coming from the component editor; an empty list or key 0 does
            // nothing in that mode.
            if (listRow == null || listRow.Count == 0)
            {
                if (!editFlag)
                {
                    this.LoadOnePtypeDetail(gridList, index + 1);
                }
                return;
            }
            if (editFlag)//放弃编辑或修改数量需要刷新表格
            {
                IHashObject tRow = listRow[0] as IHashObject;
                int tmpdlyorder = tRow.GetValue<int>("tmpdlyorder", 0);
                if (tmpdlyorder == 0)
                {
                    return;
                }
                // Example: component keys [1, 1, 2, 2, 3] and a kit keyed 2 give insertIndex 2.
                // Both key-2 rows are removed, leaving [1, 1, 3], and the new rows go in from
                // position 2 on, so the kit's block keeps its place. When the kit has no rows in
                // the grid, insertIndex stays -1 and nothing is inserted.
                int insertIndex = -1;
                IList gridData = Form.ExpenseGrid.SaveData();

                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject row = gridData[i] as IHashObject;
                    if (row != null)
                    {
                        int value2 = row.GetValue<int>("tmpdlyorder", 0);
                        if (tmpdlyorder == value2)
                        {
                            insertIndex = i;
                            break;//找到修改或加载时个主表格父行所在的行位置.
                        }
                    }
                }
                //如果查询到有需要放弃编辑或修改数据的位置，需要将其原有行删除
                if (insertIndex >= 0)
                {
                    for (int i = gridData.Count - 1; i >= 0; i--)
                    {
                        IHashObject row = gridData[i] as IHashObject;
                        if (row != null)
                        {
                            int value2 = row.GetValue<int>("tmpdlyorder", 0);
                            if (tmpdlyorder == value2)
                            {
                                gridData.RemoveAt(i);
                            }
                        }
                    }
                    foreach (IHashObject aListRow in listRow)
                    {
                        if (aListRow != null && insertIndex >= 0)
                        {
                            aListRow["lv"] = GetBl(aListRow, aListRow.GetValue<IHashObject>("grid1RowData") ?? new HashObject(), listRow);
                            gridData.Insert(insertIndex, aListRow);
                            insertIndex++;
                        }
                    }
                    // After the swap, every row's parent is recalculated against the whole list,
                    // so the shares and split amounts of all kits stay consistent before the grid
                    // is refreshed.
                    foreach (IHashObject grid1Row in gridData)
                    {
                        //加载或放修改数量弃编辑计算成本等 
                        CalPtypeDetail(grid1Row.GetValue<IHashObject>("grid1RowData") ?? new HashObject(), gridData);
                    }
                    //需要刷新表格列表
                    Form.ExpenseGrid.Refresh(gridData);
                }
            }
            else
            {
                IHashObject row = gridList[index] as IHashObject;
                int tmpdlyorder = row.GetValue<int>("tmpdlyorder", 0);
                int tmpdlyorder1 = Convert.ToInt32(this.Form.FMaxdlyorder.Value);
                IList grid2Lists = new HashObjectList();

                // New rows, and pulled rows on their first load, take the component list that was
                // just built. Any other main row gets back its rows from the tmpGrid2Details
                // snapshot by key, which keeps edits the user made before the reload.
                if (row.GetValue<bool>("isnewrow", false) || (row.GetValue<bool>("diao", false) && row.GetValue<bool>("firstload", false)))
                {
                    foreach (IHashObject aListRow in listRow)
                    {
                        grid2Lists.Add(aListRow);
                    }
                    // The flags are cleared and the row is written back at its "__rowIndex". The
                    // next reload therefore restores this row from the snapshot instead of
                    // rebuilding it.
                    row["isnewrow"] = false;
                    row["firstload"] = false;
                    Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
                }
                else
                {
                    foreach (IHashObject sgridRow in tmpGrid2Details)
                    {
                        if (tmpdlyorder == sgridRow.GetValue<int>("tmpdlyorder", 0))//当前父行的所有子行
                        {
                            grid2Lists.Add(sgridRow);
                        }
                    }
                }
                foreach (IHashObject grid2List in grid2Lists)
                {
                    grid2List["lv"] = GetBl(grid2List, grid2List.GetValue<IHashObject>("grid1RowData") ?? new HashObject(), grid2Lists);
                    Form.ExpenseGrid.AppendRowData(grid2List);
                }
                //状况1：调出成套组合销售单，修改完数量，放弃,则不需要计算数据，因为当前套件的行数据始终未改变动，当然，加载明细表格
                //状况2：调出明细成本表格要重新修改和赋值调出套件中的每行数据
                if (row.GetValue<decimal>("discount", 0) != 1)
                {
                    // A kit at discount 1 keeps its component amounts as they are. Any other
                    // discount is spread over the components again.
                    CalPtypeDetail(row);
                }
                // This call, together with the index check at the start of LoadOnePtypeDetail,
                // makes the reload a recursive walk over the main rows. Where a server load is
                // involved, the next step happens only inside that load's callback.
                this.LoadOnePtypeDetail(gridList, index + 1);
            }
        }

        /// <summary>
        /// 处理加載和放弃编辑操作
        /// </summary>
        public override void DealExpenseGridData()
        {
            // With no main rows, the component grid is left as it is. Otherwise the snapshot is
            // taken before the grid is cleared, because DealWithExpenseGridRow restores existing
            // rows from that snapshot during the walk that starts at index 0.
            IList gridData = Form.Grid.SaveData();
            if (gridData.Count == 0)
            {
                return;
            }
            tmpGrid2Details = new HashObjectList();
            tmpGrid2Details = this.Form.ExpenseGrid.SaveData();
            this.Form.ExpenseGrid.Clear();
            this.LoadOnePtypeDetail(gridData, 0);
        }

        /// <summary>
        /// 调出子表格数据
        /// </summary>
        /// <param name="gridList"></param>
        /// <param name="index"></param>
        private void LoadOnePtypeDetail(IList gridList, int index)
        {
            // The walk ends once the index passes the last main row.
            if (index >= gridList.Count)
            {
                return;
            }
            IHashObject row = gridList[index] as Carpa.Collections.HashObject;
            //组合销售单和已过账的生产拆装单更改包装单位时出现子商品
            if ((row.GetValue<int>("typestate", 0) == 1) || (row.GetValue<bool>("diao", false)) && (!row.GetValue<bool>("isnewrow", false)))
            {
                this.SelItemSale(gridList, index);
                return;
            }
            IHashObject gridRow = new HashObject();
            gridRow["istypeid"] = row.GetValue<string>("ptypeid");
            gridRow["isunit"] = row.GetValue<string>("unit");
            gridRow["ptypeid"] = row.GetValue<string>("ptypeid");
            gridRow["pusercode"] = row.GetValue<string>("pusercode");
            gridRow["pfullname"] = row.GetValue<string>("pfullname");
            gridRow["ucode"] = row.GetValue<int>("unit");
            gridRow["unitname"] = CarpaClient.Vch.ClientBillUtils.GetUnitBaseInfo("name", row.GetValue<string>("ptypeid"), row.GetValue<int>("unit"));
            gridRow["qty"] = FormatData.FormatQty(row.GetValue<decimal>("qty", 0));
            gridRow["price"] = FormatData.FormatPrice(row.GetValue<decimal>(VchColConGetFeild("price"), 0));
            gridRow["total"] = FormatData.FormatTotal(row.GetValue<decimal>(VchColConGetFeild("total"), 0));
            gridRow["discount"] = FormatData.FormatTotal(row.GetValue<decimal>("discount", 0));
            gridRow["discountprice"] = FormatData.FormatTotal(row.GetValue<decimal>(VchColConGetFeild("discountprice"), 0));
            gridRow["discounttotal"] = FormatData.FormatTotal(row.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0));
            // The main row holds a percentage and the component row holds a fraction: 13 becomes
            // 0.13.
            gridRow["taxrate"] = row.GetValue<decimal>("taxrate", 0) / 100;
            gridRow["taxtotal"] = row.GetValue<decimal>("taxtotal", 0);
            gridRow["taxprice"] = row.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0);
            gridRow["tax_total"] = row.GetValue<decimal>(VchColConGetFeild("hantaxtotal"), 0);

            gridRow["oldqty"] = FormatData.FormatQty(row.GetValue<decimal>("qty", 0));
            gridRow["oldprice"] = FormatData.FormatPrice(row.GetValue<decimal>("price", 0));
            gridRow["ordercode"] = 0;
            gridRow["orderdlycode"] = 0;
            gridRow["orderpdlycode"] = 0;
            // Order code ends up as the bill's own VchCode, which overwrites the 0 set a few lines
            // above.
            gridRow["ordercode"] = VchModel.VchCode;
            //增加口味,否则在过账增货后重新打开无口味
            gridRow["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
            gridRow["kwusercode"] = row.GetValue<string>("kwusercode", string.Empty);
            gridRow["kwfullname"] = row.GetValue<string>("kwfullname", string.Empty);
            gridRow["kwmancode"] = row.GetValue<int>("kwmancode", 0);
            gridRow["tmpdlyorder"] = row.GetValue<decimal>("tmpdlyorder", 0);
            // Keeps a reference to the owning main row. GetBl, GetValue and the reload code reach
            // the kit's figures through "grid1RowData".
            gridRow["grid1RowData"] = row;
            IList list = new List<IHashObject>();
            list.Add(gridRow);
            //处理数据
            this.DealWithExpenseGridRow(gridList, index, list);
        }


        /// <summary>
        /// 调出子表格数据
        /// </summary>
        private void LoadSelItemPtypes(IList gridList, int index, IList list, int ordercode = 0, bool editFlag = false)
        {
            // Turns a server component list into rows for the component grid, all keyed with the
            // main row's tmpdlyorder. Items with quantity 0 are skipped unless their product type
            // is Ccp.
            IHashObject row = gridList[index] as HashObject;
            decimal rowRate = row.GetValue<decimal>("taxrate", 0) / 100;
            IList grid2List = new List<IHashObject>();
            foreach (IHashObject item in list)
            {
                IHashObject gridRow = new HashObject();
                decimal quty = FormatData.FormatQty(item.GetValue<decimal>("qty", 0));
                PtypeType ptypeType = (PtypeType)AppUtilsClient.GetPtypeType(item.GetValue<string>("ptypeid", string.Empty));
                if (quty == 0 && ptypeType != PtypeType.Ccp)//没有抄单仓库
                {
                    continue;
                }
                decimal total = FormatData.FormatTotal(item.GetValue<decimal>("total", 0));
                gridRow["istypeid"] = item.GetValue<string>("istypeid");
                gridRow["isunit"] = item.GetValue<int>("isunit", 0);
                gridRow["ucode"] = item.GetValue<decimal>("ucode", 0);
                gridRow["ptypeid"] = item.GetValue<string>("ptypeid");
                IHashObject ptype = CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", item.GetValue<string>("ptypeid")) ?? new HashObject();//单位名称

                gridRow["unitname"] = CarpaClient.Vch.ClientBillUtils.GetUnitBaseInfo("name", item.GetValue<string>("ptypeid"), item.GetValue<int>("unit", 0));
                gridRow["pusercode"] = ptype.GetValue<string>("pusercode", string.Empty);
                gridRow["pfullname"] = ptype.GetValue<string>("pfullname", string.Empty);
                gridRow["qty"] = quty;
                gridRow["price"] = FormatData.FormatPrice(item.GetValue<decimal>("price", 0));
                gridRow["total"] = total;

                // Rows pulled from an order keep the item's own discount, tax, rate, "toqty" and
                // flag values. For a fresh kit, each component starts undiscounted and uses the
                // kit's tax rate.
                if (row.GetValue<bool>("diao", false))
                {
                    gridRow["discount"] = FormatData.FormatDiscount(item.GetValue<decimal>("discount", 0));
                    gridRow["discountprice"] = FormatData.FormatTotal(item.GetValue<decimal>("discountprice", 0));
                    gridRow["discounttotal"] = FormatData.FormatTotal(item.GetValue<decimal>("discounttotal", 0));
                    gridRow["taxrate"] = FormatData.FormatTax(item.GetValue<decimal>("tax", 0));
                    gridRow["taxtotal"] = FormatData.FormatTotal(item.GetValue<decimal>("taxtotal", 0));
                    gridRow["taxprice"] = FormatData.FormatPrice(item.GetValue<decimal>("taxprice", 0));
                    gridRow["tax_total"] = FormatData.FormatTotal(item.GetValue<decimal>("tax_total", 0));
                    gridRow["rate"] = item.GetValue<decimal>("rate", 0);
                    gridRow["toqty"] = item.GetValue<decimal>("toqty", 0);
                    gridRow["typestate"] = item.GetValue<decimal>("typestate", 0);//
                    gridRow["flag"] = item.GetValue<int>("flag", 0);
                    gridRow["orderflag"] = item.GetValue<int>("orderflag", 0);
                }
                else
                {
                    gridRow["discount"] = 1;
                    gridRow["discountprice"] = FormatData.FormatTotal(item.GetValue<decimal>("price", 0));
                    gridRow["discounttotal"] = FormatData.FormatTotal(item.GetValue<decimal>("total", 0));
                    // Example for a fresh kit: main rate 13 gives rowRate 0.13. A component with
                    // total 100 and qty 2 gets taxtotal 13, tax_total 113 and taxprice 113 / 2 =
                    // 56.5. With qty 0 the tax price is 0, so nothing is divided by zero.
                    gridRow["taxrate"] = rowRate;
                    gridRow["taxtotal"] = rowRate * total;
                    gridRow["taxprice"] = quty == 0 ? 0 : (total + total * rowRate) / quty;
                    gridRow["tax_total"] = total + total * rowRate;
                    gridRow["typestate"] = row.GetValue<int>("typestate", 0);
                }
                // A non-zero ordercode argument (the order being pulled from) replaces the item's
                // own order code.
                gridRow["ordercode"] = ordercode == 0 ? item.GetValue<int>("ordercode", 0) : ordercode;
                gridRow["orderdlycode"] = item.GetValue<int>("dlyorder", 0);
                gridRow["orderpdlycode"] = item.GetValue<int>("pdlyorder", 0);
                gridRow["tmpdlyorder"] = row.GetValue<int>("tmpdlyorder", 0);
                //口味
                if (SysData.TraDevVersion == 4)
                {
                    IHashObject kwtype = CarpaClient.AppUtilsClient.GetbaseInfoCach("kwtype", item.GetValue<string>("kwtypeid", string.Empty));
                    gridRow["kwfullname"] = kwtype.GetValue<string>("kwfullname", string.Empty);
                    gridRow["kwusercode"] = kwtype.GetValue<string>("kwusercode", string.Empty);
                    gridRow["kwtypeid"] = item.GetValue<string>("kwtypeid", string.Empty);
                    gridRow["kwmancode"] = item.GetValue<int>("kwmancode", 0);

                }
                gridRow["grid1RowData"] = row;
                grid2List.Add(gridRow);
            }
            // For pulled kits, components with a positive "orderflag" get their remaining quantity
            // and amounts through SetValues. The main row is then recomputed and written back to
            // its grid position before the component rows are placed.
            if (row.GetValue<bool>("diao", false))
            {
                //调出套件时计算 成本  类型是生产拆装
                foreach (IHashObject sRow in grid2List)
                {
                    if (sRow.GetValue<int>("orderflag", 0) > 0)
                    {
                        this.SetValues(row, sRow, grid2List);
                    }
                }
                ClientBillUtils.RowComput(row, "qty");
                Form.Grid.ModifyRowData(row.GetValue<int>("__rowIndex", 0), row, true);
            }
            this.DealWithExpenseGridRow(gridList, index, grid2List, editFlag);
        }

        /// <summary>
        /// Reduces a pulled component to what is still open (qty minus "toqty") and rebuilds its
        /// totals from its unit prices. Example: qty 5 and toqty 2 give qty 3, and with price 10
        /// the total becomes 30.
        /// </summary>
        private void SetValues(IHashObject rowData, IHashObject row, IList listRow)
        {
            //设置成本
            decimal curTotal = 0;
            decimal curTotalTax = 0;
            decimal bl = 1;
            decimal qty = 0;
            string istypeid = row.GetValue<string>("ptypeid", string.Empty);
            bool isCRate = CheckRateInt(row.GetValue<string>("istypeid", string.Empty), row.GetValue<int>("orderdlycode", 0), row.GetValue<decimal>("rate", 0), listRow);
            // The kit quantity ratio bl is the component's rate divided by its unit's conversion
            // rate, but only when every matching component has the same rate and none is flagged
            // -1 (CheckRateInt). Otherwise bl stays 1.
            if (isCRate)
            {
                bl = row.GetValue<decimal>("rate", 0) / CarpaClient.FormatData.StringToUnitRate(CarpaClient.Vch.ClientBillUtils.GetUnitBaseInfo("urate", istypeid, row.GetValue<int>("ucode", 0)), 0);
            }
            qty = FormatData.FormatQty(row.GetValue<decimal>("qty", 0) - row.GetValue<decimal>("toqty", 0));
            row["qty"] = qty;
            row["total"] = FormatData.FormatTotal(qty * row.GetValue<decimal>("price", 0));
            row["discounttotal"] = FormatData.FormatTotal(qty * row.GetValue<decimal>("discountprice", 0));
            row["tax_total"] = FormatData.FormatTotal(qty * row.GetValue<decimal>("taxprice", 0));
            //调入套件时设置新的成本价
            if ((row.GetValue<int>("typestate", 0) == 1) && (rowData.GetValue<int>("orderdlycode", 0) == row.GetValue<int>("orderdlycode", 0)))
            {
                foreach (IHashObject rowItem in listRow)
                {
                    PtypeType ptypeType = (PtypeType)AppUtilsClient.GetPtypeType(rowItem.GetValue<string>("ptypeid"));
                    decimal qty1 = rowItem.GetValue<decimal>("qty", 0);
                    qty1 = ptypeType == PtypeType.Ccp && qty1 == 0 ? 1 : qty1;
                    curTotal = curTotal + qty1 * rowItem.GetValue<decimal>("price", 0);
                    curTotalTax = curTotalTax + rowItem.GetValue<decimal>("tax_total", 0);
                }
                rowData["qty"] = bl;
                rowData[VchColConGetFeild("price")] = FormatData.FormatPrice(curTotal / bl);
                rowData[VchColConGetFeild("total")] = curTotal;
                rowData[VchColConGetFeild("hantaxprice")] = FormatData.FormatPrice(curTotal / bl);
                rowData[VchColConGetFeild("hantaxtotal")] = curTotalTax;
            }
        }


        /// <summary>
        /// 调出商品时处理
        /// </summary>
        /// <param name="gridList"></param>
        /// <param name="index"></param>
        private void SelItemSale(IList gridList, int index)
        {
            // Pulled rows load their order's component lines by order code and line code, and
            // plain kits load their component definition by product id. Both continue in the
            // callback through LoadSelItemPtypes, so the reload walk resumes only after the server
            // answers.
            IHashObject row = gridList[index] as HashObject;
            if (row.GetValue<bool>("diao", false))
            {
                IHashObject data1 = new HashObject();
                data1["ordercode"] = row.GetValue<int>("ordercode", 0);
                //排除掉前面的0
                data1["orderdlycode"] = row.GetValue<string>("orderdlycode", "0") + ",";
                this.SelfService.LoadItemOrderDly(data1, delegate(IList list)
                {
                    this.LoadSelItemPtypes(gridList, index, list, data1.GetValue<int>("ordercode", 0));
                });
            }
            else
            {
                this.SelfService.LoadItemSalePtype(row.GetValue<string>("ptypeid", string.Empty), delegate(IList list)
                 {
                     this.LoadSelItemPtypes(gridList, index, list);
                     // Only the plain-kit path moves focus back to the main grid after loading.
                     SetGridRowFocus(Form.Grid);
                 });
            }
        }

        #endregion

        #region 打印
        /// <summary>
        /// Fills the bill header from VchModel and the form. At the end, RebuildPdetailDly attaches
        /// the component rows under "itemsale".
        /// </summary>
        public override IHashObject RebuildBillIndex(IHashObject billData)
        {
            billData["vchcode"] = VchModel.VchCode;
            billData["modino"] = CarpaClient.UserInfo.UserID;
            billData["isretail"] = 0;
            billData["date"] = CarpaClient.FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            billData["number"] = VchModel.BillNumber;
            billData["vchtype"] = VchModel.VchType;
            billData["comment"] = Form.Mtype.Text;
            billData["btypeid"] = VchModel.BtypeID;
            billData["zctypeid"] = Form.Zctype.Value;
            // For gathering types, the header's gathering unit is the separate gathering unit only
            // when it is set and its selector is visible. Otherwise it is the buying unit.
            if (VchTypeHelper.GatheringVchtypes(VchModel.VchType))
            {
                if (!CustomString.Empty(VchModel.GatherBtypeID) && Form.GatherBtype.IsVisible)
                {
                    billData["gatherbtypeid"] = VchModel.GatherBtypeID;
                }
                else
                {
                    billData["gatherbtypeid"] = VchModel.BtypeID;
                }
            }
            billData["etypeid"] = VchModel.EtypeID;
            billData["ktypeid"] = VchModel.KtypeID;
            billData["ktypeid2"] = string.Empty;
            //解决修改单据操作员问题//当前纯正改单据,改操作员
            string tmpUser = GoodsBillState.BillOpenState == BillOpenState.AddNewBill ? CarpaClient.UserInfo.UserID : VchModel.InputNo;
            //是否是修改草稿直接过账 用下一个if语句判断,是修改单据则inputno会变为当前操作员
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.SaveOver)
            {
                tmpUser = CarpaClient.UserInfo.UserID;
            }
            billData["inputno"] = tmpUser;

            AuditFinishValidate finishValidate = new AuditFinishValidate(GoodsBill);
            //当前状态为完成审核或修改单据未审核完成
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                string tmpFlag = "";
                bool isAllPass = true;
                for (int i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (finishValidate.GetCheckResult(VchModel, i, "asc"))
                    {
                        tmpFlag = tmpFlag + "P" + i;
                    }
                    else
                    {
                        isAllPass = false;
                    }
                }
                Form.HightAuditFlag.Value = tmpFlag;
                billData["inputno1"] = tmpFlag;
                Form.HightAudit.Value = isAllPass ? 1 : 0;//全部通过才是1
            }
            else
            {
                Form.HightAudit.Value = 0;
            }

            billData["atypeid"] = string.Empty;
            billData["ifcheck"] = string.Empty;
            billData["checke"] = string.Empty;
            billData["period"] = 0;
            billData["accounte"] = string.Empty;
            // Draft 1 posts under the same user as inputno. Any other draft value posts under the
            // current user.
            billData["postno"] = VchModel.Draft == 1 ? tmpUser : CarpaClient.UserInfo.UserID;
            billData["draft"] = VchModel.Draft;
            if (VchModel.VchType == VchType.ComboOrder)
            {
                // An order is saved as red-word ("T") only when GoodsBill.OrderModiDly is set. A
                // sale is always "F".
                billData["redword"] = GoodsBill.OrderModiDly ? "T" : "F";
            }
            else
            {
                billData["redword"] = "F";
            }

            billData["attach"] = 0;
            billData["billtype"] = GoodsBill.BillType; 
            billData["gatheringdate"] = VchModel.GatheringDate;

            billData["projectid"] = VchModel.DtypeID;

            //销售单部分特有信息
            billData["vipcardid"] = 0;
            billData["vipdiscount"] = 0;
            billData["defdiscount"] = 0;
            // The header total is the footer sum of the tax-inclusive amount column, formatted to
            // the total precision.
            billData["total"] = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue);

            billData["invocetag"] = 0;
            billData["isfull"] = 0;
            billData["fromordercode"] = 0;
            billData["feebtypeid"] = string.Empty;
            billData["savecardid"] = 0;

            // A bill with no year period of its own (0) takes the system's current one.
            billData["yearperiod"] = VchModel.YearPeriod == 0 ? SysData.YearPeriod : VchModel.YearPeriod;
            billData["vchtypestate"] = 2;
            billData["macaddress"] = AppUtilsClient.MacAddress;

            if (VchModel.VchType == VchType.ComboOrder)
            {
                billData["hightauditstatus"] = Form.HightAudit.Value;
            }
            billData["olddata"] = null;
            RebuildPdetailDly(billData);//业务特殊的拼装
            return billData;
        }
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base builds the detail and keeps the grid row under "olddata". A row without a
            // product is not rebuilt: the grid row itself is returned instead.
            detail = base.RebuildBillDetails(detail);
            IHashObject oldData = detail.GetValue<IHashObject>("olddata");
            if (string.IsNullOrEmpty(oldData.GetValue<string>("ptypeid", string.Empty)))
            {
                //为空的字段不保存
                return oldData;
            }
            int pstutas = 0;
            // The status shown as "赠品" in the grid is saved as pstatus 1, and any other status as
            // 0.
            if (oldData.GetValue<string>("pstutas") == "赠品")
            {
                pstutas = 1;
            }
            // Quantity and the three unit prices are converted to the base unit with the row's
            // "urate" by CalcRunner. The "ass" fields keep the values in the unit that was
            // entered, so both forms are saved.
            decimal qty = CarpaClient.Common.CalcRunner.CalcBaseQty(oldData.GetValue<decimal>("qty", 0), oldData.GetValue<decimal>("urate", 0));
            detail["btypeid"] = VchModel.BtypeID;
            detail["etypeid"] = VchModel.EtypeID;
            detail["projectid"] = VchModel.DtypeID;
            // The warehouse follows the row only when multiple warehouses are in use and the row's
            // warehouse is filled. Otherwise it is the header warehouse.
            detail["ktypeid"] = (CheckMutiKtype() && !CustomString.Empty(oldData.GetValue<string>("ktypeid", string.Empty)) ? oldData.GetValue<string>("ktypeid") : VchModel.KtypeID);
            detail["sltypeid"] = oldData.GetValue<string>("sltypeid", string.Empty);
            detail["atypeid"] = "0000100001";
            detail["istypeid"] = oldData.GetValue<string>("ptypeid", string.Empty);
            detail["kwtypeid"] = oldData.GetValue<string>("kwtypeid", string.Empty);
            detail["qty"] = FormatData.FormatQty(qty);
            detail["assqty"] = FormatData.FormatQty(oldData.GetValue<decimal>("qty", 0));
            detail["costtotal"] = FormatData.FormatTotal(oldData.GetValue<decimal>("costtotal", 0));
            detail["costprice"] = FormatData.FormatPrice(oldData.GetValue<decimal>("costprice", 0));
            detail["price"] = FormatData.FormatPrice(CarpaClient.Common.CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("price"), 0), oldData.GetValue<decimal>("urate", 0)));
            detail["assprice"] = oldData.GetValue<decimal>(VchColConGetFeild("price"), 0);
            detail["total"] = FormatData.FormatTotal(oldData.GetValue<decimal>(VchColConGetFeild("total"), 0));
            // The row discount is saved only when IsDisDiscount allows it. Otherwise the detail is
            // saved undiscounted at 1.
            detail["discount"] = FormatData.FormatDiscount(IsDisDiscount() ? oldData.GetValue<decimal>("discount", 0) : 1);
            detail["discountprice"] = FormatData.FormatPrice(CarpaClient.Common.CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("discountprice"), 0), oldData.GetValue<decimal>("urate", 0)));
            detail["assdiscountprice"] = FormatData.FormatPrice(oldData.GetValue<decimal>(VchColConGetFeild("discountprice"), 0));
            detail["discounttotal"] = FormatData.FormatTotal(oldData.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0));
            // Main rows hold a percentage, so the saved tax is divided by 100. A rate of 13 is
            // saved as 0.13.
            detail["tax"] = FormatData.FormatTax(oldData.GetValue<decimal>("taxrate", 0)) / 100;

            detail["taxprice"] = FormatData.FormatPrice(CarpaClient.Common.CalcRunner.CalcBasePrice(oldData.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0), oldData.GetValue<decimal>("urate", 0)));
            detail["asstaxprice"] = FormatData.FormatPrice(oldData.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0));
            detail["taxtotal"] = FormatData.FormatTotal(oldData.GetValue<decimal>("taxtotal", 0));
            detail["tax_total"] = FormatData.FormatTotal(oldData.GetValue<decimal>(VchColConGetFeild("hantaxtotal"), 0));
            detail["comment"] = oldData.GetValue<string>("vchmemo", string.Empty);
            detail["date"] = CarpaClient.FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["period"] = 0;
            detail["unitrate"] = FormatData.FormatUnitRate(oldData.GetValue<decimal>("urate", 0));
            detail["vchtype"] = VchModel.VchType;
            detail["costmode"] = CarpaClient.AppUtilsClient.GetCostModel(oldData.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = oldData.GetValue<decimal>("unit");
            //开票金额
            if (VchModel.VchType == VchType.ComboSale)
            {
                detail["invocetotal"] = FormatData.FormatTotal(oldData.GetValue<decimal>("invocetotal"));
            }
            detail["ordercode"] = oldData.GetValue<int>("ordercode", 0);
            detail["orderdlycode"] = oldData.GetValue<int>("orderdlycode", 0);
            detail["ordervchtype"] = oldData.GetValue<int>("ordervchtype", 0);
            detail["typestate"] = oldData.GetValue<int>("typestate", 0);
            detail["promovchcode"] = CarpaClient.FormatData.GetHashObject<int>(oldData, "promovchcode", 0);
            detail["tmpdlyorder"] = oldData.GetValue<int>("tmpdlyorder", 0);
            detail["pstatus"] = pstutas;
            
            detail["yearperiod"] = VchModel.YearPeriod == 0 ? SysData.YearPeriod : VchModel.YearPeriod;
            detail["dlyorder"] = oldData.GetValue<string>("dlyorder");
            detail["goodsbatchid"] = oldData.GetValue<string>("goodsbatchid", string.Empty);
            detail["ubarcode"] = oldData.GetValue<string>("ubarcode", string.Empty);
            detail["olddata"] = null;
            return detail;
        }

        /// <summary>
        /// 组合销售单独有 辅助详细表
        /// </summary>
        /// <param name="billData"></param>
        public void RebuildPdetailDly(IHashObject billData)
        {
            // Builds one saved component row for each ExpenseGrid row that has a kit id, so blank
            // rows are skipped. The main row with the same key (GetIsTypeidRowData, first match)
            // supplies the warehouse, status and promotion code. Quantity and prices are converted
            // to the base unit with the conversion rate of the component's own unit.
            IList list = new HashObjectList();
            IList gridData = Form.ExpenseGrid.SaveData();
            foreach (IHashObject item in gridData)
            {
                if (!string.IsNullOrEmpty(item.GetValue<string>("istypeid", string.Empty)))
                {
                    IHashObject isTypeidRowData = this.GetIsTypeidRowData(item.GetValue<int>("tmpdlyorder", 0)) ?? new HashObject();//查找主行
                    string ktypeid = string.Empty;
                    // The same warehouse rule as in RebuildBillDetails is applied, using the kit's
                    // main row, so a component is stored in the warehouse of its kit.
                    if (this.CheckMutiKtype() && !CustomString.Empty(isTypeidRowData.GetValue<string>("ktypeid", string.Empty)))
                    {
                        ktypeid = isTypeidRowData.GetValue<string>("ktypeid", string.Empty);
                    }
                    else
                    {
                        ktypeid = VchModel.KtypeID;
                    }
                    int pstutas = CarpaClient.Vch.ClientBillUtils.BillStateToInt(isTypeidRowData);//当前的主行商品系统状态
                    decimal baseRate = CarpaClient.FormatData.StringToDecimal(CarpaClient.Vch.ClientBillUtils.GetUnitBaseInfo("urate", item.GetValue<string>("ptypeid", string.Empty), item.GetValue<int>("ucode", 0)), 0);
                    decimal qty = CarpaClient.Common.CalcRunner.CalcBaseQty(item.GetValue<decimal>("qty", 0), baseRate);
                    decimal price = CarpaClient.Common.CalcRunner.CalcBasePrice(item.GetValue<decimal>("price", 0), baseRate);
                    IHashObject selectedRowData = new HashObject();
                    selectedRowData["dlyorder"] = 0;
                    selectedRowData["atypeid"] = "0000100001";
                    selectedRowData["ktypeid"] = ktypeid;
                    selectedRowData["sltypeid"] = selectedRowData.GetValue<string>("sltypeid", string.Empty);
                    selectedRowData["kwtypeid"] = item.GetValue<string>("kwtypeid", string.Empty);
                    selectedRowData["istypeid"] = item.GetValue<string>("istypeid", string.Empty);
                    selectedRowData["isunit"] = item.GetValue<string>("isunit", string.Empty);
                    selectedRowData["ptypeid"] = item.GetValue<string>("ptypeid", string.Empty);
                    selectedRowData["costmode"] = CarpaClient.AppUtilsClient.GetCostModel(item.GetValue<string>("ptypeid", string.Empty));//类型是期初需要的一个信息
                    selectedRowData["unit"] = item.GetValue<int>("ucode", 0);
                    selectedRowData["unitrate"] = FormatData.FormatUnitRate(baseRate);
                    selectedRowData["qty"] = qty;
                    selectedRowData["discount"] = item.GetValue<decimal>("discount", 0);
                    selectedRowData["discountprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(item.GetValue<decimal>("discountprice", 0), baseRate);
                    selectedRowData["discounttotal"] = item.GetValue<decimal>("discounttotal", 0);
                    selectedRowData["taxtotal"] = item.GetValue<decimal>("taxtotal", 0);
                    selectedRowData["tax"] = item.GetValue<decimal>("taxrate", 0);
                    selectedRowData["taxprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(item.GetValue<decimal>("taxprice", 0), baseRate);
                    selectedRowData["tax_total"] = item.GetValue<decimal>("tax_total", 0);
                    selectedRowData["costprice"] = item.GetValue<decimal>("costprice", 0);
                    //转换前吗单位的成本金额
                    selectedRowData["costtotal"] = item.GetValue<decimal>("costtotal", 0);
                    selectedRowData["price"] = price;//基本量单位含税价格
                    selectedRowData["total"] = item.GetValue<decimal>("total", 0);
                    //转换前明细单位的源单位
                    selectedRowData["assprice"] = item.GetValue<decimal>("price", 0);
                    selectedRowData["assdiscountprice"] = item.GetValue<decimal>("discountprice", 0);
                    selectedRowData["asstaxprice"] = item.GetValue<decimal>("taxprice", 0);
                    selectedRowData["assqty"] = item.GetValue<decimal>("qty", 0);

                    selectedRowData["oldqty"] = item.GetValue<decimal>("oldqty", 0);
                    selectedRowData["oldprice"] = item.GetValue<decimal>("oldprice", 0);
                    //上下游定单关系
                    selectedRowData["ordercode"] = CarpaClient.FormatData.GetHashObject<int>(item, "ordercode", 0);
                    selectedRowData["ordervchtype"] = CarpaClient.FormatData.GetHashObject<int>(item, "ordervchtype", 0);
                    selectedRowData["orderdlycode"] = CarpaClient.FormatData.GetHashObject<int>(item, "orderdlycode", 0);
                    selectedRowData["orderpdlycode"] = CarpaClient.FormatData.GetHashObject<int>(item, "orderpdlycode", 0);

                    // usedtype 1 marks component rows. BillAccounts tags its account rows with 2
                    // and 3.
                    selectedRowData["usedtype"] = 1;//组合销售单独有类型是生产装拆使用
                    selectedRowData["handinputzero"] = item.GetValue<decimal>("zerocostprice", 0);//录入时成本为零时的单价
                    selectedRowData["pstatus"] = pstutas;
                    selectedRowData["promovchcode"] = CarpaClient.FormatData.GetHashObject<int>(isTypeidRowData, "promovchcode", 0);

                    selectedRowData["tmpdlyorder"] = item.GetValue<int>("tmpdlyorder", 0);
                    selectedRowData["comment"] = string.Empty;
                    //明细单据关联
                    selectedRowData["pdlyorder"] = item.GetValue<string>("pdlyorder");
                    selectedRowData["kwtypeid"] = item.GetValue<string>("kwtypeid", string.Empty);
                    // Each row passes through ShowBillHelper.SetSltypeToNull before it is added to
                    // the list stored under "itemsale".
                    list.Add(ShowBillHelper.SetSltypeToNull(selectedRowData));
                }
            }
            billData["itemsale"] = list;
        }
        #endregion

        /// <summary>
        ///  拼装辅助表作特殊的处理
        /// </summary>
        /// <returns></returns>
        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            // Account rows only have their "olddata" cleared. Everything else is kept as built.
            data["olddata"] = null;
            return data;
        }

        /// <summary>
        /// 销售单的辅助收支处理
        /// </summary>
        /// <param name="billData"></param>
        /// <returns></returns>
        public override IList BillAccounts(IHashObject billData)
        {
            // An order that is not OrderModiDly produces no account rows at all.
            CarpaClient.Bill.RebuildVchData rebuild = new CarpaClient.Bill.RebuildVchData(this.Action);
            IList list = new List<IHashObject>();
            if (!GoodsBill.OrderModiDly && VchModel.VchType == VchType.ComboOrder)
            {
                return list;
            }

            bool multiAccount = false;
            //判断是否有多项收支项目信息
            int value = 0;
            IList accountDetais = billData["accountdetails"] as IList ?? new List<IHashObject>();
            // Counts account details with a non-zero total and stops at the second one. Example:
            // totals [0, 50, 30] count as multiple, while [0, 50] does not.
            foreach (IHashObject accountDetai in accountDetais)
            {
                if (accountDetai.GetValue<decimal>("total", 0) == 0)
                {
                    continue;
                }
                value++;
                if (value > 1)
                {
                    multiAccount = true;
                    break;
                }
            }
            string gatherEditBtypeid = ClientBillUtils.GetGatherEditBtypeid(this.Form);
            // With several non-zero details, each becomes a row dated today with usedtype 3, no
            // kit id and key 0. With at most one, a single usedtype "2" row is built from the
            // header account and gathered total instead, and only when an account id is present
            // and the gathered total is positive.
            if (multiAccount)
            {
                //多个辅助收支
                foreach (IHashObject accountDetai in accountDetais)
                {
                    if (accountDetai.GetValue<decimal>("total", 0) == 0)
                    {
                        continue;
                    }
                    IHashObject selectedRowData1 = rebuild.RebuildAccounts(accountDetai);
                    selectedRowData1["vchcode"] = VchModel.VchCode;
                    selectedRowData1["btypeid"] = gatherEditBtypeid;
                    selectedRowData1["date"] = DateTime.Now.ToString("yyyy-MM-dd");
                    selectedRowData1["istypeid"] = string.Empty;
                    selectedRowData1["isunit"] = 0;
                    selectedRowData1["tmpdlyorder"] = 0;
                    selectedRowData1["usedtype"] = 3;
                    list.Add(selectedRowData1);
                }
            }
            else if (!CustomString.Empty(Data.GetValue<string>("atypeid", string.Empty)) && this.VchModel.GatherTotal > 0)
            {
                IHashObject selectedRowData = new HashObject();
                selectedRowData = rebuild.RebuildAccounts(selectedRowData);
                selectedRowData["btypeid"] = gatherEditBtypeid;   
                selectedRowData["atypeid"] = VchModel.AtypeID;
                selectedRowData["total"] = VchModel.GatherTotal;
                selectedRowData["usedtype"] = "2";
                list.Add(selectedRowData);
            }
            // A sale with any non-zero discount amount, positive or negative, also gets a usedtype
            // "2" row for it under a fixed account id.
            if (VchModel.VchType == VchType.ComboSale && Math.Abs(VchModel.PreferenTotal) > 0)
            {
                IHashObject r1 = new HashObject();
                r1 = rebuild.RebuildAccounts(r1);
                r1["btypeid"] = gatherEditBtypeid;
                r1["atypeid"] = "000040000390000";//优惠
                r1["total"] = VchModel.PreferenTotal;
                r1["usedtype"] = "2";
                list.Add(r1);
            }
            return list;
        }

        #region 调出套件处理
        /// <summary>
        /// 得到表格中同一个tmpdlyorder 的第一行
        /// </summary>
        /// <param name="tmpDlyOrder"></param>
        /// <returns></returns>
        private IHashObject GetIsTypeidRowData(int tmpDlyOrder)
        {
            // Scans the main grid from the top and returns the first non-blank row with that key,
            // or null when none matches. Callers fall back to an empty HashObject.
            for (int i = 0; i < Form.Grid.RecordCount; i++)
            {
                IHashObject selectedRowData = Form.Grid.GetRowData(i) as IHashObject;
                if (selectedRowData != null && selectedRowData.Count != 0 && selectedRowData.GetValue<int>("tmpdlyorder", 0) == tmpDlyOrder)
                {
                    return selectedRowData;
                }
            }
            return null;
        }

        /// <summary>
        /// 得到表格中同一个tmpdlyorder 的第一行
        /// </summary>
        /// <param name="tmpDlyOrder"></param>
        /// <returns></returns>
        private IHashObject GetIsTypeidRowData(int tmpDlyOrder, string isTypeid)
        {
            // Same scan, but the row's "istypeid" must also match.
            for (int i = 0; i < Form.Grid.RecordCount; i++)
            {
                IHashObject selectedRowData = Form.Grid.GetRowData(i) as IHashObject;
                if (selectedRowData != null && selectedRowData.Count != 0 && selectedRowData.GetValue<int>("tmpdlyorder", 0) == tmpDlyOrder
                    && isTypeid == selectedRowData.GetValue<string>("istypeid", string.Empty))
                {
                    return selectedRowData;
                }
            }
            return null;
        }

        #region 计算拼装成本
        /// <summary>
        /// 在行数据计算，加载后，被动调用，自动计算
        /// </summary>
        /// <param name="rowData"></param>
        internal override void CalPtypeDetail(IHashObject rowData, IList list = null)
        {
            // When no list is given, the current ExpenseGrid rows are used. Kits first scale their
            // component quantities and then spread their amounts. An ordinary row copies itself
            // into its component row. The grid is then refreshed with the list, so a list passed
            // in by the caller becomes the grid content.
            if (list == null)
            {
                list = Form.ExpenseGrid.SaveData();
            }
            if (rowData.GetValue<int>("typestate",0) == 1)
            {
                //查找到所有数据后，暂时计算都quty总和
                GetDetailQty(rowData, list);
                GetValue(rowData, list);
            }
            else
            {
                //查找到所有数据后，暂时计算都quty总和
                CopyDetail(rowData, list);
            }
            Form.ExpenseGrid.Refresh(list);
        }

        /// <summary>
        /// 根据行数据的数量算出子表格的数量
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="grid2List"></param>
        private void GetDetailQty(IHashObject rowData, IList grid2List)
        {
            // Scales each of the kit's component quantities by new / old quantity, without
            // rounding. Example: oldqty 2, new qty 3 and a component of 4 give 6. When oldqty is 0
            // nothing is scaled.
            decimal qty = rowData.GetValue<decimal>("qty", 0);

            decimal oldQty = rowData.GetValue<decimal>("oldqty", 0);
            int tmpdlyorder = rowData.GetValue<int>("tmpdlyorder", 0);
            foreach (IHashObject row in grid2List)
            {
                if (tmpdlyorder == row.GetValue<int>("tmpdlyorder", 0) && oldQty != 0)
                {
                    row["qty"] = (row.GetValue<decimal>("qty", 0) / oldQty) * qty;
                }

            }
        }

        /// <summary>
        /// 根据主表格数据计算子表格的价格
        /// </summary>
        /// <param name="rowData">主表格数据</param>
        /// <param name="grid2List">子表格数据</param>
        private void GetValue(IHashObject rowData, IList grid2List)
        {
            // The local "price" holds the kit's amount ("total") and is split the same way as the
            // tax-inclusive total and the discounted total. The rate is turned into a fraction
            // here.
            decimal total = rowData.GetValue<decimal>(VchColConGetFeild("hantaxtotal"), 0);
            decimal discountTotal = rowData.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0);
            decimal price = rowData.GetValue<decimal>(VchColConGetFeild("total"), 0);

            //税率
            decimal taxRate = rowData.GetValue<decimal>("taxrate", 0) / 100;
            //获取行号
            int tmpdlyorder = rowData.GetValue<int>("tmpdlyorder", 0);
            decimal curTotal = 0;
            decimal curTotal1 = 0;
            decimal curTotal2 = 0;
            decimal moreTotal1 = 0;
            decimal moreTotal2 = 0;
            decimal curDiscount = 0;
            // Each component gets its share lv times each kit amount, rounded to the total
            // precision. The rounded parts are summed so the remainder can be found afterwards.
            // CalColumn then derives the component's unit prices.
            for (int i = grid2List.Count - 1; i >= 0; i--)
            {
                IHashObject row = grid2List[i] as IHashObject;

                if (tmpdlyorder == row.GetValue<int>("tmpdlyorder", 0))
                {
                    decimal lv = row.GetValue<decimal>("lv", 0);
                    curTotal = FormatData.FormatTotal(lv * total);
                    curTotal1 = curTotal1 + curTotal;//每个子表格的的税额之和
                    curDiscount = FormatData.FormatTotal(lv * discountTotal);
                    moreTotal2 = moreTotal2 + curDiscount;
                    curTotal2 = FormatData.FormatTotal(lv * price);
                    moreTotal1 = moreTotal1 + curTotal2;

                    row["tax_total"] = curTotal;
                    row["discounttotal"] = curDiscount;
                    row["total"] = curTotal2;
                    row["taxrate"] = taxRate;

                    this.CalColumn(row, rowData);
                }
            }
            // Example: a kit total of 100 split three ways at 0.33333333 gives 33.33 each, summing
            // to 99.99. The pass below adds the 0.01 to the last matching row, which becomes
            // 33.34. The correction runs only when the tax-inclusive sum is off, and it then
            // adjusts all three amounts on that one row.
            if (total != curTotal1)
            {
                for (int i = grid2List.Count - 1; i >= 0; i--)
                {
                    IHashObject row = grid2List[i] as IHashObject;

                    if (tmpdlyorder == row.GetValue<int>("tmpdlyorder", 0))
                    {
                        curTotal = total - curTotal1;//差额，最后几位不同，需要数据修正(金额和单价，
                        curDiscount = discountTotal - moreTotal2;
                        curTotal2 = price - moreTotal1;
                        decimal qty = row.GetValue<decimal>("qty", 0);
                        // A row with quantity 0 and "ptypetype" 1 divides by 1 when its unit
                        // prices are recomputed.
                        if (qty == 0 && row.GetValue<int>("ptypetype", 0) == 1)
                        {
                            qty = 1;//最后一个字段做调整
                        }
                        row["tax_total"] = row.GetValue<decimal>("tax_total", 0) + curTotal;
                        row["taxprice"] = FormatData.FormatPrice(row.GetValue<decimal>("tax_total", 0) / qty);
                        row["discounttotal"] = row.GetValue<decimal>("discounttotal", 0) + curDiscount;
                        row["discountprice"] = FormatData.FormatPrice(row.GetValue<decimal>("discounttotal", 0) / qty);
                        row["total"] = row.GetValue<decimal>("total", 0) + curTotal2;
                        row["price"] = FormatData.FormatPrice(row.GetValue<decimal>("total", 0) / qty);
                        CarpaClient.Vch.ClientBillUtils.RowComput(row, "total");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 根据行数据计算其他列的值
        /// </summary>
        /// <param name="grid2RowData"></param>
        /// <param name="gridRowdata"></param>
        private void CalColumn(IHashObject grid2RowData, IHashObject gridRowdata)
        {
            // Derives a component's unit prices from its amounts. A Ccp component with quantity 0
            // counts as 1. Example: qty 2, total 100, discounttotal 90 and tax_total 101.7 give
            // price 50, discountprice 45, discount 0.9, taxprice 50.85 and taxtotal 11.7.
            decimal qty = grid2RowData.GetValue<decimal>("qty", 0);
            decimal total = grid2RowData.GetValue<decimal>("total", 0);
            decimal tax_total = grid2RowData.GetValue<decimal>("tax_total", 0);
            PtypeType ptypeType = (PtypeType)CarpaClient.AppUtilsClient.GetPtypeType(grid2RowData.GetValue<string>("ptypeid"));
            qty = ptypeType == PtypeType.Ccp && qty == 0 ? 1 : qty;
            decimal taxPrice = CarpaClient.FormatData.FormatPrice(qty == 0 ? 0 : CarpaClient.FormatData.FormatPrice(total / qty));

            grid2RowData["taxprice"] = CarpaClient.FormatData.FormatPrice(qty == 0 ? 0 : CarpaClient.FormatData.FormatPrice(tax_total / qty));
            grid2RowData["taxtotal"] = tax_total - grid2RowData.GetValue<decimal>("discounttotal", 0);
            grid2RowData["discountprice"] = qty == 0 ? 0 : grid2RowData.GetValue<decimal>("discounttotal", 0) / qty;
            
            // A component priced at zero gets discount 1 and price 0, so the discount is never
            // divided by zero.
            if (taxPrice == 0)
            {
                grid2RowData["discount"] = 1;
                grid2RowData["price"] = 0;
            }
            else
            {
                grid2RowData["discount"] = CarpaClient.FormatData.FormatDiscount(grid2RowData.GetValue<decimal>("discountprice", 0) / taxPrice);
                grid2RowData["price"] = taxPrice;
            }
        }

        /// <summary>
        /// 获取同一根据tmpdlyorder得到的金额,然后得到相应的比例关系
        /// </summary>
        /// <param name="grid2RowData"></param>
        /// <param name="gridRowdata"></param>
        /// <param name="grid2List"></param>
        /// <returns></returns>
        private decimal GetBl(IHashObject grid2RowData, IHashObject gridRowdata, IList grid2List)
        {
            // A component's share is qty × price divided by the sum over all of its kit's
            // components, rounded to 8 places. Example: components 2 × 10 and 1 × 30 sum to 50,
            // giving shares 0.4 and 0.6. The share is 0 when there is no parent row or the sum is
            // 0.
            if (gridRowdata == null || gridRowdata.Count == 0)
            {
                return 0;
            }
            decimal lv = 0;
            decimal total = GetSelTotal(gridRowdata, "price", grid2List);
            if (total == 0)
            {
                lv = 0;
            }
            else
            {
                PtypeType ptypeType = (PtypeType)CarpaClient.AppUtilsClient.GetPtypeType(grid2RowData.GetValue<string>("ptypeid"));
                decimal qty = grid2RowData.GetValue<decimal>("qty", 0);//每一行的数量
                qty = ptypeType == PtypeType.Ccp && qty == 0 ? 1 : qty;
                lv = Math.Round(qty * grid2RowData.GetValue<decimal>("price", 0) / total, 8);
            }
            return lv;
        }

        /// <summary>
        /// 得到子表格(成套设置表格)的总金额
        /// </summary>
        /// <param name="gridRowdata">父行</param>
        /// <param name="fildName">字段名称</param>
        /// <returns></returns>
        private decimal GetSelTotal(IHashObject gridRowdata, string fildName, IList grid2List)
        {
            // Adds FormatTotal(qty × field) over the component rows that have a kit id and the
            // parent's key, counting a Ccp quantity of 0 as 1. QtyDoubleClick also uses it to
            // price a kit from its edited components.
            decimal totalSum = 0;
            int tmpdlyorder = gridRowdata.GetValue<int>("tmpdlyorder", 0);
            foreach (IHashObject row in grid2List)
            {
                if (!CustomString.Empty(row.GetValue<string>("istypeid", string.Empty)))//子件
                {
                    PtypeType ptypeType = (PtypeType)CarpaClient.AppUtilsClient.GetPtypeType(row.GetValue<string>("ptypeid"));

                    if (tmpdlyorder == row.GetValue<int>("tmpdlyorder", 0))
                    {
                        decimal qty = row.GetValue<decimal>("qty", 0);
                        qty = ptypeType == PtypeType.Ccp && qty == 0 ? 1 : qty;
                        totalSum = totalSum + FormatData.FormatTotal(qty * row.GetValue<decimal>(fildName, 0));
                    }
                }
            }
            return totalSum;
        }

        /// <summary>
        /// 修改完数据或是加載轉動態列是對數據操作後保持一致
        /// </summary>
        /// <param name="rowData"></param>
        private void CopyDetail(IHashObject rowData, IList grid2List)
        {
            // For an ordinary item, the single component row mirrors the main row field by field:
            // id, unit, quantity, prices, amounts, tax (as a fraction) and flavour.
            int tmpdlyorder = rowData.GetValue<int>("tmpdlyorder", 0);
            foreach (IHashObject row in grid2List)
            {
                if (row.GetValue<int>("tmpdlyorder", 0) == tmpdlyorder)
                {
                    row["istypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
                    row["isunit"] = rowData.GetValue<decimal>("isunit", 0);
                    row["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
                    row["ucode"] = rowData.GetValue<int>("unit", 0);
                    row["unitname"] = rowData.GetValue<string>("uname", string.Empty);
                    row["uname"] = rowData.GetValue<string>("uname", string.Empty);
                    row["qty"] = rowData.GetValue<decimal>("qty", 0);
                    row["price"] = rowData.GetValue<decimal>(VchColConGetFeild("price"), 0);
                    row["total"] = rowData.GetValue<decimal>(VchColConGetFeild("total"), 0);
                    row["discount"] = rowData.GetValue<decimal>(VchColConGetFeild("discount"), 0);
                    row["discountprice"] = rowData.GetValue<decimal>(VchColConGetFeild("discountprice"), 0);
                    row["discounttotal"] = rowData.GetValue<decimal>(VchColConGetFeild("discounttotal"), 0);
                    row["taxrate"] = rowData.GetValue<decimal>("taxrate", 0) / 100;
                    row["taxtotal"] = rowData.GetValue<decimal>("taxtotal", 0);
                    row["taxprice"] = rowData.GetValue<decimal>(VchColConGetFeild("hantaxprice"), 0);
                    row["tax_total"] = rowData.GetValue<decimal>(VchColConGetFeild("hantaxtotal"), 0);
                    //口味
                    row["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
                    row["kwfullname"] = rowData.GetValue<string>("kwfullname", string.Empty);
                    row["kwusercode"] = rowData.GetValue<string>("kwusercode", string.Empty);
                    row["tmpdlyorder"] = rowData.GetValue<int>("tmpdlyorder", 0);

                }
            }
        }

        #endregion
        #endregion

        #region 特殊的实现事件
        /// <summary>
        /// 子表格进入添加行时响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void IsTypeBeforeDataBind(object sender, EventArgs e)
        {
            // Runs just before ExpenseGrid binds its data. Each row gets its product details
            // filled, flavour names looked up when flavours are in use, and "unitname" copied from
            // "uname".
            IList list = (sender as XWGrid).DataSource;
            foreach (IHashObject rowData in list)
            {
                string ptypeId = rowData.GetValue<string>("ptypeid");
                int ucode = rowData.GetValue<int>("ucode", 0);
                ClientBillUtils.SetPtypeValue(rowData, ptypeId, ucode, true);
                if (SysData.TraDevVersion == 4)
                {
                    IHashObject kwtype = CarpaClient.AppUtilsClient.GetbaseInfoCach("kwtype", rowData.GetValue<string>("kwtypeid", string.Empty));
                    rowData["kwfullname"] = kwtype.GetValue<string>("kwfullname", string.Empty);
                    rowData["kwusercode"] = kwtype.GetValue<string>("kwusercode", string.Empty);
                }

                rowData["unitname"] = rowData.GetValue<string>("uname", string.Empty);

                // Rows of an existing bill come from storage without a share, so "lv" is computed
                // from the main row with the same key. A new bill skips this step.
                if (GoodsBillState.BillOpenState != CarpaServer.Common.Proxy.BillOpenState.AddNewBill)
                {
                    //加载时计算lv比,service事件，当在添加行时不需要算，因为计算的是数据库中
                    rowData["lv"] = this.GetBl(rowData, this.GetIsTypeidRowData(rowData.GetValue<int>("tmpdlyorder", 0)), list);
                }
            }
        }

        /// <summary>
        /// 主表格删除行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SelectedRowDeleting(object sender, EventArgs e)
        {
            // The main grid's delete event is forwarded to RowDeleting with the selected row, so
            // its component rows are removed along with it.
            this.RowDeleting(Form.Grid.SelectedRowData);
        }
        #endregion

        /// <summary>
        /// 主表格右键菜单
        /// </summary>
        /// <param name="menus"></param>
        /// <param name="isEnabled1"></param>
        /// <param name="isEnabled"></param>
        /// <param name="grid"></param>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            // Permission 405, or the SysConUserPrice option when that permission is missing, adds
            // a price-picker entry. It is enabled only on the price column of a bill that is not
            // being browsed.
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            if (LimitUtils.Limit(405, OperatorLimit.AmountLimit))//数量单价金额限制,再加上审核价
            {
                menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, (grid.FocusedColumn.DataField == "price" && GoodsBillState.BillOpenState != BillOpenState.BrowseBill && isEnabled1)));
            }
            else
            {

                if (CarpaClient.SysCon.SysConUserPrice)
                {
                    menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, (grid.FocusedColumn.DataField == "price" && GoodsBillState.BillOpenState != BillOpenState.BrowseBill && isEnabled1)));
                }
            }
            // An order offers a single F12 save entry. A sale offers both save-as-draft (F8) and
            // post (F12).
            if (VchModel.VchType == VchType.ComboOrder)
            {
                menus.Add(GridMenu.CreateMenu("保存数据", Shortcut.F12, true, GoodsBillState.BillOpenState != BillOpenState.BrowseBill));
            }
            else
            {
                menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.F8, true, isEnabled));
                menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.F12, false, GoodsBillState.BillOpenState != BillOpenState.BrowseBill));
            }

            menus.Add(GridMenu.CreateMenu("赠品", Shortcut.F4, true, (((isEnabled) && (isEnabled1)))));
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }
            IHashObject selRowData = rowData;
            // Kit rows disable the product info, distribution and sales history entries. The last
            // of these fits DoGridRowKeyDown ignoring F6 on kits.
            if (selRowData.GetValue<int>("typestate", 0) == 1)//组合销售单的行都不能编辑
            {
                isEnabled1 = false;
            }
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
            menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.F6, false, isEnabled1));
            menus.Add(GridMenu.CreateMenu("历史售价", Shortcut.None, false, isEnabled1));

        }

        /// <summary>
        /// 计算计算优惠金额
        /// </summary>
        public override void CalcAfterPrefTotal()
        {
            // Orders stop after the base calculation. For a sale, the amount after discount is the
            // tax-inclusive footer sum minus the discount: 500 − 20 shows 480.
            base.CalcAfterPrefTotal();
            if (VchModel.VchType == VchType.ComboOrder)
            {
                return;
            }
            Form.PreferenedTotal.Text = CarpaClient.FormatData.TotalToString(FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue) - Convert.ToDecimal(Form.PreferenTotal.Value));
        }

        internal void QtyDoubleClick(object sender, EventArgs e)
        {
            // Does nothing on a sale when SysSaleDDOrder is on, when no row is selected, or when
            // the row is not a kit. Everything below works on a clone, so the main grid changes
            // only when ModifySelectedRowData writes the result back.
            if ((VchModel.VchType == VchType.ComboSale)&& (SysCon.SysSaleDDOrder))
            {
				return;
			}
            if (this.Form.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject selectRowData = this.Form.Grid.SelectedRowData.Clone();
            if (selectRowData == null)
            {
                return;
            }
            if (selectRowData.GetValue<int>("typestate",0) == 0)//子件商品不需要调出动态列数据
            {
                return;
            }
            ItemSalePtypeSelAction itemSaleSel = new ItemSalePtypeSelAction();
            itemSaleSel.columList = GetItemSalePtypeSelColums();
            //获取带数据的详细表格数据
            itemSaleSel.PageParams["detailList"] = GetDetaiListByTmpdlyOrder(selectRowData.GetValue<int>("tmpdlyorder", 0));
            itemSaleSel.PageParams["rowcount"] = this.Form.Grid.DefaultRowCount;
            itemSaleSel.PageParams["readonly"] = GoodsBillState.BillReadOnlyFlag;
            itemSaleSel.PageParams["canmodify"] = GoodsBillState.BillCurrentState == BillCurrentState.Edit || GoodsBillState.BillCurrentState == BillCurrentState.ApDetailDragEdit;
            itemSaleSel.PageParams["istypeid"] = selectRowData.GetValue<string>("istypeid", string.Empty);
            itemSaleSel.PageParams["qty"] = FormatData.FormatQty(selectRowData.GetValue<decimal>("qty", 0));
            itemSaleSel.PageParams["pstutas"] = CarpaClient.Vch.ClientBillUtils.BillStateToInt(selectRowData);//生产拆装组合销售单明细生产件查找使用ＢＩＬＬＳＴＡＴＵＳ
            itemSaleSel.PageParams["ktypeid"] = (CheckMutiKtype() && !CustomString.Empty(selectRowData.GetValue<string>("ktypeid", string.Empty)) ? selectRowData.GetValue<string>("ktypeid") : VchModel.KtypeID);//表格子联合字查使用，判断是否启用批配置
            itemSaleSel.PageParams["tmpdlyorder"] = selectRowData.GetValue<int>("tmpdlyorder", 0);
            itemSaleSel.ExecuteModal();
            itemSaleSel.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IList list = itemSaleSel.Form.Grid.SaveData();
                // Rows left at quantity 0 are dropped unless they are Ccp. The loop runs backwards
                // so that RemoveAt keeps later indices valid. Kept rows take their order links
                // from the main row that matches both key and kit id.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    IHashObject row = list[i] as IHashObject;
                    PtypeType ptypeType = (PtypeType)CarpaClient.AppUtilsClient.GetPtypeType(row.GetValue<string>("ptypeid"));
                    if (row.GetValue<decimal>("qty", 0) == 0 && ptypeType != PtypeType.Ccp)
                    {
                        list.RemoveAt(i);
                    }
                    else
                    {
                        IHashObject isTypeidRowData = this.GetIsTypeidRowData(row.GetValue<int>("tmpdlyorder", 0), row.GetValue<string>("istypeid", string.Empty)) ?? new HashObject();//查找主行
                        if (isTypeidRowData != null && isTypeidRowData.Count != 0)
                        {
                            row["ordercode"] = CarpaClient.FormatData.GetHashObject<int>(isTypeidRowData, "ordercode");
                            row["dlyorder"] = CarpaClient.FormatData.GetHashObject<int>(isTypeidRowData, "orderdlycode");
                            row["pdlyorder"] = CarpaClient.FormatData.GetHashObject<int>(isTypeidRowData, "orderpdlycode");
                        }
                    }
                }
                selectRowData["diao"] = false;
                // If the editor reports a change, the kit is reset to quantity 1 and priced from
                // its components. Buying rows (status 0) take the sum, for example 2 × 10 + 1 × 5
                // = 25, and other statuses take 0. "oldqty" is set to 1 so later quantity edits
                // scale from this state. The component rows are then rebuilt in place with
                // editFlag true.
                if (itemSaleSel.isChange)
                {
                    selectRowData["qty"] = 1;
                    if (CarpaClient.Vch.ClientBillUtils.BillStateToInt(selectRowData) == 0)//买单
                    {
                        selectRowData["total"] = CarpaClient.FormatData.FormatTotal(this.GetSelTotal(selectRowData, "price", list));//零售价       反方向的都用ＴＯＴＡＬ计算
                    }
                    else
                    {
                        selectRowData["total"] = 0;//零售价       反方向的都用ＴＯＴＡＬ计算
                    }
                    selectRowData["oldqty"] = 1;
                    CarpaClient.Vch.ClientBillUtils.RowComput(selectRowData, "total");
                    this.Form.Grid.ModifySelectedRowData(selectRowData);

                    IList tmpRowList = new HashObjectList();
                    tmpRowList.Add(selectRowData);
                    this.LoadSelItemPtypes(tmpRowList, 0, list, 0, true);
                }
            });
        }

        private IList GetDetaiListByTmpdlyOrder(int tmpdlyorder)
        {
            // Returns clones, so edits made in the component editor do not reach ExpenseGrid until
            // the Ok handler rebuilds the rows.
            IList list = this.Form.ExpenseGrid.SaveData();
            IList rtnList = new List<IHashObject>();
            foreach (IHashObject row in list)
            {
                if (row.GetValue<int>("tmpdlyorder") == tmpdlyorder)
                {
                    rtnList.Add(row.Clone());
                }
            }
            return rtnList;
        }
        /// <summary>
        /// 1、得到明细
        /// </summary>
        /// <returns></returns>
        private IHashObject FindDetail(IHashObject row)
        {
            // Returns the first component row with the same kit id and key, or an empty HashObject
            // when none matches.
            IList grid2List = this.Form.ExpenseGrid.SaveData();
            IHashObject detail = new HashObject();
            foreach (IHashObject srow in grid2List)
            {
                if (srow.GetValue<string>("istypeid") == row.GetValue<string>("istypeid") && srow.GetValue<int>("tmpdlyorder") == row.GetValue<int>("tmpdlyorder"))
                {
                    detail = srow;
                    break;
                }
            }
            return detail;
        }

        /// <summary>
        /// 检查转换系数是否一致,系数不一致为非法数据
        /// </summary>
        /// <param name="isTypeid"></param>
        /// <param name="dlyOder"></param>
        /// <param name="rate"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private bool CheckRateInt(string isTypeid, int dlyOder, decimal rate, IList list)
        {
            // Returns false as soon as a row with the same kit id and order line has a different
            // rate or a flag of -1. Otherwise, including an empty list, it returns true. SetValues
            // applies the rate ratio only when this is true.
            foreach (IHashObject childRow in list)
            {
                if (!CustomString.Empty(childRow.GetValue<string>("istypeid")))
                {
                    if (isTypeid == childRow.GetValue<string>("istypeid") && dlyOder == childRow.GetValue<int>("orderdlycode", 0))
                    {
                        if (rate != childRow.GetValue<decimal>("rate", 0) || childRow.GetValue<decimal>("flag", 0) == -1)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #region 口味列
        /// <summary>
        /// 口味编号列,列值可编辑
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="dataField"></param>
        /// <returns></returns>
        private Column SelectKwtypeColumnUserCode(string caption = "口味编号", string dataField = "kwusercode")
        {
            // The caption argument is always replaced with the configured flavour name plus "编号".
            caption = SysData.KwTypeName + "编号";
            GraspXWSelectorColumn col = new GraspXWSelectorColumn
            {
                TypeName = "kwtype",
                ColumnName = "kwusercode",
                ModeName = "",
                Caption = caption,
                DataField = dataField,
                Width = 120,
                DisplayField = dataField
            };
            ((Column)col).Change += new EventHandler<ColumnChangeEventArgs>(OnKwTypeColumnChange);
            return col;
        }

        /// <summary>
        /// 口味全名列,列值可编辑
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="dataField"></param>
        /// <returns></returns>
        private Column SelectKwtypeColumnName(string caption = "口味全名", string dataField = "kwfullname")
        {
            // Same as the code column, but the caption ends in "全名" and the column is skipped when
            // tabbing.
            caption = SysData.KwTypeName + "全名";
            GraspXWSelectorColumn col = new GraspXWSelectorColumn
            {
                TypeName = "kwtype",
                ColumnName = "pfullname",
                ModeName = "",
                Caption = caption,
                DataField = dataField,
                Width = 120,
                DisplayField = dataField,
                IsTabStop = false
            };
            ((Column)col).Change += new EventHandler<ColumnChangeEventArgs>(OnKwTypeColumnChange);
            return col;
        }

        internal void OnKwTypeColumnChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = e.Column.OwningGrid;
            IHashObject selectedRowData = grid.SelectedRowData ?? new HashObject();
            // Clearing either flavour cell clears the flavour id and both names together, so no
            // name is left without its id. A non-empty value is left to the selector.
            if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
            {
                if (e.Column.DataField == "kwfullname" || e.Column.DataField == "kwusercode")
                {
                    selectedRowData["kwusercode"] = string.Empty;
                    selectedRowData["kwfullname"] = string.Empty;
                    selectedRowData["kwtypeid"] = string.Empty;
                    grid.ModifySelectedRowData(selectedRowData);
                }
            }
        }
        #endregion

        /// <summary>
        /// 添加须要调回的列
        /// </summary>
        /// <returns></returns>
        private IList<Column> GetItemSalePtypeSelColums()
        {
            // Columns for the component editor opened by QtyDoubleClick. Quantity, price and
            // amount cannot go below 0. The hidden columns, including tmpdlyorder and istypeid,
            // carry the keys that the Ok handler uses to find each row's kit.
            IList<Column> list = new List<Column>();
            list.Add(BillColumn.PtypeXWBaseInfoColumn("", "pusercode,pfullname,unit2", true));
            list.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));
            list.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));
            if (SysData.TraDevVersion == 4)
            {
                list.Add(BillColumn.KwtypeXWBaseInfoColumn("", "kwusercode,kwfullname", true));
                list.Add(SelectKwtypeColumnUserCode());
                list.Add(SelectKwtypeColumnName());
            }
            list.Add(BillColumn.BillUNameColumn());
            GraspExpressionTextColumn qty = CarpaClient.Common.HHColumn.BillQtyColumn() as GraspExpressionTextColumn;//临时使用列属性
            qty.MinValue = 0;
            list.Add(qty);
            GraspExpressionTextColumn price = CarpaClient.Common.HHColumn.BillPriceColumn() as GraspExpressionTextColumn;
            price.MinValue = 0;
            list.Add(price);
            GraspExpressionTextColumn total = CarpaClient.Common.HHColumn.BillTotalColumn() as GraspExpressionTextColumn;
            total.MinValue = 0;
            list.Add(total);

            list.Add(BillColumn.TextColumnVis("istypeid", "istypeid", true));
            list.Add(BillColumn.TextColumnVis("ucode", "ucode", true));
            list.Add(BillColumn.TextColumnVis("checkqty", "checkqty", true));
            list.Add(BillColumn.TextColumnVis("tmpdlyorder", "tmpdlyorder", true));

            return list;
        }

        private void clj(IHashObject returnObj)
        {
            decimal curYpTotal = FormatData.FormatTotal(returnObj.GetValue<decimal>("YpTotal", new Decimal(0)));//每一张单据新加入数据字段
            decimal hantaxtotal = new decimal(0);
            if (GoodsBill.BillType == BillType.PriceNoTax)
            {
                //单价页面,从页面上取税额单价总和算应收
                hantaxtotal = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue);
            }
            else
            {

                hantaxtotal = FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue);
            }
            Form.DisArApAndGoods.Text = "本次应收：";
            if (LimitUtils.Limit(846, OperatorLimit.AmountLimit))
            {
                Form.DisArApAndGoods.Text += FormatData.FormatTotal(FormatData.FormatTotal(hantaxtotal) - FormatData.StringToTotal(Form.Money.Text) - FormatData.StringToTotal(Form.PreferenTotal.Text)).ToString();
            }
            else
            {
                Form.DisArApAndGoods.Text += "***";
            }

            decimal increment_don_collect = FormatData.FormatTotal(returnObj.GetValue<decimal>("@dar", new decimal(0)));
            Form.DisArApAndGoods.Text += "    累积应收：" + FormatData.FormatTotal(increment_don_collect + (hantaxtotal - FormatData.StringToTotal(Form.Money.Text) - FormatData.StringToTotal(Form.PreferenTotal.Text))).ToString();
            Form.DisArApAndGoods.Text += "    预收余额：" + FormatData.FormatTotal(curYpTotal).ToString();
            Form.DisArApAndGoods.IsVisible = true;
            _timer.Start();
        }
    }
}
