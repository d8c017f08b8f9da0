/*
 * Shows sales statistics as a yearly, monthly or daily report, depending on the "mode" page
 * parameter ("Y", "M" or "D"). The mode chooses the grid ConfigID, the leading column, the page
 * and print titles and the chart labels. InitPage adds the query and chart buttons and the grid
 * handlers only while IsFirstLoad is true. The condition query runs two modal dialogs one after
 * the other, copies their results into PageParams, clears IsFirstLoad, re-renders and reloads the
 * current page. Before each data bind a permission check can mask the cost and profit columns.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using GraspControls;

namespace CarpaClient.Report
{
    public class QryDataYMDSaleReportStat : ReportPage<CarpaServer.Report.Proxy.QryDataYMDSaleReportStatServiceProxy>
    {
        /// <summary>
        /// Stays true until the first confirmed condition query; InitPage reads it to add buttons
        /// and handlers once, and afterwards to reapply the grid template instead.
        /// </summary>
        private bool IsFirstLoad = true;

        #region Page

        /// <summary>
        /// Read from PageParams on every access; any value other than "Y", "M" or "D" matches no
        /// case in the switches below, so no ConfigID, leading column, title or chart title is set.
        /// </summary>
        private string mode
        {
            get { return this.PageParams.GetValue<string>("mode"); }
        }

        public override void Initialize()
        {
            base.Initialize();

            this.MainAction.isTree = false;

            switch (this.mode)
            {
                case "Y":
                    (this.MainForm.Grid as DataGrid).ConfigID = 515;
                    break;
                case "M":
                    (this.MainForm.Grid as DataGrid).ConfigID = 582;
                    break;
                case "D":
                    (this.MainForm.Grid as DataGrid).ConfigID = 583;
                    break;
            }
        }

        public override int Limit()
        {
            int ret = 0;
            ret = 239;
            return ret;
        }

        /// <summary>
        /// Reruns Initialize so the ConfigID follows the current mode, and clears the data source
        /// and columns first so columns built for an earlier mode do not remain.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            this.Initialize();

            (MainForm.Grid as DataGrid).DataSource = null;
            (MainForm.Grid as DataGrid).Columns.Clear();

            return GetColumns(false);
        }

        /// <summary>
        /// Puts the mode's leading columns first: month1 for yearly, date1 for monthly, or number
        /// plus the btype and etype columns for daily. The shared total columns follow.
        /// </summary>
        public IList<Column> GetColumns(bool dynamic = false)
        {
            IList<Column> columns = new List<Column>();

            switch (this.mode)
            {
                case "Y":
                    columns.Add(HHColumn.IntColumn("月份", "month1", true, true));
                    break;
                case "M":
                    columns.Add(HHColumn.DateColumn("日期", "date1", true, true));
                    break;
                case "D":
                    columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
                    columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                    columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true));
                    break;
            }

            columns.Add(HHColumn.TotalColumn("回款", "hktotal", true, true));
            columns.Add(HHColumn.TotalColumn("销售收入", "xstotal", true, true));
            columns.Add(HHColumn.TotalColumn("销售成本", "cbtotal", true, true));
            // ml is computed per row, for example xstotal 1000, cbtotal 600 and fytotal 100 give
            // 1000 - 600 - 100 = 300.
            columns.Add(HHColumn.ExpressionNumberColumn("毛利", "ml", "xstotal-cbtotal-fytotal",
                DitDefInfo.DitTotal, "total", true, true, true, System.Windows.HorizontalAlignment.Right));
            columns.Add(HHColumn.TotalColumn("费用", "fytotal", true, true));
            columns.Add(HHColumn.TotalColumn("付款", "fktotal", true, true));
            // mll is built on the computed ml, so with the figures above it is 300 / 1000 * 100 =
            // 30.
            columns.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "mll", "(ml/xstotal)*100",
                DitDefInfo.DitcentRate, "centrate", true, false, true, System.Windows.HorizontalAlignment.Right));

            return columns;
        }

        #region event

        /// <summary>
        /// Runs on every BeforeDataBind, so the permission check is repeated each time data is
        /// loaded.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            this.CheckLimit();
        }

        /// <summary>
        /// Turns off distributing, grouping and collapsing. Only the monthly mode also gets the
        /// grid options set up by IniGridOptions.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            (this.MainForm.Grid as XWGrid).AllowDistributing = false;
            (this.MainForm.Grid as XWGrid).AllowGrouping = false;
            (this.MainForm.Grid as XWGrid).AllowCollapse = false;

            ReportCommon.SetGridMenuFFH(this.MainForm.Grid, false);

            if (this.mode == "M")
            {
                AppUtilsClient.IniGridOptions(this.MainForm.Grid as XWGrid, false);
            }
        }

        #endregion

        /// <summary>
        /// When the query permission check fails, the cbtotal, ml and mll columns are passed to
        /// ReplaceToMack. These are the cost and both profit columns.
        /// </summary>
        private void CheckLimit()
        {
            if (LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.Query, 0) == false)
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid as XWGrid, "cbtotal", "ml", "mll");
            }
        }

        private void ShowTitle()
        {
            switch (this.mode)
            {
                case "Y":
                    this.MainForm.PageTitle.Text = "销售商品统计年报";
                    this.MainForm.PrintReport.ReportName = "销售商品统计年报";
                    break;
                case "M":
                    this.MainForm.PageTitle.Text = "销售商品统计月报";
                    this.MainForm.PrintReport.ReportName = "销售商品统计月报";
                    break;
                case "D":
                    this.MainForm.PageTitle.Text = "销售商品统计日报";
                    this.MainForm.PrintReport.ReportName = "销售商品统计日报";
                    break;
            }
            // The window title copies PageTitle even when no case matched, so an unknown mode
            // keeps whatever title was already shown.
            this.Form.Title = this.MainForm.PageTitle.Text;
        }

        #endregion

        /// <summary>
        /// The dialogs are nested. The input dialog opens only after the first condition dialog,
        /// which is handed the mode, is confirmed with Ok. The grid reloads only after the input
        /// dialog is also confirmed.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {   
            Report.ReportPage.QryDataYMDCondAction act = new Report.ReportPage.QryDataYMDCondAction();
            act.PageParams["mode"] = this.mode;
            act.Form.Ok += (sender1, e1) =>
                {
                    act.PageParams.CopyTo(this.PageParams);

                    CarpaClientScheme.Input.InputBasePageAction actInput = new CarpaClientScheme.Input.InputBasePageAction();
                    
                    CarpaClientScheme.Input.InputMode inputMode = new CarpaClientScheme.Input.InputMode();
                    // Ptype is added only to Lable, while Btype, Etype and Ktype go into both
                    // Units and Lable.
                    inputMode.Lable.Add(InputUnit.Ptype);
                    inputMode.Units.Add(InputUnit.Btype);           inputMode.Lable.Add(InputUnit.Btype);
                    inputMode.Units.Add(InputUnit.Etype);           inputMode.Lable.Add(InputUnit.Etype);
                    inputMode.Units.Add(InputUnit.Ktype);           inputMode.Lable.Add(InputUnit.Ktype);

                    actInput.PageParams["mode"] = inputMode;
                    actInput.Form.Ok += (sender2, e2) =>
                    {
                        Carpa.Collections.IHashObject res = actInput.result;
                        res.CopyTo(this.PageParams);

                        // Removes the "lable" entry that came with the input result, so it is not
                        // kept among the query parameters.
                        this.PageParams.Remove("lable");

                        // Cleared before Render and Refresh, so later InitPage runs skip adding
                        // the buttons and handlers and reapply the grid template.
                        IsFirstLoad = false;

                        // Saves the selected row and page index before the reload, so the user
                        // stays at the same place.
                        var focus = this.MainForm.Grid.SelectedRowIndex;
                        int pageIndex = (this.MainForm.Grid as DataGrid).Pager.PageIndex;

                        this.MainForm.FormPanle.Render();
                        this.MainForm.Refresh();

                        (this.MainForm.Grid as DataGrid).Pager.RefreshPage(this.PageParams, pageIndex, () =>
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, focus);
                            this.Form.FindControl<TextLabel>("BtypeLable").Text = this.PageParams.GetValue<string>("bfullname", string.Empty);
                            this.Form.FindControl<TextLabel>("EtypeLable").Text = this.PageParams.GetValue<string>("efullname", string.Empty);
                            this.Form.FindControl<TextLabel>("KtypeLable").Text = this.PageParams.GetValue<string>("kfullname", string.Empty);
                        });
                    };
                    actInput.ExecuteModal();
                };
            act.ExecuteModal();
        }

        /// <summary>
        /// Needs permission and a selected row, but the chart is built from every row in the grid's
        /// data source.
        /// </summary>
        internal void DoShowChart(object sender, EventArgs e)
        {
            if (LimitUtils.Limit(316, CarpaServer.Common.Proxy.OperatorLimit.Query, 1) == false)
            {                
                return;
            }

            if (this.MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            ChartShowAction act = new ChartShowAction();
            switch (this.mode)
            {
                case "Y":
                    act.Title = "销售图形分析-年报";
                    break;
                case "M":
                    act.Title = "销售图形分析-月报";
                    break;
                case "D":
                    act.Title = "销售图形分析-日报";
                    break;
            }

            System.Collections.IList list = this.MainForm.Grid.DataSource;

            System.Collections.IList retList = new System.Collections.ArrayList();
            // All values go into one hash object: a "title" entry plus one entry per row key.
            // retList therefore always holds exactly one element.
            Carpa.Collections.IHashObject h = new Carpa.Collections.HashObject();
            h["title"] = "销售收入";

            for (int i = 0; i < list.Count; i++)
            {
                Carpa.Collections.IHashObject ho = list[i] as Carpa.Collections.IHashObject;

                switch (this.mode)
                {
                    case "Y":
                        // In yearly mode the label comes from the month1 value of the row, so a
                        // row holding month 5 becomes "5月" wherever it stands.
                        h[ho.GetValue<int>("month1", i + 1).ToString() + "月"] = ho.GetValue<double>("xstotal", 0.0);
                        break;
                    case "M":
                        // Monthly rows are keyed by date1, so a repeated date keeps only the last
                        // row's xstotal.
                        h[ho.GetValue<string>("date1")] = ho.GetValue<double>("xstotal", 0.0);
                        break;
                    case "D":
                        // Daily rows are summed per bill number. For example, two rows numbered X
                        // with xstotal 100 and 50 produce an entry X = 150.
                        string number = ho.GetValue<string>("number", "");

                        if (h.ContainsKey(number))
                        {
                            h[number] = h.GetValue<double>(number, 0.0) + ho.GetValue<double>("xstotal", 0.0);
                        }
                        else
                        {
                            h[number] = ho.GetValue<double>("xstotal", 0.0);
                        }
                        break;
                }
            }

            retList.Add(h);

            act.ChartDataSource = retList;

            act.ExecuteModal();
        }

        protected override void InitPage()
        {
            ShowTitle();

            if (IsFirstLoad == true)
            {
                //默认按钮
                GraspControls.GraspButton queryBtn = new GraspControls.GraspButton();
                queryBtn.Text = "查询条件";
                queryBtn.Name = "ConditionQuery";
                queryBtn.Click += new EventHandler(DoConditionQuery);
                this.MainForm.Controls.Add(queryBtn);
                this.MainForm.BottomLeft.Items.Add(queryBtn);

                GraspControls.GraspButton chartBtn = new GraspControls.GraspButton();
                chartBtn.Text = "图形分析";
                chartBtn.Name = "ShowChart";
                chartBtn.Click += new EventHandler(DoShowChart);
                this.MainForm.Controls.Add(chartBtn);
                this.MainForm.BottomLeft.Items.Add(chartBtn);
            }            

            if (IsFirstLoad == true)
            {
                (this.MainForm.Grid as DataGrid).BeforeDataBind += new EventHandler(DoBeforeBind);
                (this.MainForm.Grid as DataGrid).Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
            }

            // After a condition query, the existing grid is re-templated instead of being wired up
            // a second time.
            if (IsFirstLoad == false)
            {
                this.MainForm.Grid.OnApplyTemplate();
            }
        }
    }
}
