/*
 * Reports sales of combination kit goods, with quantity, price, tax and gift columns plus the
 * right-click helper columns. The condition button opens a modal input page, whose result is
 * merged into PageParams before the current page is refreshed and the labels updated. Before every
 * data bind the wholesale price permission is checked, and without it six money columns are passed
 * to ReplaceToMack. The helper columns are passed to HideRightClickZHColumn both when the grid
 * loads and after it resets.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
namespace CarpaClient.Report
{
    /// <summary>
    /// sy_106 组合套件商品销售统计
    /// </summary>
    public class CommoditySales : ReportPage<CommoditySalesServiceProxy>
    {


        public override int Limit()
        {
            int aLimitID = 518; //组合套件商品销售统计        
            return aLimitID;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // The grid config id is set while the columns are built, before they are attached.
            MainForm.Grid.ConfigID = 1024;
            IList<Column> list = new List<Column>();
            list.Add(HHColumn.TextColumn("组合套件编号", "isusercode", true, true, System.Windows.HorizontalAlignment.Left, 0));
            list.Add(HHColumn.TextColumn("组合套件全名", "isfullname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            list.Add(HHColumn.TextColumn("基本单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            list.Add(HHColumn.QtyColumn("销售数量", "qty", true, true));
            list.Add(HHColumn.PriceColumn("销售均价", "price", true, true));
            list.Add(HHColumn.TotalColumn("折后金额", "total", true, true));
            list.Add(HHColumn.TotalColumn("税额", "taxtotal", true, true));
            // The tax-inclusive unit price is computed per row as tax_total/qty; for example,
            // tax_total 113 with qty 2 gives 56.5.
            list.Add(HHColumn.ExpressionNumberColumn("含税单价", "taxprice", "tax_total/qty", DitDefInfo.DitPrice, "price", true, false, true));
            list.Add(HHColumn.TotalColumn("价税合计", "tax_total", true, true));
            list.Add(HHColumn.QtyColumn("赠品数量", "gqty", true, true));
            list.Add(HHColumn.PriceColumn("赠品零售额", "gtotal", true, true));
            //追加[右键功能]相关列
            ReportCommon.AddRightClickZHColumn(list, true);
            return list;
        }

        protected override void InitPage()
        {
            Form.Title = "组合套件商品销售统计";
            MainForm.PageTitle.Text = Form.Title;

            GraspControls.GraspButton btnQuery = new GraspControls.GraspButton();
            btnQuery.Text = "查询条件";
            btnQuery.Name = "ConditionQuery";
            btnQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(btnQuery);
            MainForm.BottomLeft.Items.Add(btnQuery);

            this.MainForm.Grid.Loaded += DoGridLoaded;

            MainForm.Grid.AfterReset += DoAfterReset;

            MainForm.Grid.BeforeDataBind += DoBeforeBind;

        }

        internal void DoAfterReset(object sender, EventArgs e)
        {
            ReportCommon.HideRightClickZHColumn(MainForm.Grid, false);
        }

        internal void DoGridLoaded(object sender, EventArgs e)
        {
            ReportCommon.HideRightClickZHColumn(MainForm.Grid, false);
        }

        //查询
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            // The input page asks for date, store, department and goods; its labels also show
            // branch, which has no input unit.
            mode.DataMode = CarpaClientScheme.Input.InputDataMode.ALLModeInt;
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Date);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Store);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Department);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Goods);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Branch);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Date);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Store);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Department);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Goods);

            action.PageParams["mode"] = mode;

            // On OK the returned values overwrite matching keys in PageParams, so earlier
            // conditions not returned are kept.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject BackParams = action.result;
                BackParams.CopyTo(this.PageParams);

                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int oldPageIndex = this.MainForm.Grid.Pager.PageIndex;

                // The refresh reloads the page that was showing, and the callback restores the
                // earlier row index once the data is back.
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, oldPageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });

                // The labels are updated from the returned values only, not from the merged
                // PageParams.
                this.MainAction.UpdateLable(BackParams);
            };

            action.ExecuteModal();

        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // The check runs before each bind, so the money columns are treated again after every
            // refresh.
            CheckLimit();
        }

        private void CheckLimit()
        {
            //判断是否有批发价权限
            if (!LimitUtils.Limit(846, OperatorLimit.WholesalePrice))
            {
                 ReportCommon.ReplaceToMack(MainForm.Grid, new string[] 
                { "price", "total", "taxtotal", "taxprice", "tax_total", "gtotal" }); 
            }
        }

    }
}
