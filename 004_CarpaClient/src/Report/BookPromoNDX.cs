/*
 * A flat report page listing bill rows with their bill type, date, number, product, quantity, a
 * derived unit price and the tax-inclusive total. AppendGridColumns defines the grid columns, and
 * InitPage sets the titles, hides the base-info tree and wires the events. Both the added button
 * and a row double-click go to DoShowBill, which opens the selected row's bill. The grid's Loaded
 * event runs DoLoaded, which turns on AllowDistributing.
 */
namespace CarpaClient.Report
{
    using CarpaClient.BillRunner;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;

    public class BookPromoNDX : ReportPage<BookPromoNDXServiceProxy>
    {
        public override int Limit()
        {
            int num = 0x13a;
            return num;
        }

        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> list = new List<Column>();
            // Setting isTree to false shows the rows as a plain list rather than a tree.
            base.MainAction.isTree = false;
            ((DataGrid)base.MainForm.Grid).ConfigID = 0x1d5;
            list.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", false, true));
            list.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            list.Add(HHColumn.DateColumn("日期", "date", true, true));
            list.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
            list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            // The unit price is not a stored field. Each row computes it as tax_total/qty, so a
            // tax_total of 120 with a qty of 4 shows 30. DitDefInfo.DitPrice is passed in as its
            // DitDefInfo setting.
            list.Add(HHColumn.ExpressionNumberColumn("单价", "avgPrice", "tax_total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            list.Add(HHColumn.TotalColumn("含税金额", "tax_total", true, true));
            return list;
        }

        internal void DoShowBill(object sender, EventArgs e)
        {
            // A SelectedRowIndex of -1 means no row is selected, so nothing opens and ShowBill
            // never receives empty row data.
            if (((DataGrid)base.MainForm.Grid).SelectedRowIndex != -1)
            {
                // The bill for the selected row's data is opened in Browse state.
                ShowBillHelper.ShowBill(((DataGrid)base.MainForm.Grid).SelectedRowData, BillOpenState.Browse, null);
            }
        }

        /// <summary>
        /// This handler runs on the grid's Loaded event, which InitPage subscribes to.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            ((XWGrid)base.MainForm.Grid).AllowDistributing = true;
        }

        public override string HelpFileName()
        {
            return "时段促销商品统计明细账本";
        }

        protected override void InitPage()
        {
            base.MainForm.Title = "商品促销统计明细账本";
            ((LabelBase) base.MainForm.PageTitle).Text = base.Form.Title;
            ((SpacerBase) base.MainForm.BaseInfoTreeSpacer).IsVisible = false;
            ((Galbenia.Windows.Controls.Control) base.MainForm.BaseInfoTreeView).IsVisible = false;
            ReportCommon.ReadFilter(base.MainForm, "全部显示");
            GraspButton element = new GraspButton();
            element.Text = "查看单据";
            element.Name = "ShowBill";
            // The button shares this handler with the row double-click, so both paths pass through
            // the same selection check.
            element.Click += new EventHandler(this.DoShowBill);
            ((IList<IControl>) base.MainForm.Controls).Add(element);
            // The button is added to the form's Controls and also placed in the BottomLeft area.
            base.MainForm.BottomLeft.Items.Add(element);
            ((DataGrid) base.MainForm.Grid).RowDoubleClick += new EventHandler(this.DoShowBill);
            ((FrameworkElement) base.MainForm.Grid).Loaded += new RoutedEventHandler(this.DoLoaded);
        }
    }
}
