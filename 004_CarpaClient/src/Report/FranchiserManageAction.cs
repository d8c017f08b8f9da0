/*
 * Runs a two-tab screen for accepting franchise delivery bills and delivery return bills. Each tab
 * has an upper grid of bills and a lower grid holding the lines of the selected bill. The
 * pageIndex field holds the selected tab, and the Grid and DownGrid properties use it to pick
 * which grid pair the shared handlers act on. Columns are built in code. Each refresh sends
 * PageParams (mode, audtype, vchcode, filter and query results) to a grid pager, reselects the
 * previous row and reloads the lines for the selected bill's vchcode. Accepting calls CreateDly
 * and then SaveRationCheck, and reversing calls CreateRed; both turn the returned codes into
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.ComponentModel;

using GraspControls;
using GraspControls.Tc;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using Carpa.Net;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using CarpaClientScheme.Report;
using CarpaClient.Vch;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Report
{
    /// <summary>
    /// 加盟店配送验收
    /// </summary>
    public class FranchiserManageAction : ReportBase<FranchiserManageForm, FranchiserManageServiceProxy>
    {
		/// <summary>
		/// The active tab's bill grid: BillGrid when pageIndex is 0 and BillGrid2 for any other
		/// value. The property is re-evaluated on every read, so code that runs after a tab change
		/// works on the new tab's grid.
		/// </summary>
		private XWGrid Grid
        {
            get {
                if (pageIndex == 0)
                    return Form.BillGrid;
                else
                    return Form.BillGrid2;
            }
        }

        /// <summary>
        /// The active tab's goods grid, chosen the same way as Grid. LoadBasciInfoData, the
        /// before-bind handler and CheckLimit all reach the lower grid through this property.
        /// </summary>
        private XWGrid DownGrid
        {
            get
            {
                if (pageIndex == 0)
                    return Form.GoodsGrid;
                else
                    return Form.GoodsGrid2;
            }
        }

        public FranchiserManageAction(FranchiserManageForm form) : base(form) { }
        public FranchiserManageAction() : base() { }

        /// <summary>
        /// Builds the form from the gaml layout resource named here.
        /// </summary>
        protected override FranchiserManageForm CreateForm()
        {
            return GamlReader.LoadForm<FranchiserManageForm>("Report/FranchiserManage.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 能否读取
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // Both branches return 540, so the value is the same on either tab.
            if (pageIndex == 0)
                return 540;
            else
                return 540;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.limit_2;
        }

        /// <summary>
        /// Becomes true at the end of DoLoaded. Until then DoSelect leaves GoodsGrid's visibility
        /// alone.
        /// </summary>
        bool isLoaded = false;
        /// <summary>
        /// Holds the cnt value from CheckAuditBill and is also sent to the server as audtype. Only
        /// the exact value 1 shows the second- to fifth-level auditor columns, so 0 or 2 both hide
        /// them.
        /// </summary>
        int IsAudit = 0;    //显示五级审核
        /// <summary>
        /// The selected tab index from PageControl. Grid, DownGrid and CheckAuditBill all read it,
        /// and PageParams["mode"] is always set to pageIndex + 1.
        /// </summary>
        int pageIndex;
        /// <summary>
        /// Set to 187 on the first tab and 188 on the second. DoRedDashed passes it to the
        /// accounting-voucher check.
        /// </summary>
        int vchtype = 187;

        /// <summary>
        /// Form loading handler. It computes the audit setting, builds all grids and wires the
        /// shared grid events.
        /// </summary>
        internal void DoLoading(object sender, System.EventArgs e)
        {
            // IsAudit must be known before IniPage runs, because the column builders read it to
            // set the auditor column flags.
            IsAudit = CheckAuditBill();
            PageParams["audtype"] = IsAudit;
            IniPage();

            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "查看", "", 0);

            // GoodsGrid2 starts with zero width. DoSelect copies GoodsGrid's width onto it when a
            // tab is selected.
            Form.GoodsGrid2.Width = 0;

            // Both bill grids share these handlers. Selection changes are resolved through Grid,
            // not sender, so they always act on the active tab.
            Form.BillGrid.SelectionChanged += DoBillGridSelectionChanged;
            Form.BillGrid2.SelectionChanged += DoBillGridSelectionChanged;
            Form.BillGrid.RowDoubleClick += DoBillGridRowDoubleClick;
            Form.BillGrid2.RowDoubleClick += DoBillGridRowDoubleClick;

            Form.BillGrid.PopopMenuLoaded += DoPopopMenuLoaded;
            Form.BillGrid2.PopopMenuLoaded += DoPopopMenuLoaded;
            Form.GoodsGrid.PopopMenuLoaded += DoPopopMenuLoaded;
            Form.GoodsGrid2.PopopMenuLoaded += DoPopopMenuLoaded;

            // Both goods grids share one before-bind handler. Inside it the quantity columns and
            // masking go through DownGrid.
            Form.GoodsGrid.BeforeDataBind += DoGoodsGridBeforeDataBind;
            Form.GoodsGrid2.BeforeDataBind += DoGoodsGridBeforeDataBind;

            Form.GoodsGrid.Loaded += DoGoodsGridLoaded;
            Form.GoodsGrid2.Loaded += DoGoodsGrid2Loaded;

            // When BillGrid2 finishes loading, this reloads the active bill grid's current pager
            // page and restores the old row index. It then loads the lines for the selected bill,
            // or passes -1 when nothing is selected.
            Form.BillGrid2.Loaded += (sender1, e1) =>
            {
                int rowindex = Grid.SelectedRowIndex;
                // This local pageIndex is the pager's page number and hides the tab field only
                // inside the lambda. Grid, evaluated inside its own property, still reads the tab
                // field.
                int pageIndex = Grid.Pager.PageIndex;
                Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(Grid, rowindex);
                    IHashObject billRowData = Grid.SelectedRowData;
                    LoadBasciInfoData(billRowData == null ? -1 : billRowData.GetValue<int>("vchcode"));
                });
            };
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public void IniPage()
        {
            // All four grids are built whatever tab is active, so switching tabs later needs no
            // rebuild.
            IniRationGridData();
            IniRationBackGridData();
            IniGoodsGridData();
            IniGoodsGridData2();
            // Always applies the tab 0 button and read-only rules here, whatever pageIndex holds.
            SetControlReadonly(0);
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        public void RefreshData()
        {
            // The audit setting is re-queried first, so audtype and the auditor column visibility
            // match the current tab before the reload.
            IsAudit = CheckAuditBill();
            PageParams["audtype"] = IsAudit;
            SetAuditColumn();

            // The local pageIndex is the pager's current page. The refresh therefore stays on that
            // page instead of jumping to the first one.
            int rowindex = Grid.SelectedRowIndex;
            int pageIndex = Grid.Pager.PageIndex;
            // After the page reloads, the callback selects the old row index again and reloads the
            // lines. It passes -1 as vchcode when no row is selected.
            Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(Grid, rowindex);
                IHashObject billRowData = Grid.SelectedRowData;
                LoadBasciInfoData(billRowData == null ? -1 : billRowData.GetValue<int>("vchcode"));
            });
        }

        /// <summary>
        /// 检测是否使用了五级审核
        /// </summary>
        /// <returns></returns>
        public int CheckAuditBill()
        {
            // Calls GetRationAudit with 185 on the first tab and 186 on any other. It returns the
            // cnt field of the first returned row, and 0 when the list is null or empty.
            System.Collections.IList audit = this.Service.GetRationAudit(pageIndex == 0 ? 185 : 186);

            if (audit != null && audit.Count > 0)
            {
                IHashObject audithash = (IHashObject)audit[0];
                return audithash.GetValue<int>("cnt");
            }
            else return 0;
        }


        /// <summary>
        /// 加载明细数据
        /// </summary>
        /// <param name="vchcode"></param>
        public void LoadBasciInfoData(int vchcode)
        {
            // Stores the bill key in the shared PageParams, with -1 when no bill is selected, so
            // the goods pager query receives it. The key stays in PageParams for later bill grid
            // refreshes too.
            PageParams["vchcode"] = vchcode;

            int rowindex = DownGrid.SelectedRowIndex;
            int pageIndex = DownGrid.Pager.PageIndex;
            // Reloads the goods grid's current page and keeps its previously selected row index
            // where possible.
            DownGrid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(DownGrid, rowindex);
                // Focus goes back to the filter dropdown that started the refresh, or to the bill
                // grid when there is none. Clearing filterEdit afterwards means only the first
                // reload after a filter change returns focus to the dropdown.
                if (filterEdit == null)
                    Grid.Focus();
                else
                    filterEdit.Focus();
                filterEdit = null;
            });
        }

        /// <summary>
        /// 配送单
        /// </summary>
        public void IniRationGridData()
        {
            // Columns are cleared first so a second call rebuilds the grid instead of appending
            // duplicates. Each of the four grids gets its own ConfigID: 1219, 1220, 1221 and 868.
            Form.BillGrid.Columns.Clear();
            Form.BillGrid.ConfigID = 1219;

            Form.BillGrid.Columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));//日期
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));//单号
            Form.BillGrid.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            Form.BillGrid.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            Form.BillGrid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            // The store column's third argument is true only when SysData.MenType is 2. The
            // checker name and date columns below use MenType 1 instead.
            Form.BillGrid.Columns.Add(HHColumn.MdtypeColumn("mdusercode,mdfullname", "要货门店编号,要货门店名称", "mdtypeid", SysData.MenType == 2, true, "*@#$%8", false));

            Form.BillGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            Form.BillGrid.Columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));
            Form.BillGrid.Columns.Add(HHColumn.QtyColumn("退货数量", "backqty", true, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true));
            // The state column shows 0 as not accepted and 1 as accepted. The same values are
            // tested by the double-click handler, the filter strings and the state > 0 checks in
            // DoReceived and DiffAccept.
            DropDownColumn billStateColumn = new DropDownColumn();
            billStateColumn.DataField = "state";
            billStateColumn.Caption = "状态";
            billStateColumn.Items.Add(new ListItem { Text = "未验收", Value = 0 });
            billStateColumn.Items.Add(new ListItem { Text = "已验收", Value = 1 });
            Form.BillGrid.Columns.Add(billStateColumn);
            Form.BillGrid.Columns.Add(HHColumn.IntColumn("menid", "menid", false, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("验收人", "checkname", SysData.MenType == 1?true:false, true));
            Form.BillGrid.Columns.Add(HHColumn.DateColumn("验收日期", "checkdate", SysData.MenType == 1 ? true : false, true));
            // The first-level auditor column is always built with false. Levels two to five follow
            // IsAudit == 1 at build time, and SetAuditColumn updates them on each refresh.
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("一级审核人", "inputname1", false, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("二级审核人", "inputname2", IsAudit == 1, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("三级审核人", "inputname3", IsAudit == 1, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("四级审核人", "inputname4", IsAudit == 1, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("五级审核人", "inputname5", IsAudit == 1, true));

            // Filtering, distributing, grouping, collapsing and the footer are switched off before
            // the grid is put in report mode.
            Form.BillGrid.AllowFilter = false;
            Form.BillGrid.AllowDistributing = false;
            Form.BillGrid.AllowGrouping = false;
            Form.BillGrid.AllowCollapse = false;
            Form.BillGrid.ShowFooter = false;
            ReportCommon.SetReportMode(Form.BillGrid);
        }

        /// <summary>
        /// 配送退货单
        /// </summary>
        public void IniRationBackGridData()
        {
            // Return-bill counterpart of IniRationGridData. It differs in ConfigID, store caption
            // and the quantity columns, and here the checker name and date flags follow MenType 2
            // instead of 1.
            Form.BillGrid2.Columns.Clear();
            Form.BillGrid2.ConfigID = 1220;

            Form.BillGrid2.Columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));//日期
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));//单号
            Form.BillGrid2.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            Form.BillGrid2.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            Form.BillGrid2.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            Form.BillGrid2.Columns.Add(HHColumn.MdtypeColumn("mdusercode,mdfullname", "退货门店编号,退货门店名称", "mdtypeid", SysData.MenType == 2, true, "*@#$%8", false));

            // This grid has backqty, labelled as the returned quantity, plus the accepted
            // quantity. BillGrid instead carries delivered, accepted and returned quantities.
            Form.BillGrid2.Columns.Add(HHColumn.QtyColumn("配送退货数量", "backqty", true, true));
            Form.BillGrid2.Columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true));
            DropDownColumn billStateColumn = new DropDownColumn();
            billStateColumn.DataField = "state";
            billStateColumn.Caption = "状态";
            billStateColumn.Items.Add(new ListItem { Text = "未验收", Value = 0 });
            billStateColumn.Items.Add(new ListItem { Text = "已验收", Value = 1 });
            Form.BillGrid2.Columns.Add(billStateColumn);
            Form.BillGrid2.Columns.Add(HHColumn.IntColumn("menid", "menid", false, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("验收人", "checkname", (SysData.MenType == 2) ? true : false, true));
            Form.BillGrid2.Columns.Add(HHColumn.DateColumn("验收日期", "checkdate", (SysData.MenType == 2) ? true : false, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("一级审核人", "inputname1", false, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("二级审核人", "inputname2", IsAudit == 1, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("三级审核人", "inputname3", IsAudit == 1, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("四级审核人", "inputname4", IsAudit == 1, true));
            Form.BillGrid2.Columns.Add(HHColumn.TextColumn("五级审核人", "inputname5", IsAudit == 1, true));

            Form.BillGrid2.AllowFilter = false;
            Form.BillGrid2.AllowDistributing = false;
            Form.BillGrid2.AllowGrouping = false;
            Form.BillGrid2.AllowCollapse = false;
            Form.BillGrid2.ShowFooter = false;
            ReportCommon.SetReportMode(Form.BillGrid2);
        }

        /// <summary>
        /// Builds the first tab's goods grid. Some columns appear only under certain system
        /// settings, and captions change with SysData.MenType.
        /// </summary>
        public void IniGoodsGridData()
        {
            Form.GoodsGrid.Columns.Clear();
            Form.GoodsGrid.ConfigID = 1221;

            Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The kwtype column is added only when SysData.TraDevVersion is 4.
            if (SysData.TraDevVersion == 4)
            {
                Form.GoodsGrid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            // With MenType 2 the warehouse caption reads as the delivering warehouse, otherwise as
            // the receiving warehouse. Both bind ktypeid, which CanAllReceive reads from the first
            // detail row.
            if (SysData.MenType == 2)
            {
                Form.GoodsGrid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "配送仓库编号,配送仓库全名", "ktypeid", true, true, "*@#$%8", false));
            }
            else
            {
                Form.GoodsGrid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "收货仓库编号,收货仓库全名", "ktypeid", true, true, "*@#$%8", false));
            }
            // Location columns exist only when UseStockLocation is on. The same flag decides in
            // DoReceived whether CanAllReceive is consulted.
            if (CarpaClient.SysCon.UseStockLocation)
            {
                if (SysData.MenType == 2)
                {
                    Form.GoodsGrid.Columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "配送货位编号,配送货位全名", "sltypeid", true, true, false, false, false));
                }
                else
                {
                    Form.GoodsGrid.Columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "收货货位编号,收货货位全名", "sltypeid", true, true, false, false, false));
                }
            }
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("商品单位ID", "unit", false, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("基本数量", "unitbaseqty", true, true));
            // Sorting is disabled on unitqty1 and unitqty2. DoGoodsGridBeforeDataBind passes these
            // fields, together with qty, to NewAddUnitQtyColumn before every bind.
            Column unitQty1Column = HHColumn.TextColumn("辅助数量1", "unitqty1", true, true);
            unitQty1Column.AllowSort = false;
            Form.GoodsGrid.Columns.Add(unitQty1Column);
            Column unitQty2Column = HHColumn.TextColumn("辅助数量2", "unitqty2", true, true);
            unitQty2Column.AllowSort = false;
            Form.GoodsGrid.Columns.Add(unitQty2Column);

            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            // The sideqty column flag is true only when SysData.TraDevVersion is 1.
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1?true:false, true));
            // CheckLimit may mask rationprice, rationtotal, discountprice and discounttotal.
            Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("配送单价", "rationprice", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("配送金额", "rationtotal", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));
            // The qty column is built with false, yet qty is the source field for the four unit
            // quantity columns in the before-bind handler.
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
            Form.GoodsGrid.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("备注", "comment", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("商品状态", "pstutas", true, true));

            // Called with false when the grid is built. DoGoodsGridLoaded later calls
            // ReportVisbleDsfData with true on the same grid.
            ReportCommon.ReportIniGridDsfData(Form.GoodsGrid, false);
            Form.GoodsGrid.AllowDistributing = false;
            Form.GoodsGrid.AllowGrouping = false;
            Form.GoodsGrid.AllowCollapse = false;
            ReportCommon.SetReportMode(Form.GoodsGrid);
        }

        /// <summary>
        /// Builds the return tab's goods grid with the same columns as IniGoodsGridData except
        /// ConfigID 868 and the captions. With MenType 2 the warehouse and location captions read
        /// as receiving, otherwise as return.
        /// </summary>
        public void IniGoodsGridData2()
        {
            Form.GoodsGrid2.Columns.Clear();
            Form.GoodsGrid2.ConfigID = 868;

            Form.GoodsGrid2.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            if (SysData.TraDevVersion == 4)
            {
                Form.GoodsGrid2.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            if (SysData.MenType == 2)
            {
                Form.GoodsGrid2.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "收货仓库编号,收货仓库全名", "ktypeid", true, true, "*@#$%8", false));
            }
            else
            {
                Form.GoodsGrid2.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "退货仓库编号,退货仓库全名", "ktypeid", true, true, "*@#$%8", false));
            }
            if (CarpaClient.SysCon.UseStockLocation)
            {
                if (SysData.MenType == 2)
                {
                    Form.GoodsGrid2.Columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "收货货位编号,收货货位全名", "sltypeid", true, true, false, false, false));
                }
                else
                {
                    Form.GoodsGrid2.Columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "退货货位编号,退货货位全名", "sltypeid", true, true, false, false, false));
                }
            }
            Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("商品单位ID", "unit", false, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("基本数量", "unitbaseqty", true, true));
            Column unitQty1Column = HHColumn.TextColumn("辅助数量1", "unitqty1", true, true);
            unitQty1Column.AllowSort = false;
            Form.GoodsGrid2.Columns.Add(unitQty1Column);
            Column unitQty2Column = HHColumn.TextColumn("辅助数量2", "unitqty2", true, true);
            unitQty2Column.AllowSort = false;
            Form.GoodsGrid2.Columns.Add(unitQty2Column);

            Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("配送退货数量", "rationqty", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.PriceColumn("配送退货单价", "rationprice", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TotalColumn("配送退货金额", "rationtotal", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("退货验收数量", "acceptqty", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("备注", "comment", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            Form.GoodsGrid2.Columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
            Form.GoodsGrid2.Columns.Add(HHColumn.TextColumn("商品状态", "pstutas", true, true));

            ReportCommon.ReportIniGridDsfData(Form.GoodsGrid2, false);
            Form.GoodsGrid2.AllowDistributing = false;
            Form.GoodsGrid2.AllowGrouping = false;
            Form.GoodsGrid2.AllowCollapse = false;
            ReportCommon.SetReportMode(Form.GoodsGrid2);
        }

        /// <summary>
        /// 显示五级审核
        /// </summary>
        public void SetAuditColumn()
        {
            // Only the active bill grid is updated; the other bill grid keeps the flags it had
            // when last built or updated. Each lookup is null-checked, so a missing column is
            // skipped. Both IsVisible and DesignVisible follow IsAudit == 1.
            Column inputColumn2 = Grid.FindColumn("inputname2");
            if (inputColumn2 != null)
            {
                inputColumn2.IsVisible = IsAudit == 1;
                inputColumn2.DesignVisible = IsAudit == 1;
            }
            Column inputColumn3 = Grid.FindColumn("inputname3");
            if (inputColumn3 != null)
            {
                inputColumn3.IsVisible = IsAudit == 1;
                inputColumn3.DesignVisible = IsAudit == 1;
            }
            Column inputColumn4 = Grid.FindColumn("inputname4");
            if (inputColumn4 != null)
            {
                inputColumn4.IsVisible = IsAudit == 1;
                inputColumn4.DesignVisible = IsAudit == 1;
            }
            Column inputColumn5 = Grid.FindColumn("inputname5");
            if (inputColumn5 != null)
            {
                inputColumn5.IsVisible = IsAudit == 1;
                inputColumn5.DesignVisible = IsAudit == 1;
            }
        }

		/// <summary>
		/// Unit names are resolved on the grid that raised the event. The quantity columns and
		/// masking go through DownGrid, the goods grid of the active tab.
		/// </summary>
		public void DoGoodsGridBeforeDataBind(object sender, System.EventArgs e)
        {
            ReportCommon.GetGRIDUnitBarCode(sender, "unit", "name", "uname");
            // Each call pairs one display field with qty and a different selector: -1 for unitqty,
            // 1 and 2 for the numbered columns, and 0 for unitbaseqty.
            ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitqty", "qty", -1, 0);
            ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitqty1", "qty", 1, 0);
            ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitqty2", "qty", 2, 0);
            ReportCommon.NewAddUnitQtyColumn(DownGrid, "unitbaseqty", "qty", 0, 0);

            // Runs on every bind, after the quantity columns are filled.
            CheckLimit();
        }

        /// <summary>
        /// 无权限查看均价金额
        /// </summary>
        private void CheckLimit()
        {
            // Masking happens only when the check on limit 403 at limit_1 fails and MenType is not
            // 2. For example, MenType 1 without that permission masks all four price and total
            // fields, while MenType 2 never masks them.
            if (CarpaClient.Common.LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.limit_1))
            {
                return;
            }

            if (SysData.MenType == 2)
                return;

            ReportCommon.ReplaceToMack(DownGrid, new string[] { "rationprice", "rationtotal", "discountprice", "discounttotal" });
        }

        void DoBillGridRowDoubleClick(object sender, System.EventArgs e)
        {
            // Reads the selected row of the grid that raised the event. State 1 opens the bill for
            // viewing; any other state, including 0, asks for edit, which DisBillState may still
            // turn into view.
            if (((sender as GraspGrid).SelectedRowData).GetValue<int>("state") == 1)
            {
                DisBillState(BillOpenState.View);
            }
            else
            {
                DisBillState(BillOpenState.Edit);
            }
        }

        void DoBillGridSelectionChanged(object sender, System.EventArgs e)
        {

            // Uses Grid rather than sender, and passes -1 when the selection is cleared so the
            // goods grid is queried with no bill.
            IHashObject billRowData = Grid.SelectedRowData;
            LoadBasciInfoData(billRowData == null ? -1 : billRowData.GetValue<int>("vchcode"));
        }

        /// <summary>
        /// Returns 0 when no bill row is selected, so a check such as state &gt; 0 treats "no row"
        /// the same as "not accepted". Otherwise it returns the named field of the selected row as
        /// an int.
        /// </summary>
        public int GetFieldValue(string fileName)
        {
            IHashObject billRowData = Grid.SelectedRowData;
            if (billRowData == null)
                return 0;
            return billRowData.GetValue<int>(fileName);
        }

        internal void DoBillGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            DoRowRendering(sender, e);
        }

        /// <summary>
        /// Loaded handler. It subscribes to tab selection, reads the current tab and sets mode to
        /// pageIndex + 1, so tab index 1 sends mode 2. The titles and print settings here are
        /// always the first tab's, whatever tab is selected.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            Form.TabNavigation = KeyboardNavigationMode.Cycle;
            Form.PageControl.Selected += DoSelect;
            pageIndex = Form.PageControl.SelectedTabIndex;
            PageParams["mode"] = (pageIndex + 1);

            vchtype = 187;
            Form.Title = "加盟店配送验收";
            Form.PageTitle.Text = "加盟店配送验收";
            Form.PrintReport.ReportName = "加盟店配送验收";
            Form.PrintReport.Grid = "BillGrid";

            // The audit setting is read for the tab just stored in pageIndex.
            IsAudit = CheckAuditBill();
            PageParams["audtype"] = IsAudit;

            isLoaded = true;
        }

        /// <summary>
        /// Switches on the GoodsGrid columns that ReportIniGridDsfData set up when the grid was
        /// built.
        /// </summary>
        void DoGoodsGridLoaded(object sender, EventArgs e)
        {
            ReportCommon.ReportVisbleDsfData(Form.GoodsGrid, true);
        }

        void DoGoodsGrid2Loaded(object sender, EventArgs e)
        {
            ReportCommon.ReportVisbleDsfData(Form.GoodsGrid2, true);
        }
        /// <summary>
        /// Counts PageControl Selected events. DoSelect skips the bill grid reload on the first
        /// one.
        /// </summary>
        int tabChangeTime = 0;

        /// <summary>
        /// Tab change handler. It updates pageIndex, mode, vchtype, the titles, which grid prints
        /// and which goods grid shows, then applies the button rules and re-reads the audit
        /// setting.
        /// </summary>
        void DoSelect(object sender, System.EventArgs e)
        {
            tabChangeTime++;

            pageIndex = Form.PageControl.SelectedTabIndex;
            PageParams["mode"] = (pageIndex + 1);

            if (pageIndex == 0)
            {
                vchtype = 187;
                Form.Title = "加盟店配送验收";
                Form.PageTitle.Text = "加盟店配送验收";
                Form.PrintReport.ReportName = "加盟店配送验收";
                Form.PrintReport.Grid = "BillGrid";
                // GoodsGrid's visibility is toggled only after DoLoaded has set isLoaded.
                // GoodsGrid2 is made visible on tab 1 regardless.
                if (isLoaded == true)
                {
                    Form.GoodsGrid.IsVisible = true;
                    Form.GoodsGrid2.IsVisible = false;
                }
                Form.bDiffAccept.IsVisible = true;
            }
            else
            {
                vchtype = 188;
                Form.Title = "加盟店配送退货验收";
                Form.PageTitle.Text = "加盟店配送退货验收";
                Form.PrintReport.ReportName = "加盟店配送退货验收";
                Form.PrintReport.Grid = "BillGrid2";
                if (isLoaded == true)
                {
                    Form.GoodsGrid.IsVisible = false;
                }
                Form.GoodsGrid2.IsVisible = true;
                Form.bDiffAccept.IsVisible = false;
            }

            // SetControlReadonly reassigns every button's visibility, including bDiffAccept, so
            // its rules decide the final state. On tab 0 with MenType 2, for example, bDiffAccept
            // ends hidden.
            SetControlReadonly(pageIndex);
            // Gives GoodsGrid2 the width of GoodsGrid after DoLoading set it to zero.
            Form.GoodsGrid2.Width = Form.GoodsGrid.Width;
            IsAudit = CheckAuditBill();
            PageParams["audtype"] = IsAudit; 

            //选择物流中心验收门店
            if (tabChangeTime != 1)
            {
                // From the second Selected event on, this reloads the current page of the new
                // tab's bill grid, reselects the old row index and reloads the lines.
                // gridPageIndex is the pager page, kept apart from the tab field.
                int rowindex = Grid.SelectedRowIndex;
                int gridPageIndex = Grid.Pager.PageIndex;
                Grid.Pager.RefreshPage(PageParams, gridPageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(Grid, rowindex);
                    IHashObject billRowData = Grid.SelectedRowData;
                    LoadBasciInfoData(billRowData == null ? -1 : billRowData.GetValue<int>("vchcode"));
                });
            }

            if (tabChangeTime == 1 && pageIndex == 1)
            {
                int rowcount = Grid.RowCount;
            }
        }

        private void ReceivedEdit(int pageIndex)
        {

        }

        /// <summary>
        /// Opens a fresh query dialog each time. Its labels and selectors depend on the tab and on
        /// MenType, and confirming it merges the chosen criteria into PageParams.
        /// </summary>
        internal void DoQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction pageAction = new InputSpecialPageAction();
            pageAction.Form.Ktype.Label = "收货仓库";
            pageAction.Form.Mdtype.Label = "要货门店";
            pageAction.Form.Etype.Label = "经 手 人";

            // The product selector gains the store unit. For MenType 1 it is also given mentype
            // "2".
            pageAction.Form.Ptype.Mode = GraspSelectorManager.FindSelector(pageAction.Form.Ptype.TypeName, pageAction.Form.Ptype.ModeName);
            pageAction.Form.Ptype.Mode.Units.Add(SelectorUnit.PType_Store);
            if (CarpaClient.SysData.MenType == 1)
            {
                pageAction.Form.Ptype.Mode.Param["mentype"] = "2";
            }
            pageAction.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(pageAction.Form.Mdtype.TypeName, pageAction.Form.Mdtype.ModeName);
            // The store selector always gets mentype "1,2".
            pageAction.Form.Mdtype.Mode.Param["mentype"] = "1,2";

            // A multi-row input mode with product, employee and warehouse units is passed as mode,
            // together with type 11.
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.MultRow;
            mode.Units.Add(InputUnit.PType);
            mode.Units.Add(InputUnit.EType);
            mode.Units.Add(InputUnit.KType);
            pageAction.PageParams["mode"] = mode;
            pageAction.PageParams["type"] = 11;
            // After the dialog loads, the store and warehouse labels are set again from pageIndex
            // as it is at that moment and from MenType. These assignments replace the labels set
            // before the dialog was opened.
            pageAction.Form.Loaded += (sender1, e1) =>
            {
                if (pageIndex == 0)
                {
                    pageAction.Form.FindControl<GraspXWSelectorEdit>("Mdtype").Label = "要货门店";
                    pageAction.Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = CarpaClient.SysData.MenType == 2 ? "配送仓库" : "收货仓库";
                }
                else
                {
                    pageAction.Form.FindControl<GraspXWSelectorEdit>("Mdtype").Label = "退货门店";
                    pageAction.Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = CarpaClient.SysData.MenType == 2 ? "收货仓库" : "退货仓库";
                }
            };

            // Keys in the dialog's result are copied into PageParams, replacing any with the same
            // name, and they stay there for later refreshes. RefreshData then reloads the bill
            // grid.
            pageAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject resultSet = pageAction.result;
                resultSet.CopyTo(PageParams);
                RefreshData();
            };
            pageAction.ExecuteModal();
        }

        /// <summary>
        /// Accepts the selected bill. Several checks run before any server call, and then the
        /// server creates the acceptance and records who accepted it.
        /// </summary>
        internal void DoReceived(object sender, EventArgs e)
        {
            try
            {
                if (!CarpaClient.AppUtilsClient.CheckGridRow(Grid, -1))
                {
                    return;
                }
                CarpaClient.AppUtilsClient.CheckActiveThrowMessage();
                int vchcode = GetFieldValue("vchcode");

                IHashObject rowData = this.Grid.SelectedRowData;
                // Before any other rule, the server is asked whether the bill still exists. If it
                // does not, the bill number is shown and nothing more happens.
                if (!this.Service.IsHasTheVchcode(vchcode))
                {
                    GraspMessageBox.Show(string.Format("单据{0}不存在，可能已被删除或过账，不能验收！", rowData.GetValue<string>("number")));
                    return;
                }

                // vchType is the row's own bill type. It drives both the permission check and the
                // bill date rule below.
                string rowfontcolor = rowData.GetValue<string>("rowfontcolor");
                int vchType = rowData.GetValue<int>("vchtype");

                // State greater than 0 means already accepted. rowfontcolor "T" marks a reversed
                // bill, the same value DoRowRendering draws in red.
                UIUtils.CheckError(GetFieldValue("state") > 0, "对不起，这张单据已经验收！");
                UIUtils.CheckError(rowfontcolor == "T", "单据已经红冲，不能再验收！");
                // The private Limit returns true only for "admin" or "user". Any other answer
                // stops acceptance here.
                if (!Limit(vchType, OperatorLimit.limit_3, 1))
                {
                    return;
                }

                //无补单权限时，单据日期不能早于最近录单日期
                if (vchType == 187)
                {
                    // Applies only to type 187 bills, and only when permission 406 at limit_1 is
                    // missing. A bill dated before the latest bill date returned by the server is
                    // rejected. If either date is empty the rule is skipped, and a date
                    // Convert.ToDateTime cannot parse throws into the catch below.
                    if (!CarpaClient.Common.LimitUtils.Limit(406, OperatorLimit.limit_1))
                    {
                        string billDate = rowData.GetValue<string>("date", string.Empty);
                        string mdBillDate = this.Service.GetBillLastDate(true);
                        if (!string.IsNullOrEmpty(mdBillDate) && !string.IsNullOrEmpty(billDate))
                        {
                            if (Convert.ToDateTime(billDate) < Convert.ToDateTime(mdBillDate))
                            {
                                UIUtils.CheckError(true,"您没有补单权限，请修改录单日期！");
                            }
                        }
                    }
                }

                //判断货位是否可以全部验收
                if (CarpaClient.SysCon.UseStockLocation && !CanAllReceive())
                {
                    // Taken when locations are in use and CanAllReceive reports a location-managed
                    // warehouse. The dialog is given this action's PageParams and the current tab
                    // index.
                    JMDAllAcceptAction pageAction = new JMDAllAcceptAction();
                    pageAction.PageParams = this.PageParams;
                    pageAction.pageIndex = this.pageIndex;

                    pageAction.ExecuteModal();
                    // In this branch the acceptance runs from the dialog's Ok event, not directly.
                    pageAction.Form.Ok += delegate
                    {
                        decimal subQty;
                        if (pageIndex == 0)
                            subQty = GetFieldValue("rationqty");
                        else
                            subQty = GetFieldValue("backqty");


                        // Both vchcode and oldvchcode carry the selected bill's key.
                        IHashObject resultSet = new HashObject();
                        resultSet["vchcode"] = vchcode;
                        resultSet["oldvchcode"] = vchcode;
                        // An erroNum of zero or more saves the acceptance with the vchcode and
                        // current user ID. Then a success message appears, and confirming it
                        // refreshes the grids.
                        Service.CreateDly(resultSet, delegate(IHashObject result)
                        {
                            int erroNum = result.GetValue<int>("erroNum");
                            if (erroNum >= 0)
                            {
                                IHashObject checkResult = new HashObject();
                                checkResult["vchcode"] = vchcode;
                                checkResult["operatorid"] = CarpaClient.UserInfo.UserID;
                                Service.SaveRationCheck(checkResult, () => { CarpaClient.GraspMessageBox.Show("验收成功,按确认继续!", () => RefreshData()); });
                            }
                            else
                            {
                                // On a negative code, accept data for the bill is first deleted
                                // through the dialog's service. Code -302 also triggers
                                // DelRepeartSnCode for the bill.
                                pageAction.Service.DeleteAcceptData(vchcode);
                                if (erroNum == -302)
                                {
                                    ShowErrorServiceProxy showErrorSrevice = new ShowErrorServiceProxy();
                                    showErrorSrevice.DelRepeartSnCode(vchcode);
                                }
                            }

                            // Each known code maps to its own message, and product or location
                            // names are looked up in the base-info cache by the returned ptypeid
                            // or sltypeid. The checks run in this order, and the last one fires
                            // for any non-zero code.
                            UIUtils.CheckError(erroNum == -151, "单据已经红冲，不能再验收！");
                            UIUtils.CheckError(erroNum == -152, "对不起，这张单据已经验收！");
                            UIUtils.CheckError(erroNum == -301, AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号数量与数量不等，不能验收！");
                            UIUtils.CheckError(erroNum == -302, AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号在库存中已存在，不能验收！");
                            UIUtils.CheckError(erroNum == -5, "未找到商品【{0}】成本单价或入库成本为0，请设置物价管理最近折后进价！", AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty));

                            UIUtils.CheckError(erroNum == -11, "期初建账没有完成，请到期初建账..开账中进行“开账”处理，再验收！");
                            UIUtils.CheckError(erroNum == -12, "单据日期在本月开始日期之前，不能验收！");
                            UIUtils.CheckError(erroNum == -13, "单据日期不在本年内，不能验收！");
                            UIUtils.CheckError(erroNum == -504, "单据已被验收，不能再次验收！");
                            UIUtils.CheckError(erroNum == -507, string.Format("货位【{0}】已经删除，不能再验收！", AppUtilsClient.GetbaseInfoCach("sltype", result.GetValue<string>("sltypeid", "")).GetValue<string>("slfullname", string.Empty)));
                            UIUtils.CheckError(erroNum != 0, "验收失败！");
                        });
                    };
                }
                else
                {
                    // Same acceptance call as the dialog branch, but a failure here does not
                    // delete accept data. Only the -302 cleanup runs.
                    decimal subQty;
                    if (pageIndex == 0)
                        subQty = GetFieldValue("rationqty");
                    else
                        subQty = GetFieldValue("backqty");

                    IHashObject resultSet = new HashObject();
                    resultSet["vchcode"] = vchcode;
                    resultSet["oldvchcode"] = vchcode;
                    Service.CreateDly(resultSet, delegate(IHashObject result)
                    {
                        int erroNum = result.GetValue<int>("erroNum");
                        if (erroNum >= 0)
                        {
                            IHashObject checkResult = new HashObject();
                            checkResult["vchcode"] = vchcode;
                            checkResult["operatorid"] = CarpaClient.UserInfo.UserID;
                            Service.SaveRationCheck(checkResult, () => { CarpaClient.GraspMessageBox.Show("验收成功,按确认继续!", () => RefreshData()); });
                        }
                        if (erroNum == -302)
                        {
                            ShowErrorServiceProxy showErrorSrevice = new ShowErrorServiceProxy();
                            showErrorSrevice.DelRepeartSnCode(vchcode);
                        }

                        UIUtils.CheckError(erroNum == -151, "单据已经红冲，不能再验收！");
                        UIUtils.CheckError(erroNum == -152, "对不起，这张单据已经验收！");
                        UIUtils.CheckError(erroNum == -301, AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号数量与数量不等，不能验收！");
                        UIUtils.CheckError(erroNum == -302, AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty) + "商品序列号在库存中已存在，不能验收！");
                        UIUtils.CheckError(erroNum == -5, "未找到商品【{0}】成本单价或入库成本为0，请设置物价管理最近折后进价！", AppUtilsClient.GetbaseInfoCach("ptype", result.GetValue<string>("ptypeid", "")).GetValue<string>("pfullname", string.Empty));

                        UIUtils.CheckError(erroNum == -11, "期初建账没有完成，请到期初建账..开账中进行“开账”处理，再验收！");
                        UIUtils.CheckError(erroNum == -12, "单据日期在本月开始日期之前，不能验收！");
                        UIUtils.CheckError(erroNum == -13, "单据日期不在本年内，不能验收！");
                        UIUtils.CheckError(erroNum == -504, "单据已被验收，不能再次验收！");
                        UIUtils.CheckError(erroNum == -507, string.Format("货位【{0}】已经删除，不能再验收！", AppUtilsClient.GetbaseInfoCach("sltype", result.GetValue<string>("sltypeid", "")).GetValue<string>("slfullname", string.Empty)));
                        UIUtils.CheckError(erroNum != 0, "验收失败！");
                    });
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from the synchronous checks are shown as alerts; one with an empty
                // message is swallowed silently.
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    UIUtils.CheckAlert(true, ex.Message);
                }
            }
        }


        /// <summary>
        /// Opens the selected bill for editing after the same already-accepted and reversed checks.
        /// It skips CheckGridRow and simply returns when there is no row or the row is empty.
        /// </summary>
        internal void DiffAccept(object sender, System.EventArgs e)
        {
            CarpaClient.AppUtilsClient.CheckActiveThrowMessage();

            IHashObject rowData = this.Grid.SelectedRowData;
            if (rowData == null || rowData.Count <= 0)
                return;

            string rowfontcolor = rowData.GetValue<string>("rowfontcolor");
            UIUtils.CheckError(GetFieldValue("state") > 0, "对不起，这张单据已经验收！");
            UIUtils.CheckError(rowfontcolor == "T", "单据已经红冲，不能再验收！");
            UIUtils.CheckError(GetFieldValue("state") > 0, "对不起，这张单据已经验收！");

            DisBillState(BillOpenState.Edit);
        }

        /// <summary>
        /// Returns false only when the first line of the selected bill uses a warehouse whose
        /// cached usesl value is "1". Any empty grid or an empty ktypeid returns true.
        /// </summary>
        public bool CanAllReceive()
        {

            string ktypeid = "";
            // The bill grid's data is tested only for emptiness, and only the first row of the
            // goods grid is examined. For example, if line one's warehouse has usesl "1", the
            // result is false whatever the later lines hold.
            System.Collections.IList gridSaveData = this.Grid.SaveData();
            if (gridSaveData == null || gridSaveData.Count == 0)
                return true;
            System.Collections.IList gridSaveData2 = this.DownGrid.SaveData();
            if (gridSaveData2 == null || gridSaveData2.Count == 0)
                return true;
            IHashObject gridRowData = (IHashObject)gridSaveData2[0];
            ktypeid = gridRowData.GetValue<string>("ktypeid", "");
            if (ktypeid != "")
            {
                if (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "usesl").ToString() == "1")
                {
                    return false;
                }
            }
            else
                return true;
            return true;
        }

        /// <summary>
        /// 红冲
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRedDashed(object sender, System.EventArgs e)
        {
            // Reverses the selected bill after checks on origin, permission and prior reversal.
            // The reason is collected in a dialog, and the server call runs from that dialog's Ok
            // event.
            try
            {
                if (!CarpaClient.AppUtilsClient.CheckGridRow(Grid, -1))
                {
                    return;
                }
                CarpaClient.AppUtilsClient.CheckActiveThrowMessage();

                IHashObject rowData = Grid.SelectedRowData;

                if (rowData == null)
                {
                    return;
                }
                // Rows with a non-zero menid are treated as uploaded and cannot be reversed. The
                // next check needs permission 404 when the current user is the row's inputno or
                // postno, and permission 437 otherwise.
                UIUtils.CheckError(rowData.GetValue<int>("menid") != 0, "该单据是上传单据，不能红冲！");

                //属于本人操作的单据，检查单据红冲权限和单据录入或审核权限，同时满足才可进行红冲
                UIUtils.CheckError((rowData.GetValue<string>("inputno") == CarpaClient.UserInfo.UserID || rowData.GetValue<string>("postno") == CarpaClient.UserInfo.UserID) ? !CarpaClient.Common.LimitUtils.Limit(404, OperatorLimit.limit_1, 1) : !CarpaClient.Common.LimitUtils.Limit(437, OperatorLimit.limit_1, 1));

                //当单据是黑色的时候，红冲菜单是红色的时候说明已经红冲
                UIUtils.CheckError(Grid.SelectedRowData.GetValue<string>("rowfontcolor") == "T", "对不起，这张单据已经是红冲单据，不能再反冲！");

                //弹出红冲原因的录入页面
                RedReasonInputAction redReasonInputAction = new RedReasonInputAction();
                // The reason, the vchcode and the voucher check are all read in the Ok handler, so
                // they reflect the selection at the moment Ok fires.
                redReasonInputAction.ExecuteModal();
                redReasonInputAction.Form.Ok += (sender1, e1) =>
                {
                    string redReason = redReasonInputAction.Form.RedReason.Text;
                    int vchcode = GetFieldValue("vchcode");
                    // Uses the vchtype field (187 or 188 by tab), not the row's own type. A bill
                    // that already has an accounting voucher is refused.
                    if (CarpaClient.Vch.ClientBillUtils.IsVchcodeFVchcode(vchcode, vchtype))
                    {
                        GraspMessageBox.Show("该单据已生成会计凭证，不能红冲！");
                        return;
                    }

                    // The log entry names the delivery bill or the delivery return bill according
                    // to the tab.
                    CarpaClient.Common.BusinessComm.WriteLog(pageIndex == 0?"加盟店配送单":"加盟店配送退货单", "红冲", "", 0);

                    QryDataOrderQueryServiceProxy qryDataOrderService = new QryDataOrderQueryServiceProxy();
                    // result 0 is success. When the server returns a product id in @szptypeido,
                    // that product's full name is put before the stock and serial-number messages;
                    // otherwise the prefix is empty.
                    qryDataOrderService.CreateRed(vchcode, redReason, delegate(IHashObject redResult)
                    {
                        int result = redResult.GetValue<int>("result");
                        string ptypeid = redResult.GetValue<string>("@szptypeido");
                        string message = "";
                        if (!string.IsNullOrEmpty(ptypeid))
                        {
                            message = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname").ToString();
                        }

                        UIUtils.CheckError(result == -2, "该单据不存在，可能已被删除!");
                        UIUtils.CheckError(result == -9 || result == 109, "数据库操作错误!");
                        UIUtils.CheckError(result == -1, message + "库存数量不够，不能进行红字反冲！");
                        UIUtils.CheckError(result == -14 || result == 114, "对不起，这张单据的日期小于本月的起始日期，不能反冲！");
                        UIUtils.CheckError(result == -16 || result == 116, "对不起，这张单据已经是红冲单据，不能再反冲！");
                        UIUtils.CheckError(result == -100 || result == 101, "对不起,这张单据不能反冲!");
                        UIUtils.CheckError(result == -199, "对不起,数量全部结算而金额未全部结算，不能红冲。请先进行调价处理");
                        UIUtils.CheckError(result == -5, "红冲失败,系统不允许0成本出入库!");
                        UIUtils.CheckError(result == -54, "红冲失败,系统不允许0成本出库!");
                        UIUtils.CheckError(result == -201, "此单据是通过会员充值产生的，不能红冲！");
                        UIUtils.CheckError(result == -202, "此单据是通过零售结存产生的，且使用了\"会员储值\"科目结算，不能红冲！");
                        UIUtils.CheckError(result == -203, "此单据是通过电商系统生成的，不能红冲！");
                        UIUtils.CheckError(result == -151, "对不起,数量全部完工而金额未全部完工，不能红冲！");
                        UIUtils.CheckError(result == -46, "红冲失败,储值余额不足！");
                        UIUtils.CheckError(result == -49, "红冲失败,该卡已经停用或挂失，并且使用了\"会员储值\"科目结算，不能红冲！");
                        UIUtils.CheckError(result == -110, message + "商品已经分类或删除，不能进行红字反冲！");
                        UIUtils.CheckError(result == -111, "单据已经开票，请先删除发票后再进行红字反冲！");
                        UIUtils.CheckError(result == -301, message + "商品严格序列号管理。序列号数量与数量不等，不能进行红字反冲！");
                        UIUtils.CheckError(result == -302, message + "商品的序列号已经存在，不能进行红字反冲！");
                        UIUtils.CheckError(result == -303, message + "商品的序列号不存在，不能进行红字反冲！");
                        UIUtils.CheckError(result == -304, "单据已验收，不能进行红字反冲！");
                        UIUtils.CheckError(result == -305, "单据已传送，不能进行红字反冲！");
                        // Catches any non-zero result not matched above. The success message
                        // follows, and confirming it refreshes the data.
                        UIUtils.CheckError(result != 0, "单据红字反冲失败！");
                        CarpaClient.GraspMessageBox.Show("红字反冲完毕,按确认继续!", () => RefreshData());
                    });
                };
            }
            catch (System.Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                {
                    UIUtils.CheckAlert(true, ex.Message);
                }
            }
        }

        internal void DoBillView(object sender, System.EventArgs e)
        {
            DisBillState(BillOpenState.View);
        }

        /// <summary>
        /// Opens the selected bill through ShowBillHelper after checking that a row is selected.
        /// </summary>
        public void DisBillState(BillOpenState state)
        {
            if (!CarpaClient.AppUtilsClient.CheckGridRow(Grid, -1))
            {
                return;
            }

            IHashObject rowData = Grid.SelectedRowData;
            VchType lastVchType = rowData.GetValue<VchType>("vchtype");

            // Any row whose own type is not 187 is forced to view. A type 188 return bill
            // therefore always opens read-only, even with state 0.
            if (lastVchType != (VchType)187)
                state = BillOpenState.View;

            CarpaClient.BillRunner.ShowBillHelper.ShowBill(rowData, state, Form.Action);

        }

        /// <summary>
        /// Set by DoFilterChange and consumed, then cleared, by LoadBasciInfoData to return focus
        /// to the dropdown.
        /// </summary>
        DropDownEdit filterEdit = null;

        internal void DoFilterChange(object sender, System.EventArgs e)
        {
            // Condition is always empty here, so index 0 gives "", index 1 gives "state = 1" and
            // index 2 gives "state = 0". Any other index leaves "". The result is stored under
            // filter.
            string FilterStr = "";

            string Condition = "";
            switch (Form.Filter.SelectedIndex)
            {
                case 0:
                    FilterStr = Condition ?? "";
                    break;
                case 1:
                    FilterStr = string.IsNullOrEmpty(Condition) ? "state = 1" : "state = 1 and " + Condition;
                    break;
                case 2:
                    FilterStr = string.IsNullOrEmpty(Condition) ? "state = 0" : "state = 0 and " + Condition;
                    break;
            }

            PageParams["filter"] = FilterStr;
            // sender must be a DropDownEdit; the plain cast throws InvalidCastException for
            // anything else.
            filterEdit = (DropDownEdit)sender;
            RefreshData();
        }

        internal void DoFilterChange2(object sender, System.EventArgs e)
        {
            string FilterStr = "";

            string Condition = "";
            switch (Form.Filter2.SelectedIndex)
            {
                case 0:
                    FilterStr = Condition ?? "";
                    break;
                case 1:
                    FilterStr = string.IsNullOrEmpty(Condition) ? "state = 1" : "state = 1 and " + Condition;
                    break;
                case 2:
                    FilterStr = string.IsNullOrEmpty(Condition) ? "state = 0" : "state = 0 and " + Condition;
                    break;
            }

            // The second tab's filter goes under filter2. No filterEdit is set, so focus returns
            // to the bill grid after the reload.
            PageParams["filter2"] = FilterStr;
            RefreshData();
        }

        internal void DoHelp(object sender, System.EventArgs e)
        {
            CarpaClient.HelpOcx helpOcx = new CarpaClient.HelpOcx();
            helpOcx.UseHelpChm("加盟店配送验收");
        }

        /// <summary>
        /// Bill rows with rowfontcolor "T" are drawn in red, matching the "T" check that blocks
        /// accepting and reversing.
        /// </summary>
        void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
             IHashObject rowData = (IHashObject)e.RowData;
             if (rowData == null)
                 return;
             string rowfontcolor = rowData.GetValue<string>("rowfontcolor");

             if (rowfontcolor == "T")
             {
                 e.TextColor = "red";
             }
        }

        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
             CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
        }

        internal void DoF5(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Adds a refresh entry with F5 to every grid's popup menu. An entry is added only when
        /// CheckContainsMenuItem reports the menu does not already contain it.
        /// </summary>
        void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            IList<IHashObject> dataList = new List<IHashObject>();
            dataList.Add(new HashObject(new string[] { "text", "shortcut", "begingroup", "IsEnabled" }, new object[] { "刷新数据", Shortcut.F5, true, true }));

            PopupMenu PopMenu = e.PopupMenu;

            for (int i = 0; i < dataList.Count; i++)
            {
                IHashObject AddNewRowData = dataList[i];
                MenuItem CopyMenuItem = new MenuItem();
                CopyMenuItem.BeginGroup = AddNewRowData.GetValue<bool>("begingroup");
                CopyMenuItem.Text = AddNewRowData.GetValue<string>("text");
                CopyMenuItem.Shortcut = AddNewRowData.GetValue<Shortcut>("shortcut");
                CopyMenuItem.IsEnabled = AddNewRowData.GetValue<bool>("IsEnabled");
                CopyMenuItem.Click += GridPopopMenuClick;
                if (!ClientBillUtils.CheckContainsMenuItem(PopMenu, CopyMenuItem))
                {
                    PopMenu.Items.Add(CopyMenuItem);
                }
            }

        }

        /// <summary>
        /// Dispatches on the item's text, so the case label must match the text set in
        /// DoPopopMenuLoaded exactly.
        /// </summary>
        void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            switch (menuItem.Text)
            {
                case "刷新数据":
                    RefreshData();
                    break;
            }
        }

        /// <summary>
        /// 加盟店配送 与 加盟店配送验收
        /// </summary>
        /// <param name="tabPage"></param>
        private void SetControlReadonly(int tabPage)
        {
            // MenType 0 makes the first tab's grids read-only; any other MenType makes the return
            // tab's grids read-only.
            if (SysData.MenType == 0)
            {
                this.Form.BillGrid.IsReadOnly = true;
                this.Form.GoodsGrid.IsReadOnly = true;

            }
            else
            {
                this.Form.BillGrid2.IsReadOnly = true;
                this.Form.GoodsGrid2.IsReadOnly = true;
            }

            // Defaults first, then overrides. Tab 0 with MenType 2 hides all three buttons, tab 1
            // with MenType 2 hides only bDiffAccept, and tab 1 with MenType 1 hides all three.
            // bRedDashed is hidden in every case.
            this.Form.bReceived.IsVisible = true;
            this.Form.bRedDashed.IsVisible = false;
            this.Form.bDiffAccept.IsVisible = true;
            //门店验收
            if (tabPage == 0 && SysData.MenType == 2)
            {
                this.Form.bReceived.IsVisible = false;
                this.Form.bRedDashed.IsVisible = false;
                this.Form.bDiffAccept.IsVisible = false;
            }

            //门店验退
            if (tabPage == 1 && SysData.MenType == 2)
            {
                this.Form.bDiffAccept.IsVisible = false;
            }

            if (tabPage == 1 && SysData.MenType == 1)
            {
                this.Form.bReceived.IsVisible = false;
                this.Form.bRedDashed.IsVisible = false;
                this.Form.bDiffAccept.IsVisible = false;
            }

        }

        /// <summary>
        /// Maps the string from LimitNew to a bool: "admin" and "user" give true and "other" gives
        /// false. Any other string is passed to CheckError as its message, after which false is
        /// returned if control comes back.
        /// </summary>
        private bool Limit(int limitID, CarpaServer.Common.Proxy.OperatorLimit limitType, int aWarn)
        {
            bool limit3 = false;

            string limitString = CarpaClient.Common.LimitUtils.LimitNew(limitID, limitType, aWarn);

            if (limitString.Equals("admin") || limitString.Equals("user"))
            {
                limit3 = true;
            }
            else if (limitString.Equals("other"))
            {
                limit3 = false;
            }
            else
            {
                UIUtils.CheckError(true, limitString);
            }

            return limit3;
        }

    }

}
