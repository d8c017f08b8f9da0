/*
 * Builds and edits distribution bills on three grids. Grid lists the source bills, Grid2 shows the
 * detail lines of the bill selected in Grid with an editable distribution quantity, and
 * ExpenseGrid on the second tab shows those lines merged across bills. The GridSum list is the
 * store that ties the grids together: binding, editing and deleting in Grid2 write into it,
 * choosing a Grid row reads from it, and each such change rebuilds ExpenseGrid through
 * GetSumGridData. On save, RebuildBillIndex flattens GridSum into the header's details2, and
 * RebuildBillDetails maps each row according to the grid it came from; both are stamped with
 * billGuid. SaveAfterBillCheck turns a negative server result into a message and moves the
 * selection to the offending row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Bill;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using GraspControls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;


namespace CarpaClient.Bill.DistBill
{
    /// <summary>
    /// Behaviour comes from overriding GoodsPage hooks and from the handlers wired in
    /// BindControlEvents. The three grids are kept consistent only through GridSum and the
    /// refreshes that follow each change to it.
    /// </summary>
    public class DistBillPage : GoodsPage<DistBillPageServiceProxy>
    {
        /// <summary>
        /// Each read builds a new DistBill around a new DistBillModel that is given this page's
        /// GridSum list. No cached instance is returned.
        /// </summary>
        protected override CarpaClient.Bill.GoodsBill AdjectiveLogic
        {
            get { return new DistBill(this, new DistBillModel(GridSum)); }

        }

        /// <summary>
        /// Set once per page instance and replaced after a save the server rejects. The same value
        /// goes out as the header's billguid and as dealguid on every detail of one save.
        /// </summary>
        private string billGuid = Guid.NewGuid().ToString();
        /// <summary>
        /// 配货明细数据源
        /// </summary>

        private IList GridSumDetail = new List<IHashObject>();
        /// <summary>
        /// One distEntity per source bill, keyed by ordercode/ordervchtype, which hold the rows'
        /// fromvchcode/fromvchtype. Its details are that bill's Grid2 rows. The summary grid and
        /// the saved details2 are both derived from this list.
        /// </summary>
        private List<distEntity> GridSum = new List<distEntity>();
        /// <summary>
        /// 封装数据
        /// </summary>
        public override void Initialize()
        {

            //初始化数据
            GridSum.Clear();
            // GridSum is emptied before base initialization, so the summary bound below reflects
            // only rows gathered from this point on.
            base.Initialize();

            // The initial binding is a flat copy from GetAllSumData, not the merged view. Later
            // changes replace it through Refresh(GetSumGridData()).
            Form.ExpenseGrid.DataSource = GetAllSumData();

            Form.ExpenseGrid.AllowXiWa = true;
            Form.ExpenseGrid.DefaultRowCount = 500;
            Form.ExpenseGrid.AllowSort = true;
            // Only the summary grid may be sorted. The source-bill grid and the detail grid keep
            // the order in which they were bound.
            Form.Grid.AllowSort = false;
            Form.Grid2.AllowSort = false;
        }

        public override void FormLoaded()
        {
            base.FormLoaded();
            // Printing starts on the detail grid to match tab 0. DistPage_Selected switches the
            // report and grid whenever the tab changes.
            Form.PrintReport.Grid = "Grid2";
        }


        protected override void InitTitle()
        {
            GoodsBill.FormTitle = "物流配货单";
            GoodsBill.HelpItem = "物流配货单查询";

            base.InitTitle();
            Form.ExpenseGrid.SummaryText = "合计";
            Form.ExpenseGrid.ShowFooter = true;

            // The page opens on the detail tab with Zctype as the active control.
            Form.DistPage.SelectedTabIndex = 0;
            Form.ActiveControl = "Zctype";
            Form.DistPage.IsVisible = true;

            Form.Grid.ShowFooter = false;
            Form.DeleteBtn.Text = "删单";

            // The relocation below runs only while Grid is not yet inside TabPage1, so a repeated
            // InitTitle does not move controls a second time.
            if (!Form.TabPage1.Items.Contains(Form.Grid))
            {
                GraspGrid g1 = Form.Grid;
                GraspGrid g2 = Form.Grid2;

                Form.GridPanel.Items.Remove(g1);
                Form.GridPanel.Items.Remove(g2);

                Form.TabPage1.Items.Add(g1);
                Form.TabPage1.Items.Add(g2);

                XWGrid g4 = Form.ExpenseGrid;
                // A NaN Height is WPF's automatic size. With AutoHeight the summary grid sizes
                // itself inside TabPage2 instead of keeping a fixed height from its former panel.
                g4.Height = double.NaN;
                g4.AutoHeight = true;
                g4.DefaultRowCount = 500;

                Form.ExpensePanel.Items.Remove(g4);
                Form.TabPage2.Items.Add(g4);

                Form.Grid2.IsVisible = true;
                Form.Zctype.IsVisible = true;


                GraspXWSelectorEdit c1 = Form.Zctype;
                GraspXWSelectorEdit c2 = Form.Etype;
                // Removing and re-adding Zctype and Etype moves them to the end of TopPane1 in
                // that order. Summary and Mtype are then taken out of TopPane2 and appended after
                // them.
                Form.TopPane1.Items.Remove(c1);
                Form.TopPane1.Items.Remove(c2);
                Form.TopPane1.Items.Add(c1);
                Form.TopPane1.Items.Add(c2);

                GraspTextEdit c3 = Form.Summary;
                Form.TopPane2.Items.Remove(c3);
                Form.TopPane1.Items.Add(c3);

                GraspXWSelectorEdit c4 = Form.Mtype;
                Form.TopPane2.Items.Remove(c4);
                Form.TopPane1.Items.Add(c4);


                Form.Grid.SummaryText = "";
                Form.Etype.Label = "配货人";
                Form.SaleOrder.IsVisible = false;
                Form.InvoicePanel.IsVisible = true;
                Form.SelectVch.Text = "选择单据";
                Form.DeleteBtn.Text = "删单";

                Form.BillDate.Label = "配货日期";

            }

            //设置网格添加行方式
            Form.Grid.addType = 0;//可直接输入新行
            Form.Grid2.addType = 0;
        }
        /// <summary>
        /// 绑定控件事件
        /// </summary>
        public override void BindControlEvents()
        {
            base.BindControlEvents();


            // Two handlers keep Grid2 and GridSum in step. After Grid2 binds, its rows are written
            // into GridSum; when the Grid selection changes, GridSum rows are loaded back into
            // Grid2.
            Form.Grid2.AfterDataBind += Grid2_AfterDataBind;
            Form.Grid.SelectionChanged += Grid_SelectionChanged;
            Form.Grid2.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            Form.DistPage.Selected += DistPage_Selected;
            // Deletion differs by grid. On Grid it is confirmed and drops a whole source bill. On
            // Grid2 it drops one detail line. On ExpenseGrid, deletion and Enter are cancelled
            // below.
            Form.Grid.SelectedRowDeleting += Grid_SelectedRowDeleting;
            Form.Grid2.SelectedRowDeleting += Grid2_SelectedRowDeleting;
            Form.ExpenseGrid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            Form.ExpenseGrid.BeforeDataBind += ExpenseGrid_BeforeDataBind;
            Form.Grid.RowDoubleClick += Grid_RowDoubleClick;
            Form.ExpenseGrid.RowEnterPress += ExpenseGrid_RowEnterPress;
            Form.DeleteBtn.Click += DelDist_Click;
            Form.SelectVch.Click += SelectVch_Click;
            Form.ExpenseGrid.SelectedRowDeleting += ExpenseGrid_SelectedRowDeleting;
            Form.ExpenseGrid.Loaded += ExpenseGrid_Loaded;
            Form.ExpenseGrid.OnAfterResetConfig += ExpenseGrid_OnAfterResetConfig;
        }


        /// <summary>
        /// After the grid configuration is reset, the two stock-location code columns stay
        /// available in the column designer but are hidden. Nothing changes when stock locations
        /// are off or a column is absent.
        /// </summary>
        void ExpenseGrid_OnAfterResetConfig(object sender, EventArgs e)
        {
            if (SysCon.UseStockLocation)
            {
                GraspGrid grid = (GraspGrid)sender;
                Column slusercode = grid.FindColumn("slusercode");

                if (slusercode != null)
                {
                    slusercode.DesignVisible = true;
                    slusercode.IsVisible = false;
                }

                Column sl2usercode = grid.FindColumn("sl2usercode");
                if (sl2usercode != null)
                {
                    sl2usercode.DesignVisible = true;
                    sl2usercode.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// When ExpenseGrid loads with stock locations on, the two code columns are made designable
        /// and shown according to their stored configuration.
        /// </summary>
        void ExpenseGrid_Loaded(object sender, RoutedEventArgs e)
        {
            if (SysCon.UseStockLocation)
            {
                var grid = (sender as GraspGrid);

                Column slusercode = grid.FindColumn("slusercode");

                if (slusercode != null)
                {
                    slusercode.DesignVisible = true;
                    // The column is visible only when ConfigVisible is null. Any stored value,
                    // true or false, leaves it hidden here.
                    slusercode.IsVisible = slusercode.ConfigVisible == null;
                }

                Column sl2usercode = grid.FindColumn("sl2usercode");
                if (sl2usercode != null)
                {
                    sl2usercode.DesignVisible = true;
                    sl2usercode.IsVisible = sl2usercode.ConfigVisible == null;
                }
            }
        }

        /// <summary>
        /// Runs before each ExpenseGrid bind and changes the rows about to be shown in place.
        /// </summary>
        void ExpenseGrid_BeforeDataBind(object sender, EventArgs e)
        {
            string gridName = (sender as Galbenia.Windows.Controls.XWGrid).Name;
            IList data = (sender as Galbenia.Windows.Controls.XWGrid).DataSource;

            foreach (IHashObject item in data)
            {
                // Each row is tagged with the name of the grid binding it, stored under
                // databind_gridname.
                item["databind_gridname"] = gridName;

                string ptypeid = item.GetValue<string>("ptypeid", string.Empty);
                decimal qty = item.GetValue<decimal>("qty", 0);
                // The 配货辅助数量 text is computed from the row's qty, not from distqty, with the fixed
                // arguments -1, 1 and 1 passed as shown.
                item["distqtymixqty"] = ClientBillUtils.GetBillMixQty(ptypeid, -1, qty, 1, 1);

                if (SysCon.UseStockLocation)
                {
                    // With stock locations on, each row's location display fields are filled from
                    // its sltypeid, or from an empty id when it has none.
                    ClientBillUtils.SetSLtypeValue(item, item.GetValue<string>("sltypeid", string.Empty));
                }
            }
        }

        void ExpenseGrid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Summary rows are rebuilt from GridSum on every refresh, so deleting them is blocked.
            // Deletes must go through Grid or Grid2.
            e.Cancel = true;
        }

        void SelectVch_Click(object sender, EventArgs e)
        {
            // The voucher-selection button and a double-click on Grid's number column both lead to
            // DoSelectVch.
            DoSelectVch(sender, e);
        }

        void DelDist_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected Grid row. On confirmation the GridSum entry is
            // dropped first, while SelectedRowData still points at the row, and only then is the
            // row removed from Grid.
            if (Form.Grid.SelectedRowData == null || Form.Grid.SelectedRowData.Count == 0)
            {
                return;
            }
            GraspMessageBox.Confirm("确认要删除该单据的配货信息吗？", delegate(bool onOK)
            {
                if (!onOK) return;
                DeleteUpDataFormGridSum(Form.Grid.SelectedRowData);
                Form.Grid.DeleteSelectedRow();
            });

        }



        void ExpenseGrid_RowEnterPress(object sender, CancelEventArgs e)
        {
            // Cancelling the Enter press stops the grid's default handling of that key on summary
            // rows.
            e.Cancel = true;
        }



        void Grid_RowDoubleClick(object sender, EventArgs e)
        {
            // Only a double-click on the 单据编号 (number) column opens voucher selection. Other
            // columns ignore it.
            if (Form.Grid.FocusedColumn.DataField != "number") { return; }
            DoSelectVch(sender, e);
        }

        void Grid2_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Grid2's own delete is not cancelled. The same row is also removed from its GridSum
            // entry, and the summary is refreshed.
            DeleteDataFormGridSum(Form.Grid2.SelectedRowData);
        }

        void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Grid's default delete is always cancelled, so a row leaves only through the
            // confirmation below. That path removes the bill's GridSum entry before removing the
            // row.
            e.Cancel = true;

            if (Form.Grid.SelectedRowData == null || Form.Grid.SelectedRowData.Count == 0)
            {
                return;
            }
            GraspMessageBox.Confirm("确认要删除该单据的配货信息吗？", delegate(bool onOK)
            {
                if (!onOK) return;
                DeleteUpDataFormGridSum(Form.Grid.SelectedRowData);
                Form.Grid.DeleteSelectedRow();
            });

        }

        /// <summary>
        /// 切换页面
        /// </summary>
        void DistPage_Selected(object sender, EventArgs e)
        {
            // Tab index 0 is the detail tab: it prints the detail report from Grid2 and focuses
            // Grid.
            if (Form.DistPage.SelectedTabIndex == 0)
            {
                Form.PrintReport.ReportName = "物流配货单";
                Form.PrintReport.Grid = "Grid2";
                if (GoodsBillState.BillOpenState != BillOpenState.Query)
                {
                    // Delete is enabled only outside Query state and when the Delete check on
                    // permission item 162 passes. Otherwise it keeps whatever enabled state it
                    // already had.
                    if (LimitUtils.Limit(162, OperatorLimit.Delete, 0))
                    {
                        Form.DeleteBtn.IsEnabled = true;
                    }
                }
                // Focus is set through Dispatcher.BeginInvoke, so it runs after the tab change
                // currently being processed.
                Form.Grid.Dispatcher.BeginInvoke(delegate()
                {
                    Form.Grid.Focus();
                });

            }
            else
            {
                // Any other tab is the summary tab. There Delete is disabled, and the print grid
                // and SelectGridName are set in the deferred call together with the focus.
                Form.DeleteBtn.IsEnabled = false;
                Form.PrintReport.ReportName = "物流配货单汇总";
                Form.ExpenseGrid.Dispatcher.BeginInvoke(delegate()
                {
                    Form.PrintReport.Grid = "ExpenseGrid";
                    Form.ExpenseGrid.Focus();

                    GoodsBillState.SelectGridName = Form.ExpenseGrid.Name;
                });
            }
        }

        void Grid_SelectionChanged(object sender, EventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;

            // With no selected row, Grid2 is cleared instead of keeping the last bill's lines.
            if (data == null || data.Count == 0)
            {
                Form.Grid2.Refresh(null);
                return;
            }


            // Matches the selected Grid row's fromvchcode/fromvchtype against each entry. For
            // example, a row with fromvchcode 15 and fromvchtype 11 finds the entry with ordercode
            // 15 and ordervchtype 11. Only the first match is shown.
            var details = GridSum.Where(a => a.ordercode == data.GetValue<int>("fromvchcode") && a.ordervchtype == data.GetValue<int>("fromvchtype")).ToList();

            if (details == null || details.Count == 0)
            {
                Form.Grid2.Refresh(null);
                return;
            }
            // Grid2 is given that entry's own details list.
            Form.Grid2.Refresh(details[0].details);
        }

        void Grid2_AfterDataBind(object sender, EventArgs e)
        {
            // Grid2's saved rows are written into GridSum in cover mode, replacing or creating the
            // entry for the bill they came from.
            AfterBindDataForDistBill(Form.Grid2.SaveData());
        }

        /// <summary>
        /// 设置单据控件显隐
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            // These settings follow the base call, so they override whatever visibility the base
            // chose for the same controls.
            Form.DeleteBtn.IsVisible = true;
            Form.SelectVch.IsVisible = true;
            Form.SelectDD.IsVisible = false;
            Form.SelectDD.Text = "asdf";
            Form.ViewCodeBill.IsVisible = false;
            Form.BarCodeEntry.IsVisible = false;
            Form.BarCodePrint.IsVisible = false;
            Form.BarCodeSetting.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BillImport.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.BtypeDetail.IsVisible = false;
            Form.ForwardBill.IsVisible = false;
            Form.NextBill.IsVisible = false;
            Form.Btype.IsVisible = false;
            Form.Dtype.IsVisible = false;


            Form.GatherDate.IsVisible = false;

            Form.Ktype.IsVisible = false;


            // These checks run after ForwardBill and NextBill were hidden above. Both come back in
            // Query, Insert and Update states, and ViewCodeBill only in Query.
            if (GoodsBillState.BillOpenState == BillOpenState.Query)
            {
                Form.ForwardBill.IsVisible = true;   //查询状态下的 上查
                Form.NextBill.IsVisible = true;      //查询状态下的 下查
                Form.ViewCodeBill.IsVisible = true;
            }
            if (GoodsBillState.BillOpenState == BillOpenState.Insert || GoodsBillState.BillOpenState == BillOpenState.Update)
            {
                Form.ForwardBill.IsVisible = true;
                Form.NextBill.IsVisible = true;
            }

            Form.Summary.IsVisible = true;

            Form.BillTypePanel.IsVisible = false;




            Form.MoneyPanel.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.AccountDetail.IsVisible = false;
            Form.Attachment.IsVisible = false;  //附件上传功能
        }

        /// <summary>
        /// 设置单据状态
        /// </summary>
        public override void SetGoodsBillState()
        {
            // Every call assigns a new Guid, whatever the open state.
            GoodsBillState.Guid = Guid.NewGuid();      //获取或设置新的Guid

            switch (GoodsBillState.BillOpenState)      //判断当前对象的状态
            {
                case BillOpenState.Update:
                    // Inside this case CanModifyDist is always true, so only the Modify permission
                    // for the voucher type chooses between the editable Clone state and read-only
                    // Query.
                    if (CanModifyDist() && LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.Modify, 0))
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.Clone;
                        GoodsBillState.BillReadOnlyFlag = false;
                    }
                    else
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.Query;
                        GoodsBillState.BillReadOnlyFlag = true;
                    }
                    break;
                case BillOpenState.Insert:
                    // A new bill is editable only with the same Modify permission. Without it, the
                    // bill opens read-only in Query state.
                    if (LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.Modify, 0))
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.Clone;
                        GoodsBillState.BillReadOnlyFlag = false;
                    }
                    else
                    {
                        GoodsBillState.BillCurrentState = BillCurrentState.Query;
                        GoodsBillState.BillReadOnlyFlag = true;
                    }
                    break;
                case BillOpenState.Query:
                    GoodsBillState.BillCurrentState = BillCurrentState.Query;
                    GoodsBillState.BillReadOnlyFlag = true;
                    break;
                // Delete and any other open state leave the current and read-only flags untouched.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns true for Update and Delete states and false otherwise.
        /// </summary>
        private bool CanModifyDist()
        {
            bool result = false;
            if (GoodsBillState.BillOpenState == BillOpenState.Update)
            {
                return result = true;
            }
            else if (GoodsBillState.BillOpenState == BillOpenState.Delete)
            {
                return result = true;
            }

            return result;


        }

        /// <summary>
        /// 设置控件只读状态
        /// </summary>
        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            // After the base applies the flag, Grid2 is locked whenever
            // GoodsBillState.BillReadOnlyFlag is set, whatever the argument was. Otherwise Grid2
            // keeps the setting the base gave it.
            base.SetControlsReadOnly(readOnlyFlag);
            if (GoodsBillState.BillReadOnlyFlag)
            {
                Form.Grid2.IsReadOnly = true;
            }
        }

        /// <summary>
        /// 表格列
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();

            //网格1
            Form.Grid.Columns.Add(BillColumn.TextColumnVis("fguid", "fguid"));
            // The hidden key columns keep the row identity on Grid rows. fromvchcode/fromvchtype
            // drive GridSum lookups and deletion, and vchcode/vchtype are read by FindRowindex_Up
            // and the Grid detail mapping.
            Form.Grid.Columns.Add(BillColumn.TextColumnVis("vchcode", "vchcode"));
            Form.Grid.Columns.Add(BillColumn.TextColumnVis("fromvchcode", "fromvchcode"));
            Form.Grid.Columns.Add(BillColumn.TextColumnVis("fromvchtype", "fromvchtype"));
            Form.Grid.Columns.Add(BillColumn.TextColumnVis("ptypeid", "ptypeid"));
            Form.Grid.Columns.Add(BillColumn.TextColumnVis("ktypeid", "ktypeid"));
            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));
            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));
            Form.Grid.FindColumn("pusercode").IsVisible = false;
            Form.Grid.FindColumn("pfullname").IsVisible = false;
            // The visible Grid columns describe the source bill: its number, type, date, trading
            // party, warehouse, handler, summary and comments.
            Form.Grid.Columns.Add(BillColumn.TextColumn("单据编号", "number", true, true));
            Form.Grid.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            Form.Grid.Columns.Add(BillColumn.TextColumn("单据日期", "date", true, true));
            Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            Form.Grid.Columns.Add(BillColumn.TextColumn("摘要", "bill_summary", true, true));
            Form.Grid.Columns.Add(BillColumn.TextColumn("附加说明", "bill_comment", true, true));
            Form.Grid.Columns.Add(BillColumn.TextColumn("备注", "comment", true, false));


            //网格2
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("fguid", "fguid"));
            // Grid2 rows carry fromvchcode/fromvchtype, which pick their GridSum entry, and
            // fromdlyorder, which picks the line within it. UpdateGridSumData, GetSumGridData and
            // the Grid2 detail mapping all rely on these.
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("vchcode", "vchcode"));
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("fguid_ddb", "fguid_ddb"));
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("vchtype", "vchtype"));
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("fromvchcode", "fromvchcode"));
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("fromvchtype", "fromvchtype"));
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("fromdlyorder", "fromdlyorder"));

            Form.Grid2.Columns.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));
            Form.Grid2.Columns.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));
            // The selector columns are added and hidden. Text columns with the same fields follow,
            // wired to puserColumn_Change, which restores the old value on any non-empty edit.
            Form.Grid2.FindColumn("pusercode").IsVisible = false;
            Form.Grid2.FindColumn("pfullname").IsVisible = false;
            Column pusercode = BillColumn.TextColumn("商品编号", "pusercode", true, false);
            pusercode.BasicType = BasicType.Ptype;
            pusercode.FieldsList = FieldsList.PtypeUserCodeList;
            pusercode.Change += puserColumn_Change;
            Form.Grid2.Columns.Add(pusercode);
            Column pfullname = BillColumn.TextColumn("商品全名", "pfullname", true, false);
            pfullname.BasicType = BasicType.Ptype;
            pfullname.FieldsList = FieldsList.PtypeFullNameList;
            pfullname.Change += puserColumn_Change;
            Form.Grid2.Columns.Add(pfullname);

            Form.Grid2.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));

            //货位
            if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Form.Grid2.Columns.Add(HHColumn.SLtypeColumn("slfullname", "", "sltypeid", true, true, false, false, false));
            }
            Form.Grid2.FindColumn("pfullname").IsReadOnly = true;

            // Flavour columns are added, read-only, only when TraDevVersion is 4.
            if (SysData.TraDevVersion == 4)
            {
                Form.Grid2.Columns.Add(BillColumn.KwtypeXWBaseInfoColumn("", "kwusercode,kwfullname"));
                Column kwusercode = BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode");
                kwusercode.IsReadOnly = true;
                Form.Grid2.Columns.Add(kwusercode);

                Column kwfullname = BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname");
                kwfullname.IsReadOnly = true;
                Form.Grid2.Columns.Add(kwfullname);
            }

            Form.Grid2.Columns.Add(BillColumn.BillUNameColumn("单位", "uname"));
            Form.Grid2.Columns.Add(BillColumn.BillProdateColumn("生产日期", "prodate"));
            Form.Grid2.Columns.Add(BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate"));
            Form.Grid2.Columns.Add(BillColumn.BillBlocknoColumn("批号", "blockno"));
            Form.Grid2.Columns.Add(BillColumn.QtyColumn("数量", "qty"));
            Form.Grid2.Columns.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty"));
            Form.Grid2.Columns.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty"));
            Form.Grid2.Columns.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1"));
            Form.Grid2.Columns.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2"));
            Form.Grid2.Columns.Add(BillColumn.TotalColumn("价税合计", "tax_total"));

            // diffqty, distqty_old and distqty_sum are the inputs and output of the formula in
            // disqty_Change.
            Form.Grid2.Columns.Add(BillColumn.QtyColumn("未配数量", "diffqty", true, true, true));
            Form.Grid2.Columns.Add(BillColumn.QtyColumn("distqty_old", "distqty_old", false, false, true));
            Form.Grid2.Columns.Add(BillColumn.QtyColumn("distqty_sum", "distqty_sum", false, false, true));
            // distqty is the column users edit. Each change recomputes diffqty and writes the row
            // back into GridSum.
            Column distqty = BillColumn.QtyColumn("配货数量", "distqty", true, false, true);
            distqty.Change += disqty_Change;
            Form.Grid2.Columns.Add(distqty);
            Form.Grid2.Columns.Add(BillColumn.TextColumnVis("备注", "comment"));








            //网格3
            Form.ExpenseGrid.Columns.Clear();
            // Starting from a cleared column set, the summary grid shows only the product,
            // warehouse and quantity columns added below.
            Form.ExpenseGrid.Columns.Add(BillColumn.PtypeXWBaseInfoColumn("", "pusercode,pfullname,unit2"));
            Form.ExpenseGrid.Columns.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));
            Form.ExpenseGrid.Columns.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));
            Column kusercode = BillColumn.TextColumn("仓库编号", "kusercode", true, true);
            kusercode.BasicType = BasicType.Ktype;
            kusercode.FieldsList = FieldsList.KtypeUserCodeName;
            Form.ExpenseGrid.Columns.Add(kusercode);
            Column kfullname = BillColumn.TextColumn("仓库全名", "kfullname", true, true);
            kfullname.BasicType = BasicType.Ktype;
            kfullname.FieldsList = FieldsList.KtypeUserCodeName;
            Form.ExpenseGrid.Columns.Add(kfullname);

            // The location code column starts hidden but designable, with SaveInitConfig set.
            // ExpenseGrid_Loaded and ExpenseGrid_OnAfterResetConfig apply the same pattern again
            // at runtime.
            if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
            {
                Form.ExpenseGrid.Columns.Add(BillColumn.SltypeXWBaseInfoColumn("", "slusercode,slfullname"));
                Column slusercode = BillColumn.TextColumn("货位编号", "slusercode");
                slusercode.IsVisible = false;
                slusercode.DesignVisible = true;
                slusercode.SaveInitConfig = true;
                Form.ExpenseGrid.Columns.Add(slusercode);
                Column slfullname = BillColumn.TextColumn("货位全名", "slfullname");
                Form.ExpenseGrid.Columns.Add(slfullname);
            }

            // Product identity in the summary is read-only, because each row is a merge of many
            // detail lines.
            Form.ExpenseGrid.FindColumn("pusercode").IsReadOnly = true;
            Form.ExpenseGrid.FindColumn("pfullname").IsReadOnly = true;

            if (SysData.TraDevVersion == 4)
            {
                Form.ExpenseGrid.Columns.Add(BillColumn.KwtypeXWBaseInfoColumn("", "kwusercode,kwfullname"));
                Column kwusercode = BillColumn.SelectKwtypeColumnUserCode("口味编号", "kwusercode");
                kwusercode.IsReadOnly = true;
                Form.ExpenseGrid.Columns.Add(kwusercode);

                Column kwfullname = BillColumn.SelectKwtypeColumnName("口味全名", "kwfullname");
                kwfullname.IsReadOnly = true;
                Form.ExpenseGrid.Columns.Add(kwfullname);
            }

            Form.ExpenseGrid.Columns.Add(BillColumn.BillUNameColumn("单位", "uname"));
            Form.ExpenseGrid.Columns.Add(BillColumn.BillProdateColumn("生产日期", "prodate"));
            Form.ExpenseGrid.Columns.Add(BillColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate"));
            Form.ExpenseGrid.Columns.Add(BillColumn.BillBlocknoColumn("批号", "blockno"));
            Form.ExpenseGrid.Columns.Add(BillColumn.QtyColumn("数量", "qty"));
            Form.ExpenseGrid.Columns.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty"));
            Form.ExpenseGrid.Columns.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty"));
            Form.ExpenseGrid.Columns.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1"));
            Form.ExpenseGrid.Columns.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2"));
            Form.ExpenseGrid.Columns.Add(BillColumn.TotalColumn("价税合计", "tax_total"));

            Form.ExpenseGrid.Columns.Add(BillColumn.QtyColumn("未配数量", "diffqty", true, true, true));
            Form.ExpenseGrid.Columns.Add(BillColumn.QtyColumn("distqty_old", "distqty_old", false, false, true));
            Form.ExpenseGrid.Columns.Add(BillColumn.QtyColumn("distqty_sum", "distqty_sum", false, false, true));
            Form.ExpenseGrid.Columns.Add(BillColumn.QtyColumn("配货数量", "distqty", true, true, true));
            // Filled by ExpenseGrid_BeforeDataBind rather than bound from the data, and excluded
            // from sorting.
            var distqtymixqty = BillColumn.TextColumn("配货辅助数量", "distqtymixqty");
            distqtymixqty.AllowSort = false;
            Form.ExpenseGrid.Columns.Add(distqtymixqty);
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("pusercodeempty", "pusercodeempty"));
            Form.ExpenseGrid.Columns.Add(BillColumn.TextColumnVis("kusercodeempty", "kusercodeempty"));


            // Runs after both tax_total columns exist, so the field limit can reach Grid2 and
            // ExpenseGrid.
            SetColumnLimit();

            ReportCommon.BusinessColumn(Form.Grid, Form.Grid2, Form.ExpenseGrid);
        }

        protected override void SetColumnLimit()
        {

            base.SetColumnLimit();

            // When the View check on permission item 846 passes, nothing further is restricted.
            // Otherwise tax_total is limited in Grid2 and ExpenseGrid. Grid has no such column.
            if (LimitUtils.Limit(846, OperatorLimit.View, 0))
            {
                return;
            }

            ClientBillUtils.SetBillFieldLimit(Form.Grid2, "tax_total");


            ClientBillUtils.SetBillFieldLimit(Form.ExpenseGrid, "tax_total");
        }

        void puserColumn_Change(object sender, ColumnChangeEventArgs e)
        {
            // Grid2 product code and name cannot be changed to a different product by typing. An
            // empty value is kept, and any other value is reverted.
            if (e.RowData == null)
            {
                return;
            }

            // The cleared row is pushed back as is. DoSelectionBeforeChanged later removes rows
            // whose code or name is empty.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                Form.Grid2.ModifySelectedRowData(e.RowData);
                return;
            }
            (e.RowData as IHashObject)[e.Column.DataField] = e.OldValue;
            Form.Grid2.ModifySelectedRowData(e.RowData);
        }
        void disqty_Change(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;

            // Edits on rows that are missing or empty are ignored.
            if (data == null || data.Count == 0)
            {
                return;
            }

            // A field holding an empty string counts as 0, so blank quantities do not fail the
            // decimal read.
            decimal qty = data.GetValue<string>("qty", "") == string.Empty ? 0 : data.GetValue<decimal>("qty", 0);
            decimal dist = data.GetValue<string>("distqty", "") == string.Empty ? 0 : data.GetValue<decimal>("distqty", 0);
            // distOld is read from distqty_sum, and distSum from distqty_old.
            decimal distOld = data.GetValue<string>("distqty_sum", "") == string.Empty ? 0 : data.GetValue<decimal>("distqty_sum", 0);
            decimal distSum = data.GetValue<string>("distqty_old", "") == string.Empty ? 0 : data.GetValue<decimal>("distqty_old", 0);

            // The result is diffqty = qty - (distqty_sum - distqty_old + distqty). For example,
            // with qty 10, distqty_sum 4, distqty_old 1 and distqty 2, diffqty is 10 - (4 - 1 + 2)
            // = 5.
            decimal diffQty = qty - (distOld - distSum + dist);
            data["diffqty"] = diffQty;

            // The check comes after diffqty is written into the row. When it trips, Grid2 and
            // GridSum are not updated.
            if (diffQty > 1000000000m)
            {
                UIUtils.CheckError(true, "差异数量已超过系统最大值");
                return;
            }

            // The row is committed to Grid2 first and then passed alone to UpdateGridSumData in
            // non-cover mode, which swaps it into its entry by fromdlyorder.
            Form.Grid2.ModifySelectedRowData(data);


            IList dataA = new List<IHashObject>() { data };
            UpdateGridSumData(dataA, false);
            // The focused column is captured now and refocused through the dispatcher, so the
            // cursor returns to the same cell after the grid updates.
            string focusCol = Form.Grid2.FocusedColumn.DataField;
            Form.Grid2.Dispatcher.BeginInvoke(() => Form.Grid2.FocusSelectedRowColumn(focusCol));
        }


        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);

            // 保存数据 (Alt+J) is added on every grid and enabled unless the bill is open for query.
            menus.Add(GridMenu.CreateMenu("保存数据", Shortcut.AltJ, true, GoodsBillState.BillOpenState != BillOpenState.Query));

            // Product info and product distribution entries appear on every grid except Grid,
            // enabled according to isEnabled1.
            if (grid.Name != "Grid")
            {
                menus.Add(GridMenu.CreateMenu("商品信息", default(Shortcut), true, isEnabled1));
                menus.Add(GridMenu.CreateMenu("商品分布", Shortcut.CtrlF6, false, isEnabled1));
            }

        }

        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            IHashObject oldData = data.GetValue<IHashObject>("olddata");
            // Besides dealmode, the header carries the bill's identity, date, number, type, zctype
            // and handler, plus the inputno chosen below.
            data["dealmode"] = (VchModel.VchCode == 0) ? "A" : "M"; // 分析单据是否为新增还是修改状态，为单据保存做准备

            #region 配货主索引

            data["vchcode"] = VchModel.VchCode;
            data["dealoperid"] = UserInfo.UserID;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["vchtype"] = VchModel.VchType;
            data["zctypeid"] = Form.Zctype.Value;
            data["etypeid"] = VchModel.EtypeID;
            // Starts with the stored InputNo, or the current user on Insert. It is then replaced
            // by the current user for a saved bill (VchCode not 0) whose Draft is not 3, when
            // ModInputNo is on and the save state is Clear.
            string __inputNo = GoodsBillState.BillOpenState != BillOpenState.Insert ? VchModel.InputNo : UserInfo.UserID;
            if (VchModel.VchCode != 0 && VchModel.Draft != 3 &&
                SysCon.ModInputNo &&
                GoodsBillState.BillSaveState == BillSaveState.Clear)
            {
                __inputNo = UserInfo.UserID;
            }

            data["inputno"] = __inputNo;
            data["summary"] = this.Form.Summary.Text;     //摘要
            data["comment"] = this.Form.Mtype.Text;       //备注
            // The same billGuid is written as dealguid on every detail, linking header and details
            // of this save.
            data["billguid"] = billGuid;
            // details2 receives fresh copies of every GridSum detail. Later changes to these
            // copies do not touch GridSum.
            data["details2"] = GetAllSumData();

            #endregion
            return data;
        }
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base result is used first. The olddata flag grid2 then chooses the mapping, and
            // a missing flag counts as a Grid row.
            detail = base.RebuildBillDetails(detail);
            IHashObject oldData = detail.GetValue<IHashObject>("olddata");
            bool grid2 = oldData.GetValue<bool>("grid2", false);

            if (!grid2)
            {
                SetRebuildBillDetailsGrid1(oldData, detail);
            }
            else
            {
                SetRebuildBillDetailsGrid2(oldData, detail);
            }
            return detail;

        }
        /// <summary>
        /// Maps a source-bill row. fromvchcode/fromvchtype come from the row's vchcode/vchtype,
        /// which DealRowDataAfter filled from its own from* fields.
        /// </summary>
        private void SetRebuildBillDetailsGrid1(IHashObject data, IHashObject detail)
        {
            detail["dealoperid"] = UserInfo.UserID;
            detail["vchcode"] = VchModel.VchCode;
            detail["vchtype"] = (int)VchModel.VchType;
            detail["fguid"] = data.GetValue<string>("fguid", string.Empty);
            detail["dealguid"] = billGuid;
            detail["comment"] = data.GetValue<string>("comment", string.Empty);
            detail["fromvchcode"] = data.GetValue<string>("vchcode", string.Empty);
            detail["fromvchtype"] = data.GetValue<string>("vchtype", string.Empty);

            #region 新增
            // colrowno carries the row's grid position (__rowIndex), or an empty string when
            // absent.
            detail["colrowno"] = data.GetValue<string>("__rowIndex", string.Empty);
            #endregion
            detail["kwtypeid"] = FormatData.GetHashObject<string>(data, "kwtypeid", string.Empty);
            detail["kwmancode"] = FormatData.GetHashObject<int>(data, "kwmancode", 0);

            // olddata is nulled once its values are copied, so the detail no longer carries the
            // source row.
            detail["olddata"] = null;
        }


        private void SetRebuildBillDetailsGrid2(IHashObject data, IHashObject detail)
        {
            detail["dealoperid"] = UserInfo.UserID;
            detail["dealguid"] = billGuid;
            // Each rebuild assigns a new fguid to the detail, unlike the Grid mapping, which
            // reuses the row's fguid.
            detail["fguid"] = Guid.NewGuid().ToString();
            detail["fguid_ddb"] = data.GetValue<string>("fguid_ddb");
            detail["vchcode"] = VchModel.VchCode;
            detail["vchtype"] = VchModel.VchType;
            detail["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
            detail["ktypeid"] = data.GetValue<string>("ktypeid", string.Empty);
            detail["sltypeid"] = data.GetValue<string>("sltypeid", string.Empty);
            detail["kwtypeid"] = FormatData.GetHashObject<string>(data, "kwtypeid", string.Empty);
            detail["unit"] = data.GetValue<string>("unit", string.Empty);
            detail["blockno"] = data.GetValue<string>("blockno", string.Empty);
            // prodate is converted with StringToDate, while usefulenddate and distqty stay
            // strings; an empty string stands in when the field is missing.
            detail["prodate"] = FormatData.StringToDate(data.GetValue<string>("prodate", string.Empty));
            detail["usefulenddate"] = data.GetValue<string>("usefulenddate", string.Empty);
            detail["distqty"] = data.GetValue<string>("distqty", string.Empty);
            detail["comment"] = data.GetValue<string>("comment", string.Empty);
            detail["fromvchcode"] = data.GetValue<string>("fromvchcode", string.Empty);
            detail["fromvchtype"] = data.GetValue<string>("fromvchtype", string.Empty);
            detail["fromdlyorder"] = data.GetValue<string>("fromdlyorder", string.Empty);

            #region 新增
            detail["colrowno"] = data.GetValue<string>("__rowIndex", string.Empty);
            #endregion

            detail["kwtypeid"] = FormatData.GetHashObject<string>(data, "kwtypeid", string.Empty);
            detail["kwmancode"] = FormatData.GetHashObject<int>(data, "kwmancode", 0);

            // As with the Grid mapping, olddata is dropped after copying.
            detail["olddata"] = null;
        }






        /// <summary>
        /// 装载联动数据
        /// </summary>
        protected override void LoadBillDataBase()
        {
            base.LoadBillDataBase();
        }

        protected override void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            DataGrid xwgrid = sender as DataGrid;
            // Acts only on Grid2. Any other grid returns at once.
            if (xwgrid.Name != "Grid2") return;
            IHashObject data = xwgrid.SelectedRowData;

            if (data == null || data.Count == 0)
            {
                return;
            }
            string pusercode = string.Empty;
            string pfullname = string.Empty;
            pusercode = data.GetValue<string>("pusercode", string.Empty);
            pfullname = data.GetValue<string>("pfullname", string.Empty);
            // A line missing either its product code or its name is removed from Grid2 and from
            // its GridSum entry. This is how a cleared product cell ends up deleted.
            if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
            {
                xwgrid.DeleteSelectedRow();
                DeleteDataFormGridSum(data);
            }

        }


        private void AfterBindDataForDistBill(IList list)
        {
            // Cover mode replaces the stored lines of the bill with the freshly bound rows.
            UpdateGridSumData(list, true);
        }


        protected override void DealGird2RowDataAfter(IHashObject rowData)
        {
            base.DealGird2RowDataAfter(rowData);
            // After the base step, product display fields are filled in. For TraDevVersion 4,
            // flavour fields are filled from kwtypeid.
            ClientBillUtils.SetPtypeValue(rowData);

            if (SysData.TraDevVersion == 4)
            {
                ClientBillUtils.SetKWtypeValue(rowData, rowData.GetValue<string>("kwtypeid", string.Empty));
            }

            decimal qty = rowData.GetValue<decimal>("qty", 0);
            decimal price = rowData.GetValue<decimal>("price", 0);
            string ptypeId = rowData.GetValue<string>("ptypeid");
            int unitType = rowData.GetValue<int>("unit", 0);

            // Mixed quantities are recomputed from the row's qty and unit. A missing unit counts
            // as 0.
            ClientBillUtils.SetMixQty(rowData, ptypeId, qty, unitType);
        }


        protected override void DealRowDataAfter(IHashObject rowData)
        {
            base.DealRowDataAfter(rowData);
            // Copies fromvchtype/fromvchcode into vchtype/vchcode. The visible voucher column,
            // FindRowindex_Up and the Grid detail mapping all read these copies.
            rowData["vchtype"] = rowData.GetValue<int>("fromvchtype", 0);
            rowData["vchcode"] = rowData.GetValue<int>("fromvchcode", 0);



        }


        private void UpdateGridSumData(IList list, bool iscover = false)
        {
            // An empty list only refreshes the summary. GridSum is left unchanged, so binding an
            // empty Grid2 does not erase stored lines.
            if (list.Count == 0)
            {
                Form.ExpenseGrid.Refresh(GetSumGridData());
                return;
            }

            // The first row's source keys decide which entry is touched, so the list is taken to
            // hold one bill's lines.
            IHashObject data = list[0] as IHashObject;
            int vchcode = data.GetValue<int>("fromvchcode");
            int vchtype = data.GetValue<int>("fromvchtype");
            int orderdlycode = data.GetValue<int>("fromdlyorder");






            if (iscover)
            {
                // When an entry for the bill exists, its details are replaced by the rows of the
                // list that carry its ordercode/ordervchtype.
                if (GridSum.Any(a => a.ordercode == vchcode && a.ordervchtype == vchtype))
                {
                    GridSum.ForEach(delegate(distEntity a)
                    {
                        if (a.ordercode == vchcode && a.ordervchtype == vchtype)
                        {
                            a.details = DistHelper.TransformList(list).Where(c =>
                                c.GetValue<int>("fromvchcode") == a.ordercode &&
                                c.GetValue<int>("fromvchtype") == a.ordervchtype)
                                .ToList();
                        }
                    });
                }
                else
                {
                    int preVchType = 0;
                    int preVchCode = 0;
                    foreach (IHashObject item in list)
                    {
                        int curvchcode = item.GetValue<int>("fromvchcode");
                        int curvchtype = item.GetValue<int>("fromvchtype");

                        // preVchType holds the previous row's code, and preVchCode the previous
                        // type. A new entry starts whenever the pair changes. For example, rows
                        // (15,11), (15,11), (16,11) create two entries. A first row of (0,0)
                        // creates none.
                        if (preVchType != curvchcode || preVchCode != curvchtype)
                        {
                            GridSum.Add(new distEntity()
                                {
                                    ordercode = curvchcode,
                                    ordervchtype = curvchtype,
                                    details = DistHelper.TransformList(list).Where(c =>
                                                                                   c.GetValue<int>("fromvchcode") ==
                                                                                   curvchcode &&
                                                                                   c.GetValue<int>("fromvchtype") ==
                                                                                   curvchtype).ToList()
                                });
                            preVchType = curvchcode;
                            preVchCode = curvchtype;
                        }
                    }

                }
            }
            else
            {
                // When not covering, the matching detail row is looked up by fromdlyorder.
                // The matching row in the stored list is replaced with the edited row.
                GridSum.ForEach(delegate(distEntity a)
                {
                    if (a.ordercode == vchcode && a.ordervchtype == vchtype)
                    {
                        for (int i = 0; i < a.details.Count; i++)
                        {
                            if (orderdlycode == a.details[i].GetValue<int>("fromdlyorder"))
                            { a.details[i] = data; }

                        }
                    }
                });

            }


            // Every path ends by rebuilding the merged view from GridSum.
            Form.ExpenseGrid.Refresh(GetSumGridData());
        }


        private void DeleteDataFormGridSum(IHashObject obj)
        {
            if (obj == null || obj.Count == 0)
            {
                return;
            }
            // fromdlyorder is read here, but removal matches only on the bill keys and the row
            // itself.
            int vchcode = obj.GetValue<int>("fromvchcode");
            int vchtype = obj.GetValue<int>("fromvchtype");
            int orderdlycode = obj.GetValue<int>("fromdlyorder");

            //删除明细
            if (GridSum.Count > 0 && GridSum.FirstOrDefault(a =>
                a.ordercode == vchcode && a.ordervchtype == vchtype) != null)
            {
                // The row is removed from the details of the first matching entry. With no match,
                // GridSum is unchanged and the summary is still refreshed.
                GridSum.FirstOrDefault(a => a.ordercode == vchcode && a.ordervchtype == vchtype).details.Remove(obj);
            }

            Form.ExpenseGrid.Refresh(GetSumGridData());
        }
        private void DeleteUpDataFormGridSum(IHashObject obj)
        {
            if (obj == null || obj.Count == 0)
            {
                return;
            }
            int vchcode = obj.GetValue<int>("fromvchcode");
            int vchtype = obj.GetValue<int>("fromvchtype");

            // Drops the whole entry for the bill. When none matches, FirstOrDefault gives null and
            // List.Remove finds nothing to remove.
            GridSum.Remove(GridSum.FirstOrDefault(a => a.ordercode == vchcode && a.ordervchtype == vchtype));
            Form.ExpenseGrid.Refresh(GetSumGridData());
        }

        /// <summary>
        /// Flattens GridSum in entry order, copying each detail into a new HashObject. Callers may
        /// change the result without touching the stored rows.
        /// </summary>
        private IList GetAllSumData()
        {
            IList result = new List<IHashObject>();
            foreach (var item in GridSum)
            {
                foreach (var detaiItem in item.details)
                {
                    IHashObject temp = new HashObject();
                    detaiItem.CopyTo(temp);
                    result.Add(temp);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the merged view. Each line is first converted to base units, then lines sharing
        /// product, flavour, warehouse, production date, expiry and batch are summed into one row.
        /// </summary>
        public IList GetSumGridData()
        {
            IList list = GetAllSumData();
            IList ress2 = new List<IHashObject>();
            DistHelper.TransformList(list).ForEach(delegate(IHashObject a)
            {
                int unit = a.GetValue<int>("unit", 0);
                string ptypeid = a.GetValue<string>("ptypeid", string.Empty);
                decimal qty = a.GetValue<decimal>("qty", 0);
                decimal diffql = a.GetValue<decimal>("diffqty", 0);
                decimal distqty = ClientBillUtils.GetValueForDecimal(a, "distqty", 0);

                // Zero quantities are left as they are. A non-zero one is replaced by the baseqty
                // that GetBillMixSecQty returns for its product and unit.
                if (qty != 0)
                {
                    a["qty"] = ClientBillUtils.GetBillMixSecQty(ptypeid, unit, qty).GetValue<decimal>("baseqty", 0);
                }

                if (diffql != 0)
                {
                    a["diffqty"] = ClientBillUtils.GetBillMixSecQty(ptypeid, unit, diffql).GetValue<decimal>("baseqty", 0);
                }

                if (distqty != 0)
                {
                    a["distqty"] = ClientBillUtils.GetBillMixSecQty(ptypeid, unit, distqty).GetValue<decimal>("baseqty", 0);
                }

                // After conversion, every row is marked with unit 0 and the product's base unit
                // name.
                a["unit"] = 0;
                a["uname"] = ClientBillUtils.GetUnitBaseInfo("name", ptypeid);
            });

            foreach (IHashObject item in list)
            {
                string ptypeId = item.GetValue<string>("ptypeid", string.Empty);
                string ktypeId = item.GetValue<string>("ktypeid", string.Empty);
                string prodate = item.GetValue<string>("prodate", string.Empty);
                string usefulEndDate = item.GetValue<string>("usefulenddate", string.Empty);
                string blockno = item.GetValue<string>("blockno", string.Empty);
                string kwtypeId = item.GetValue<string>("kwtypeid", string.Empty);
                // Lines without a product id are skipped and never appear in the summary.
                if (ptypeId == string.Empty) continue;
                int curfromvchcode = item.GetValue<int>("fromvchcode");
                int curfromvchtype = item.GetValue<int>("fromvchtype");
                int curfromdlyorder = item.GetValue<int>("fromdlyorder");
                int unit = item.GetValue<int>("unit", 0);
                string uname = item.GetValue<string>("uname", string.Empty);

                // When ress2 already holds a row with this key, this line was already summed into
                // it, so it is skipped.
                if (DistHelper.TransformList(ress2).Any(a => a.GetValue<string>("ptypeid") == ptypeId
                       && a.GetValue<string>("kwtypeid", string.Empty) == kwtypeId
                       && a.GetValue<string>("ktypeid", string.Empty) == ktypeId
                       && a.GetValue<string>("prodate", string.Empty) == prodate
                       && a.GetValue<string>("usefulenddate", string.Empty) == usefulEndDate
                       && a.GetValue<string>("blockno", string.Empty) == blockno))
                {
                    continue;
                }

                // The sums start from this line. Empty distqty and diffqty count as 0.
                decimal sumQty = item.GetValue<decimal>("qty", 0);
                decimal sumDistQty = item.GetValue<string>("distqty", "") == string.Empty ? 0 : item.GetValue<decimal>("distqty", 0);
                decimal sumDiffQty = item.GetValue<string>("diffqty", "") == string.Empty ? 0 : item.GetValue<decimal>("diffqty", 0);
                decimal sumTaxTotal = item.GetValue<decimal>("tax_total", 0);
                foreach (IHashObject sumItem in list)
                {
                    int fromvchcode = sumItem.GetValue<int>("fromvchcode");
                    int fromvchtype = sumItem.GetValue<int>("fromvchtype");
                    int fromdlyorder = sumItem.GetValue<int>("fromdlyorder");
                    string ptypeItemId = sumItem.GetValue<string>("ptypeid", string.Empty);
                    string kwtypeItemId = sumItem.GetValue<string>("kwtypeid", string.Empty);
                    string ktypeItemId = sumItem.GetValue<string>("ktypeid", string.Empty);
                    string prodateItem = sumItem.GetValue<string>("prodate", string.Empty);
                    string usefulEndDateItem = sumItem.GetValue<string>("usefulenddate", string.Empty);
                    string blocknoItem = sumItem.GetValue<string>("blockno", string.Empty);
                    int unitItem = sumItem.GetValue<int>("unit", 0);
                    string unameItem = sumItem.GetValue<string>("uname", string.Empty);

                    if (ptypeId == ptypeItemId
                        && kwtypeId == kwtypeItemId
                        && ktypeId == ktypeItemId
                        && prodateItem == prodate
                        && usefulEndDateItem == usefulEndDate
                        && blocknoItem == blockno)
                    {
                        // Lines with the same source bill and line number as the current line are
                        // not added. For example, lines of qty 5 from bill 15 and qty 3 from bill
                        // 16 under one key give 8. When bill 16's line comes up, it is skipped as
                        // already seen.
                        if (fromvchcode != curfromvchcode || fromvchtype != curfromvchtype || fromdlyorder != curfromdlyorder)
                        {
                            decimal qty = sumItem.GetValue<decimal>("qty", 0);
                            decimal distqty = sumItem.GetValue<string>("distqty", "") == string.Empty ? 0 : sumItem.GetValue<decimal>("distqty", 0);
                            decimal diffqty = sumItem.GetValue<string>("diffqty", "") == string.Empty ? 0 : sumItem.GetValue<decimal>("diffqty", 0);
                            decimal taxTotal = sumItem.GetValue<decimal>("tax_total", 0);
                            sumQty += qty;
                            sumDistQty += distqty;
                            sumDiffQty += diffqty;
                            sumTaxTotal += taxTotal;
                        }
                    }

                }

                // The output is a copy of the first line of the key, with warehouse display fields
                // and the four sums overwritten.
                IHashObject temp = new HashObject();
                item.CopyTo(temp);
                ClientBillUtils.SetKtypeValue(temp, temp.GetValue<string>("ktypeid", string.Empty));
                temp["qty"] = sumQty;
                temp["distqty"] = sumDistQty;
                temp["diffqty"] = sumDiffQty;
                temp["tax_total"] = sumTaxTotal;

                // Dependent row values are recomputed from the summed qty.
                ClientBillUtils.SetRowComput(temp, "qty", sumQty);

                ress2.Add(temp);
            }
            return ress2;
        }

        internal override void DoSelectVch(object sender, EventArgs e)
        {
            // When the summary tab is showing, it switches to the detail tab (passing an empty
            // callback) before selection starts.
            if (Form.DistPage.SelectedTabIndex == 1) //汇总界面切换到明细界面
                Form.DistPage.SetSelectedTabIndex(0, () => { });

            base.DoSelectVch(sender, e);

        }

        public override bool SaveAfterBillCheck(IHashObject data, CarpaServer.Common.Proxy.VchType vchType)
        {
            // The base result is not used. Only the server's returnvalue decides the outcome.
            base.SaveAfterBillCheck(data, vchType);
            int _returnvalue = data.GetValue<int>("returnvalue", 0);
            int _vchcode = data.GetValue<int>("vchcode", 0);

            //返回错误类型，待扩展
            string _areterrflag = data.GetValue<string>("areterrflag", string.Empty);
            //错误来源单据
            int _areterrfromvchtype = data.GetValue<int>("areterrfromvchtype", 0);
            int _areterrfromvchcode = data.GetValue<int>("areterrfromvchcode", 0);
            int _areterrfromdlyorder = data.GetValue<int>("areterrfromdlyorder", 0);

            //错误信息
            string _retmsg = data.GetValue<string>("retmsg", string.Empty);

            // A negative returnvalue means the server rejected the save. billGuid is renewed so
            // the next attempt goes out under a new identifier.
            if (_returnvalue < 0)
            {
                //保存完 重设一个唯一标识符
                this.billGuid = Guid.NewGuid().ToString();


                
                // Err_DistDlyBill selects the Grid row of the failing source bill and prefixes its
                // 1-based position. For example, index 2 gives 上表格第3行. When no row matches, the
                // index is -1 and the text reads 第0行.
                if (_areterrflag == "Err_DistDlyBill")
                {
                    int index = this.FindRowindex_Up(Form.Grid.SaveData(), _areterrfromvchtype, _areterrfromvchcode);
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = index;
                    _retmsg = "上表格第" + (index + 1) + "行" + _retmsg;
                }
                if (_areterrflag == "Err_DistDlyPtype")
                {
                    int index = this.FindRowindex_Up(Form.Grid.SaveData(), _areterrfromvchtype, _areterrfromvchcode);
                    Form.Grid.Focus();
                    Form.Grid.SelectedRowIndex = index;
                    _retmsg = "上表格第" + (index + 1) + "行" + _retmsg;

                    // Err_DistDlyPtype also sets a Grid2 index, found by matching source type,
                    // code and line order through FindRowindex_Down.
                    index = this.FindRowindex_Down(Form.Grid.SaveData(), _areterrfromvchtype, _areterrfromvchcode, _areterrfromdlyorder);
                    Form.Grid2.Focus();
                    Form.Grid2.SelectedRowIndex = index;
                }

                // The message closes asynchronously. IsKeyPressed is reset only when it is
                // dismissed, while false is returned at once.
                GraspMessageBox.Show(_retmsg, delegate
                {
                    Form.IsKeyPressed.Value = false;
                });
                return false;
            }
            return true;
        }

        private int FindRowindex_Up(IList data, int ARetErrFromVchtype, int ARetErrFromVchcode)
        {
            // Returns the __rowIndex of the first row whose vchcode/vchtype match, or -1 when none
            // does. A matching row without __rowIndex gives 0.
            int index = -1;
            foreach (IHashObject item in data)
            {
                int vchcode = item.GetValue<int>("vchcode", 0);
                int vchtype = item.GetValue<int>("vchtype", 0);
                if (ARetErrFromVchcode == vchcode && ARetErrFromVchtype == vchtype)
                {
                    return index = item.GetValue<int>("__rowIndex", 0);
                }
            }
            return index;
        }

        private int FindRowindex_Down(IList data, int ARetErrFromVchtype, int ARetErrFromVchcode, int ARetErrFromDlyOrder)
        {
            // Searches the given rows by ordercode, ordervchtype and orderdlycode and returns the
            // first match's __rowIndex, or -1 when none matches.
            int index = -1;
            foreach (IHashObject item in data)
            {
                int vchcode = item.GetValue<int>("ordercode", 0);
                int vchtype = item.GetValue<int>("ordervchtype", 0);
                int dlyorder = item.GetValue<int>("orderdlycode", 0);
                if (ARetErrFromVchcode == vchcode && ARetErrFromVchtype == vchtype && ARetErrFromDlyOrder == dlyorder)
                {
                    return index = item.GetValue<int>("__rowIndex", 0);
                }
            }
            return index;
        }
        public override void PassAfterToNewRefresh(IHashObject bill)
        {
            base.PassAfterToNewRefresh(bill);
            // After the base refresh for a new bill, GridSum is emptied and the page returns to
            // the detail tab.
            GridSum.Clear();
            if (Form.DistPage.SelectedTabIndex == 1) //汇总界面切换到明细界面
                Form.DistPage.SetSelectedTabIndex(0, () => { });
        }

        internal override void GridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.GridCellBeginEdit(sender, e);
            XWGrid grid = sender as XWGrid;

            var rowData = Form.Grid.SelectedRowData;
            // A Grid cell edit is cancelled when Grid has no selected row. Other grids pass
            // through after the base check.
            if (grid.Name == "Grid")
            {
                if (rowData == null || rowData.Count == 0)
                {
                    e.Cancel = true;
                }
            }
        }

    }
}
