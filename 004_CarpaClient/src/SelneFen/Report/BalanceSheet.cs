/*
 * A balance-sheet report page whose behaviour depends on the "cmode" page parameter. The values
 * "a" and "b" each select a limit number, an operator limit kind and a title; any other value
 * gives 0, OperatorLimit.None and an empty title. The grid shows two mirrored groups of columns on
 * the same row: asset items bound to fields ending in "l", and liability and equity items bound to
 * fields ending in "r". Only in mode "a" does InitPage add a history button, which hands the grid,
 * the mode and all page parameters to BookBaseDetaiFun.DoHistoryType.
 */
using CarpaClient.Common;
using CarpaClient.Report;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Galbenia.Windows.Controls;
using SelneFen;
using SelneFen.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
namespace SelneFen.Report
{
    /// <summary>
    /// 余额表的客户端代码
    /// </summary>
    public class BalanceSheet : CarpaClientScheme.Report.ReportPage<BalanceSheetServiceProxy>
    {


        /// <summary>
        /// 设置弹出菜单对应的权限ID
        /// </summary>
        public override int Limit()
        {
            // Any cmode other than "a" or "b", including a missing one, falls through the switch
            // and returns 0.
            string page = PageParams.GetValue<string>("cmode");
            switch (page)
            {
                case "a":
                    return 293;
                case "b":
                    return 371;
            }
            return 0;
        }


        /// <summary>
        /// Uses the same cmode values as Limit to pick an operator limit kind; unknown modes fall
        /// to OperatorLimit.None.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            string cmode = PageParams.GetValue<string>("cmode");
            switch (cmode)
            {
                case "a":
                    return OperatorLimit.EditDelete;
                case "b":
                    return OperatorLimit.CheckView;
                default:
                    return OperatorLimit.None;
            }
        }
        /// <summary>
        /// 给Grid添加列,最后返回添加列之后的IList列表
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.FontFamily = new FontFamily("Microsoft YaHei");
            // Sorting is off for the whole grid, so rows stay in the order the data source returns
            // them.
            this.MainForm.Grid.AllowSort = false;
            IList<Column> gridColumns = new List<Column>();
            // Each side has three columns: an id column, a name column and an accumulated amount
            // column. Only the name and amount columns get a fixed width of 150 units.
            gridColumns.Add(HHColumn.TextColumn("TypeidL", "typeidl", false, true, HorizontalAlignment.Left, 0));
            Column fullnamel = HHColumn.TextColumn("资产类", "fullnamel", true, true, HorizontalAlignment.Left, 0);
            fullnamel.Width = new System.Windows.Controls.DataGridLength(150);
            gridColumns.Add(fullnamel);
            Column totall = HHColumn.TotalColumn("累计金额(资产类)", "totall", true, true);
            totall.Width = new System.Windows.Controls.DataGridLength(150);
            gridColumns.Add(totall);
            gridColumns.Add(HHColumn.TextColumn("TypeidR", "typeidr", false, true, HorizontalAlignment.Left, 0));
            Column fullnamer = HHColumn.TextColumn("负债及权益类", "fullnamer", true, true, HorizontalAlignment.Left, 0);
            fullnamer.Width = new System.Windows.Controls.DataGridLength(150);
            gridColumns.Add(fullnamer);
            Column totalr = HHColumn.TotalColumn("累计金额(负债及权益类)", "totalr", true, true);
            totalr.Width = new System.Windows.Controls.DataGridLength(150);
            gridColumns.Add(totalr);

            return gridColumns;
        }
        /// <summary>
        /// 初始化界面信息
        /// </summary>
        protected override void InitPage()
        {

            HSpacer spacer = new HSpacer() { Width = 10 };   //加一个空格
            // Inserting at index 0 puts the spacer ahead of any items already in FirstLeft.
            this.MainForm.FirstLeft.Items.Insert(0, spacer);


            // If cmode is neither "a" nor "b", the title stays empty, so both the window title and
            // the page title are blank.
            string title = string.Empty;
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "a":
                    title = "资产负债表（平衡表）";
                    break;
                case "b":
                    title = "期初资产负债表（平衡表）";
                    break;
            }
            this.Form.Title = title;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.PageTitle.Text = title;
            this.MainForm.Grid.ShowFooter = false; //不显示合计行
            this.MainForm.Grid.AllowBaseInfoFilter = false;
            this.MainForm.Grid.PagerShowAll = true;
            this.MainForm.Grid.AllowFilter = false;

            // Only mode "a" gets the history button; it is added both to the form's controls and
            // to the bottom-left bar.
            if (PageParams.GetValue<string>("cmode") == "a")
            {
                Button buttonT = new Button() { Text = "历史记录", Name = "History" };
                buttonT.Click += DoQueryType;
                MainForm.Controls.Add(buttonT);
                MainForm.BottomLeft.Items.Add(buttonT);
            }
            this.MainForm.Screening.IsVisible = false;
        }
        /// <summary>
        /// 单击历史记录进入年月表
        /// </summary>
        internal void DoQueryType(object o, EventArgs e)
        {
            // Finds the grid by its name "Grid" and passes it along with the current cmode and the
            // whole PageParams object.
            BookBaseDetaiFun.DoHistoryType(MainForm.FindControl<XWGrid>("Grid"), PageParams.GetValue<string>("cmode"), PageParams);
        }
    }
}
