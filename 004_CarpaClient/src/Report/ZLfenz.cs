/*
 * Builds the aging analysis report page for receivables and payables. InitPage sets the title,
 * hides the tree, and adds type and cut-off labels, a row filter and a query-condition button.
 * AppendGridColumns defines the grid columns. The condition dialog and the filter both write into
 * PageParams and reload the grid through LoadBrGridData, which keeps the current page and selected
 * row. Before each bind, DoBeforeBind copies the mode and date from PageParams into the two
 * labels.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using CarpaClient;
using CarpaClientScheme.Report;
using GraspControls;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 重写列表界面
    /// </summary>
    public class ZLfenz : ReportPage<ZLfenzServiceProxy>
    {
        /// <summary>
        /// Menu permission number for this page is 273.
        /// </summary>
        public override int Limit()
        {
            // 调用菜单限制的方法，返回限制号
            int nLimit = 273;

            return nLimit;
        }

        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            //列表头部追加列
            UIUtils.CheckError(CarpaClient.SysData.BalanceMode == 1, "您使用的是按金额结算，无法进行账龄分析。");
            // Settle-by-amount mode (BalanceMode 1) is rejected above, before any column is built;
            // the grid here is flat and uses config 517.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 517;
            System.Collections.Generic.IList<Column> cols = new System.Collections.Generic.List<Column>();
            //公共列：左侧树列
            cols.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            //公共列：[累计]
            cols.Add(CarpaClient.Common.HHColumn.TotalColumn("累积", "xwfieldtotal", true, true));
            
            // Trailing number column bounded to ±1,000,000,000, with zero shown as blank.
            XWNumberColumn col = new XWNumberColumn()
            {
                Caption = "",
                ColumnName = "DistributingColumn",
                TextAlign = System.Windows.HorizontalAlignment.Right,
                Width = new System.Windows.Controls.DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                DisplayEmptyForZero = true,
                AllowDisplayNumberFormat = true,
                TypeName = "total"              
            };
            cols.Add(col);

            return cols;
        }

        public void LoadBrGridData(string atype = "", string controlName = "")
        {
            // The selected row and page index are captured before the refresh so the callback can
            // return the user to the same page and row.
            int rowindex = MainForm.Grid.SelectedRowIndex;//点击行的行标 

            int LastPageIndex = MainForm.Grid.Pager.PageIndex; //记录当前页该方法加载前的页码INDEX

            MainForm.Grid.Pager.RefreshPage(PageParams, LastPageIndex, () =>
            {

                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);

                // Focus goes back to the named drop-down, as the filter's Change handler passes
                // "Filter"; an empty name skips this step.
                if (controlName != string.Empty)
                {
                    MainForm.FindControl<DropDownEdit>(controlName).Focus();
                }
            });
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            ZLfenzConAction zf = new ZLfenzConAction();
            // Only on Ok are the dialog's PageParams copied into this page's and the grid
            // reloaded; without Ok the handler never runs and the report stays as it was.
            zf.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                zf.PageParams.CopyTo(PageParams); //动态设置PageParams，供组装Where语句

                LoadBrGridData("", "");
            };
            zf.ExecuteModal();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            string str = "";
            int mode = PageParams.GetValue<int>("mode", 0);
            // Mode 0 means receivable and payable, 1 receivable and 2 payable; any other value
            // leaves the label empty.
            switch (mode)
            {
                case 0:
                    str = "应收应付";
                    break;
                case 1:
                    str = "应收账款";
                    break;
                case 2:
                    str = "应付账款";
                    break;
                default:
                    break;
            }
            // These lookups depend on the names TheType and EndTime given to the labels in
            // InitPage.
            MainForm.FindControl<TextLabel>("TheType").Text = str;
            MainForm.FindControl<TextLabel>("EndTime").Text = PageParams.GetValue<string>("date");
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            CarpaClient.AppUtilsClient.IniGridOptions(this.MainForm.Grid , false);
            // Distributing, grouping and collapsing are turned off after the shared grid options
            // are applied, so these settings override whatever IniGridOptions set.
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
        }

        protected override void InitPage()
        {
            // 设置本界面标题
            Form.Title = "账龄分析";
            MainForm.PageTitle.Text = Form.Title;

            //隐藏左侧树
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;

            //类型
            TextLabel lblType = new TextLabel() { Label = "分析类型:", Width = 150, Name = "TheType" };
            // Each control is added both to MainForm.Controls and to a layout panel; its Name is
            // what FindControl uses later.
            MainForm.Controls.Add(lblType);
            MainForm.SecondLeft.Items.Add(lblType);

            //分隔
            HPanel space = new HPanel() { Width = 10 };
            MainForm.Controls.Add(space);
            MainForm.SecondLeft.Items.Add(space);

            //截止期
            TextLabel lblDate = new TextLabel() { Label = "截止日期:", Width = 150, Name = "EndTime" };
            MainForm.Controls.Add(lblDate);
            MainForm.SecondLeft.Items.Add(lblDate);

            //过滤
            DropDownEdit filter = new DropDownEdit()
            {
                Label = "过滤",
                Name = "Filter",
                SelectedIndex = 0,
                DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.DropDownList,
            };
            // On change, the selected index is stored as filter (0 all rows, 1 rows with data, 2
            // rows without), the grid is reloaded and focus returns to this box.
            filter.Change += delegate(object sender, EventArgs e)
            {
                int fil = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                MainForm.PageParams["filter"] = fil;
                LoadBrGridData(string.Empty, "Filter");
            };
            filter.Items.Add(new ListItem { Text = "全部显示", Value = 0 });
            filter.Items.Add(new ListItem { Text = "只显示有数据的行", Value = 1 });
            filter.Items.Add(new ListItem { Text = "只显示无数据的行", Value = 2 });

            MainForm.Controls.Add(filter);
            MainForm.SecongRight.Items.Add(filter);

            //查询条件
            GraspButton btnCondition = new GraspButton()
            {
                Text = "查询条件",
                Name = "ConditionQuery"
            };
            btnCondition.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(btnCondition);
            MainForm.BottomLeft.Items.Add(btnCondition);

            // DoBeforeBind refreshes the header labels on every bind, and DoLoaded sets the grid
            // options once the grid has loaded.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
            
        }
    }
}
