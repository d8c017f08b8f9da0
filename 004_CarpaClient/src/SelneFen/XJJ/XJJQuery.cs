/*
 * Report page listing cash coupon use. It defines the grid columns and the report's help name and
 * permission settings. The Filter dropdown reloads the current grid page and reselects the
 * previous row. A condition button opens a date-range input dialog, whose result is copied into
 * the page params before the grid reloads. InitPage builds the title and the button, and the
 * grid's Loaded event turns off distributing, grouping and collapse.
 */
using CarpaServer.XJJ.Proxy;
using CarpaClient.Common;
namespace SelneFen.XJJ
{
    using System;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Galbenia.Windows;
    using SelneFen;
    using GraspControls;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaServer.Common.Proxy;
    using SelneFen.Common;
    using SelneFen.Common;

    /// <summary>
    /// XJJQuery
    /// </summary>
    public class XJJQuery : CarpaClientScheme.Report.ReportPage<XJJQueryServiceProxy>
    {
        /// <summary>
        /// 返回帮助文件名称
        /// </summary>
        /// <returns>文件名称</returns>
        public override string HelpFileName()
        {
            return "现金券使用统计";
        }
        public override int Limit()
        {
            // Evaluates to 546; LimitType below places this permission under OperatorLimit.Sys.
            return 27 * 20 + 6;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Sys;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.MainForm.Grid.ConfigID = 1228;
            // The summary text is cleared after base.Initialize, so whatever the base class set
            // there is replaced.
            this.MainForm.Grid.SummaryText = string.Empty;
        }
        /// <summary>
        /// 添加Grid列
        /// </summary>
        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // The list order is the column order. Each column binds a data field, for example 金额
            // reads total and 使用日期 reads usedate.
            return new List<Column>()
            {
                HHColumn.TextColumn("现金券号", "number", true, true, System.Windows.HorizontalAlignment.Left),
                HHColumn.TotalColumn("金额","total",true,true),
                HHColumn.XJtypeColumn("xjfullname","现金券类型","xjtypeid",true,true),
                HHColumn.TextColumn("绑定会员", "cardno", true, true, System.Windows.HorizontalAlignment.Left),
                HHColumn.DateColumn("使用日期", "usedate", true, true),
                HHColumn.TextColumn("使用门店", "useMenName", true, true, System.Windows.HorizontalAlignment.Left),
                HHColumn.TextColumn("零售小票号", "billnumber", true, true, System.Windows.HorizontalAlignment.Left),
                HHColumn.EtypeColumn("efullname","发放人","etypeid",true,true),
                HHColumn.TextColumn("收银员", "syfullname", true, true, System.Windows.HorizontalAlignment.Left),
                 HHColumn.DateColumn("发放日期", "createData", true, true),
                HHColumn.DateColumn("开始日期", "createData", true, true),
                HHColumn.DateColumn("结束日期", "enddata", true, true),
                HHColumn.TextColumn("状态", "state", true, true, System.Windows.HorizontalAlignment.Left),
                HHColumn.TextColumn("指定门店", "menname", true, true, System.Windows.HorizontalAlignment.Left),

            };
        }


        /// <summary>
        /// 筛选按钮
        /// </summary>
        internal void DoFilter(object sender, EventArgs e)
        {
            // The dropdown's selected index is stored in PageParams, so the refresh request below
            // carries it.
            this.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            int rowindex = this.MainForm.Grid.SelectedRowIndex;// 记住选中的行
            int pageindex = this.MainForm.Grid.Pager.PageIndex; // 获取当前的页数
            // Reloads the same page instead of going back to the first. The callback then
            // reselects the remembered row and returns focus to Filter.
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                this.MainForm.FindControl<DropDownEdit>("Filter").Focus();// 筛选下拉菜单获取焦点 
            });
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        protected override void InitPage()
        {
            this.MainForm.Title = "现金券使用统计";
            this.MainForm.PageTitle.Text = "现金券使用统计";
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            GraspButton condition = new GraspButton();
            condition.Text = "查询条件";
            condition.Name = "addButton";
            // The button is added to both the form's Controls and the BottomLeft bar, with
            // CondButtonClick as its click handler.
            condition.Click += this.CondButtonClick;
            this.MainForm.Controls.Add(condition);
            this.MainForm.BottomLeft.Items.Add(condition);
            // Grid options are applied through DoLoaded, once the grid has loaded.
            this.MainForm.Grid.Loaded += this.DoLoaded;
        }
        /// <summary>
        /// Grid加载以后获取明细表数据
        /// </summary>
        public void DoLoaded(object sender, EventArgs e)
        {
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.AllowCollapse = false;
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        internal void CondButtonClick(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.Condition;
            // The dialog runs in condition mode with a begin and end date input.
            inputMode.Lable.Add(InputUnit.BDEDate);
            action.PageParams["mode"] = inputMode;
            action.PageParams["type"] = (int)InputType.XJJQuery;
            // The handler is attached before ExecuteModal. On OK the dialog result is copied into
            // PageParams, then the grid reloads and the main action's labels are updated from the
            // same params.
            action.Form.Ok += (send, arg) =>
            {
                action.result.CopyTo(this.PageParams);
                CarpaClient.Common.ReportCommon.RefreshGridData(this.MainForm.Grid);
                this.MainAction.UpdateLable(PageParams);
            };
            action.ExecuteModal();
        }
    }
}
