/*
 * Builds a detail ledger report whose layout depends on the "flag" page parameter. Flag 34 gives
 * the purchase layout (进货) and flag 11 the sales layout (销售); any other flag leaves the grid
 * config, the columns and the caption unset. Initialize picks the grid configuration,
 * AppendGridColumns builds the matching column list, and InitPage sets the title, hides the tree
 * view, reads filters, adds a bill-view button and wires the grid events. Before each data bind,
 * CheckLimit masks the price and amount fields when the operator lacks the matching permission.
 * Double-clicking a row or pressing the button opens that row's bill read-only.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GraspControls;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient;

namespace CarpaClient.Report
{
    /// <summary>
    /// Book_Buy
    /// </summary>
    public class Book_Buy : ReportPage<Book_BuyServiceProxy>
    {
        /// <summary>
        /// Read from PageParams on every access, so it reflects whatever "flag" holds at that
        /// moment; every switch and check in the class compares it only to 34 or 11.
        /// </summary>
        private int vchtype
        {
            get { return PageParams.GetValue<int>("flag"); }
        }

        public override void Initialize()
        {
            base.Initialize();
            // Sets the main action to non-tree mode before the grid configuration is chosen.
            this.MainAction.isTree = false;
            // Only flags 34 and 11 assign a ConfigID; any other flag leaves the grid's existing
            // ConfigID untouched.
            switch (vchtype)
            {
                case 34:
                    //进货
                    MainForm.Grid.ConfigID = 312;
                    break;
                case 11:
                    //销售
                    MainForm.Grid.ConfigID = 325;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the constant 314 for both voucher types; the flag plays no part here.
        /// </summary>
        public override int Limit()
        {
            int iParam = 314;
            return iParam;

        }

        protected override IList<Column> AppendGridColumns()
        {
            // Runs Initialize again, including base.Initialize, so the grid ConfigID matches the
            // current flag before the columns are built. For any flag other than 34 or 11, the
            // method returns an empty list.
            Initialize();
            IList<Column> list = new List<Column>();
            switch (vchtype)
            {
                case 34:
                    //进货
                    list.Add(HHColumn.VchTypeColumn("", "", "vchtype", false, true));
                    list.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
                    list.Add(HHColumn.DateColumn("日期", "date", true, true));
                    list.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                    list.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                    list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
                    list.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
                    // The extra KW type code/name column is added only when TraDevVersion is 4;
                    // the stock location column below depends on SysCon.UseStockLocation instead.
                    if (SysData.TraDevVersion == 4)
                        list.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    list.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8"));
                    if (SysCon.UseStockLocation)
                        list.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));
                    list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
                    list.Add(HHColumn.QtyColumn("进货量", "instock", true, true));
                    // The third argument of these quantity columns depends on TraDevVersion: the
                    // total-pieces columns get true only at version 2, and the secondary-unit
                    // columns only at version 1.
                    list.Add(HHColumn.QtyColumn("进货总件数", "pgholinqtyin", SysData.TraDevVersion == 2, true));
                    list.Add(HHColumn.QtyColumn("进货副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
                    list.Add(HHColumn.QtyColumn("退货量", "outstock", true, true));
                    list.Add(HHColumn.QtyColumn("退货总件数", "pgholinqtyout", SysData.TraDevVersion == 2, true));
                    list.Add(HHColumn.QtyColumn("退货副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));
                    list.Add(HHColumn.QtyColumn("数量", "qty", false, true));
                    // Unit price is computed as total/qty with DitPrice precision; for example, a
                    // total of 120 over a qty of 8 shows 15.
                    list.Add(HHColumn.ExpressionNumberColumn("单价", "avgPrice", "total/qty", DitDefInfo.DitPrice, "price", true, false, true));
                    list.Add(HHColumn.TotalColumn("金额", "total", true, true));
                    // Inbound unit price comes from intotal/qty in the same way; an intotal of 90
                    // over a qty of 6 shows 15.
                    list.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, "price", true, false, true));
                    list.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
                    break;
                case 11:
                    //销售
                    list.Add(HHColumn.VchTypeColumn("", "", "vchtype", false, true));
                    list.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
                    list.Add(HHColumn.DateColumn("日期", "date", true, true));
                    list.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                    list.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                    list.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
                    list.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
                    if (SysData.TraDevVersion == 4)
                        list.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    list.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8"));
                    if (SysCon.UseStockLocation)
                        list.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));
                    list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
                    list.Add(HHColumn.QtyColumn("销售出库数量", "outstock", true, true));
                    list.Add(HHColumn.QtyColumn("销售出库总件数", "pgholinqtyout", SysData.TraDevVersion == 2, true));
                    list.Add(HHColumn.QtyColumn("销售出库副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));
                    list.Add(HHColumn.QtyColumn("销售退货数量", "instock", true, true));
                    list.Add(HHColumn.QtyColumn("销售退货总件数", "pgholinqtyin", SysData.TraDevVersion == 2, true));
                    list.Add(HHColumn.QtyColumn("销售退货副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
                    list.Add(HHColumn.QtyColumn("数量", "qty", false, true));
                    list.Add(HHColumn.ExpressionNumberColumn("单价", "avgPrice", "total/qty", DitDefInfo.DitPrice, "price", true, false, true));
                    // Sales amount is shown as total1 = -1*total, so a stored total of -250
                    // displays as 250, right-aligned with DitTotal precision. The sales layout has
                    // no inprice or intotal columns, so CheckLimit masks only avgPrice and total1
                    // for flag 11.
                    list.Add(HHColumn.ExpressionNumberColumn("金额", "total1", "-1*total", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                    break;
                default:
                    break;
            }

            return list;
        }

        internal void DoBillView(object sender, EventArgs e)
        {
            // An index of -1 means no row is selected; the method returns without opening
            // anything.
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;
            // Passes the whole selected row to the bill helper in View state, so the bill opens
            // without editing.
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, CarpaServer.Common.Proxy.BillOpenState.View);
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            // Double-click goes through DoBillView, so it follows the same no-selection rule.
            DoBillView(sender, e);
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            CheckLimit();
        }

        private void CheckLimit()
        {
            // Permission 403 is tested for purchases and permission 846 for sales, each with
            // ShowDataValue. Because each test also checks the flag, at most one branch runs, and
            // each branch masks only the fields that exist in its own layout.
            if (vchtype == 34 && !LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.ShowDataValue))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, "avgPrice", "total", "inprice", "intotal");
            }
            if (vchtype == 11 && !LimitUtils.Limit(846, CarpaServer.Common.Proxy.OperatorLimit.ShowDataValue))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, "avgPrice", "total1");
            }
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Expects a DropDownEdit named "Filter" with at least one item and renames that first
            // item to "全部显示".
            MainForm.FindControl<DropDownEdit>("Filter").Items[0].Text = "全部显示";
            MainForm.Grid.AllowDistributing = true;
        }

        protected override void InitPage()
        {
            // Stays empty for other flags, so the page title is then blank.
            string strCaption = string.Empty;
            switch (vchtype)
            {
                case 34:
                    strCaption = "进货明细账本";
                    break;
                case 11:
                    strCaption = "销售明细账本";
                    break;
            }

            MainForm.PageTitle.Text = strCaption;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            ReportCommon.ReadFilter(MainForm, "");

            // The button is added both to the form's Controls and to the BottomLeft area, and its
            // Click runs the same bill-view path as a row double-click.
            GraspButton btnBillView = new GraspButton();
            btnBillView.Text = "查看单据";
            btnBillView.Name = "BillView";
            btnBillView.Click += DoBillView;
            MainForm.Controls.Add(btnBillView);
            MainForm.BottomLeft.Items.Add(btnBillView);

            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            // BeforeDataBind triggers the permission masking before each bind, and Loaded applies
            // the filter caption and enables distributing once the grid has loaded.
            MainForm.Grid.BeforeDataBind += DoBeforeDataBind;
            MainForm.Grid.Loaded += DoLoaded;
        }
    }
}
