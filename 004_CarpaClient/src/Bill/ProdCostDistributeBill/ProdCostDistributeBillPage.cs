/*
 * Builds a bill page that splits production costs. Expense rows in Grid each carry a cost type and
 * an amount. Their amounts are summed into a direct labour total and a manufacturing overhead
 * total (panel 1). Those two totals are then spread over the finished-goods rows of Grid2 (panel 2
 * shows what was assigned). InitTitle, InitColumns and InitOther set captions, visibility, columns
 * and starting values. BindControlEvents wires the grid and menu events that recompute both
 * panels, lock flagged cells and drop blank rows. Auto-allocation splits each total across Grid2
 * rows flagged "N", by completed quantity or by direct material. On save, RebuildBillIndex builds
 * the header, and RebuildBillDetails builds either an expense detail or a goods detail, chosen by
 * the "grid2" value in each row's old data.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.ProdCostDistributeBill
{
    using Math = System.Math;
    /// <summary>
    /// 生产费用分配单页面
    /// </summary>
    public class ProdCostDistributeBillPage : GoodsPage<ProdCostDistributeBillPageServiceProxy>
    {

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Only defers to the base page; this page adds no setup of its own here.
            base.Initialize();
        }

        #region 页面引用
        /// <summary>
        /// 单据逻辑
        /// </summary>
        override protected GoodsBill AdjectiveLogic
        {
            get
            {
                // Each read of this property builds a new bill logic object around a new, empty
                // model, so two reads never share one instance.
                return new ProdCostDistributeBill(this, new ProdCostDistributeBillModel());
            }
        }
        #endregion

        #region 重写函数
        #region 页面初始化
        /// <summary>
        /// 初始化查询条件
        /// </summary>
        protected override void InitTitle()
        {
            // Only the production cost distribution type changes the layout. Any other type leaves
            // the form untouched and goes straight to base.InitTitle.
            switch ((VchModel as IBillModel).VchType)
            {
                case CarpaServer.Common.Proxy.VchType.ProdCostDistribute:
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "生产费用分配单";
                    GoodsBill.HelpItem = "生产费用分配单";
                    // Partner, gather date, warehouse, discount, bill type, part and money
                    // controls are hidden; the Mtype field is shown, and its text is later saved
                    // as the header comment.
                    Form.Btype.IsVisible = false;
                    Form.GatherDate.IsVisible = false;
                    Form.Ktype.IsVisible = false;
                    Form.Mtype.IsVisible = true;
                    Form.DefDiscount.IsVisible = false;                
                    Form.BillType.IsVisible = false;
                    // Panel 1 shows the labour and overhead sums from GetGridSummaryTotal over
                    // Grid. Panel 2 shows the allocated sums from GetGrid2SummaryTotal over Grid2.
                    // AutoAllotClick reads its inputs from the panel 1 texts.
                    Form.ChangePanel1.IsVisible = true;
                    Form.ChangeQty1.Label = "直接人工：";
                    Form.ChangeTotal1.Label = "制造费用：";
                    Form.Grid2.IsVisible = true;
                    Form.ChangePanel2.IsVisible = true;
                    Form.ChangePanel2.Margin = new Thickness(0,5,160,0);
                    Form.ChangeQty2.Label = "分配直接人工：";
                    Form.ChangeTotal2.Label = "分配制造费用：";
                    Form.Part.IsVisible = false;
                    Form.MoneyPanel.IsVisible = false;
                    // DeleteDJ is relabelled as a plain delete button; BindControlEvents binds it
                    // to DeleteDJClick, which removes the selected Grid2 row after confirmation.
                    Form.DeleteDJ.IsVisible = true;
                    Form.DeleteDJ.Text = "删除";
                    Form.SelectDJ.Text = "完工入库单";
                    Form.SelectDJ.IsVisible = true;
                    Form.AutoAllotN.IsVisible = true;
                    Form.VipCard.IsVisible = false;
                    Form.CollectionProcess.IsVisible = false;
                    Form.SaleOrder.IsVisible = false;
                    Form.AccountDetail.IsVisible = true;
                    Form.BarCodeSetting.IsVisible = false;
                    Form.BarCodeEntry.IsVisible = false;					
                    Form.ActiveControl = "Etype";
                    // Printing uses Grid2, the allocation rows, instead of the expense grid.
                    Form.PrintReport.Grid = "Grid2";
                    break;
            }
            // The base title setup runs after the page-specific settings above.
            base.InitTitle();
        }
        #endregion

        #region 表格初始化

        public override void InitColumns()
        {
            // Base columns come first; the case below appends this bill's columns to both grids.
            base.InitColumns();
            switch ((VchModel as IBillModel).VchType)
            {
                case CarpaServer.Common.Proxy.VchType.ProdCostDistribute:
                    // 分录
                    Form.Grid.IsReadOnly = false;
                    // Grid stays editable, but the user cannot add columns to it.
                    Form.Grid.AllowAddColumn = false;
                    // Both the code and the name column of the cost type raise DoDataTypeChange,
                    // so changing the type either way refreshes the panel 1 sums.
                    var dataTypeCol = BillColumn.SelectAtypeColumnUserCode("费用类型编号", 24, "", false);
                    dataTypeCol.Change += DoDataTypeChange;
                    AddColCon(dataTypeCol, "Grid");
                    var dataTypeColName = BillColumn.SelectAtypeColumnName("费用类型", 24, "");
                    dataTypeColName.Change += DoDataTypeChange;
                    AddColCon(dataTypeColName, "Grid");
                    var totalColumn = BillColumn.TotalColumn("金额", "total", true, false, false) as GraspExpressionTextColumn;
                    // A minimum of 0 keeps expense amounts non-negative. Each change runs
                    // DoTotalChange, which recomputes the panel 1 sums.
                    totalColumn.MinValue = 0;                                       
                    totalColumn.Change += DoTotalChange;
                    AddColCon(totalColumn, "Grid");
                    Add(BillColumn.MemoColumnWithLength("单据备注", "vchmemo",true,false,300), "Grid", false);
                    // 生产成本分配
                    Form.Grid2.IsReadOnly = false;
                    AddColConGrid2(BillColumn.PtypeXWBaseInfoColumn("", "pusercode,pfullname,unit2", true), "Grid2");
                    AddColConGrid2(BillColumn.TextColumn("单据编号","number",true,true,BasicType.String,FieldsList.None),"Grid2");
                    AddColConGrid2(BillColumn.TextColumn("单据日期","date",true,true,BasicType.String,FieldsList.None), "Grid2");
                    var col = BillColumn.SelectPtypeColumnUserCode("入库商品编号", false, "pusercode");
                    col.IsReadOnly = true;
                    AddColConGrid2(col, "Grid2");
                    var col1 = BillColumn.SelectPtypeColumnName("入库商品全名", "pfullname");
                    col1.IsReadOnly = true;
                    AddColConGrid2(col1, "Grid2");
                    // Flavour code and name columns are added only when SysData.TraDevVersion
                    // equals 4; both are read-only.
                    if (SysData.TraDevVersion == 4)
                    {                        
                        AddColConGrid2(BillColumn.KwtypeXWBaseInfoColumn("", "kwusercode,kwfullname", true), "Grid2");
                        var kwtypeColUserCode = BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode");
                        kwtypeColUserCode.IsReadOnly = true;
                        AddColConGrid2(kwtypeColUserCode, "Grid2");
                        var kwtypeColName = BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname");
                        kwtypeColName.IsReadOnly = true;
                        AddColConGrid2(kwtypeColName, "Grid2");
                    }
                    var unitCol = new TextColumn { Caption = "单位", DataField = "uname", Width = 120, MaxLength = 100, IsReadOnly = true, IsVisible = true };
                    AddColConGrid2(unitCol, "Grid2");
                    AddGrid2(BillColumn.BillProdateColumn("生产日期","prodate", true, true), "Grid2");
					AddGrid2(BillColumn.BillUsefulEndDateColumn("有效期至","usefulenddate", true, true), "Grid2");
					AddGrid2(BillColumn.BillBlocknoColumn("批号","blockno", true, true), "Grid2");
					AddGrid2(BillColumn.BillMixQTYColumn("辅助数量","mixqty", true, true), "Grid2");
					AddGrid2(BillColumn.BillBaseQTYColumn("基本数量","baseqty", true, true), "Grid2");
					AddGrid2(BillColumn.BillSecQTY1Column("辅助数量1","secqty1", true, true), "Grid2");
					AddGrid2(BillColumn.BillSecQTY2Column("辅助数量2","secqty2", true, true), "Grid2");
                    // The side-unit quantity column is added, read-only, only when
                    // SysData.TraDevVersion equals 1.
                    if (SysData.TraDevVersion == 1)
                    {
                         var sideQtyCol = BillColumn.SideQtyColumn("副单位数量", "sideqty", true, false);
                         sideQtyCol.IsReadOnly = true;
                         AddGrid2(sideQtyCol, "Grid2");
                    }
                    var completedOk = BillColumn.QtyColumn("完工数量", "qty", true, false, false);
                    completedOk.IsReadOnly = true;
                    // Completed quantity is read-only and its shared double-click handler is
                    // detached, so double-clicking the cell runs nothing from BillColumn.
                    completedOk.DoubleClick -= BillColumn.DoQtyDoubleClick;
                    AddColConGrid2(completedOk, "Grid2");
                    // Direct material has no change handler. It feeds the row total in
                    // CalcProFinBillTotal and is the weight used by
                    // CalcAutoAssignTotalByStufftotal.
                    var  stufftotal = BillColumn.TotalColumn("直接材料", "stufftotal", true, true, false);
                    AddColConGrid2(stufftotal, "Grid2");
                    var mentotal = BillColumn.TotalColumn("直接人工", "mentotal", true, false, false) as GraspExpressionTextColumn;
                    mentotal.MinValue = 0;
                    // Editing labour or overhead runs DoProdChange, which rebuilds the row total
                    // and the panel 2 sums.
                    mentotal.Change += DoProdChange;
                    AddColConGrid2(mentotal, "Grid2");
                    var produretotal = BillColumn.TotalColumn("制造费用", "produretotal", true, false, false) as GraspExpressionTextColumn;
                    produretotal.MinValue = 0;
                    produretotal.Change += DoProdChange;
                    AddColConGrid2(produretotal, "Grid2");
                    var price = BillColumn.PriceColumn("单价", "price", true, false);
                    price.IsReadOnly = true;
                    // Unit price is read-only and its shared double-click handler is detached, as
                    // with completed quantity.
                    price.DoubleClick -= BillColumn.DoPriceDoubleClick;
                    AddColConGrid2(price, "Grid2");
                    var costCol = BillColumn.TotalColumn("金额", "total", true, true, false);
                    AddColConGrid2(costCol, "Grid2");
					var barcode = BillColumn.BillBarCodeColumn("条码", "ubarcode", true, true);
                    AddGrid2(barcode, "Grid2");
                    if (IsDisUNIT2())
                    {
                        var disUnit2 = BillColumn.BillUNIT2Column("辅助单位", "unit2", true, true);
                        AddGrid2(disUnit2, "Grid2");
                    }
					// mflag and pflag are per-row flags for labour and overhead. "Y" locks and
					// greys the matching cell and saves it as 0. Only the exact value "N" lets a
					// row receive allocations and count toward the panel 2 sums, so an empty flag
					// excludes the row too.
					AddColConGrid2(BillColumn.TextColumn("mflag","mflag",false,true,BasicType.String,FieldsList.None),"Grid2");
					AddColConGrid2(BillColumn.TextColumn("pflag","pflag",false,true,BasicType.String,FieldsList.None),"Grid2");
                    // When LimitUtils.Limit returns false for code 403 with Modify,
                    // SetBillFieldLimit is applied to the material, price and total fields of
                    // Grid2.
                    if (!CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.Modify, 0))
                    {
                        ClientBillUtils.SetBillFieldLimit(Form.Grid2, new string[] { "stufftotal", "price", "total" });
                    }
                    break;

            }
            // Column limits are applied for every bill type, after all columns exist.
            base.SetColumnLimit();
        }
        #endregion 表格初始化
        #region 其他事件
        protected override void InitOther()
        {
            base.InitOther();
            // The four summary texts start at "0", so AutoAllotClick can parse them with
            // Convert.ToDecimal before any sum has been computed.
            Form.ChangeQty1.Text = "0";
            Form.ChangeTotal1.Text = "0";
            Form.ChangeQty2.Text = "0";
            Form.ChangeTotal2.Text = "0";
            // Both cost-type selector columns share the same handlers: Enter runs TcSearch, and
            // choosing from the list runs ATcSelectorSelected.
            var colcol1 = Form.Grid.Columns["ausercode"] as GraspXWSelectorColumn;
            var colcol2 = Form.Grid.Columns["afullname"] as GraspXWSelectorColumn;
            var list = new List<GraspXWSelectorColumn> { colcol1, colcol2 };
            foreach (var item in list)
            {
                var col = item;
                ((CarpaClient.Tc.GraspSelector)col.Selector).AfterEnterPress = TcSearch;
                col.SelectorSelected += ATcSelectorSelected;
            }
        }
        #region 商品对应分录

        public override void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // After the base builds the selector mode, three selector units are removed from it.
            base.UpdateTcMode(column, isEnterPrice);
            column.Mode.Units.Remove((GraspControls.Tc.SelectorUnit)12);
            column.Mode.Units.Remove((GraspControls.Tc.SelectorUnit)9);
            column.Mode.Units.Remove((GraspControls.Tc.SelectorUnit)13);
        }

        /// <summary>
        /// Handles a choice from the cost-type selector. Rows come from the selector form's action;
        /// if exactly one row is chosen, it takes over the selected Grid row's amount and memo, so
        /// changing the type keeps them.
        /// </summary>
        void ATcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            var gridData = (e.Form.Action as TcBasePageAction).ReturnRowDataList;

            if (gridData.Count == 1)
            {
                var dataRow = Form.Grid.SelectedRowData;
                if (dataRow != null)
                {
                    gridData[0]["total"] = dataRow.GetValue<decimal>("total");
                    gridData[0]["vchmemo"] = dataRow.GetValue<string>("vchmemo");
                }
            }
            // Walks backwards so RemoveAt never shifts an index not yet visited. Rows with a
            // positive sonnum are removed, and an empty total becomes 0 before the rows are
            // written.
            for (int i = gridData.Count - 1; i >= 0; i--)
            {
                var data = gridData[i];
                if (data.GetValue<int>("sonnum") > 0)
                {
                    gridData.RemoveAt(i);
                }
                if (data.GetValue<string>("total").Empty())
                    data["total"] = 0;
            }
            // LoopGoodsNumberRunner.Run writes the remaining rows into Grid.
            LoopGoodsNumberRunner.Run(Form.Grid, gridData, Form, false);
        }

        /// <summary>
        /// Runs on Enter in the selector edit. The single matched row takes over the current Grid
        /// row's amount and memo, then goes through AfterPTypeSelector flagged as a search.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            IHashObjectList list = new HashObjectList();
            var dataRow = Form.Grid.SelectedRowData;
            if (dataRow != null)
            {
                data["total"] = dataRow.GetValue<decimal>("total");
                data["vchmemo"] = dataRow.GetValue<string>("vchmemo");
            }
            list.Add(data);
            AfterPTypeSelector(list, true);
        }

        #endregion
        /// <summary>
        /// 获取商品选项器选择商品后的数据，写入表格
        /// </summary>
        internal void AfterPTypeSelector(IList data, bool isTcSearch)
        {
            // A null or empty list changes nothing.
            if (data == null || data.Count == 0)
                return;
            AddGridData(data);
            if (isTcSearch && data.Count == 1)
            {
                Form.Grid.Dispatcher.BeginInvoke(() => { });
            }
        }

        /// <summary>
        /// Commits pending edits, then overwrites existing rows starting at the selected index, one
        /// item per row. Items past the last row are not added. For example, with 4 rows, selection
        /// at 2 and 3 items, rows 2 and 3 are modified and the third item is skipped. The loop
        /// stops once the index reaches 1000.
        /// </summary>
        internal void AddGridData(IList list)
        {
            Form.Grid.SaveData();
            var row = Form.Grid.SelectedRowData;
            int firstRow = -1;
            var currentRow = Form.Grid.SelectedRowIndex;
            foreach (IHashObject data in list)
            {
                if (currentRow >= 1000)
                    break;
                if (currentRow <= Form.Grid.RowCount - 1)
                    Form.Grid.ModifyRowData(currentRow, data);
                currentRow++;
            }
            if (firstRow != -1)
                Form.Grid.SelectedRowIndex = firstRow;
            // Focus moves to the amount cell through the dispatcher, after the current grid update
            // has finished.
            Form.Grid.Dispatcher.BeginInvoke(() => 
            {
                Form.Grid.FocusSelectedRowColumn("total");
            });
        }


        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            Form.ViewCodeBill.IsVisible = true;//查看关联单据
            Form.BtypeDetail.IsVisible = false;//往来明细账
            Form.PtypeCodeSwith.IsVisible = false;
            Form.BillImport.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BarCodeEntry.IsVisible = false;
            Form.BarCodePrint.IsVisible = false;
            // This last assignment decides visibility: the linked-bill viewer shows only when the
            // bill is open in print mode.
            Form.ViewCodeBill.IsVisible = GoodsBillState.BillOpenState == BillOpenState.PrintModel;//查看关联单据
        }
        public override void SetUnionViewButtonVisible()
        {
            base.SetUnionViewButtonVisible();
            // Outside print mode, or while the linked-bill viewer is hidden, both navigation
            // buttons are hidden.
            if (GoodsBillState.BillOpenState != BillOpenState.PrintModel)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }
            if (!Form.ViewCodeBill.IsVisible)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
                return;
            }

            switch ((VchModel as IBillModel).VchType)
            {                
                // For this type only the upstream-bill button is shown.
                case CarpaServer.Common.Proxy.VchType.ProdCostDistribute://生产费用分配
                    Form.ViewUpBill.IsVisible = true;
                    Form.ViewDownBill.IsVisible = false;
                    break;
            }
        }
        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            base.SetControlsReadOnly(readOnlyFlag);
            // Grid2 and the two detail buttons follow GoodsBillState.BillReadOnlyFlag, not the
            // readOnlyFlag argument.
            Form.Grid2.IsReadOnly = GoodsBillState.BillReadOnlyFlag;
            Form.DeleteDJ.IsEnabled = !GoodsBillState.BillReadOnlyFlag;
            Form.SelectDJ.IsEnabled = !GoodsBillState.BillReadOnlyFlag;
        }
        /// <summary>
        /// 设置页面状态
        /// </summary>
        public override void SetGoodsBillState()
        {
            // Only defers to the base page.
            base.SetGoodsBillState();
        }
        /// <summary>
        /// 绑定页面事件
        /// </summary>
        public override void BindControlEvents()
        {
            base.BindControlEvents();
            // The two allocation menu items share AutoAllotClick, which tells them apart by their
            // Tag.
            Form.FindControl<GraspMenuItem>("Tqty").Click += AutoAllotClick;
            Form.FindControl<GraspMenuItem>("Ttotal").Click += AutoAllotClick;
            Form.DeleteDJ.Click += DeleteDJClick;
            // Grid: leaving a row drops it if incomplete, each data bind refreshes both panels,
            // and a deleted row refreshes panel 1. Grid2: selection changes and cell clicks drop
            // rows without a product, and editing and rendering follow the row flags.
            this.Form.Grid.SelectionBeforeChanged += DoSelectionBeforeChanged;       
            this.Form.Grid.AfterDataBind += DoGridAfterDataBind;
            Form.Grid.RowDeleted += RowDeleted;
            Form.Grid2.BeforeDataBind += DoBeforeDataBind;
            Form.Grid2.SelectionBeforeChanged += DoSelectionBeforeChanged2;
            Form.Grid2.CellClick += DoSelectionBeforeChanged2;
            Form.Grid2.PopopMenuLoaded += DoPopopMenuLoaded;
            Form.Grid2.SelectedRowDeleting += DoGrid2SelectedRowDeleting;
            Form.Grid2.CellRendering += Grid_CellRendering;
            Form.Grid2.CellBeginEdit += DoGrid2CellBeginEdit;
        }
       
        
        /// <summary>
        /// 删除行后重新计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal virtual void RowDeleted(object sender, EventArgs e)
        {
            // Only panel 1 depends on Grid rows, so only its sums are recomputed here.
            GetGridSummaryTotal();
        }

        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            // Both grids get save-as-draft (F8) and direct posting (F12); posting is disabled in
            // print mode. Grid2 also gets product info and product distribution, enabled by
            // isEnabled1.
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.F8, true, isEnabled));
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.F12, false, !(GoodsBillState.BillOpenState == BillOpenState.PrintModel)));
            if(grid.Name == "Grid2")
            {
                menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, true, isEnabled1));
                menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.F6, false, isEnabled1));
            }
        }

        /// <summary>
        /// 单元格编辑前事件
        /// </summary>
        internal void DoGrid2CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Blank rows without a product are left editable. For a product row, editing overhead
            // is cancelled when pflag is "Y", and editing labour is cancelled when mflag is "Y".
            // This matches the greying in Grid_CellRendering and the zeroes saved by
            // SetRebuildBillDetailsGrid2.
            var data = (IHashObject)e.RowData;
            if (data == null)
                return;
            if (string.IsNullOrEmpty(data.GetValue<string>("ptypeid")))
                return;
            if (e.Column.DataField == "produretotal")
            {
                if (data.GetValue<string>("pflag", string.Empty).Equals("Y"))
                    e.Cancel = true;
            }
            if (e.Column.DataField == "mentotal")
            {
                if (data.GetValue<string>("mflag", string.Empty).Equals("Y"))
                    e.Cancel = true;
            }
        }
        /// <summary>
        /// 单元格渲染事件
        /// </summary>
        internal void Grid_CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Uses the same flag test as DoGrid2CellBeginEdit, so a locked labour or overhead cell
            // is drawn in grey.
            var data = (IHashObject)e.RowData;
            if (data == null)
                return;
            if (string.IsNullOrEmpty(data.GetValue<string>("ptypeid")))
                return;
            if (e.Column.DataField == "produretotal")
            {
                if (data.GetValue<string>("pflag", string.Empty).Equals("Y"))
                    e.TextColor = "#6A6969";
            }
            if (e.Column.DataField == "mentotal")
            {
                if (data.GetValue<string>("mflag", string.Empty).Equals("Y"))
                    e.TextColor = "#6A6969";
            }
        }


        private void DoGridAfterDataBind(object sender, EventArgs e)
        {
            // After Grid binds, for example when a saved bill loads, both panels are recomputed;
            // panel 2 is recomputed even though the event comes from Grid.
            GetGridSummaryTotal();
            GetGrid2SummaryTotal();
        }

        protected override void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Leaving an expense row whose cost type name or code is empty deletes that row.
            var row = Form.Grid.SelectedRowData;
            if (row == null || row.Count == 0)
                return;
            if (string.IsNullOrEmpty(row.GetValue<string>("afullname")) || string.IsNullOrEmpty(row.GetValue<string>("ausercode")))
            {
                Form.Grid.DeleteSelectedRow();
            }
        }

        /// <summary>
        /// Bound to both selection change and cell click on Grid2. A row with no product id is
        /// deleted once it is left or clicked.
        /// </summary>
        protected void DoSelectionBeforeChanged2(object sender, EventArgs e)
        {
            var row = Form.Grid2.SelectedRowData;
            if (row == null || row.Count == 0)
                return;
            if (string.IsNullOrEmpty(row.GetValue<string>("ptypeid")))
            {
                Form.Grid2.DeleteSelectedRow();
            }
        }
        internal void DoProdChange(object sender, ColumnChangeEventArgs e)
        {
            // Order matters: DoTextChange may cancel the edit, then the selected row's total is
            // rebuilt, then the panel 2 sums are refreshed from the saved grid data.
            DoTextChange(sender, e);
            CalcProFinBillTotal();
            GetGrid2SummaryTotal();
        }

        private void DoTextChange(object sender, ColumnChangeEventArgs e)
        {
            // Rows without a product are ignored. A labour or overhead change is cancelled when
            // the matching flag is "Y".
            var data = (IHashObject)e.RowData;
            if (data == null) return;
            if (data.GetValue<string>("ptypeid", string.Empty).Empty()) 
                return;
            if (e.Column.DataField == "mentotal")
            {
                if (data.GetValue<string>("mflag", string.Empty).Equals("Y"))
                    e.Cancel = true;
            }
            if (e.Column.DataField == "produretotal")
            {
                if (data.GetValue<string>("pflag", string.Empty).Equals("Y"))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Rebuilds the total of the selected Grid2 row as material + labour + overhead, but only
        /// when its completed quantity is non-zero. For example, 100 + 30.5 + 20 gives 150.5; a row
        /// with quantity 0 keeps its old total. Totals are capped at 1,000,000,000, then RowComput
        /// updates the row from the total before it is written back.
        /// </summary>
        public override void CalcProFinBillTotal()
        {
            base.CalcProFinBillTotal();
            var selectedIndex = Form.Grid2.SelectedRowIndex;
            var data = Form.Grid2.SelectedRowData;
            if (selectedIndex == -1 || data == null) return;
            if (data.GetValue<string>("ptypeid","").Empty()) 
                return;
            var qty = data.GetValue<string>("qty", string.Empty).Empty() ? 0 : data.GetValue<decimal>("qty");
            if (qty != 0)
            {
                data["total"] = ConvertToDecimal(data.GetValue<string>("stufftotal")) + ConvertToDecimal(data.GetValue<string>("mentotal")) +
                                ConvertToDecimal(data.GetValue<string>("produretotal"));
                if (data.GetValue<decimal>("total") > 1000000000)
                {
                    data["total"] = 1000000000;
                }
                ClientBillUtils.RowComput(data, "total");
                Form.Grid2.ModifyRowData(selectedIndex, data);
            }
        }

        /// <summary>
        /// Null or empty text counts as 0. Any other text goes to Convert.ToDecimal, which throws
        /// on text that is not a number.
        /// </summary>
        public decimal ConvertToDecimal(string data)
        {
            return string.IsNullOrEmpty(data) ? 0 : Convert.ToDecimal(data);
        }

        /// <summary>
        /// Splits dTotal across eligible Grid2 rows by completed quantity. Eligible means the row
        /// has a product id and its flag column is exactly "N". The first pass sums their
        /// quantities and records the position of the last eligible row plus one; when the sum is
        /// not positive, nothing is changed.
        /// </summary>
        public void CalcAutoAssignTotal(decimal dTotal, string colName, string flag)
        {
            decimal iAllocatedTotal = 0,iTotal = 0,iAssignedTotal = 0,totalQty = 0;
            int nRowIndex = 0;
            IList list = Form.Grid2.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                var data = list[i] as HashObject;
                if (data.GetValue<string>("ptypeid",string.Empty).Empty()) continue;
                if (data.GetValue<string>(flag, string.Empty).Equals("N"))
                {
                    totalQty += data.GetValue<decimal>("qty");
                    nRowIndex = i + 1;
                }
            }
            if (totalQty > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var data = list[i] as HashObject;
                    if (data.GetValue<string>("ptypeid",string.Empty).Empty()) continue;
                    if (data.GetValue<string>(flag, string.Empty).Equals("N"))
                    {
                        iTotal = data.GetValue<decimal>("qty");
                        // Each share is qty × dTotal / total qty, passed through GettuncDit and
                        // truncated to DitDefInfo.DitTotal decimals by Math.Floor on the scaled
                        // value.
                        var nowTotal = Math.Floor(AppUtilsClient.GettuncDit(Convert.ToDouble((iTotal * dTotal) / totalQty)) * Math.Pow(10, DitDefInfo.DitTotal)) / Math.Pow(10, DitDefInfo.DitTotal);//按金额小数位数截断
                        //如果是最后一行那么等于总金额-之前的分配之和，若不是则走正常公式
                        if (i == nRowIndex - 1)
                            iAssignedTotal = dTotal - iAllocatedTotal;
                        else
                            iAssignedTotal = FormatData.FormatTotal(Convert.ToDecimal(nowTotal));
                        // The last eligible row takes dTotal minus the shares already given, so
                        // the shares add up exactly to dTotal. With 2 decimals and three rows of
                        // quantity 1 sharing 100, the first two get 33.33 and the last gets 33.34,
                        // provided GettuncDit leaves 33.333… at 33.33.
                        data[colName] = iAssignedTotal;
                        iAllocatedTotal = iAllocatedTotal + iAssignedTotal;
                        // Once the share is stored, the row total becomes material + labour +
                        // overhead, capped at 1,000,000,000. The row is written back by its own
                        // __rowIndex, not by the loop index.
                        data["total"] = FormatData.FormatTotal(data.GetValue<decimal>("stufftotal", 0)+data.GetValue<decimal>("mentotal", 0)+data.GetValue<decimal>("produretotal", 0));
                        if (data.GetValue<decimal>("total") > 1000000000)
                        {
                            data["total"] = 1000000000;
                        }
                        ClientBillUtils.RowComput(data, "total");
                        Form.Grid2.ModifyRowData(data.GetValue<int>("__rowIndex"), data);
                    }
                }
            }
        }   
        /// <summary>
        /// Same two-pass split as CalcAutoAssignTotal, but weighted by direct material; totalQty
        /// holds the summed material here. For example, rows with material 200 and 600 sharing 80
        /// get 20 and 80 − 20 = 60. If no eligible row has positive material, nothing changes.
        /// </summary>
        public void CalcAutoAssignTotalByStufftotal(decimal dTotal, string colName, string flag)
        {
            decimal iAllocatedTotal = 0,iTotal = 0,iAssignedTotal = 0,totalQty = 0;
            int nRowIndex = 0;
            IList list = Form.Grid2.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                var data = list[i] as HashObject;
                if (data.GetValue<string>("ptypeid",string.Empty).Empty()) continue;
                if (data.GetValue<string>(flag, string.Empty).Equals("N"))
                {
                    totalQty += data.GetValue<decimal>("stufftotal");
                    nRowIndex = i + 1;
                }
            }
            if (totalQty > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var data = list[i] as HashObject;
                    if (data.GetValue<string>("ptypeid",string.Empty).Empty()) continue;
                    if (data.GetValue<string>(flag, string.Empty).Equals("N"))
                    {
                        iTotal = data.GetValue<decimal>("stufftotal");
                        // The share is truncated the same way as in CalcAutoAssignTotal; the last
                        // eligible row again takes the remainder.
                        var nowTotal = Math.Floor(AppUtilsClient.GettuncDit(Convert.ToDouble((dTotal * iTotal) / totalQty)) * Math.Pow(10, DitDefInfo.DitTotal)) / Math.Pow(10, DitDefInfo.DitTotal);//按金额小数位数截断
                        //如果是最后一行那么等于总金额-之前的分配之和，若不是则走正常公式
                        if (i == nRowIndex - 1)
                            iAssignedTotal = dTotal - iAllocatedTotal;
                        else
                            iAssignedTotal = FormatData.FormatTotal(Convert.ToDecimal(nowTotal));
                        data[colName] = iAssignedTotal;
                        iAllocatedTotal = iAllocatedTotal + iAssignedTotal;
                        data["total"] = FormatData.FormatTotal(data.GetValue<decimal>("stufftotal", 0)+data.GetValue<decimal>("mentotal", 0)+data.GetValue<decimal>("produretotal", 0));
                        if (data.GetValue<decimal>("total") > 1000000000)
                        {
                            data["total"] = 1000000000;
                        }
                        ClientBillUtils.RowComput(data, "total");
                        Form.Grid2.ModifyRowData(data.GetValue<int>("__rowIndex"), data);
                    }
                }
            }
        }        
            
        /// <summary>
        /// 计算第二个Grid合计
        /// </summary>
        public void GetGrid2SummaryTotal()
        {
            // Sums labour over rows with a product and mflag exactly "N", and overhead over rows
            // with a product and pflag exactly "N". This is the same set of rows allocation writes
            // to. Empty amounts count as 0, and flagged or blank rows are left out.
            decimal nMqtySummary = 0, nPqtySummary = 0;
            IList list = Form.Grid2.SaveData();
            foreach (IHashObject data in list)
            {
                decimal nMqty = string.IsNullOrEmpty(data.GetValue<string>("mentotal")) ? 0 : data.GetValue<decimal>("mentotal");
                decimal nPqty = string.IsNullOrEmpty(data.GetValue<string>("produretotal")) ? 0 : data.GetValue<decimal>("produretotal");
                if (!data.GetValue<string>("ptypeid", "").Empty() && data.GetValue<string>("mflag", string.Empty).Equals("N"))
                    nMqtySummary = nMqtySummary + nMqty;
                if (!data.GetValue<string>("ptypeid", "").Empty() && data.GetValue<string>("pflag", string.Empty).Equals("N"))
                    nPqtySummary = nPqtySummary + nPqty;
            }
            Form.ChangeQty2.Text = FormatData.FormatTotal(nMqtySummary).ToString();
            Form.ChangeTotal2.Text = FormatData.FormatTotal(nPqtySummary).ToString();
        }
        /// <summary>
        /// 计算第一个Grid合计
        /// </summary>
        private void DoDataTypeChange(object sender, ColumnChangeEventArgs e)
        {
            // When IsWillDelete is true, the recompute and the move to the amount cell are queued
            // on the dispatcher to run after the current event; otherwise they run at once.
            if (IsWillDelete())
            {
                Form.Grid.Dispatcher.BeginInvoke(() =>
                                                 {
                                                     this.GetGridSummaryTotal();
                                                     Form.Grid.FocusSelectedRowColumn("total");
                                                 });
                return;
            }
            this.GetGridSummaryTotal();
            Form.Grid.FocusSelectedRowColumn("total");
        }
        /// <summary>
        /// 计算第一个Grid合计
        /// </summary>
        private void DoTotalChange(object sender, ColumnChangeEventArgs e)
        {
            // Same deferral rule as DoDataTypeChange, applied when an expense amount changes.
            if (IsWillDelete())
            {
                Form.Grid.Dispatcher.BeginInvoke(() =>
                {
                    this.GetGridSummaryTotal();
                    Form.Grid.FocusSelectedRowColumn("total");
                });
                return;
            }
            this.GetGridSummaryTotal();
            Form.Grid.FocusSelectedRowColumn("total");
        }
        /// <summary>
        /// 自动分配点击
        /// </summary>
        protected void AutoAllotClick(object sender, EventArgs e)
        {
            // The menu item's Tag picks the weighting: "Tqty" splits by completed quantity and
            // "Ttotal" by direct material; any other tag allocates nothing. The labour and
            // overhead totals are parsed from the panel 1 texts.
            string flag = ((sender as GraspMenuItem).Tag).ToString();
            decimal dTotal = Convert.ToDecimal(Form.ChangeQty1.Text);//获取直接人工
            decimal dDefi = Convert.ToDecimal(Form.ChangeTotal1.Text);//获取制造费用
            if (flag == "Tqty")
            {
                // Labour goes to mentotal of rows with mflag "N", and overhead goes to
                // produretotal of rows with pflag "N". A negative total is skipped, while a zero
                // total still runs and writes zero shares.
                if (dTotal >= 0)
                    CalcAutoAssignTotal(dTotal, "mentotal", "mflag");
                if (dDefi >=  0)
                {
                    CalcAutoAssignTotal(dDefi, "produretotal", "pflag");
                }
            }
            else if (flag == "Ttotal")
            {
                if (dTotal >= 0)
                    CalcAutoAssignTotalByStufftotal(dTotal, "mentotal", "mflag");
                if (dDefi >= 0)
                    CalcAutoAssignTotalByStufftotal(dDefi, "produretotal", "pflag");
            }
            // After any allocation runs, the panel 2 sums are recomputed.
            if (dTotal >= 0 || dDefi >= 0)
            {
                GetGrid2SummaryTotal();
            }
        }
        /// <summary>
        /// 计算第一个Grid合计
        /// </summary>
        public void GetGridSummaryTotal()
        {
            // Sorts each expense amount by the exact full name of its cost type. Labour cost and
            // direct labour go into the labour sum, and manufacturing overhead into the overhead
            // sum; any other type is left out of both. For example, direct labour 300, labour cost
            // 200, overhead 150 and another type 50 give 500 and 150.
            decimal nPtfeeSummary = 0; decimal nFtfeeSummary = 0;
            IList list = Form.Grid.SaveData();
            foreach (IHashObject data in list)
            {
                decimal nTotal = string.IsNullOrEmpty(data.GetValue<string>("total")) ? 0 : data.GetValue<decimal>("total");//金额
                if (data.GetValue<string>("afullname", string.Empty).Equals("劳务成本") || data.GetValue<string>("afullname", string.Empty).Equals("直接人工"))
                    nPtfeeSummary += nTotal;
                else if (data.GetValue<string>("afullname", string.Empty).Equals("制造费用"))
                    nFtfeeSummary += nTotal;
            }
            Form.ChangeQty1.Text = FormatData.FormatTotal(nPtfeeSummary).ToString();
            Form.ChangeTotal1.Text = FormatData.FormatTotal(nFtfeeSummary).ToString();
        }
        #region 上下张导航(用于卡片模式)
        /// <summary>
        /// 上下张导航
        /// </summary>
        /// <param name="lastOrNext"></param>
        public override void NextAndForWardBill(int lastOrNext)
        {
            // Only defers to the base navigation.
            base.NextAndForWardBill(lastOrNext);
        }
        #endregion
        /// <summary>
        /// 删除明细数据
        /// </summary>
        private void DoGrid2SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The grid's own delete is always cancelled. The row is removed only when the user
            // confirms, and the panel 2 sums are recomputed inside that callback.
            e.Cancel = true;
            if (Form.Grid2.SelectedRowData == null || Form.Grid2.SelectedRowData.Count == 0)
                return;
            GraspMessageBox.Confirm("您确定要删除该行吗？", ask =>
            {
                if (!ask)
                    return;
                Form.Grid2.DeleteSelectedRow();
                GetGrid2SummaryTotal();
            });
        }
        /// <summary>
        /// 删除选中的明细行
        /// </summary>
        protected void DeleteDJClick(object sender, EventArgs e)
        {
            // The button takes the same confirm, delete and recompute path as the grid's delete
            // key; nothing happens when no row is selected.
            var row = Form.Grid2.SelectedRowData;
            if (row == null || row.Count == 0)
                return;
            GraspMessageBox.Confirm("您确定要删除该行吗？", ask =>
                                                            {
                                                                if (!ask)
                                                                    return;
                                                                Form.Grid2.DeleteSelectedRow();
                                                                GetGrid2SummaryTotal();
                                                            });

        }
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            var oldResceive = data.GetValue<IHashObject>("olddata");
            // Header fields come from the bill model and the form. Unused partner fields are
            // filled with empty strings or zeros, and the Mtype text is saved as the comment.
            data["vchcode"] = VchModel.VchCode;
            data["modino"] = CarpaClient.UserInfo.UserID;
            data["isretail"] = 0;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = (VchModel as IBillModel).VchType;
            data["summary"] = data.GetValue<string>("summary", string.Empty); //摘要
            data["comment"] = Form.Mtype.Text;
            data["btypeid"] = VchModel.BtypeID;
            data["etypeid"] = VchModel.EtypeID;
            data["ktypeid"] = string.Empty;
            data["ktypeid2"] = string.Empty;
            data["atypeid"] = string.Empty;
            data["ztypeid"] = string.Empty;
            data["ifcheck"] = string.Empty;
            data["checke"] = string.Empty;
            data["period"] = 0;
            data["accounte"] = string.Empty;
            // A new bill records the current user as its entry operator; otherwise the model's
            // entry operator is kept.
            var inputno = GoodsBillState.BillOpenState == BillOpenState.New ? CarpaClient.UserInfo.UserID : VchModel.InputNo;
            // The entry operator is replaced by the current user only when all of these hold: the
            // bill has a voucher code, Draft is not 3, SysCon.ModInputNo is set, and the save
            // state is New.
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 && SysCon.ModInputNo && GoodsBillState.BillSaveState == BillSaveState.New) //编辑状态才有可能修改录入人
            {
                inputno = CarpaClient.UserInfo.UserID;
            }
            data["inputno"] = inputno;
            #region 高审相关
            var auditOk = new AuditFinishValidate(GoodsBill);
            // When high audit is on with more than one entry level, levels 2 to inputn are checked
            // in order. Each level that passes adds "P" plus its number to the flag string, and
            // HightAudit becomes 1 only if every level passed. For example, with inputn 3, level 2
            // passing and level 3 failing give "P2" and 0.
            if ((HightAuditData.GetValue<int>("hightaudit") == 1 && HightAuditData.GetValue<int>("inputn") > 1))
            {
                var flagString = "";
                var flag = true;
                for (var i = 2; i <= HightAuditData.GetValue<int>("inputn"); i++)
                {
                    var check = auditOk.GetCheckResult(VchModel, i, "asc");
                    if (check)
                        flagString += "P" + i;
                    else
                        flag = false;
                }
                Form.HightAuditFlag.Value = flagString;
                data["inputno1"] = flagString;
                Form.HightAudit.Value = (flag ? 1 : 0);
            }
            else
            {
                Form.HightAudit.Value = 0;
            }
            #endregion
            // A bill with Draft 1 uses the entry operator as its posting operator; otherwise the
            // current user is used.
            data["postno"] = ((VchModel.Draft == 1) ? inputno : CarpaClient.UserInfo.UserID);
            data["draft"] = VchModel.Draft;//保存类型，该单据草稿
            data["redword"] = "F";//红蓝字
            data["attach"] = 0;
            data["billtype"] = 0;
            data["gatheringdate"] = string.Empty;//收款日期
            data["projectid"] = VchModel.DtypeID;//项目ID
            data["vipcardid"] = 0;
            data["vipdiscount"] = 0;
            // The header total is the summary of Grid's amount column, so it reflects expense
            // amounts, not the Grid2 cost totals.
            data["total"] = FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue);
            data["invocetag"] = 0;
            data["isfull"] = 0;
            data["fromordercode"] = 0;
            data["feebtypeid"] = string.Empty;
            data["savecardid"] = 0;
            data["macaddress"] = AppUtilsClient.MacAddress;
            data["olddata"] = null;
            return data;
        }
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // Which grid a detail came from is read from the "grid2" value of its old data; a
            // missing value counts as false. That choice decides which grid's custom fields are
            // copied and which builder runs.
            IHashObject data = detail.GetValue<IHashObject>("olddata");
            bool isGrid2 = data.GetValue<bool>("grid2", false);
            if (!isGrid2)
            {
                CarpaClient.Custom.CustomHelper.GetDsfDetail(Form.Grid, detail, data);
                SetRebuildBillDetailsGrid1(detail);
            }
            else
            {
                CarpaClient.Custom.CustomHelper.GetDsfDetail(Form.Grid2, detail, data);
                SetRebuildBillDetailsGrid2(data, detail);
            }
            return detail;
        }

        private void SetRebuildBillDetailsGrid1(IHashObject detail)
        {
            // Expense details go through the base builder first and are then overwritten with this
            // page's values.
            detail = base.RebuildBillDetails(detail);
            IHashObject data = detail.GetValue<IHashObject>("olddata");
            detail["vchcode"] = VchModel.VchCode;
            detail["vchtype"] = (VchModel as IBillModel).VchType;
            detail["btypeid"] = VchModel.BtypeID;
            detail["etypeid"] = VchModel.EtypeID;
            detail["prodate"] = FormatData.StringToDate(data.GetValue<string>("prodate", string.Empty), "");//生产日期
            detail["usefulenddate"] = data.GetValue<string>("usefulenddate", string.Empty);//到期日期
            detail["total"] = FormatData.GetHashObject<decimal>(data, "total", 0);
            detail["atypeid"] = data["atypeid"];
            // usedtype 1 marks an expense detail; goods details use 2. The memo becomes the
            // comment, the discount is fixed at 0, and the date comes from the bill date.
            detail["usedtype"] = 1;//关联到费用表标记
            detail["olddata"] = null;
            detail["comment"] = data.GetValue<string>("vchmemo", string.Empty);//备注--------
            detail["discount"] = 0;
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
        }
        private void SetRebuildBillDetailsGrid2(IHashObject data, IHashObject detail)
        {
            detail["vchcode"] = VchModel.VchCode;
            detail["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);//商品ID------这个必填
            detail["etypeid"] = VchModel.EtypeID;
            // The row's own warehouse is used only when multiple warehouses are enabled and the
            // row has one; otherwise the header warehouse is used.
            detail["ktypeid"] = CheckMutiKtype() && !data.GetValue<string>("ktypeid", string.Empty).Empty() ? data["ktypeid"] : VchModel.KtypeID;//仓库ID------如果是多仓库取Row的KtypeID
            detail["ktypeid2"] = string.Empty;//对方仓库ID
            detail["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);//口味ID
            detail["prodate"] = FormatData.StringToDate(data.GetValue<string>("prodate", string.Empty), "");//生产日期
            detail["usefulenddate"] = data.GetValue<string>("usefulenddate", string.Empty);//到期日期
            // qty and price are converted to the base unit using the row's unit rate, while assqty
            // and assprice keep the values entered in the row's unit. The cost total is cost price
            // times base quantity.
            detail["qty"] = CarpaClient.Common.CalcRunner.CalcBaseQty(data.GetValue<decimal>("qty"), data.GetValue<decimal>("urate"));
            detail["sideqty"] = data.GetValue<decimal>("sideqty");
            detail["assqty"] = data.GetValue<decimal>("qty");
            detail["costtotal"] = FormatData.FormatTotal(data.GetValue<decimal>("costprice") * CarpaClient.Common.CalcRunner.CalcBaseQty(data.GetValue<decimal>("qty"), data.GetValue<decimal>("urate")));
            detail["costprice"] = data.GetValue<decimal>("costprice");
            detail["blockno"] = data.GetValue<string>("blockno", string.Empty);//批号
            detail["goodsno"] = data.GetValue<string>("goodsno", string.Empty);//货号
            detail["price"] = CarpaClient.Common.CalcRunner.CalcBasePrice(data.GetValue<decimal>(VchColConGetFeild("price")), data.GetValue<decimal>("urate"));
            detail["assprice"] = data.GetValue<decimal>(VchColConGetFeild("price"));
            detail["total"] = data.GetValue<decimal>(VchColConGetFeild("total"));
            // The discount field is set to 1 unless discounts are shown. The formatted tax rate is
            // divided by 100, so 13 becomes 0.13.
            detail["discount"] = IsDisDiscount() ? data.GetValue<decimal>("discount") : 1;
            detail["discountprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(data.GetValue<decimal>(VchColConGetFeild("discountprice")), data.GetValue<decimal>("urate"));
            detail["assdiscountprice"] = data.GetValue<decimal>(VchColConGetFeild("discountprice"));
            detail["discounttotal"] = data.GetValue<decimal>(VchColConGetFeild("discounttotal"));
            detail["tax"] = FormatData.FormatTax(data.GetValue<decimal>("taxrate")) / 100;
            detail["taxprice"] = CarpaClient.Common.CalcRunner.CalcBasePrice(data.GetValue<decimal>(VchColConGetFeild("hantaxprice")), data.GetValue<decimal>("urate"));
            detail["asstaxprice"] = data.GetValue<decimal>(VchColConGetFeild("hantaxprice"));
            detail["taxtotal"] = data.GetValue<decimal>("taxtotal");
            detail["tax_total"] = data.GetValue<decimal>(VchColConGetFeild("hantaxtotal"));
            detail["comment"] = data.GetValue<string>("vchmemo", string.Empty);//备注--------
            detail["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            detail["usedtype"] = 2;
            detail["period"] = 0;
            detail["unitrate"] = data.GetValue<decimal>("urate");//单位比率-------这个很关键
            detail["vchtype"] = (VchModel as IBillModel).VchType;
            detail["costmode"] = AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid", string.Empty));
            detail["unit"] = data.GetValue<int>("unit");//单位ID
            detail["ordercode"] = data.GetValue<int>("ordercode");//订单编号
            detail["orderdlycode"] = data.GetValue<int>("orderdlycode");//订单行号
            detail["ordervchtype"] = data.GetValue<int>("ordervchtype");//订单单据类型 
            detail["goodsbatchid"] = data.GetValue<string>("goodsbatchid", string.Empty);//生产批次
            detail["invocetotal"] = 0;
            detail["projectid"] = VchModel.DtypeID;//项目编号
            detail["retailprice"] = data.GetValue<decimal>("retailprice");//零售价
            detail["handinputzero"] = data.GetValue<decimal>("zerocostprice");//零成本单价
            detail["pstatus"] = 0;//商品类型
            detail["ubarcode"] = data.GetValue<string>("ubarcode", string.Empty);//条码
            detail["stufftotal"] = FormatData.FormatTotal(data.GetValue<decimal>("stufftotal", 0));
            // A labour or overhead amount whose flag is "Y" is saved as 0, matching the locked,
            // greyed cell; other amounts are formatted as totals.
            detail["mentotal"] = data.GetValue<string>("mflag", string.Empty).Equals("Y") ? 0 : FormatData.FormatTotal(data.GetValue<decimal>("mentotal", 0));
            detail["produretotal"] = data.GetValue<string>("pflag", string.Empty).Equals("Y") ? 0 : FormatData.FormatTotal(data.GetValue<decimal>("produretotal", 0));
            detail["olddata"] = null;

        }

        public override void AfterPtypeSelectorToRowData(Galbenia.Windows.Controls.DataGrid grid, IList list)
        {
            base.AfterPtypeSelectorToRowData(grid, list);
            // This extra handling applies only when the bill type is AssembStockBill; for other
            // types only the base method runs.
            if ((VchModel as IBillModel).VchType == CarpaServer.Common.Proxy.VchType.AssembStockBill)
            {            
                if (grid.Name == "Grid2")
                {
                    var data = grid.SelectedRowData;
                    data["ordercode"] = 0;
                    data["orderdlycode"] = 0;
                    // For Grid2, order references are cleared. Quantity defaults to 1, with the
                    // row recomputed, only when it is 0 and Grid's total summary is positive.
                    if (data.GetValue<decimal>("qty") == 0 && FormatData.FormatTotal(Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue) > 0)
                    {
                        data["qty"] = 1;
                        ClientBillUtils.RowComput(data, "qty");
                    }
                    grid.ModifySelectedRowData(data);
                }
                else
                {
                    var hashData = grid.SelectedRowData;
                    // For the other grid, quantity becomes 1 only when SysCon.QtyDefault is set;
                    // the row is written back either way.
                    if (SysCon.QtyDefault)
                    {
                        hashData["qty"] = 1;
                        ClientBillUtils.RowComput(hashData, "qty");
                    }
                    grid.ModifySelectedRowData(hashData);
                }                  
            }
        }
        /// <summary>
        /// 将AddGrid的商品选择对话框选择的数据转换成表格数据
        /// </summary>
        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            // Adds nothing to the base conversion.
            return base.ToRowData(selectedData, isImport, isCZD);
        }
        #endregion
        #endregion
    }
}
