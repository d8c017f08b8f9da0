/*
 * Shows one employee's receivable or payable balances, broken down by btype; a "cmode" of 0
 * selects receivable. The grid has a fixed size, and the base-info tree and screening area are
 * hidden. Two header labels show the employee's name and a running total. When the grid loads,
 * DoLoaded hides two controls and sets the report mode. After each summary, DoSummaryLoaded copies
 * the artotal column's summary into the total label. PageParams must already hold etypeid when
 * InitPage runs.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System;
using System.Collections.Generic;
using XControls = Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    /// <summary>
    /// 类职员应收/应付明细账
    /// </summary>
    public class TArApEtypeBook : ReportPage<TArApEtypeBookServiceProxy>
    {
        #region PageParams
        /// <summary>
        /// 是否为应收
        /// </summary>
        private bool IsReceive
        {
            get
            {
                // A "cmode" of 0 gives receivable; any other value gives payable.
                return PageParams.GetValue<int>("cmode") == 0;

            }
        }
        #endregion

        #region 实现方法
        public override void Initialize()
        {
            base.Initialize();
            MainAction.isTree = true;
            MainForm.Grid.AutoHeight = false;
            // With AutoHeight off, the grid keeps a fixed size of 600 by 380.
            MainForm.Grid.Height = 380;
            MainForm.Grid.Width = 600;
            // Configuration 351 is used for receivable and 352 for payable.
            MainForm.Grid.ConfigID = IsReceive ? 351 : 352;
            MainForm.Screening.IsVisible = false;
        }

        /// <summary>
        /// 限制
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // Returns 270 whatever cmode is.
            int limit = 0;
            limit = 270;
            return limit;
        }
        #endregion
        #region 列定义
        protected override IList<XControls.Column> AppendGridColumns()
        {
            // Initialize runs again so the grid settings exist before the columns are built.
            Initialize();
            var columns = new List<XControls.Column>();
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            if (IsReceive)
            {
                // Both modes bind "artotal" and "yartotal" and differ only in headers, so
                // DoSummaryLoaded reads "artotal" in either mode.
                columns.Add(HHColumn.TotalColumn("应收金额", "artotal", true));
                columns.Add(HHColumn.TotalColumn("预付金额", "yartotal", true));
            }
            else
            {
                columns.Add(HHColumn.TotalColumn("应付金额", "artotal", true));
                columns.Add(HHColumn.TotalColumn("预收金额", "yartotal", true));
            }
            return columns;
        }
        #endregion
        #region 事件
        #region 加载后
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.FindControl<TextLabel>("DataLable").IsVisible = false;
            MainForm.FindControl<GraspControls.GraspButton>("Help").IsVisible = false;
            ReportCommon.SetReportMode(MainForm.Grid, 0);//表格设置
        }
        #endregion
        #region 数据汇总后
        internal void DoSummaryLoaded(object sender, EventArgs e)
        {
            // The total label shows the formatted summary of the artotal column, refreshed after
            // every summary load.
            MainForm.FindControl<TextLabel>("TotalLable").Text = FormatData.FormatTotal(
                MainForm.Grid.FindColumn("artotal").SummaryValue).ToString();
        }
        #endregion
        #endregion
        #region 实现方法

        /// <summary>
        /// 覆盖此方法实现界面初始化
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = IsReceive ? "职员应收明细" : "职员应付明细";
            MainForm.PageTitle.Text = Form.Title;

            // A 100-wide spacer pushes the two labels right in the SecondLeft area.
            var spacer = new HPanel() { Width = 100 };
            MainForm.Controls.Add(spacer);
            MainForm.SecondLeft.Items.Add(spacer);

            var etypelable = new TextLabel()
            {
                Name = "EtypeLable",
                Width = 150,
            };
            MainForm.Controls.Add(etypelable);
            MainForm.SecondLeft.Items.Add(etypelable);
            etypelable.Label = "内部职员:";
            // etypeid is read with ToString, so it must be set before this page opens; the
            // employee's full name comes from the base-info cache.
            etypelable.Text =
                AppUtilsClient.GetBaseInfoCacheKeyValue("etype", PageParams["etypeid"].ToString(), "efullname").ToString();//内部职员名称

            var totalLable = new TextLabel()
            {
                Name = "TotalLable",
                Width = 150,
            };//欠款总额
            MainForm.Controls.Add(totalLable);
            MainForm.SecondLeft.Items.Add(totalLable);
            totalLable.Label = "欠款总额:";

            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            // This handler is attached to the grid's Loaded event, not the form's, so the hiding
            // and report-mode setup happen when the grid loads.
            MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);//表格样式
            MainForm.Grid.SummaryLoaded += new EventHandler(DoSummaryLoaded);//数据汇总事件
        }
        #endregion
    }
}
