/*
 * Shows an online-shop bill report whose title, header columns and detail columns depend on the
 * orderstatus page parameter, looked up by its position in BillStute. AppendGridColumns sets the
 * title and header grid, AppendGrid2Columns sets the detail grid, and Doisprint turns each row's
 * billstatue value into the same labels on display. InitPage shows the detail grid, hooks DoLoaded
 * to the form's Loaded event to hide print and help and lock grid layout, and turns off expression
 * editing when the operator lacks the checked right.
 */
using System;
using System.Collections.Generic;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    public class UpStocksQty2 : ReportPage<UpStocksQty2ServiceProxy>
    {
        /// <summary>
        /// Raw status text from the page parameters; a null or unlisted value gives index -1 in
        /// BillStute, so no switch case or extra column applies.
        /// </summary>
        string orderstatue
        {
            get
            {
                return PageParams.GetValue<string>("orderstatus");// 订单状态
            }
        }
       
        /// <summary>
        /// Each entry's position is the status code used by every switch below: 0 all, 1 delivered,
        /// 2 return, 3 refund, 4 exchange. Reordering the list changes titles, columns and display
        /// text together.
        /// </summary>
        IList<string> BillStute = new List<string> { 
          "all", "delivered", "return","refund","exchange"
            };
        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize, so this value replaces anything the base set.
            MainAction.isTree = false;
        }
        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.PagerShowAll = true;
            MainForm.Grid2.PagerShowAll = true;
            // "all" shares the delivered title; an unknown status leaves Form.Title as it was, and
            // the page title below copies whatever it holds.
            switch (this.BillStute.IndexOf(orderstatue))
            {
                case 0:
                case 1:
                    this.Form.Title = "已发货";
                    break;

                case 2:
                    this.Form.Title = "退款退货";
                    break;

                case 3:
                    this.Form.Title = "退款不退货";
                    break;

                case 4:
                    this.Form.Title = "换货";
                    break;

            }
            MainForm.PageTitle.Text = this.Form.Title;

            IList<Column> list = new List<Column>();

            TextColumn c0 = (TextColumn)HHColumn.TextColumn("单据类型", "billstatue", true, true);
            // Raw billstatue values are shown as labels through Doisprint.
            c0.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(this.Doisprint);
            list.Add(c0);
            list.Add(HHColumn.TextColumn("网店名称", "shopname", true, true));
            list.Add(HHColumn.TextColumn("单据时间", "savedate", true, true));
            list.Add(HHColumn.TextColumn("网店单据编号", "wnumber", true, true));
            list.Add(HHColumn.TextColumn("电商订单编号", "number", true, true));
            list.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true));
            list.Add(HHColumn.TextColumn("备注", "summary", true, true));

            // Only delivered, return and refund add a status-specific column; for example "refund"
            // gives index 3 and appends the refund total.
            if (this.BillStute.IndexOf(orderstatue) == 1)
            {
                Column col = HHColumn.TotalColumn("买家运费", "feetotal", true, true);
                list.Add(col);
            }
            else if (this.BillStute.IndexOf(orderstatue) == 2)
            {
                list.Add(HHColumn.KtypeColumn("kusercode,kfullname", "退货仓库编号,退货仓库全名", "ktypeid", true, true));                                 
            }
            else if (this.BillStute.IndexOf(orderstatue) == 3)
            {
                Column col = HHColumn.TotalColumn("退款金额", "total", true, true);
                list.Add(col);
            }

            // The footer is shown only for delivered and refund, the two statuses that add a total
            // column; "all", return, exchange and unknown statuses hide it.
            if (this.BillStute.IndexOf(orderstatue) != 1 && this.BillStute.IndexOf(orderstatue) != 3)
            {
                this.MainForm.Grid.ShowFooter = false;
            }
            else
            {
                this.MainForm.Grid.ShowFooter = true;
            }
            return list;
        }
        public override void AppendGrid2Columns()
        {            
            base.AppendGrid2Columns();
            
            Column col;
            // Delivered, return and exchange list product lines with quantity, price and amount;
            // refund lists an account and amount; "all" or an unknown status keeps only the base
            // columns.
            switch (this.BillStute.IndexOf(orderstatue))
            {
                case 1:

                case 2:
                case 4:
                    this.MainForm.Grid2.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                    this.MainForm.Grid2.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                    // The extra location column is added only when Product_Trade equals 4.
                    if (SysData.Product_Trade == 4)
                    {
                        this.MainForm.Grid2.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    }
                    this.MainForm.Grid2.Columns.Add(HHColumn.PtypeColumn("unit1", "基本单位", "ptypeid", true, true));
                    col = HHColumn.QtyColumn("数量", "qty", true, true);
                    this.MainForm.Grid2.Columns.Add(col);
                    col = HHColumn.PriceColumn("单价", "price", true, true);
                    this.MainForm.Grid2.Columns.Add(col);
                    col = HHColumn.TotalColumn("金额", "total", true, true);
                    this.MainForm.Grid2.Columns.Add(col);
                   
                    break;
                case 3:
                    this.MainForm.Grid2.Columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true));
                    col = HHColumn.TotalColumn("金额", "total", true, true);
                    this.MainForm.Grid2.Columns.Add(col);
                    break;
            }
        }
        //为显示文本的转换
        internal void Doisprint(object sender, Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs e)
        {
            // Uses the same index mapping as the title, so a row holding "return" shows the return
            // label; text not in BillStute is displayed unchanged.
            switch (this.BillStute.IndexOf(e.Text))
            {
                case 0:
                case 1:
                    e.Text = "已发货";
                    break;

                case 2:
                    e.Text = "退款退货";
                    break;

                case 3:
                    e.Text = "退款不退货";
                    break;

                case 4:
                    e.Text = "换货";
                    break;

            }
        }
        //加载完成后操作
        internal void DoLoaded(object sender, System.EventArgs e)
        {
            // Once the form has loaded, print and help are hidden and both grids are kept from
            // being distributed, collapsed or grouped.
            this.MainForm.Print.IsVisible = false;
            this.MainForm.Help.IsVisible = false;

            //不允许分发
            this.MainForm.Grid.AllowDistributing = false;

            //不允许合并
            this.MainForm.Grid.AllowCollapse = false;

            this.MainForm.Grid.AllowGrouping = false;

            this.MainForm.Grid2.AllowDistributing = false;

            //不允许合并
            this.MainForm.Grid2.AllowCollapse = false;

            this.MainForm.Grid2.AllowGrouping = false;
        }

        protected override void InitPage()
        {
            // DoLoaded runs on each Loaded event raised after this subscription.
            this.Form.Loaded += new System.EventHandler(this.DoLoaded);
            //显示表体
            this.MainForm.Grid2.IsVisible = true;
            this.MainForm.Grid2.ShowFooter = true;
            // Without the checked operator right, expressions are disabled on both grids.
            if (!LimitUtils.Limit(441, OperatorLimit.Express, 0))
            {
                this.MainForm.Grid.AllowExpression = false;
                this.MainForm.Grid2.AllowExpression = false;
            }
        }
    }
}
