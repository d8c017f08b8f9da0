/*
 * Builds a stock turnover report page that shows, for each ktype row, this period's outgoing
 * quantity and amount, the previous and current stock, and a computed turnover rate. InitPage sets
 * the title, hides the base-info tree, adds a condition-query button to the bottom-left bar, and
 * attaches handlers to the grid's BeforeDataBind and Loaded events. The button opens a modal input
 * page; on OK its result is copied into PageParams, the current grid page is reloaded and the old
 * row reselected, and the labels are updated. Before each data bind, the amount and rate columns
 * are masked when the operator lacks amount-display permission.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{   
    /// <summary>
    /// 库存数量金额分析窗口
    /// </summary>
    public class frmStockAnalysePeriod : ReportPage<frmStockAnalysePeriodServiceProxy>
    {
        public override int Limit()
        {
            //返回当前界面的权限编号
            int limit = 507; 
            return limit;
        }

        /// <summary>
        /// 动态构建DataGrid显示列
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            //初始化
            this.MainAction.isTree = false;
            // The grid is set to a flat list and given its column configuration ID before any
            // columns are built.
            this.MainForm.Grid.ConfigID = 879;

            IList<Column> columns = new List<Column>();

            columns.Add(CarpaClient.Common.HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true,true, "*@#$%8",false));

            // Each period group is a parent header column whose two children hold the quantity and
            // amount fields bound to the data.
            Column sale = new Column { Caption = "本期出库", DataField = "thissale" };
            sale.Children.Add(CarpaClient.Common.HHColumn.QtyColumn("数量", "thissaleqty", true, true));
            sale.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("金额", "thissaletotal", true, true));
            columns.Add(sale);

            Column prevstock = new Column { Caption = "上期库存", DataField = "prevstock" };
            prevstock.Children.Add(CarpaClient.Common.HHColumn.QtyColumn("数量", "prevqty", true, true));
            prevstock.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("金额", "prevtotal", true, true));
            columns.Add(prevstock);

            Column endstock = new Column { Caption = "本期库存", DataField = "endstock" };
            endstock.Children.Add(CarpaClient.Common.HHColumn.QtyColumn("数量", "endqty", true, true));
            endstock.Children.Add(CarpaClient.Common.HHColumn.TotalColumn("金额", "endtotal", true, true));
            columns.Add(endstock);

            // The rate is the outgoing amount divided by the average of previous and ending stock
            // amounts: outgoing 1200, previous 500 and ending 700 give 1200/((500+700)/2) = 2.
            columns.Add(CarpaClient.Common.HHColumn.ExpressionNumberColumn("库存周转率", "turnoverrate", "thissaletotal/((prevtotal+endtotal)/2)",
                CarpaClient.DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));

            return columns;

        }

        /// <summary>
        /// 查询窗体实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction frm = new InputBasePageAction();
            frm.Form.Ptype.ModeName = "pnoserver";

            // Warehouse and counter group are the input units, and date, warehouse and counter
            // group are shown as labels.
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.单据;
            mode.Units.Add(InputUnit.仓库);
            mode.Units.Add(InputUnit.柜组);
            mode.Lable.Add(InputUnit.日期);
            mode.Lable.Add(InputUnit.仓库);
            mode.Lable.Add(InputUnit.柜组);
            frm.PageParams["mode"] = mode;

            frm.Form.Ok += (sender1, e1) =>
            {
                // Copying the chosen conditions into this page's PageParams lets the refresh and
                // the label update below use them.
                frm.result.CopyTo(this.PageParams);
                //获取当前行位置
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                //获取当前页码
                int pageindex = this.MainForm.Grid.Pager.PageIndex;
                // Reloads the same page rather than the first, and reselects the row saved above
                // once loading has finished.
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                {
                    //重选原来行
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                this.MainAction.UpdateLable(this.PageParams);
            };
                    
            // The OK handler above runs while this modal dialog is open.
            frm.ExecuteModal();
        }

        /// <summary>
        /// 查询前切换显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs on every bind, so masking is reapplied to each freshly loaded result.
            CheckLimit();
        }

        /// <summary>
        /// 权限判断方法
        /// </summary>
        private void CheckLimit()
        {
            // When permission 403 grants amount display, nothing is masked.
            bool limit = CarpaClient.Common.LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.金额显示);
            if (limit)
                return;

            // The turnover rate column is masked along with the amounts because it is derived from
            // the amount fields.
            CarpaClient.Common.ReportCommon.ReplaceToMack(
                this.MainForm.Grid, new String[] { "thissaletotal", "prevtotal", "endtotal", "turnoverrate" });
        }

        /// <summary>
        /// 设置表格选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // These grid options are turned off once the grid has loaded.
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.AllowGrouping = false;

        }

        /// <summary>
        /// 界面加载
        /// </summary>
        protected override void InitPage()
        {
            this.Form.Title = "库存周转率";
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;


            // The button is added to the form's Controls and also to the bottom-left item bar,
            // where it is shown.
            GraspControls.GraspButton but = new GraspControls.GraspButton();
            but.Text = "查询条件";
            but.Name = "ConditionQuery";
            but.Click += DoConditionQuery;
            this.MainForm.Controls.Add(but);
            this.MainForm.BottomLeft.Items.Add(but);
            // Binding and load handlers are attached here, so each one runs for every later bind
            // and load of the grid.
            this.MainForm.Grid.BeforeDataBind += DoBeforeBind;

            this.MainForm.Grid.Loaded += DoLoaded;


        }
    }
    
}
