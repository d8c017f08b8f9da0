/*
 * Builds the product purchase detail summary report on the shared report page base. InitPage sets
 * the title, adds the condition-query and view-bill buttons, and hooks the grid's double-click,
 * BeforeDataBind and Loaded events. AppendGridColumns returns the column list, with some columns
 * depending on TraDevVersion, the stock-location setting or permission 403. DoConditionQuery opens
 * a modal input page. Its Ok result is merged into this page's PageParams, the current grid page
 * is reloaded with the earlier row reselected, and the label is updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Input;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.BillRunner;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    public class BuyDetailColletPtype : ReportPage<BuyDetailColletPtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override string HelpFileName()
        {
            // The help file is looked up by the form title, which InitPage sets.
            return this.Form.Title;
        }

        public override int Limit()
        {
            return 210;
        }

        protected override IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.ConfigID = 207;

            IList<Column> Cols = new List<Column>();
            // The typed column factories take a comma-separated code/full-name field pair, an
            // empty caption, and the id field of the row.
            Cols.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            Cols.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            Cols.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            Cols.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            Cols.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            // The warehouse-location column is added only when TraDevVersion is 4.
            if (SysData.TraDevVersion == 4)
            {
                Cols.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
            }
            Cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
            Cols.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true));
            Cols.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true));
            Cols.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
            // The storage-location column appears only when SysCon.UseStockLocation is set.
            if (SysCon.UseStockLocation)
            {
                Cols.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));
            }
            Cols.Add(HHColumn.TextColumn("批号", "blockno", true, true));
            Cols.Add(HHColumn.DateColumn("生产日期", "prodate", true, true));
            Cols.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
            Cols.Add(HHColumn.QtyColumn("进货数量", "qty", true, true));
            // The boolean is computed from the version: true for pgholinqty only on version 2, and
            // for sideqty below only on version 1.
            Cols.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2));
            Cols.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1));
            // unit2 reuses the product column factory keyed on ptypeid.
            Cols.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true));
            // unitqty is filled in DoBeforeBind from qty rather than read as stored.
            Cols.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            // All eleven price, amount, tax, freight and inbound columns are added only when
            // permission 403 passes; without it, none of them appear.
            if (CarpaClient.Common.LimitUtils.Limit(403))
            {
                Cols.Add(HHColumn.PriceColumn("单价", "price", true, true));
                Cols.Add(HHColumn.TotalColumn("金额", "total", true, true));
                Cols.Add(HHColumn.DiscountColumn("折扣", "DisCount", true, true));
                Cols.Add(HHColumn.PriceColumn("折后单价", "discountprice", true, true));
                Cols.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
                Cols.Add(HHColumn.TotalColumn("税额", "Taxtotal", true, true));
                Cols.Add(HHColumn.PriceColumn("含税单价", "Taxprice", true, true));
                Cols.Add(HHColumn.TotalColumn("含税金额", "tax_total", true, true));
                Cols.Add(HHColumn.TotalColumn("运费", "Feetotal", true, true));
                // InPrice is given as the expression Intotal/qty, for example 120 over 10 gives
                // 12, with DitDefInfo.DitPrice and "price" passed as the last two arguments.
                Cols.Add(HHColumn.ExpressionNumberColumn("入库单价", "InPrice", "Intotal/qty",DitDefInfo.DitPrice,"price"));
                Cols.Add(HHColumn.TotalColumn("入库金额", "Intotal", true, true));
            }
            Cols.Add(HHColumn.TextColumn("附加说明", "comment1", true, true));
            Cols.Add(HHColumn.MemoColumn("单据备注", "comment", true, true));


            // Both helpers receive the finished list, so they see only the columns that passed the
            // version, setting and permission checks above.
            ReportCommon.ReportIniGridVsfData(Cols);
            ReportCommon.ReportIniGridDsfData(this.MainForm.Grid, Cols);

            return Cols;
        }

        /// <summary>
        /// 打开查询条件
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            // The mode object configures which units the input page offers before the page is
            // shown.
            mode.DataMode = InputDataMode.开单和往来;
            mode.Units.Add(InputUnit.会员往来单位);
            mode.Units.Add(InputUnit.客户往来单位);
            mode.Units.Add(InputUnit.供应商往来单位);
            mode.Units.Add(InputUnit.配送商往来单位);
            mode.Units.Add(InputUnit.收入来源);
            mode.Units.Add(InputUnit.支出用途);
            mode.ModeName["Rtype"] = "rtypeclass";
            mode.BillMode = InputBillMode.Dopost;
            // Lable holds seven units: the six in Units plus InputUnit.往来单位, in a different order.
            mode.Lable.Add(InputUnit.往来单位);
            mode.Lable.Add(InputUnit.客户往来单位);
            mode.Lable.Add(InputUnit.供应商往来单位);
            mode.Lable.Add(InputUnit.配送商往来单位);
            mode.Lable.Add(InputUnit.收入来源);
            mode.Lable.Add(InputUnit.会员往来单位);
            mode.Lable.Add(InputUnit.支出用途);
            action.PageParams["mode"] = mode;

            // The Ok handler is attached before ExecuteModal, so it is in place when the modal
            // closes.
            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                IHashObject result = action.result;
                // Copying the result into this page's PageParams lets the refresh below, and later
                // page loads, use the chosen conditions.
                result.CopyTo(this.PageParams);

                //获取当前行索引
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int pageindex = this.MainForm.Grid.Pager.PageIndex;
                // The same page number is reloaded instead of the first, and after loading
                // ReportCommon.SelectOldIndex reselects the earlier row index.
                this.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageindex, () => ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex));

                // The visible label is updated from the same result that was merged into
                // PageParams.
                this.MainAction.UpdateLable(result);
            };

            action.ExecuteModal();
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        internal void ViewBill(object serder, EventArgs e)
        {
            //查看单据
            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.WriteOnly);
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            //计算副单位数量
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty");
        }

        /// <summary>
        /// grid加载
        /// </summary>
        internal void DoGridLoaded(object sender, EventArgs e)
        {
            // Visibility for both helper column sets is applied only once the grid has loaded.
            ReportCommon.ReportVisbleDsfData(MainForm.Grid, true);
            ReportCommon.ReportVisbleVsfData(MainForm.Grid, true);
        }

        protected override void InitPage()
        {
            this.Form.Title = "商品进货明细汇总表";
            this.MainAction.isTree = false;
            ReportCommon.IsShowBoard(MainForm, false);
            MainForm.PageTitle.Text = this.Form.Title;
            MainForm.PrintReport.ReportName = this.Form.Title;
            MainForm.Grid.AllowDistributing = true;

            Button btnConditionQuery = new Button();
            btnConditionQuery.Text = "查询条件";
            btnConditionQuery.Name = "ConditionQuery";
            btnConditionQuery.Click += new EventHandler(DoConditionQuery);
            // Each button is added both to the form's Controls and to the BottomLeft item list.
            this.MainForm.Controls.Add(btnConditionQuery);
            this.MainForm.BottomLeft.Items.Add(btnConditionQuery);

            Button btnViewBill = new Button();
            btnViewBill.Text = "查看单据";
            btnViewBill.Name = "ReadBill";
            btnViewBill.Click += new EventHandler(ViewBill);
            this.MainForm.Controls.Add(btnViewBill);
            this.MainForm.BottomLeft.Items.Add(btnViewBill);

            // Double-clicking a row has the same effect as the view-bill button.
            this.MainForm.Grid.RowDoubleClick += new EventHandler(ViewBill);

            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoGridLoaded);
        }

    }
}
