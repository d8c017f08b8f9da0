/*
 * Builds a report page that lists delivery detail rows in a grid, with a query dialog, filter
 * dropdowns, bill viewing and permission-based masking of cost columns. InitPage adds the buttons,
 * rearranges the header labels and hooks the grid events. AppendGridColumns defines the columns,
 * some of which depend on system settings. Query and filter handlers write into the shared
 * PageParams and then refresh the grid. Before each bind, DoBeforeBind masks cost values for
 * operators without permission and updates the store label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using GraspControls.Tc;
using CarpaClientScheme.Input;
using Carpa.Collections;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


namespace CarpaClient.Report
{
    public class JMDRationDetailStat : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.JMDRationDetailStatServiceProxy>
    {
        public override int Limit()
        {
            int limit = 542;
            return limit;
        }

        /// <summary>
        /// Turns off tree mode, sets the grid's configuration id and attaches Grid_Loaded before
        /// the column list is built. The warehouse-location column appears only under the
        /// multi-warehouse delivery version, and the stock-location column only when stock
        /// locations are enabled. Adding more columns to this list also changes what
        /// ReportIniGridDsfData receives.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1224;
            MainForm.Grid.Loaded+=new System.Windows.RoutedEventHandler(Grid_Loaded);

            IList<Column> headers = new List<Column>();
            headers.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            headers.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            headers.Add(HHColumn.DateColumn("日期", "date", true, true));
            headers.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            headers.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));
            if (SysData.TraDevVersion == (int)TraDevVersion.配送支持多仓库)
            {
                headers.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            headers.Add(HHColumn.TextColumn("配送仓库", "kname", true, true));
            if (SysCon.UseStockLocation)
            {
                headers.Add(HHColumn.TextColumn("配送货位", "slname", true, true));
            }
            headers.Add(HHColumn.TextColumn("要货门店", "menname", true, true));
            headers.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            headers.Add(HHColumn.QtyColumn("配送数量", "rationqty", true, true));
            headers.Add(HHColumn.QtyColumn("验收数量", "acceptqty", true, true));

            // Unit prices are not stored but computed per row from the row's totals. For example,
            // total 120 with rationqty 10 gives a delivery price of 12, and discounttotal 95 with
            // the same quantity gives a discounted price of 9.5.
            headers.Add(HHColumn.ExpressionNumberColumn("配送单价", "rationPrice", "total/rationqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            headers.Add(HHColumn.TotalColumn("配送金额", "total", true, true));
            headers.Add(HHColumn.ExpressionNumberColumn("折后单价", "zhprice", "discounttotal/rationqty", DitDefInfo.DitPrice, "price", true, false, true, System.Windows.HorizontalAlignment.Left));
            headers.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            headers.Add(HHColumn.ExpressionNumberColumn("成本均价", "costprice", "costtotal/rationqty", DitDefInfo.DitPrice, "price", true, false, true ,System.Windows.HorizontalAlignment.Left));
            headers.Add(HHColumn.TotalColumn("成本金额", "costtotal", true, true));
            // The delivery difference is the discounted amount minus cost. For example, 95 - 80 =
            // 15. CheckLimit masks this column together with both cost columns.
            headers.Add(HHColumn.ExpressionNumberColumn("配送差额", "balancetotal", "discounttotal - costtotal", DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
           
            headers.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == (int)PricingType.移动平均价, true));
            headers.Add(HHColumn.QtyColumn("整件数量", "pgholqty", SysData.TraDevVersion == (int)TraDevVersion.加盟店配送_分仓, true));
            headers.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == (int)TraDevVersion.加盟店配送_分仓, true));
            headers.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            headers.Add(HHColumn.TextColumn("单据备注", "comment", true, true));
            
            CarpaClient.Common.ReportCommon.ReportIniGridDsfData(MainForm.Grid, headers, false);
            return headers;
        }

        /// <summary>
        /// Runs after the grid has loaded, when the grid's visual state can be updated.
        /// </summary>
        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CarpaClient.Common.ReportCommon.ReportVisbleDsfData(MainForm.Grid, true);
        }

        /// <summary>
        /// Saves the selected index of the Filter dropdown as the "filter" parameter. It then
        /// reloads the current page instead of the first one, reselects the row that was selected
        /// before and returns focus to the dropdown so the user keeps their place.
        /// </summary>
        internal void DoChange(object sender, System.EventArgs e)
        {
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var oldPage = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, oldPage, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }

        /// <summary>
        /// Opens a modal date-range query dialog set up for store delivery. The Ok handler is
        /// attached before ExecuteModal, so results are applied only when the user confirms.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var A = new InputSpecialPageAction();
            A.Form.Ktype.Label = "配送仓库";
            A.Form.Mdtype.Label = "要货门店";
            A.Form.Ptype.Mode = GraspSelectorManager.FindSelector(A.Form.Ptype.TypeName, A.Form.Ptype.ModeName);
            A.Form.Ptype.Mode.Units.Add(SelectorUnit.INVOICE_UNIT_SEARCH);
            A.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(A.Form.Mdtype.TypeName, A.Form.Mdtype.ModeName);
            // Limits the store selector to store types "1,2".
            A.Form.Mdtype.Mode.Param["mentype"] = "1,2";
            var mode = new InputMode();
            mode.DataMode = InputDataMode.Range;
            mode.Units.Add(InputUnit.Key);
            mode.Units.Add(InputUnit.Key2);
            mode.Lable.Add(InputUnit.Date);
            mode.Lable.Add(InputUnit.Key);
            mode.Lable.Add(InputUnit.Key2);
            A.PageParams["mode"] = mode;
            A.PageParams["type"] = (int)SelectorType.INVOICE_STORES_RATION_QUERY_DATE_INPUT;
            // Copies every value from the dialog result into PageParams. A store id that is empty
            // or "00000" clears menname and menid, so DoBeforeBind shows the all-stores label and
            // no store name is kept.
            A.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = A.result;
                data.CopyTo(PageParams);
                PageParams["menname"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdfullname");
                PageParams["menid"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdtypeid");
                CarpaClient.Common.ReportCommon.RefreshGridData(MainForm.Grid);
                MainAction.UpdateLable(PageParams);
            };
            A.ExecuteModal();
        }

        /// <summary>
        /// Runs before each data bind. Cost columns are masked first, the auxiliary-quantity column
        /// is derived from rationqty, and the Stores label falls back to "全部门店" when no store name
        /// is set.
        /// </summary>
        internal void DoBeforeBind(object sender, System.EventArgs e)
        {
            CheckLimit();
            CarpaClient.Common.ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "rationqty");
            MainForm.FindControl<TextLabel>("Stores").Text = PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : PageParams.GetValue<string>("menname");

        }

        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            DoBillView(sender, e);
        }

        /// <summary>
        /// Writes to the same "filter" key as DoChange, so whichever dropdown changes last decides
        /// the filter. int.Parse throws if the RedWord value is not numeric. Pager.Refresh is used
        /// here without the old page index, unlike DoChange.
        /// </summary>
        internal void DoRedWordChange(object sender, System.EventArgs e)
        {
            var pageParams = base.PageParams;
            var value = int.Parse(MainForm.FindControl<DropDownEdit>("RedWord").Value.ToString());
            pageParams["filter"] = value;
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(pageParams, () =>
            {
                MainForm.FindControl<DropDownEdit>("RedWord").Focus();
            });
        }

        /// <summary>
        /// Does nothing when no row is selected or when AppUtilsClient.CheckGridRow rejects the
        /// current row. Otherwise it opens the bill from the selected row's data. Double-clicking a
        /// row takes this same path.
        /// </summary>
        internal void DoBillView(object sender, System.EventArgs e)
        {
            if (((DataGrid)base.MainForm.Grid).SelectedRowIndex == -1)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData);
        }

        /// <summary>
        /// Operators who have view permission on delivery cost see the real values. For everyone
        /// else, the cost price, cost amount and difference columns are replaced with a mask.
        /// </summary>
        void CheckLimit()
        {
            if (CarpaClient.Common.LimitUtils.Limit((int)OperatorCode.加盟配送成本, OperatorLimit.查看))
            {
                return;
            }
            CarpaClient.Common.ReportCommon.ReplaceToMack(MainForm.Grid, "costprice", "costtotal", "balancetotal");
        }

        /// <summary>
        /// This is a second Loaded handler on the same grid, alongside Grid_Loaded, and it turns on
        /// AllowDistributing.
        /// </summary>
        internal void DoLoaded(object sender, System.EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true;
        }

        /// <summary>
        /// Both buttons are added to Form.Controls and to the bottom-left bar, the same way the
        /// Stores label is added.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "加盟店配送明细统计";
            MainForm.PageTitle.Text = Form.Title;
            // 查询条件
            var btnallot = new GraspControls.GraspButton();
            btnallot.Text = "查询条件";
            btnallot.Name = "ConditionQuery";
            btnallot.Click += new EventHandler(DoConditionQuery);
            Form.Controls.Add(btnallot);
            MainForm.BottomLeft.Items.Add(btnallot);
            //查看单据
            var btnbillview = new GraspControls.GraspButton();
            btnbillview.Text = "查看单据";
            btnbillview.Name = "BillView";
            btnbillview.Click += new EventHandler(DoBillView);
            Form.Controls.Add(btnbillview);
            MainForm.BottomLeft.Items.Add(btnbillview);

            // Moves the product label to the front of the third row, puts a 10-wide spacer after
            // it and relabels the warehouse label. The new Stores label, which DoBeforeBind looks
            // up by name, is added at the end.
            var PtypeLabel = MainForm.FindControl<TextLabel>("PtypeLable");
            MainForm.RemoveControl(PtypeLabel);
            MainForm.ThirdLeft.Items.Remove(PtypeLabel);
            Form.Controls.Add(PtypeLabel);
            MainForm.ThirdLeft.Items.Insert(0, PtypeLabel);
            MainForm.ThirdLeft.Items.Insert(1, Panel());
            MainForm.FindControl<TextLabel>("KtypeLable").Label = "配送仓库:";
            var label = new TextLabel();
            label.Label = "要货门店:";
            label.Width = 150;
            label.Name = "Stores";
            Form.Controls.Add(label);
            MainForm.ThirdLeft.Items.Add(label);
            // Hooks the bind, load and double-click events here, so the masking and label updates
            // in DoBeforeBind run on every later data load.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
        }
        
        /// <summary>
        /// Creates a fresh 10-wide horizontal spacer on each call, used to separate the product
        /// label from the next header item.
        /// </summary>
        static HPanel Panel()
        {
            return new HPanel { Width = 10 };

        }
    }
}
