/*
 * Drives a report page that lists bills with their allocation status and shows, for the selected
 * bill, a detail grid of handler, product, allocation ratio and allocated amount. Initialize wires
 * the grid events and fills the header labels from PageParams, and DoFormLoading builds the
 * columns of both grids and hooks the grid's popup menu. Each selection change in the main grid
 * asks the service for that bill's detail rows. Double-clicking a row or ViewBill checks that the
 * bill still exists before opening it. Toolbar handlers open modal dialogs for filtering,
 * re-querying and allocation, then refresh the current pager page and reselect the previous row
 * index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Web;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;
using CarpaClientScheme.Input;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    /// <summary>
    /// Page controller typed by its form and service proxy; Form, Service and PageParams come from
    /// the PageAction base.
    /// </summary>
    public class ResultAllocationAction : PageAction<ResultAllocationForm, ResultAllocationServiceProxy>
    {
        public ResultAllocationAction(ResultAllocationForm form)
            : base(form)
        {
        }

        public ResultAllocationAction()
        {
        }

        protected override ResultAllocationForm CreateForm()
        {
            // Builds the form from its GAML layout at this relative path.
            return GamlReader.LoadForm<ResultAllocationForm>("Report/ResultAllocation.gaml");
        }

        /// <summary>
        /// These five fields keep the last screening dialog choices so the next DoScreening call
        /// reopens the dialog with them; they are only written in that dialog's Ok handler.
        /// </summary>
        public int ColumnIndex = 0;
        public string ScreeningValue1 = string.Empty;
        public string ScreeningValue2 = string.Empty;
        public string FilterType = string.Empty;
        public string ColumnDataFiled = string.Empty;
        /// <summary>
        /// Base initialization runs first so the following steps can use Form and PageParams.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Stores the ResultAllocation and Print operator-limit values on the form's limit
            // fields.
            Form.limit.Value = OperatorLimit.ResultAllocation;
            Form.limittype.Value = OperatorLimit.Print;
            // Loaded restores the saved grid layout, and SelectionChanged keeps the detail grid in
            // step with the selected bill.
            Form.Grid.Loaded += DoGridLoaded;
            Form.Grid.SelectionChanged += DoGridSelectionChanged;
            Form.Grid.AllowSort = true;

            // 显示报表参数
            Form.Data.Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"));
            // A missing or empty name falls back to a placeholder label; for example, with no
            // bfullname in PageParams the unit label shows "全部单位".
            string bfullname = PageParams.GetValue<string>("bfullname", String.Empty);
            Form.Btype.Text = String.IsNullOrEmpty(bfullname) ? "全部单位" : bfullname;
            string efullname = PageParams.GetValue<string>("efullname", String.Empty);
            Form.Etype.Text = String.IsNullOrEmpty(efullname) ? "全部职员" : efullname;
            string kfullname = PageParams.GetValue<string>("kfullname", String.Empty);
            Form.Ktype.Text = String.IsNullOrEmpty(kfullname) ? "全部职员" : kfullname;

            Form.Grid.RowDoubleClick += DoGridRowDoubleClick;
        }

        /// <summary>
        /// Each guard returns silently: an empty grid, a failed CheckGridRow, or no selected row
        /// data.
        /// </summary>
        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            if (Form.Grid.DataSource.Count <= 0)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(Form.Grid))
            {
                return;
            }
            var rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            // The existence check runs asynchronously by vchcode; the callback passes its result
            // to CheckError before the bill is opened in show mode.
            Service.IsExistDlyNdx(rowdata.GetValue<int>("vchcode"), result =>
            {
                UIUtils.CheckError(result, "该单据不存在，可能已经被删除！");
                ShowBillHelper.ShowBill(rowdata, BillOpenState.Show);
            });

        }

        #region 事件
        /// <summary>
        /// DataGrid加载结束事件
        /// </summary>
        private void DoGridLoaded(object sender, RoutedEventArgs e)
        {
            //恢复保存的Grid格式
            ReportCommon.ReportVisbleVsfData(Form.Grid, true);
        }

        void DoGridSelectionChanged(object sender, EventArgs e)
        {
            // Every selection change costs one service round trip for the detail rows.
            LoadDetailData();
        }
        #endregion

        /// <summary>Load发货明细数据</summary>
        void LoadDetailData()
        {
            #region 取出传递参数

            var rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null)
            {
                // With no selection the detail grid is cleared so rows from the previously
                // selected bill do not remain.
                this.Form.GridDetail.DataSource = null;
                return;
            }
            #endregion

            #region  加载数据
            var parms = new HashObject();
            parms["vchcode"] = rowdata["vchcode"];
            parms["vchtype"] = rowdata["vchtype"];
            // The detail query always sends allocationtype 1, while DoResultAllocation forwards
            // the row's own allocationtype.
            parms["allocationtype"] = 1;
            // The callback assigns the returned rows straight to the detail grid.
            Service.LoadResultAllocationDetail(parms, Detail => { Form.GridDetail.DataSource = Detail; });
            #endregion

        }
        #region 工具条方法

        #region 筛选
        internal void DoScreening(object sender, EventArgs e)
        {
            var grid = Form.Grid;
            var state = grid.XWGridState;
            // Filtering is refused while the grid is in merged-total or grouped state.
            UIUtils.CheckError(state == XWGridState.GroupTotalColumn, "合并状态时，不能使用筛选。");
            UIUtils.CheckError(state == XWGridState.GroupColumn, "分组状态时，不能使用筛选。");
            var action = new ScreeningAction();
            action.TargetGrid = Form.Grid;
            // Earlier choices are passed in so the dialog can restore them.
            action.PageParams["ScreeningValue1"] = ScreeningValue1;
            action.PageParams["ScreeningValue2"] = ScreeningValue2;
            action.PageParams["FilterType"] = FilterType;
            action.PageParams["ColumnIndex"] = ColumnIndex;
            action.PageParams["ColumnDataFiled"] = ColumnDataFiled;

            action.Form.Ok += (sender1, e1) =>
            {
                // Runs only when the user confirms; it copies the dialog's selection back into the
                // fields.
                ColumnIndex = action.Form.Columns.SelectedIndex;
                // The selected column item is read as a hash object, and its dataField defaults to
                // an empty string.
                ColumnDataFiled = (action.Form.Columns.SelectedItem as IHashObject).GetValue<string>("dataField", string.Empty);
                // The first visible value panel in this order sets FilterType; single-value kinds
                // leave ScreeningValue2 at its previous value.
                if (action.Form.PValue.IsVisible)
                {
                    ScreeningValue1 = action.Form.Value.Text;
                    FilterType = "PValue";

                }
                else if (action.Form.PNumber.IsVisible)
                {
                    ScreeningValue1 = action.Form.NumberValue1.Text;
                    ScreeningValue2 = action.Form.NumberValue2.Text;
                    FilterType = "PNumber";
                }
                else if (action.Form.PDate.IsVisible)
                {
                    ScreeningValue1 = action.Form.StartDate.Text;
                    ScreeningValue2 = action.Form.EndDate.Text;
                    FilterType = "PDate";
                }
                else if (action.Form.PEnum.IsVisible)
                {
                    ScreeningValue1 = action.Form.EnumValue.SelectedIndex.ToString();
                    FilterType = "PEnum";
                }
                else if (action.Form.PBool.IsVisible)
                {
                    // The checkbox is stored inverted as text: checked gives "0" and unchecked
                    // gives "1".
                    ScreeningValue1 = ((bool)action.Form.TrueCheck.IsChecked ? 0 : 1).ToString();
                    FilterType = "PBool";
                }
                else if (action.Form.PDateTime.IsVisible)
                {
                    // Date and time are joined with one space, so a start date and a start time
                    // become "date time".
                    ScreeningValue1 = action.Form.StartDateTime.Text + " " + action.Form.StartTime.Text;
                    ScreeningValue2 = action.Form.EndDateTime.Text + " " + action.Form.EndTime.Text;
                    FilterType = "PDateTime";
                }
            };

            // The Ok handler is attached before the modal run, so it is in place when the dialog
            // confirms.
            action.ExecuteModal();
        }
        #endregion

        #region 查询
        internal void DoSearchButtonClick(object sender, EventArgs e)
        {
            // The query dialog is set up in report mode for result allocation, with date, unit,
            // employee and K-type inputs.
            var inputAction = new InputBasePageAction();
            var mode = new InputMode();
            mode.Units.Add(InputUnit.Date);
            mode.Units.Add(InputUnit.BType);
            mode.Units.Add(InputUnit.EType);
            mode.Units.Add(InputUnit.KType);
            mode.DataMode = InputDataMode.Report;
            mode.BillMode = InputBillMode.ResultAllocation;
            inputAction.PageParams["mode"] = mode;
            inputAction.Form.Ok += (sender1, e1) =>
            {
                var result = inputAction.result;
                // Updates the header labels the same way Initialize does, but from the dialog
                // result.
                Form.Data.Text = string.Format("{0} 至 {1}", result.GetValue<string>("begindate"), result.GetValue<string>("enddate"));
                var bfullname = result.GetValue<string>("bfullname", String.Empty);
                Form.Btype.Text = String.IsNullOrEmpty(bfullname) ? "全部单位" : bfullname;
                var efullname = result.GetValue<string>("efullname", String.Empty);
                Form.Etype.Text = String.IsNullOrEmpty(efullname) ? "全部职员" : efullname;
                var kfullname = result.GetValue<string>("kfullname", String.Empty);
                Form.Ktype.Text = String.IsNullOrEmpty(kfullname) ? "全部职员" : kfullname;

                // Copying the result into PageParams makes the new criteria the ones used by the
                // page refresh below.
                result.CopyTo(PageParams);
                result["operator"] = UserInfo.UserID;

                // Row and page are captured before the refresh so the same page reloads and the
                // old row index is reselected afterward.
                var rowindex = Form.Grid.SelectedRowIndex;
                var pageIndex = Form.Grid.Pager.PageIndex;
                Form.Grid.Pager.RefreshPage(PageParams, pageIndex, () => { ReportCommon.SelectOldIndex(Form.Grid, rowindex); });
            };
            inputAction.ExecuteModal();
        }
        #endregion

        #region Form加载事件
        /// <summary>
        /// 窗体加载
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            #region Grid
            // Main grid columns: bill type, number, date, allocation status, customer, handler,
            // warehouse, amount, summary, comment, entry clerk and posting clerk.
            Form.Grid.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));//单据类型
            var tfNumber = HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left);//单据编号
            Form.Grid.Columns.Add(tfNumber);
            var tfDate = HHColumn.DateColumn("单据日期", "date", true, true);//单据日期
            Form.Grid.Columns.Add(tfDate);
            // The status dropdown maps 0 and 1 to its two labels.
            Form.Grid.Columns.Add(new DropDownColumn() { Caption = "分配状态", DataField = "status", ListItems = "0=未分配,1=已分配" });
            Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true));//客户
            Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));//经手人
            Form.Grid.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true));//仓库

          
            var total = HHColumn.TotalColumn("金额", "total");
            Form.Grid.Columns.Add(total);
            Form.Grid.Columns.Add(HHColumn.MemoColumn("摘要", "summary"));//摘要
            Form.Grid.Columns.Add(HHColumn.MemoColumn("附加说明", "comment"));//附加说明
            // The entry-clerk and posting-clerk columns reuse the employee column on the inputno
            // and postno fields, with expansion turned off.
            var inputno = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "制单人", "inputno", true, true, "*@#$%8");
            inputno.AllowExpand = false;
            Form.Grid.Columns.Add(inputno);
            var postno = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "过账人", "postno", true, true, "*@#$%8");
            postno.AllowExpand = false;
            Form.Grid.Columns.Add(postno);

            //加载报表上次的VSF格式
            ReportCommon.ReportIniGridVsfData(Form.Grid, false);
            #endregion

            #region GridDetail －> 明细表
            Form.GridDetail.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));//经手人
            Form.GridDetail.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true));//商品
            Form.GridDetail.Columns.Add(HHColumn.CentRateColumn("分配比例(%)", "distributionratio"));//分配比例

            // The allocated-amount column is set to sum its values as a total.
            var saletotal = HHColumn.TotalColumn("分配金额", "saletotal") as XWNumberColumn;
            saletotal.SummaryKind = ColumnSummaryKind.Total;
            Form.GridDetail.Columns.Add(saletotal);//分配金额
            #endregion

            // The popup-menu hook is attached once the columns exist.
            Form.Grid.PopopMenuLoaded += DoPopopMenuLoaded;
        }
        #endregion

        #region 事件菜单
        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Menu entries are described as hash objects with text, shortcut, begingroup and
            // IsEnabled keys; there is one entry, refresh data on F5.
            var popmenus = new List<IHashObject>();
            #region 更多菜单项
            popmenus.Add(new HashObject(
                new string[] { "text", "shortcut", "begingroup", "IsEnabled" },
                "刷新数据", Shortcut.F5, true, true));
            #endregion
            Galbenia.Windows.Controls.PopupMenu pm = e.PopupMenu;
            for (int i = 0; i < popmenus.Count; i++)
            {
                var hash = popmenus[i];
                var items = new Galbenia.Windows.Controls.MenuItem();
                items.BeginGroup = hash.GetValue<bool>("begingroup");
                items.Text = hash.GetValue<string>("text");
                items.Shortcut = hash.GetValue<Shortcut>("shortcut");
                items.IsEnabled = hash.GetValue<bool>("IsEnabled");
                items.Click += GridPopopMenuClick;
                // Skips items the menu already contains, so reloading the menu does not add the
                // refresh entry again.
                if (!ClientBillUtils.CheckContainsMenuItem(pm, items))
                {
                    pm.Items.Add(items);
                }
            }
        }
        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.MenuItem m = sender as Galbenia.Windows.Controls.MenuItem;
            // The handler dispatches on the menu text, so the case label must match the text added
            // in DoPopopMenuLoaded exactly.
            switch (m.Text)
            {
                case "刷新数据":
                    RefershBillGrid();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 刷新单据表格
        /// </summary>
        public void RefershBillGrid()
        {
            #region 取出传递参数

            // Keeps the current page and row so the refresh returns to the same place; it reloads
            // with the pager's existing parameters.
            var pageIndex = Form.Grid.Pager.PageIndex;
            var index = Form.Grid.SelectedRowIndex;
            #endregion

            Form.Grid.Pager.RefreshPage(pageIndex, () => ReportCommon.SelectOldIndex(Form.Grid, index));
        }
        #endregion

        #region 帮助
        /// <summary>
        /// 帮助
        /// </summary>
        internal void DoHelp(object sender, EventArgs e)
        {
            var hoc = new HelpOcx();
            // Opens help keyed by the form title.
            hoc.UseHelpChm(Form.Title);
        }
        #endregion

        #region 分配结算 

        /// <summary>
        /// 分配结算处理函数
        /// </summary>
        internal void DoResultAllocation(object sender, EventArgs e)
        {

            // Nothing happens when no row is selected.
            var rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            // An allocationtype of -1 takes the create path, which needs add-and-delete permission
            // on limit 779; any other value needs modify permission.
            var allocationtype = rowdata.GetValue<int>("allocationtype");
            if (allocationtype == -1)
            {
                //创建
                if (!LimitUtils.Limit(779, OperatorLimit.AddAndDelete))
                    return;
            }
            else
            {
                if (!LimitUtils.Limit(779, OperatorLimit.Modify))
                    return;
            }
            // This existence check is the synchronous overload, used before any dialog opens.
            UIUtils.CheckError(Service.IsExistDlyNdx(rowdata.GetValue<int>("vchcode")), "该单据不存在，可能已经被删除或红冲！");
            // The bill key, its type and its current allocation type are collected for the
            // allocation dialog.
            var parms = new HashObject();
            parms["vchcode"] = rowdata["vchcode"];
            parms["vchtype"] = rowdata["vchtype"];
            parms["allocationtype"] = rowdata["allocationtype"];

            // Opens the allocation-type chooser modally and passes it the row's allocationtype.
            ResultAllocationChoseAction choseaction = new ResultAllocationChoseAction();
            choseaction.ExecuteModal();
            choseaction.PageParams["allocationtype"] = rowdata["allocationtype"];
            choseaction.Form.Ok += delegate(object csender, CancelEventArgs ce)
                {
                    // Confirming the chooser adds the chosen type's index to the parameters and
                    // opens the allocation dialog with them.
                    parms["resultallocationtype"] = choseaction.Form.ResultAllocationType.SelectedIndex;
                    SetResultAllocationAction setaction = new SetResultAllocationAction();
                    setaction.PageParams = parms;
                    setaction.ExecuteModal();
                    // Page and row are captured so the grid can go back to them after the dialog.
                    int pageindex = Form.Grid.Pager.PageIndex;
                    int index = Form.Grid.SelectedRowIndex;
                    setaction.Form.Closed += delegate(object sender1, EventArgs e1)
                        {
                            // When the allocation dialog closes, the same page is reloaded and the
                            // old row index is reselected.
                            Form.Grid.Pager.RefreshPage(pageindex, () => { ReportCommon.SelectOldIndex(Form.Grid, index); });
                        };
                };
        }
        #endregion

        #region 单据查看
        ///<summary>单据查看</summary>
        internal void ViewBill(object sender, EventArgs e)
        {
            // Uses the same guards as a double-click on a row, and checks by vchcode that the bill
            // exists before opening it in show mode.
            if (Form.Grid.DataSource.Count <= 0)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(Form.Grid))
            {
                return;
            }
            var rowdata = this.Form.Grid.SelectedRowData;
            Service.IsExistDlyNdx(rowdata.GetValue<int>("vchcode"), result =>
            {
                UIUtils.CheckError(result, "该单据不存在，可能已经被删除或红冲！");
                ShowBillHelper.ShowBill(rowdata, BillOpenState.Show);
            });
        }
        #endregion

        #endregion
    }
}
