/*
 * Report page that lists products with sales quantities, where PageParams "btcmode" picks the
 * variant: "U" sets one title, and "F" selects the settings button caption and the SysData keys.
 * AppendGridColumns defines every possible column once, and InitColumns then shows only the subset
 * for the current "configmode". InitPage adds two buttons and hooks the grid so InitColumns runs
 * before each data bind and after each reset. The query button copies input-dialog results into
 * PageParams; the settings button saves choices to SysData and PageParams. Both refresh the
 * current page and reselect the previously selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient.Tc;
using InputMode = CarpaClientScheme.Input.InputMode;
namespace CarpaClient.Report
{
    public class SaleZxPtype : ReportPage<SaleZxPtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        public override string HelpFileName()
        {
            return Form.Title;
        }

        public override int Limit()
        {
            // "U" returns 236 and any other mode 235.
            return PageParams["btcmode"].ToString() == "U" ? 236 : 235;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // "U" sets grid config 235 and any other mode 236, the reverse of the pairing in
            // Limit.
            MainForm.Grid.ConfigID = PageParams["btcmode"].ToString() == "U" ? 235 : 236;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("销售数量", "saleqty", true, true));
            columns.Add(HHColumn.QtyColumn("销售基数", "baseqty", true, true));
            // Ratio of sales to base quantity, e.g. saleqty 30 and baseqty 120 give 25.
            columns.Add(HHColumn.ExpressionNumberColumn("销售比率(%)", "xsbl", "(saleqty/baseqty)*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
            // This column and baseqty2 and baseqty3 all show baseqty under different captions and
            // keys, so InitColumns can show the caption that fits the mode: baseqty1 for "B",
            // baseqty2 for "N", baseqty3 for "O".
            columns.Add(HHColumn.ExpressionNumberColumn("进货数量", "baseqty1", "baseqty", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.ExpressionNumberColumn("本期库存", "baseqty2", "baseqty", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));
            // Second ratio, over purchases plus opening stock, shown only in mode "E": saleqty 30,
            // buyqty 50 and beforeqty 10 give 30/60*100 = 50.
            columns.Add(HHColumn.ExpressionNumberColumn("销售比率(%)", "xsbl1", "(saleqty/(buyqty+beforeqty))*100", DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
            columns.Add(HHColumn.QtyColumn("进货数量", "buyqty", true, true));
            columns.Add(HHColumn.QtyColumn("上期库存", "beforeqty", true, true));
            columns.Add(HHColumn.ExpressionNumberColumn("本期入库", "baseqty3", "baseqty", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left));
            return columns;

        }
        //查询条件
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The input dialog is set to a date range plus branch and warehouse, with all bill
            // types, and labels for those two units.
            var action = new InputBasePageAction();
            var mode = new InputMode();
            mode.DataMode = InputDataMode.Date;
            mode.Units.Add(InputUnit.BranchWarehouse);
            mode.BillMode = InputBillMode.All;
            mode.Lable.Add(InputUnit.DateRange);
            mode.Lable.Add(InputUnit.BranchWarehouse);
            action.PageParams["mode"] = mode;
            // The Ok handler is attached before ExecuteModal, so it is in place when the dialog
            // confirms.
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                var inputPageForm = action.result;
                // Copying the results into PageParams makes the next page refresh query with the
                // new conditions.
                inputPageForm.CopyTo(PageParams);
                // Row and page are saved before the refresh so the callback can restore the same
                // page and reselect the same row.
                int index = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, index);
                });
                // Updates the condition label with the values just chosen.
                MainAction.UpdateLable(inputPageForm);
            });
            action.ExecuteModal();

        }
        //日期范围
        internal void DoDateRange(object sender, EventArgs e)
        {
            var statOptionAction = new QtyDataSaleGoodsStatOptionAction();
            // The option dialog receives the current mode, config mode and discount under
            // "a"-prefixed keys, and the results are read back from those keys.
            statOptionAction.PageParams["acmode"] = PageParams.GetValue<string>("btcmode");
            statOptionAction.PageParams["aconfigmode"] = PageParams.GetValue<string>("configmode");
            statOptionAction.PageParams["adiscountpercent"] = PageParams.GetValue<decimal>("discountpercent");
            statOptionAction.ExecuteModal();
            statOptionAction.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                // Only "F" uses the fullsale keys; "U" and any other mode save under the unsale
                // keys.
                if (PageParams.GetValue<string>("btcmode") == "F")
                {   // 设置系统参数文件名,保存最后一次
                    SysData.SetSysData("fullsalename", statOptionAction.PageParams.GetValue<string>("aconfigmode"));
                    // aconfigpercent is not set by this page, so its value comes from the option
                    // dialog; it goes only to SysData, not to PageParams.
                    SysData.SetSysData("fullsalepercent", statOptionAction.PageParams.GetValue<string>("aconfigpercent"));
                    SysData.SetSysData("fullsalediscountpercent", statOptionAction.PageParams.GetValue<string>("adiscountpercent"));
                }
                else
                {
                    SysData.SetSysData("unsalename", statOptionAction.PageParams.GetValue<string>("aconfigmode"));
                    SysData.SetSysData("unsalepercent", statOptionAction.PageParams.GetValue<string>("aconfigpercent"));
                    SysData.SetSysData("unsalediscountpercent", statOptionAction.PageParams.GetValue<string>("adiscountpercent"));
                }
                // Only config mode and discount go back into PageParams, and they drive
                // InitColumns and the next query.
                PageParams["configmode"] = statOptionAction.PageParams.GetValue<string>("aconfigmode");
                PageParams["discountpercent"] = statOptionAction.PageParams.GetValue<string>("adiscountpercent");
                // Columns are switched before the refresh so the reloaded rows appear under the
                // layout of the new mode.
                InitColumns();
                int index = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, index);
                });
            });
        }
        /// <summary>
        /// 初始化列
        /// </summary>
        private void InitColumns()
        {
            // Each case sets both IsVisible and DesignVisible on the seven switchable columns.
            // Shown columns: "B" xsbl and baseqty1; "N" xsbl and baseqty2; "E" xsbl1, buyqty and
            // beforeqty; "O" xsbl and baseqty3. Any other value leaves visibility unchanged, and
            // the product, saleqty and baseqty columns are never touched.
            switch (PageParams.GetValue<string>("configmode").ToString())
            {

                case "B":
                    MainForm.Grid.FindColumn("xsbl").IsVisible = true;
                    MainForm.Grid.FindColumn("xsbl").DesignVisible = true;
                    MainForm.Grid.FindColumn("baseqty1").IsVisible = true;
                    MainForm.Grid.FindColumn("baseqty1").DesignVisible = true;
                    MainForm.Grid.FindColumn("baseqty2").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty2").DesignVisible = false;
                    MainForm.Grid.FindColumn("xsbl1").IsVisible = false;
                    MainForm.Grid.FindColumn("xsbl1").DesignVisible = false;
                    MainForm.Grid.FindColumn("buyqty").IsVisible = false;
                    MainForm.Grid.FindColumn("buyqty").DesignVisible = false;
                    MainForm.Grid.FindColumn("beforeqty").IsVisible = false;
                    MainForm.Grid.FindColumn("beforeqty").DesignVisible = false;
                    MainForm.Grid.FindColumn("baseqty3").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty3").DesignVisible = false;
                    break;
                case "N":
                    MainForm.Grid.FindColumn("xsbl").IsVisible = true;
                    MainForm.Grid.FindColumn("xsbl").DesignVisible = true;
                    MainForm.Grid.FindColumn("baseqty2").IsVisible = true;
                    MainForm.Grid.FindColumn("baseqty2").DesignVisible = true;
                    MainForm.Grid.FindColumn("baseqty1").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty1").DesignVisible = false;
                    MainForm.Grid.FindColumn("xsbl1").IsVisible = false;
                    MainForm.Grid.FindColumn("xsbl1").DesignVisible = false;
                    MainForm.Grid.FindColumn("buyqty").IsVisible = false;
                    MainForm.Grid.FindColumn("buyqty").DesignVisible = false;
                    MainForm.Grid.FindColumn("beforeqty").IsVisible = false;
                    MainForm.Grid.FindColumn("beforeqty").DesignVisible = false;
                    MainForm.Grid.FindColumn("baseqty3").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty3").DesignVisible = false;
                    break;
                case "E":
                    MainForm.Grid.FindColumn("xsbl1").IsVisible = true;
                    MainForm.Grid.FindColumn("xsbl1").DesignVisible = true;
                    MainForm.Grid.FindColumn("buyqty").IsVisible = true;
                    MainForm.Grid.FindColumn("buyqty").DesignVisible = true;
                    MainForm.Grid.FindColumn("beforeqty").IsVisible = true;
                    MainForm.Grid.FindColumn("beforeqty").DesignVisible = true;
                    MainForm.Grid.FindColumn("xsbl").IsVisible = false;
                    MainForm.Grid.FindColumn("xsbl").DesignVisible = false;
                    MainForm.Grid.FindColumn("baseqty1").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty1").DesignVisible = false;
                    MainForm.Grid.FindColumn("baseqty2").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty2").DesignVisible = false;
                    MainForm.Grid.FindColumn("baseqty3").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty3").DesignVisible = false;
                    break;
                case "O":
                    MainForm.Grid.FindColumn("xsbl").IsVisible = true;
                    MainForm.Grid.FindColumn("xsbl").DesignVisible = true;
                    MainForm.Grid.FindColumn("baseqty3").IsVisible = true;
                    MainForm.Grid.FindColumn("baseqty3").DesignVisible = true;
                    MainForm.Grid.FindColumn("xsbl1").IsVisible = false;
                    MainForm.Grid.FindColumn("xsbl1").DesignVisible = false;
                    MainForm.Grid.FindColumn("baseqty1").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty1").DesignVisible = false;
                    MainForm.Grid.FindColumn("baseqty2").IsVisible = false;
                    MainForm.Grid.FindColumn("baseqty2").DesignVisible = false;
                    MainForm.Grid.FindColumn("buyqty").IsVisible = false;
                    MainForm.Grid.FindColumn("buyqty").DesignVisible = false;
                    MainForm.Grid.FindColumn("beforeqty").IsVisible = false;
                    MainForm.Grid.FindColumn("beforeqty").DesignVisible = false;
                    break;
            }
        }
        /// <summary>
        /// Runs before every bind, so a rebind cannot show columns that belong to another mode.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            InitColumns();
        }
        /// <summary>
        /// A grid reset can change column visibility, so the mode subset is applied again
        /// afterwards.
        /// </summary>
        public void DoAfterReset(object sender, EventArgs e)
        {
            InitColumns();
        }
        protected override void InitPage()
        {
            // Any mode but "U" gets the fast-selling title; the page heading and print report name
            // below reuse it.
            Form.Title = PageParams["btcmode"].ToString() == "U" ? "滞销商品表" : "畅销商品表";
            MainAction.isTree = false;
            // Turns the board off for this page, and isTree false above makes it a flat list.
            ReportCommon.IsShowBoard(MainForm, false);

            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
            // Each button is added to both the form controls and the bottom-left bar.
            var mDate = new Button { Text = "查询条件", Name = "ConditionQuery" };
            mDate.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(mDate);
            MainForm.BottomLeft.Items.Add(mDate);
            // The caption tests "F" while the title tests "U", so another mode value gets the
            // fast-selling title but the slow-selling settings caption.
            var mDateRange = new Button { Text = PageParams["btcmode"].ToString() == "F" ? "畅销设置" : "滞销设置", Name = "DateRange" };
            mDateRange.Click += new EventHandler(DoDateRange);
            MainForm.Controls.Add(mDateRange);
            MainForm.BottomLeft.Items.Add(mDateRange);
            // These two hooks keep column visibility in step with configmode after the initial
            // layout.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.AfterReset += DoAfterReset;
        }
    }
}
