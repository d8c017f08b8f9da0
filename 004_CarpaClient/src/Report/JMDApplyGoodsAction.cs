/*
 * Runs a two-grid query window for franchise-store goods requests. The upper BillGrid lists
 * request bills, and the lower GoodsGrid shows the lines of the bill selected above. DoLoading
 * builds the columns and wires the grid events. Selecting a bill writes its vchcode into
 * PageParams and refreshes the goods pager. The modify, delete, force-complete, build-delivery and
 * audit handlers call the service proxy through callbacks. After a success they refresh the bill
 * page, restore the old page index and row, then reload the goods and button states. PageParams
 * carries filter, audtype and vchcode into every pager refresh. CheckAuditBill must set
 * AuditState.IsVisible first, because columns, buttons and filters all read it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls.Tc;
using CarpaClient;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    ///加盟店要货申请查询窗
    public class JMDApplyGoodsAction : CarpaClientScheme.Report.ReportBase<JMDApplyGoodsForm, JMDApplyGoodsServiceProxy>
    {
        /// <summary>
        /// Set to 0 by IniPage and to 1 by RefurbishData, and read only by IniGridData. IniGridData
        /// adds the goods columns only while it is 0, so a refresh that sets 1 keeps them from
        /// being added again.
        /// </summary>
        private int showMode;
        /// <summary>
        /// Remembers the status dropdown that started a filter refresh. The goods-load callback in
        /// LoadBasciInfoData gives focus back to it instead of BillGrid, then clears it, so only
        /// the load that follows a filter change restores that focus.
        /// </summary>
        private DropDownEdit filterEdit;

        public JMDApplyGoodsAction() { }
        ///<summary>
        /// 构造函数
        ///</summary>
        public JMDApplyGoodsAction(JMDApplyGoodsForm form) : base(form) { }

        ///<summary>
        /// 创建显示窗体(由父类自动调用)
        ///</summary>
        protected override JMDApplyGoodsForm CreateForm()
        {
            // The form layout comes from the gaml resource at this relative path, so renaming or
            // moving that file breaks window creation.
            return GamlReader.LoadForm<JMDApplyGoodsForm>("Report/JMDApplyGoodsAction.gaml");
        }

        #region 生成框架代码

        public override void Initialize()
        {
            base.Initialize();
        }

        ///<summary>
        /// 权限
        ///</summary>
        public override int Limit() { return 539; }

        /// <summary>
        /// Together with Limit, this makes the window require view permission on right 539.
        /// </summary>
        public override OperatorLimit LimitType() { return OperatorLimit.View; }

        ///<summary>
        /// 成功加载数据后调用
        ///</summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            // IniPage runs before the handlers are attached. Its column building and first button
            // pass therefore happen without these grid events firing into this class.
            IniPage();
            Form.PrintReport.ReportName = "加盟店要货申请查询";
            // Each time DoLoading runs it adds these handlers again. The same DoPopopMenuLoaded
            // handler serves both grids, so a right-click on either grid gets the same refresh
            // item.
            Form.GoodsGrid.BeforeDataBind += DoGoodsGridBeforeDataBind;
            Form.BillGrid.RowDoubleClick += DoBillGridRowDoubleClick;
            Form.BillGrid.PopopMenuLoaded += DoPopopMenuLoaded;
            Form.GoodsGrid.PopopMenuLoaded += DoPopopMenuLoaded;
            Form.GoodsGrid.Loaded += DoGridLoaded;
        }
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        public void IniPage()
        {
            // Zero means the goods columns will be built during IniGridData, which runs next.
            showMode = 0;   //刷新时先全部显示
            IniGridData();
            InitBtn();
            // Sent with every later pager request as 1 when multi-level audit is on and 0
            // otherwise. DoQuery, DoComplete and RefershBillGrid recompute it the same way before
            // refreshing.
            int isAudit = (Form.AuditState.IsVisible ? 1 : 0);
            PageParams["audtype"] = isAudit;    
        }

        /// <summary>
        /// 初始化按钮界面使用
        /// </summary>
        public void InitBtn()
        {
            // MenType 1 hides the build-delivery button entirely. Any other value shows it, and
            // the enabling rules below then apply.
            if (SysData.MenType == 1)  //加盟店去掉“生成配送”按钮
                Form.bBuild.IsVisible = false;
            else
                Form.bBuild.IsVisible = true;

            if (Form.bBuild.IsVisible)
            {
                // GetFieldValue returns 0 when no row is selected, so this line alone would enable
                // the button for an empty selection. The row-count check that follows disables it
                // when the grid holds no rows.
                Form.bBuild.IsEnabled = GetFieldValue("state") == 0;    //未完成的单据才允许传送

                // SaveData is used here only for its count. An empty list means there is nothing
                // to build from.
                IList list = Form.BillGrid.SaveData();
                if (list.Count <= 0)
                    Form.bBuild.IsEnabled = false;
            }

            if (Form.AuditState.IsVisible)  //是否显示审核控件
            {
                // A bill whose auditstate is -1 (the plain, non-audited value in the status
                // column) gets no audit panel. Every other state shows it. The audit button text
                // and the level labels are then refreshed from the selected row.
                Form.AuditPanel.IsVisible = (GetFieldValue("auditstate") == -1 ? false : true);
                SetBtnStateAudit();
                AuditBtnState();
            }
            else
            {
                // With multi-level audit off, the panel is hidden and the audit button stays
                // disabled, whatever row is selected.
                Form.AuditPanel.IsVisible = false;
                Form.bAudit.IsEnabled = false;
            }
        }
        /// <summary>
        /// 初始化所有表格
        /// </summary>
        public void IniGridData()
        {
            // This must run first, because IniBillGridData reads AuditState.IsVisible to decide
            // the visibility of the audit-status and second-to-fifth auditor columns.
            Form.AuditState.IsVisible = CheckAuditBill();   //要首先判断是否打开多级审核
            IniBillGridData();
            // RefurbishData sets showMode to 1. A later call here then skips rebuilding the goods
            // columns, while the bill grid is still rebuilt.
            if (showMode == 0)
                IniGoodsGridData();     //方便刷新调用
        }
        /// <summary>
        /// 判断是否透者审核这个窗口
        /// </summary>
        public bool CheckAuditBill()
        {
            // The service is given the filter fragment "and inputN > 1". The answer is read from a
            // "cnt" field on the first returned row.
            IList list = Service.GetAudit("and inputN > 1");
            // A null or empty result means multi-level audit is treated as off.
            if (list == null || list.Count <= 0)
                return false;
            IHashObject row = (IHashObject)list[0];
            // Only a count of exactly 1 turns audit on. For example, cnt 0 or cnt 2 both return
            // false, and a missing field defaults to 0.
            if (row.GetValue<int>("cnt", 0) == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 在选择单据时调用的方法(得到其对应商品信息)
        /// </summary>
        /// <param name="vchcode">单据编号</param>
        public void LoadBasciInfoData(int vchcode)
        {
            // The goods pager reads its bill from PageParams. A vchcode of -1, which callers pass
            // when no bill row is selected, is sent unchanged to the server.
            PageParams["vchcode"] = vchcode;
            // Runs after the goods page has reloaded. The audit panel and button are re-synced
            // there because the bill selection may have changed since the refresh began.
            Action action  = delegate()
            {
                if (Form.bAudit.IsVisible)
                {
                    Form.AuditPanel.IsVisible = (GetFieldValue("auditstate") == -1 ? false : true);
                    SetBtnStateAudit();
                    AuditBtnState();
                }
                // If a status filter started this reload, focus goes back to that dropdown.
                // Otherwise it goes to the bill grid. The field is then cleared, so the dropdown
                // gets focus back only once.
                if (this.filterEdit == null)
                    Form.BillGrid.Focus();
                else
                    filterEdit.Focus();
                filterEdit = null;
            };
            Form.GoodsGrid.Pager.RefreshPage(PageParams, action);

        }
        /// <summary>
        /// 初始化单据表格信息
        /// </summary>
        public void IniBillGridData()
        {
            // ConfigID 853 and the GoodsGrid's 854 identify each grid's saved column layout. The
            // columns added below are the full set that layout chooses from.
            Form.BillGrid.ConfigID = 853;	//商户（门店）配货申请查询:所有列
            Form.BillGrid.Columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            // The odd string argument passed here and to the other type columns is kept as it
            // stands.
            Form.BillGrid.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            Form.BillGrid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            // Store (mdtype) columns exist only for MenType 2. The upload flag column also differs
            // by MenType further down.
            if (SysData.MenType == 2)
            {
                Form.BillGrid.Columns.Add(HHColumn.MdtypeColumn("mdusercode,mdfullname", "", "mdtypeid", true, true, "*@#$%8", false));
            }
            // The print-count column is cast to TextColumn so a display hook can be attached. The
            // hook blanks a count of 0.
            TextColumn col = (TextColumn)HHColumn.TextColumn("打印次数", "printqty", true, true, HorizontalAlignment.Left);
            col.GetDisplayText += GetDisplayText;
            Form.BillGrid.Columns.Add(col);
            Form.BillGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            Form.BillGrid.Columns.Add(HHColumn.QtyColumn("要货数量", "assqty", true, true));
            Form.BillGrid.Columns.Add(HHColumn.DateColumn("到货日期", "arrivaldate", true, true));
            // The hidden isfaxed, icando and levelcode columns hold values that the buttons read.
            // DoModify and DoDelete check isfaxed, SetBtnStateAudit reads icando, and
            // AuditBtnState parses levelcode.
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("传送标志", "isfaxed", false, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("icando", "icando", false, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("levelcode", "levelcode", false, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left));
            if (SysData.MenType == 2)
            {
                Form.BillGrid.Columns.Add(HHColumn.BoolColumn("上传单据", "isautojmd", "是", "否", true, true));
            }
            if (SysData.MenType == 1)
            {
                Form.BillGrid.Columns.Add(HHColumn.BoolColumn("是否上传", "isfaxed", "是", "否", true, true));
            }
            // The state values 0, 1 and 2 shown here are the same values that DoFilterChange
            // places in its "state = n" filter strings, and that the delete, modify and
            // force-complete checks compare against.
            DropDownColumn col1 = new DropDownColumn();
            col1.DataField = "state";
            col1.Caption = "状态";
            col1.Items.Add(new ListItem { Text = "未完成", Value = 0 });
            col1.Items.Add(new ListItem { Text = "已完成", Value = 1 });
            col1.Items.Add(new ListItem { Text = "强制完成", Value = 2 });
            Form.BillGrid.Columns.Add(col1);
            DropDownColumn col2 = new DropDownColumn();
            col2.DataField = "auditstate";
            col2.Caption = "审核状态";
            // Visibility is fixed here when the column is created. Later changes to audit mode
            // reach this column only through SetAuditColumn.
            col2.IsVisible = Form.AuditState.IsVisible;
            // The auditstate values -1 to 2 match the "auditstate = n" filters in DoFilterChange.
            // The value -1 is also what hides the audit panel and disables auditing.
            col2.Items.Add(new ListItem { Text = "普通", Value = -1 });
            col2.Items.Add(new ListItem { Text = "待审核", Value = 0 });
            col2.Items.Add(new ListItem { Text = "审核中", Value = 1 });
            col2.Items.Add(new ListItem { Text = "审核完成", Value = 2 });
            Form.BillGrid.Columns.Add(col2);
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("一级审核人", "inputname1", false, true, HorizontalAlignment.Left));
            // The second- to fifth-level auditor columns follow audit mode, while the first-level
            // column is always hidden. AuditBtnState reads all five names to fill its labels.
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("二级审核人", "inputname2", Form.AuditState.IsVisible, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("三级审核人", "inputname3", Form.AuditState.IsVisible, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("四级审核人", "inputname4", Form.AuditState.IsVisible, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("五级审核人", "inputname5", Form.AuditState.IsVisible, true, HorizontalAlignment.Left));
            // The hidden inputno columns carry operator IDs. DoDelete compares inputno with the
            // current user to enforce creator-only deletion.
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno", "inputno", false, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno2", "inputno2", false, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno3", "inputno3", false, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno4", "inputno4", false, true, HorizontalAlignment.Left));
            Form.BillGrid.Columns.Add(HHColumn.TextColumn("inputno5", "inputno5", false, true, HorizontalAlignment.Left));
            Form.BillGrid.AllowFilter = false;
            Form.BillGrid.AllowDistributing = false;
            Form.BillGrid.AllowGrouping = false;
            Form.BillGrid.AllowCollapse = false;
            Form.BillGrid.ShowFooter = false;
            // Selection changes drive loading of the goods grid and button state through
            // DoBillGridSelectionChanged.
            Form.BillGrid.SelectionChanged += DoBillGridSelectionChanged;
            // Both grids are switched to report mode 0 here, so the goods grid is configured even
            // when showMode skips its column setup.
            ReportCommon.SetReportMode(Form.BillGrid, 0);
            ReportCommon.SetReportMode(Form.GoodsGrid, 0);
        }
        private void GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Only the exact text "0" is blanked. For example, "0" shows empty and "3" shows as 3.
            e.Text = (e.Text == "0" ? "" : e.Text);
        }
        /// <summary>
        /// 初始化商品表格信息
        /// </summary>
        public void IniGoodsGridData()
        {
            Form.GoodsGrid.ConfigID = 854;       //商户（门店）配货申请查询：销售单据明细
            Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The location (kw) column is added only when TraDevVersion is 4.
            if (SysData.TraDevVersion == 4)     //只有双冠版本才有库位
            {
                Form.GoodsGrid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("商品单位ID", "unit", false, true, HorizontalAlignment.Left));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left));
            // The two extra quantity columns have sorting turned off. Their values are filled in
            // during BeforeDataBind, not taken straight from the data.
            Column col1 = HHColumn.TextColumn("辅助数量1", "unitqty1", true, true, HorizontalAlignment.Left);
            col1.AllowSort = false;
            Form.GoodsGrid.Columns.Add(col1);
            Column col2 = HHColumn.TextColumn("辅助数量2", "unitqty2", true, true, HorizontalAlignment.Left);
            col2.AllowSort = false;
            Form.GoodsGrid.Columns.Add(col2);
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("基本数量", "unitbaseqty", true, true, HorizontalAlignment.Left));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("要货数量", "assqty", true, true));
            // The hidden qty column is the source that DoGoodsGridBeforeDataBind uses to compute
            // the four unit-quantity columns.
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("qty", "qty", false, true));
            Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("单价", "price", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.DiscountColumn("折扣", "discount", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("dlyorder", "dlyorder", false, true));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left));
            Form.GoodsGrid.Columns.Add(HHColumn.TextColumn("条码", "barcode", true, true, HorizontalAlignment.Left));
            // A second product-type column bound to ptypeid is added under the field list "unit2".
            Form.GoodsGrid.Columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            // The secondary-unit quantity is visible only when TraDevVersion is 1. Otherwise it
            // stays hidden.
            Form.GoodsGrid.Columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false, true));
            Form.GoodsGrid.Columns.Add(HHColumn.BoolColumn("商品状态", "pstutas", "赠品", "", true, true));
            // The false argument sets the initial state of these extra columns. DoGridLoaded calls
            // the matching visibility routine with true once the grid has loaded.
            ReportCommon.ReportIniGridDsfData(Form.GoodsGrid, false);
            Form.GoodsGrid.AllowDistributing = false;
            Form.GoodsGrid.AllowGrouping = false;
            Form.GoodsGrid.AllowCollapse = false;
        }
        /// <summary>
        /// 在点击商品表格时触发的方法
        /// </summary>
        public void DoGoodsGridBeforeDataBind(object sender, EventArgs e)
        {
            // Fills the displayed unit name in "uname" from each row's "unit" before binding.
            ReportCommon.GetGRIDUnitBarCode(sender, "unit", "name", "uname");
            // Each unit-quantity column is computed from the hidden "qty" field. The fourth
            // argument (-1, 1, 2 or 0) differs per column and selects which unit the value is
            // shown in.
            ReportCommon.NewAddUnitQtyColumn(Form.GoodsGrid, "unitqty", "qty", -1, 0);
            ReportCommon.NewAddUnitQtyColumn(Form.GoodsGrid, "unitqty1", "qty", 1, 0);
            ReportCommon.NewAddUnitQtyColumn(Form.GoodsGrid, "unitqty2", "qty", 2, 0);
            ReportCommon.NewAddUnitQtyColumn(Form.GoodsGrid, "unitbaseqty", "qty", 0, 0);
        }
        /// <summary>
        /// 刷新单据列表
        /// </summary>
        public void RefershBillGrid()
        {
            // Audit mode is checked again on every refresh, so a change made elsewhere is picked
            // up. SetAuditColumn then updates the column visibility to match.
            Form.AuditState.IsVisible = CheckAuditBill();
            int isAudit = (Form.AuditState.IsVisible ? 1 : 0);
            SetAuditColumn();   //处理审核控件是否显示
            PageParams["audtype"] = isAudit;
            // The row index and page index are captured before the refresh. That lets the callback
            // return the user to the same page and row, and then reload that row's goods.
            int rowindex = Form.BillGrid.SelectedRowIndex;
            int oldPageIndex = Form.BillGrid.Pager.PageIndex;
            Action action = delegate()
            {
                ReportCommon.SelectOldIndex(Form.BillGrid, rowindex);
                IHashObject data = Form.BillGrid.SelectedRowData;
                // If no row is selected after the refresh, -1 is passed, so the goods request asks
                // for vchcode -1.
                LoadBasciInfoData(data == null ? -1 : data.GetValue<int>("vchcode", 0));
            };
            Form.BillGrid.Pager.RefreshPage(PageParams, oldPageIndex, action);
        }
        ///<summary>
        /// 行被双击时调用。
        ///</summary>
        public void DoBillGridRowDoubleClick(object sender, EventArgs e)
        {
            DoBillView(sender, e);
        }
        ///<summary>
        /// 选定行变更时调用
        ///</summary>
        internal void DoBillGridSelectionChanged(object sender, EventArgs e)
        {
            IHashObject data = Form.BillGrid.SelectedRowData;
            // Goods are reloaded even when nothing is selected, which lets the lower grid follow
            // an empty bill list. Button states are recomputed only when a row exists.
            LoadBasciInfoData(data == null ? -1 : data.GetValue<int>("vchcode", 0));
            if (data == null)        //表格全为空时屏蔽按钮使用
                return;
            InitBtn();
        }

        /// <summary>
        /// Reads an integer field of the selected bill row. It returns 0 both when no row is
        /// selected and when the field is missing, so callers cannot tell those cases apart from a
        /// real 0.
        /// </summary>
        public int GetFieldValue(string fileName)
        {
            IHashObject row = Form.BillGrid.SelectedRowData;
            if (row == null)
                return 0;
            else
                return row.GetValue<int>(fileName, 0);
        }

        ///<summary>
        /// 行渲染时调用。
        ///</summary>
        internal void DoBillGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            DoRowRendering(sender, e);
        }
        ///<summary>
        /// 行渲染时调用。
        ///</summary>
        internal void DoGoodsGridRowRendering(object sender, EventArgs e)
        {
        }
        ///<summary>
        /// 装载完成时调用
        ///</summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Tab moves focus in a cycle and wraps from the last control back to the first.
            Form.TabNavigation = System.Windows.Input.KeyboardNavigationMode.Cycle;
        }
        /// <summary>
        /// 处理审核列是否显示
        /// </summary>
        public void SetAuditColumn()
        {
            // Each lookup is null-checked, so a saved layout that lacks one of these columns is
            // skipped. Both IsVisible and DesignVisible follow the current audit mode.
            Column col = Form.BillGrid.FindColumn("auditstate");
            if (col != null)
            {
                col.IsVisible = Form.AuditState.IsVisible;
                col.DesignVisible = Form.AuditState.IsVisible;
            }
            
            Column col2 = Form.BillGrid.FindColumn("inputname2");
            if (col2 != null)
            {
                col2.IsVisible = Form.AuditState.IsVisible;
                col2.DesignVisible = Form.AuditState.IsVisible;
            }

            Column col3 = Form.BillGrid.FindColumn("inputname3");
            if (col3 != null)
            {
                col3.IsVisible = Form.AuditState.IsVisible;
                col3.DesignVisible = Form.AuditState.IsVisible;
            }
            Column col4 = Form.BillGrid.FindColumn("inputname4");
            if (col4 != null)
            {
                col4.IsVisible = Form.AuditState.IsVisible;
                col4.DesignVisible = Form.AuditState.IsVisible;
            }
            Column col5 = Form.BillGrid.FindColumn("inputname5");
            if (col5 != null)
            {
                col5.IsVisible = Form.AuditState.IsVisible;
                col5.DesignVisible = Form.AuditState.IsVisible;
            }
        }
        /// <summary>
        /// 第二次装载可视的商品
        /// </summary>
        internal void DoGridLoaded(object sender, EventArgs e)
        {
            // This runs once the goods grid has loaded and passes true, which differs from the
            // false used when the columns were set up.
            ReportCommon.ReportVisbleDsfData(Form.GoodsGrid, true);
        }
        ///<summary>
        /// 点击 按钮时调用
        ///</summary>
        internal void DoQuery(object sender, EventArgs e)
        {
            // Sets up the query-condition dialog. Its result is merged into PageParams before the
            // bill grid is refreshed.
            InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Mdtype.Label = "要货门店";
            action.Form.Etype.Label = "经 手 人";
            action.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.BarCode);

            // For MenType 1 the product selector gets mentype "2". The store selector always
            // allows mentype "1,2".
            if(SysData.MenType == 1)
                action.Form.Ptype.Mode.Param["mentype"] = "2";    //门店类型依附商品
            action.Form.Mdtype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1,2";
            // The input mode allows barcode entry and validation, and it is handed to the dialog
            // through its PageParams.
            InputMode pmod = new InputMode();   //输入户模式 增加依附支持
            pmod.DataMode = InputDataMode.Normal;
            pmod.Units.Add(InputUnit.BarCode);  //增加条码输入
            pmod.Units.Add(InputUnit.Validate); //增加验证

            action.PageParams["mode"] = pmod;			//设定输入模式
            action.PageParams["type"] = 11;

            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Carpa.Collections.IHashObject result = action.result;
                // The dialog's conditions overwrite matching keys in this window's PageParams.
                // Setting audtype afterwards means the current audit mode decides that key.
                result.CopyTo(this.PageParams);
                int isAudit = (Form.AuditState.IsVisible ? 1 : 0);
                PageParams["audtype"] = isAudit;    
                //刷新数据
                int rowindex = Form.BillGrid.SelectedRowIndex;
                // vchCode holds the bill pager's page index. The refresh returns to that page and
                // then reselects the old row.
                int vchCode = Form.BillGrid.Pager.PageIndex;
                Action action1 = delegate()
                {
                    ReportCommon.SelectOldIndex(Form.BillGrid, rowindex);
                    Carpa.Collections.IHashObject data1 = Form.BillGrid.SelectedRowData;
                    LoadBasciInfoData(data1 == null ? -1 : data1.GetValue<int>("vchcode", 0));
                    InitBtn();
                };
                Form.BillGrid.Pager.RefreshPage(this.PageParams, vchCode, action1);
            };
            // The dialog opens modally. The Ok handler attached above performs the refresh.
            action.ExecuteModal();
        }
        ///<summary>
        /// 点击 增加 按钮时调用
        ///</summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            // A vchcode of 0 together with the Add state opens an empty new bill of type 184, the
            // same type used for viewing and editing.
            param["vchtype"] = 184;
            param["vchcode"] = 0;
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(param, BillOpenState.Add, null);
        }
        ///<summary>
        /// 点击 修改 按钮时调用
        ///</summary>
        internal void DoModify(object sender, EventArgs e)
        {
            IHashObject data = Form.BillGrid.SelectedRowData;
            if (data == null)
                return;
            //生成和上传的单据不能被修改
            if (data.GetValue<string>("isfaxed", "0") == "1" || data.GetValue<string>("isautojmd", "0") == "1")
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "上传单据或者已上传过的单据不能修改！");
            }
            try
            {
                int vchcode = GetFieldValue("vchcode");
                // The local row may be stale, so the server copy is checked again. Only the first
                // returned row is examined.
                Service.CanBillModefy(vchcode, delegate(IList lists)   //判断单据是否被完成 或者是否被调用
                {
                    IHashObject row = (IHashObject)lists[0];
                    Galbenia.Windows.Common.UIUtils.CheckError(row.GetValue<int>("state") > 0, "这张单据已经被完成，不能修改，请选择[查看单据]!");    //单据已经被完成
                    // For example, auditstate 1 always blocks editing. auditstate 2 blocks it only
                    // when auditfinished is non-zero, so auditstate 2 with auditfinished 0 passes
                    // this check.
                    Galbenia.Windows.Common.UIUtils.CheckError(row.GetValue<int>("auditstate") == 1 ||
                        (row.GetValue<int>("auditstate") == 2 && row.GetValue<int>("auditfinished") != 0), "单据审核中或审核完成，不能进行修改！");    //判断单据是否已经审核
                    Galbenia.Windows.Common.UIUtils.CheckError(row.GetValue<int>("rationqty") != 0, "这张单据已经被调用，不能修改！");    //单据是否被调用
                    // Editing opens through the same path as viewing, with Edit passed as the
                    // state.
                    DisBillState(BillOpenState.Edit);
                });
            }
            catch (Exception ex)
            {
                // Exceptions with an empty message are swallowed silently. Any other message is
                // shown as an alert.
                if (!string.IsNullOrEmpty(ex.Message))
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, ex.Message);
            }
        }
        ///<summary>
        /// 点击 删除 按钮时调用
        ///</summary>
        internal void DoDelete(object sender, EventArgs e)
        {
            try
            {
                IHashObject data = Form.BillGrid.SelectedRowData;
                if (data == null)
                    return;
                if (data.GetValue<string>("isfaxed", "0") == "1" || data.GetValue<string>("isautojmd", "0") == "1")
                {
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "上传单据或者已上传过的单据不能删除！");
                }
                // inputno holds the creator's operator ID. It is compared with the current user
                // below.
                string commen = data.GetValue<string>("inputno");  //取出制单人
                decimal rationqty = data.GetValue<decimal>("rationqty");
                Galbenia.Windows.Common.UIUtils.CheckError(GetFieldValue("state") > 0, "这张单据已经完成，不能被删除！");
                // The creator-only rule applies only while audit is on and the bill is pending
                // (auditstate 0) or under audit (auditstate 1). For example, with audit off anyone
                // may delete.
                Galbenia.Windows.Common.UIUtils.CheckError(Form.AuditState.IsVisible && (GetFieldValue("auditstate") == 0 || GetFieldValue("auditstate") == 1)
                    && UserInfo.UserID != commen, "这张单据只能由制单人删除！");
                Galbenia.Windows.Common.UIUtils.CheckError(rationqty != 0, "这张单据已经被调用，不能删除！");

                GraspMessageBox.Confirm("删除后，数据不能进行恢复，您确定要删除？",delegate(bool Ok)
                {
                    if (!Ok)
                        return;
                    // Set only when the service returns 0. A refresh and a button update follow
                    // only in that case.
                    bool beDeleted = false;
                    int vchcode = data.GetValue<int>("vchcode");
                    // The deletion is logged before the service is called, so it is recorded
                    // whatever the result turns out to be.
                    BusinessComm.WriteLog("加盟店要货申请单", "删除", "", 0);
                    IHashObject param = new HashObject();	//声明参数对象
                    param["vchcode"] = vchcode;
                    Service.DeleteApplyGoodsNdx(param, delegate(int result)
                    {
                        if (result == 0)
                            beDeleted = true;
                        // A result of -1 is passed to the shared bill error display, with empty
                        // type IDs, the bill type and the bill number as context.
                        if (result == -1)
                        {
                            IHashObject codeparam = new HashObject();
                            codeparam["ptypeid"] = string.Empty;
                            codeparam["btypeid"] = string.Empty;
                            codeparam["atypeid"] = string.Empty;
                            codeparam["ktypeid"] = string.Empty;
                            codeparam["vchtype"] = 184;		//加盟店要货申请单
                            codeparam["vchcode"] = vchcode;  //单号
                            BusinessComm.ShowBillErrorMessage(result, codeparam);
                        }
                        // Each server code from -817 to -821 maps to its own message. For example,
                        // -819 means the bill has already been used.
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -817, "单据已经开始审核或已经审核完成，不能删除！");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -818, "这张单据已经上传，不能删除！");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -819, "这张单据已经被调用，不能删除！");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -820, "这张单据已经完成，不能被删除！");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -821, "这张单据不存在或已经被删除，不能被删除！");
                        if (beDeleted)
                        {
                            // After a successful delete, the grid returns to the old page and row
                            // index. That index may now point at the next bill or at none.
                            RefershBillGrid();
                            InitBtn();
                        }
                    });
                });
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, ex.Message);
            }
        }
        ///<summary>
        /// 点击 强制完成 按钮时调用
        ///</summary>
        internal void DoComplete(object sender, EventArgs e)
        {
            if(Form.BillGrid.SelectedRowData == null)
                return;
            try
            {
                // A state above 0 (completed or force-completed) is rejected locally before the
                // server is asked.
                Galbenia.Windows.Common.UIUtils.CheckError(GetFieldValue("state") > 0, "对不起，这张单据已经完成！");
                int vchcode = GetFieldValue("vchcode");
                IHashObject param = new HashObject();
                param["vchcode"] = vchcode;
                // Result 0 means success. -1, -2 and -3 map to failure, already-completed and
                // missing-bill messages.
                Service.ModiyApplyGoods(param, delegate(int result)
                {
                    Galbenia.Windows.Common.UIUtils.CheckError(result == -1, "强制完成失败！请稍后再试！");
                    Galbenia.Windows.Common.UIUtils.CheckError(result == -2, "对不起，这张单据已经完成！");
                    Galbenia.Windows.Common.UIUtils.CheckError(result == -3, "对不起，这张单据不存在或已经被删除！");
                    if (result == 0)
                    {
                        string str = "强制完成成功,按确认继续！";
                        GraspMessageBox.Show(str, delegate()
                        {
                            // The refresh waits until the success message is acknowledged. It then
                            // keeps the current page and row and reloads goods and buttons.
                            int isAudit = (Form.AuditState.IsVisible ? 1 : 0);
                            PageParams["audtype"] = isAudit;    
                            //刷新数据
                            int rowindex = Form.BillGrid.SelectedRowIndex;
                            int vchCode = Form.BillGrid.Pager.PageIndex;
                            Action action = delegate()
                            {
                                ReportCommon.SelectOldIndex(Form.BillGrid, rowindex);
                                Carpa.Collections.IHashObject data = Form.BillGrid.SelectedRowData;
                                LoadBasciInfoData(data == null ? -1 : data.GetValue<int>("vchcode", 0));
                                InitBtn();
                            };
                            Form.BillGrid.Pager.RefreshPage(PageParams, vchCode, action);
                        });

                    }
                });
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, ex.Message);
            }
        }
        ///<summary>
        /// 点击 生成配送 按钮时调用
        ///</summary>
        internal void DoBuild(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject upData = Form.BillGrid.SelectedRowData;
            if (upData == null)
                return;
            // Building a delivery also checks view permission on right 185, besides this window's
            // own right.
            CarpaClient.Common.LimitUtils.Limit(185, OperatorLimit.View);
            try
            {
                int vchcode = GetFieldValue("vchcode");
                Carpa.Collections.IHashObject data = Form.GoodsGrid.SelectedRowData;
                // Nothing is built unless a goods row is also selected. With a bill selected but
                // no goods row, the click does nothing.
                if (data != null)
                {
                    // caData is passed only to ClientBillUtils.GetComment to produce the summary
                    // text. The request sent to the server carries just that summary, the bill
                    // number and the machine's MAC address.
                    IList<Carpa.Collections.IHashObject> details = new List<Carpa.Collections.IHashObject>();
                    Carpa.Collections.IHashObject row = new Carpa.Collections.HashObject();
                    row["ptypeid"] = Form.GoodsGrid.GetRowData(0).GetValue<string>("ptypeid");  
                    row["atypeid"] = string.Empty;
                    details.Add(row);
                    Carpa.Collections.IHashObject caData = new Carpa.Collections.HashObject();
                    caData["atypeid"] = string.Empty;
                    caData["details"] = details;
                    caData["btypeid"] = string.Empty;
                    caData["etypeid"] = upData.GetValue<string>("etypeid");
                    caData["mdtypeid"] = upData.GetValue<string>("mdtypeid");   //加盟店的调入门店取主部门
                    caData["vchtype"] = 184;
                    caData["total"] = Form.BillGrid.SelectedRowIndex;

                    string comment = ClientBillUtils.GetComment(caData);
                    Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
                    param["summary"] = comment;
                    param["vchcode"] = vchcode;
                    param["MacAddress"] = AppUtilsClient.MacAddress;

                    this.Service.InsertDraf(param, delegate(int result)
                    {
                        // Result codes -1 to -5 map to the failure reasons shown. For example, -2
                        // means the bill is still in multi-level audit.
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -1, "生成失败，请稍后重试。");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -2, "这张单据采用分级审核，现在还没有审核完，不能生成配送单！");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -3, "对不起，这张单据已经完成，不能再生成配送！");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -4, "对不起，这张单据不存在或已经被删除，不能再生成配送！");
                        Galbenia.Windows.Common.UIUtils.CheckError(result == -5, "对不起，这张单据包含已删除商品，不能生成配送！");
                        CarpaClient.GraspMessageBox.Show("成功生成加盟店配送单草稿");
                    });
                }
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(ex.Message))
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, ex.Message);
            }
        }
        ///<summary>
        /// 点击 审核 按钮时调用 
        ///</summary>
        internal void DoAudit(object sender, EventArgs e)
        {
            // The check on the bill grid with arguments -1 and 0 must pass before anything is
            // sent.
            if (!AppUtilsClient.CheckGridRow(Form.BillGrid, -1, 0))
                return;
            // The button text chooses the action, and SetBtnStateAudit and AuditOrOpposition set
            // that text. The reverse-audit caption gives nwork 3 and any other text gives 4.
            int nwork = Form.bAudit.Text == "反审核" ? 3 : 4;   //4:表示进行审核 3:表示进行反审
            AuditOrOpposition(nwork);
        }
        /// <summary>
        /// 进行审核或者反审的方法
        /// </summary>
        /// <param name="nwork">参数 4:表示进行审核 3:表示进行反审</param>
        public void AuditOrOpposition(int nwork)
        {
            IHashObject param = new HashObject();
            param["nwork"] = nwork;
            param["vchcode"] = GetFieldValue("vchcode");
            param["operator"] = UserInfo.UserID;
            Service.ApplyGoodsAudit(param, delegate(int result)
            {
                // A successful audit shows its message first. Then the button switches to the
                // reverse-audit caption, the data refreshes, and the method returns before the
                // error checks.
                if (result == 0)
                {
                    if (nwork == 4)
                    {
                        string str = "审核成功！";
                        GraspMessageBox.Show(str, () =>
                        {
                            Form.bAudit.Text = "反审核";
                            this.RefurbishData();
                        });
                        return;
                    }
                    else if (nwork == 3)
                    {
                        // A successful reverse audit resets the caption at once. It then continues
                        // to the shared refresh, where none of the error codes match 0.
                        Form.bAudit.Text = "审核";
                    }
                }
                // Any non-zero result also refreshes first and then reports its code. For example,
                // -101 means the auditor and the operator differ.
                this.RefurbishData();
                Galbenia.Windows.Common.UIUtils.CheckError(result == -101, "审核人与操作员不是同一人，不能反审核!");
                Galbenia.Windows.Common.UIUtils.CheckError(result == -102, "您没有这种单据这一级的审核权限!");
                Galbenia.Windows.Common.UIUtils.CheckError(result == -200, "单据已审核完成！");
                Galbenia.Windows.Common.UIUtils.CheckError(result == -201, "单据已传送,不能再审核或者反审核！");
                Galbenia.Windows.Common.UIUtils.CheckError(result == -202, "单据已使用,不能再审核或者反审核！");
                Galbenia.Windows.Common.UIUtils.CheckError(result == -203, "单据已完成！不能再审核或者反审核！");
                Galbenia.Windows.Common.UIUtils.CheckError(result == -1, "该单据已被删除！");
                Galbenia.Windows.Common.UIUtils.CheckError(result == -2, "您没有这种单据的审核权限！");
            });
        }
        /// <summary>
        /// 刷新界面所有数据
        /// </summary>
        public void RefurbishData()
        {
            // Set before the refresh so that the goods columns are not added again.
            showMode = 1;// 标志不显示商品列表
            int rowindex = Form.BillGrid.SelectedRowIndex;
            int vchCode = Form.BillGrid.Pager.PageIndex;
            Action action = delegate()
            {
                ReportCommon.SelectOldIndex(Form.BillGrid, rowindex);
                // GetFieldValue returns 0 when no row was reselected, so the goods grid is then
                // loaded for vchcode 0.
                LoadBasciInfoData(GetFieldValue("vchcode"));
            };
            // The refresh reuses the form's PageParams, so the current filter and audit keys stay
            // in effect.
            Form.BillGrid.Pager.RefreshPage(Form.BillGrid.Form.PageParams, vchCode, action);
            // InitBtn is called right after the refresh call, not inside the callback. It reads
            // whichever row is selected at that moment.
            InitBtn();
        }
        ///<summary>
        /// 点击 查看 按钮时调用
        ///</summary>
        internal void DoBillView(object sender, EventArgs e)
        {
            DisBillState(BillOpenState.View);
        }
        /// <summary>
        /// 打开单据的公共方法
        /// </summary>
        /// <param name="state">打开的参数</param>
        public void DisBillState(BillOpenState state)
        {
            // View and Edit both go through this guard. If no valid row passes the check, nothing
            // opens.
            if (!AppUtilsClient.CheckGridRow(Form.BillGrid, -1, 0))
                return;
            IHashObject param = Form.BillGrid.SelectedRowData;
            // The selected row's data is passed on as the open parameters, with bill type 184
            // added to it.
            param["vchtype"] = 184;
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(param, state, null);
        }
        /// <summary>
        /// 在点击状态时调用
        /// </summary>
        internal void DoFilterChange(object sender, EventArgs e)
        {
            // The two dropdowns are combined into one filter string. For example, audit index 2
            // with status index 1 gives "state = 1 and auditstate = 0".
            filterEdit = (DropDownEdit)sender;
            string filter = "", auditstr = "";
            // With audit off, auditstr stays empty, so only the status part is used. For example,
            // status index 2 gives "state = 0".
            if (Form.AuditState.IsVisible)
            {
                switch (Form.AuditState.SelectedIndex)  //审核状态
                {
                    case 0:
                        auditstr = "";
                        break;
                    case 1:
                        auditstr = "auditstate = -1";
                        break;
                    case 2:
                        auditstr = "auditstate = 0";
                        break;
                    case 3:
                        auditstr = "auditstate = 1";
                        break;
                    case 4:
                        auditstr = "auditstate = 2";
                        break;
                }

            }
            switch (Form.Filter.SelectedIndex)  
            {
                case 0:
                    // Index 0 means all statuses, so only the audit part is kept. When both
                    // indexes are 0 the filter is empty.
                    filter = auditstr ?? "";
                    break;
                case 1:
                    filter = string.IsNullOrEmpty(auditstr) ? "state = 1" : "state = 1 and " + auditstr;
                    break;
                case 2:
                    filter = string.IsNullOrEmpty(auditstr) ? "state = 0" : "state = 0 and " + auditstr;
                    break;
                case 3:
                    filter = string.IsNullOrEmpty(auditstr) ? "state = 2" : "state = 2 and " + auditstr;
                    break;
            }
            // The filter goes into PageParams, so later refreshes from F5, delete or audit keep
            // applying it.
            PageParams["filter"] = filter;
            int rowindex = Form.BillGrid.SelectedRowIndex;
            int vchCode = Form.BillGrid.Pager.PageIndex;
            Action action = delegate()
            {
                // The dropdown is stored again inside the callback. The goods load that follows
                // then returns focus to it.
                this.filterEdit = (DropDownEdit)sender;
                ReportCommon.SelectOldIndex(Form.BillGrid, rowindex);
                LoadBasciInfoData(GetFieldValue("vchcode"));
            };
            Form.BillGrid.Pager.RefreshPage(Form.BillGrid.Form.PageParams, vchCode, action);
        }
        /// <summary>
        /// 设置审核按钮状态
        /// </summary>
        public void SetBtnStateAudit()
        {
            // The button's enabled state and caption come from the row's icando value. For
            // example, icando 2 gives an enabled reverse-audit button, and that caption makes
            // DoAudit send nwork 3.
            if (Form.AuditState.IsVisible)
            {
                int icando;
                IHashObject param = Form.BillGrid.SelectedRowData;
                if (param == null)
                {
                    Form.bAudit.IsEnabled = false;
                    return;
                }
                else
                {
                    // A row without a vchcode string is treated as not auditable.
                    if (string.IsNullOrEmpty(param.GetValue<string>("vchcode", "")))
                        icando = 0;
                    else
                        icando = param.GetValue<int>("icando", 0);
                }
                int state = param.GetValue<int>("state", 0);
                int auditstate = param.GetValue<int>("auditstate", 0);
                // Force-completed bills (state 2), plain bills (auditstate -1) and the operator ID
                // "00000" always get icando 0, whatever the row holds.
                if ((state == 2) || (auditstate == -1))
                    icando = 0;
                else if(UserInfo.UserID == "00000")
                    icando = 0;
                switch (icando)
                {
                    case 0:
                        Form.bAudit.IsEnabled = false;
                        Form.bAudit.Text = "审核";
                        break;
                    case 1:
                        Form.bAudit.IsEnabled = true;
                        Form.bAudit.Text = "审核";
                        break;
                    case 2:
                        Form.bAudit.IsEnabled = true;
                        Form.bAudit.Text = "反审核";
                        break;
                    // Values other than 0, 1 and 2 leave the button's enabled state and caption as
                    // they were.
                    default:
                        break;
                }
            }
            else
            {
                Form.bAudit.IsEnabled = false;
                Form.bAudit.Text = "审核";
            }
        }
        /// <summary>
        /// 设置审核显示控件
        /// </summary>
        public void AuditBtnState()
        {
            int icando = 0;
            IHashObject data = Form.BillGrid.SelectedRowData;
            if (data == null)
            {
                // With no row selected, the level count comes from the service and is mapped to
                // the same cumulative codes that levelcode carries. For example, 3 levels map to 6
                // and 5 levels map to 30.
                int sunLevel = Service.GetAuditLevel();
                switch (sunLevel)
                {
                    case 1:
                        icando = 1;
                        break;
                    case 2:
                        icando = 2;
                        break;
                    case 3:
                        icando = 6;
                        break;
                    case 4:
                        icando = 14;
                        break;
                    case 5:
                        icando = 30;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // An empty levelcode is treated as 0. Any non-numeric text would make int.Parse
                // throw.
                string level = data.GetValue<string>("levelcode", "");
                if (level == string.Empty)
                    level = "0";
                icando = int.Parse(level);
            }
            // The level labels appear by threshold. For example, icando 6 shows the first three
            // labels, 14 adds the fourth, and only exactly 30 shows the fifth.
            Form.AuditOne.IsVisible = (icando > 1);
            Form.AuditTwo.IsVisible = (icando >= 2);
            Form.AuditThree.IsVisible = (icando >= 6);
            Form.AuditFour.IsVisible = (icando >= 14);
            Form.AuditFive.IsVisible = (icando == 30);
            // The visible labels show the selected bill's auditor names. With no row selected,
            // they are blanked.
            if (data != null)
            {
                if (Form.AuditOne.IsVisible)
                    Form.AuditOne.Text = data.GetValue<string>("inputname1", string.Empty);
                if (Form.AuditTwo.IsVisible)
                    Form.AuditTwo.Text = data.GetValue<string>("inputname2", string.Empty);
                if (Form.AuditThree.IsVisible)
                    Form.AuditThree.Text = data.GetValue<string>("inputname3", string.Empty);
                if (Form.AuditFour.IsVisible)
                    Form.AuditFour.Text = data.GetValue<string>("inputname4", string.Empty);
                if (Form.AuditFive.IsVisible)
                    Form.AuditFive.Text = data.GetValue<string>("inputname5", string.Empty);
            }
            else
            {
                if (Form.AuditOne.IsVisible)
                    Form.AuditOne.Text = ("");
                if (Form.AuditTwo.IsVisible)
                    Form.AuditTwo.Text = ("");
                if (Form.AuditThree.IsVisible)
                    Form.AuditThree.Text = ("");
                if (Form.AuditFour.IsVisible)
                    Form.AuditFour.Text = ("");
                if (Form.AuditFive.IsVisible)
                    Form.AuditFive.Text = ("");
            }
        }
        ///<summary>
        /// 点击 帮助 按钮时调用
        ///</summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            // Help is looked up by the form's title.
            HelpOcx helpInfo = new HelpOcx();
            helpInfo.UseHelpChm(Form.Title);
        }
        ///<summary>
        /// 行渲染时调用。
        ///</summary>
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // A row whose rowfontcolor is "T" is drawn in red. Any other value keeps the default
            // color.
            Carpa.Collections.IHashObject data = (Carpa.Collections.IHashObject)(e.RowData);
            if (data == null)
                return;
            string fontColor = data.GetValue<string>("rowfontcolor");
            if (fontColor == "T")	//红色
                e.TextColor = "red";
        }
        ///<summary>
        /// 窗口关闭后调用
        ///</summary>
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing the window writes a log entry under the form's title.
            BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
        }
        ///<summary>
        /// 按键F5时调用
        ///</summary>
        internal void DoF5(object sender, EventArgs e)
        {
            // F5 goes through the same full refresh as the right-click menu item, keeping the
            // page, row and filter.
            RefershBillGrid();
        }
        /// <summary>
        /// 弹出右键菜单时调用
        /// </summary>
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // The menu defines a single item, "刷新数据", with the F5 shortcut, starting a new group
            // and enabled.
            IList<Carpa.Collections.IHashObject> buttonItems = new List<Carpa.Collections.IHashObject>();
            buttonItems.Add(new Carpa.Collections.HashObject(new string[] { "text", "shortcut", "begingroup", "IsEnabled" },
                new object[] { "刷新数据", Shortcut.F5, true, true }));
            //菜单显示绑定
            PopupMenu pm = e.PopupMenu;
            for (int i = 0; i < buttonItems.Count; i++)
            {
                Carpa.Collections.IHashObject button = buttonItems[i];
                MenuItem item = new MenuItem();
                item.BeginGroup = button.GetValue<bool>("begingroup");
                item.Text = button.GetValue<string>("text");
                item.Shortcut = button.GetValue<Shortcut>("shortcut");
                item.IsEnabled = button.GetValue<bool>("IsEnabled");
                item.Click += GridPopopMenuClick;
                // The menu may load many times and this handler serves both grids. The containment
                // check keeps the item from being added twice.
                if (!ClientBillUtils.CheckContainsMenuItem(pm, item))
                    pm.Items.Add(item);
            }
        }
        /// <summary>
        /// 右键菜单点击事件（选择）的公共方法
        /// </summary>
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem item = sender as MenuItem;
            // The click is routed by the item's text. Changing the caption in DoPopopMenuLoaded
            // means changing this case too.
            switch (item.Text)  //点击之后
            {
                case "刷新数据":
                    RefershBillGrid();
                    break;
                default:
                    break;
            }
        }
        #endregion 生成框架代码
    }
}
