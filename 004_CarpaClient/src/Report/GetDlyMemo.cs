/*
 * Shows a detail ledger report whose layout depends on a TypeMode value read from the page
 * parameters. Initialize picks the grid ConfigID for that mode, and AppendGridColumns rebuilds the
 * column list for it. InitPage sets the title, adds a bill-view button and wires the grid events.
 * Before each data bind, CheckLimit runs two permission checks and passes the money fields to
 * ReportCommon.ReplaceToMack. A double-click or the button opens the bill behind the selected row.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using System.Windows;
using GraspControls;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page bound to GetDlyMemoServiceProxy. The same class serves the purchase and sales
    /// modes of TypeMode, so every member that varies by report branches on typeMode.
    /// </summary>
    public class GetDlyMemo : ReportPage<CarpaServer.Report.Proxy.GetDlyMemoServiceProxy>
    {
        /// <summary>
        /// Re-read from PageParams under the key "typeMode" on every access rather than cached, so
        /// each switch below sees the value PageParams holds at that moment.
        /// </summary>
        private TypeMode typeMode
        {
            get { return PageParams.GetValue<TypeMode>("typeMode"); }
        }

        /// <summary>
        /// Runs base.Initialize first, then sets the grid ConfigID for the current mode. Any mode
        /// not listed in the switch leaves ConfigID as the base left it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Several modes share one configuration: 进货账本, 进货汇总 and 供应商进货汇总 all get 312, and 销售账本
            // and 促销账本 both get 325. 品牌销售账本 gets its own ID, 1179, even though it shares their
            // column layout below.
            switch (typeMode)
            {
                case TypeMode.部门进货汇总:
                    {
                        this.MainForm.Grid.ConfigID = 669;
                        break;
                    }
                case TypeMode.职员进货汇总:
                    this.MainForm.Grid.ConfigID = 670;
                    break;
                case TypeMode.地区进货汇总:
                    {
                        this.MainForm.Grid.ConfigID = 671;
                        break;
                    }
                case TypeMode.库管进货汇总:
                    {
                        this.MainForm.Grid.ConfigID = 672;
                        break;
                    }
                case TypeMode.进货账本:
                case TypeMode.进货汇总:
                case TypeMode.供应商进货汇总:
                    {
                        this.MainForm.Grid.ConfigID = 312;
                        break;
                    }
                case TypeMode.销售账本:
                case TypeMode.促销账本:
                    {
                        this.MainForm.Grid.ConfigID = 325;
                        break;
                    }
                case TypeMode.部门销售汇总:
                    {
                        this.MainForm.Grid.ConfigID = 450;
                        break;
                    }
                case TypeMode.地区销售汇总:
                    {
                        this.MainForm.Grid.ConfigID = 451;
                        break;
                    }
                case TypeMode.库管销售汇总:
                    {
                        this.MainForm.Grid.ConfigID = 452;
                        break;
                    }
                case TypeMode.职员销售汇总:
                    {
                        this.MainForm.Grid.ConfigID = 449;
                        break;
                    }
                case TypeMode.品牌销售账本:
                    {
                        this.MainForm.Grid.ConfigID = 1179;
                        break;
                    }                
            }
        }

        /// <summary>
        /// Returns the fixed value 314 to the base report page for every mode.
        /// </summary>
        public override int Limit()
        {
            int i = 314;
            return i;
        }

        /// <summary>
        /// Builds the grid columns for the current mode and returns them. A mode with no case
        /// returns an empty list. The field names given here ("total", "buyprice", "inprice",
        /// "intotal", "total1") are the ones CheckLimit passes to ReplaceToMack, so renaming a
        /// field here means changing it there too.
        /// </summary>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Re-runs Initialize, including base.Initialize, so the grid ConfigID matches typeMode
            // before the column list is built.
            this.Initialize();
            IList<Galbenia.Windows.Controls.Column> columns = new List<Galbenia.Windows.Controls.Column>();

            // The voucher-type column is created once with collapsing, distributing and grouping
            // turned off. It is added only in the cases that use vchtypeColumn; 库管进货汇总 and 部门进货汇总
            // build their own VchTypeColumn without these settings.
            XWBaseInfoColumn vchtypeColumn = (XWBaseInfoColumn)HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true);
            vchtypeColumn.AllowCollapse = false;
            vchtypeColumn.AllowDistributing = false;
            vchtypeColumn.AllowGrouping = false;
            // Column order in each case is the order the columns are added. Several columns depend
            // on global settings: SysData.TraDevVersion == 4 adds the KW column, and
            // SysCon.UseStockLocation adds the SL column.
            switch (typeMode)
            {
                case TypeMode.进货账本:
                case TypeMode.进货汇总:
                    {
                        columns.Add(vchtypeColumn);
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                        // On TraDevVersion 4 the KW column goes right after the product column and
                        // before the PP column.
                        if (SysData.TraDevVersion == 4) columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                        columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
                        columns.Add(HHColumn.IntColumn("dlyorder", "dlyorder", false, true));
                        columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                        if (SysCon.UseStockLocation)
                        {
                            columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
                        }
                        
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        columns.Add(HHColumn.QtyColumn("进货量", "instock", true, true));
                        // The "pgholin" quantity columns pass SysData.TraDevVersion == 2 as their
                        // first flag, and the side-unit columns pass TraDevVersion == 1. The flag
                        // is therefore true for at most one of the two groups under any single
                        // setting.
                        columns.Add(HHColumn.QtyColumn("进货总件数", "pgholinqtyin", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.QtyColumn("进货副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
                        columns.Add(HHColumn.QtyColumn("退货量", "outstock", true, true));
                        columns.Add(HHColumn.QtyColumn("退货总件数", "pgholinqtyout", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.QtyColumn("退货副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));
                        // The "qty" column has its first flag false, but the price expressions on
                        // the following lines divide by it.
                        columns.Add(HHColumn.QtyColumn("数量", "qty", false, true));
                        // The unit price is derived on the grid as total/qty. For example, a total
                        // of 100 over qty 4 shows 25, with DitDefInfo.DitPrice setting the
                        // precision.
                        columns.Add(HHColumn.ExpressionNumberColumn("单价", "buyprice", "total/qty", DitDefInfo.DitPrice, "price", true, false,true,HorizontalAlignment.Left));
                        columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                        // Same pattern for the stock-in price: intotal 90 over qty 3 shows 30.
                        columns.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                        columns.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
                        break;
                    }
                // 职员进货汇总 and 地区进货汇总 share one short layout of voucher, date, number, B-type,
                // quantity, piece count, amount and comment.
                case TypeMode.职员进货汇总:
                case TypeMode.地区进货汇总:
                    {
                        columns.Add(vchtypeColumn);
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        columns.Add(HHColumn.QtyColumn("入库数量", "qty", true, true));
                        columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.TotalColumn("入库金额", "total", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        break;
                    }
                // 库管进货汇总 puts the K-type column first, ahead of the voucher-type column.
                case TypeMode.库管进货汇总:
                    {
                        columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                        columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.QtyColumn("入库数量", "qty", true, true));
                        columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.TotalColumn("入库金额", "total", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        break;
                    }
                // 部门进货汇总 uses the same layout as 库管进货汇总 but leads with the D-type column.
                case TypeMode.部门进货汇总:
                    {
                        columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true));
                        columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.QtyColumn("入库数量", "qty", true, true));
                        columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.TotalColumn("入库金额", "total", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        break;
                    }
                // 供应商进货汇总 uses the 进货账本 columns minus the voucher-type and dlyorder columns. It
                // also adds the extra package-detail fields when TraDevVersion is 2.
                case TypeMode.供应商进货汇总:
                    {
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                        if (SysData.TraDevVersion == 4) columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                        columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
                        columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                        if (SysCon.UseStockLocation)
                        {
                            columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
                        }
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        columns.Add(HHColumn.QtyColumn("进货量", "instock", true, true));
                        columns.Add(HHColumn.QtyColumn("进货总件数", "pgholinqtyin", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.QtyColumn("进货副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
                        columns.Add(HHColumn.QtyColumn("退货量", "outstock", true, true));
                        columns.Add(HHColumn.QtyColumn("退货总件数", "pgholinqtyout", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.QtyColumn("退货副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));                        
                        // ReportCommon.AddpgDetailField appends to the list at this point, so its
                        // fields sit between the quantity columns and the price columns.
                        if (SysData.TraDevVersion == 2)
                            ReportCommon.AddpgDetailField(columns);
                        columns.Add(HHColumn.ExpressionNumberColumn("单价", "buyprice", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                        columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                        columns.Add(HHColumn.ExpressionNumberColumn("入库单价", "inprice", "intotal/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                        columns.Add(HHColumn.TotalColumn("入库金额", "intotal", true, true));
                        // This call comes after every other column has been added, so it receives
                        // the complete list for this mode.
                        ReportCommon.ReportIniGridDsfData(this.MainForm.Grid, columns, false);        //添加多单位显示列
                        break;
                    }
                // The three sales ledger modes share one layout. Here the PP column comes before
                // the KW column, the reverse of the purchase order.
                case TypeMode.销售账本:
                case TypeMode.促销账本:
                case TypeMode.品牌销售账本:
                    {
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                        columns.Add(HHColumn.PPtypeColumn("ppusercode,ppfullname", "", "pptypeid", true, true));
                        if (SysData.TraDevVersion == 4) columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                        columns.Add(HHColumn.IntColumn("dlyorder", "dlyorder", false, true));
                        columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                        if (SysCon.UseStockLocation)
                        {
                            columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
                        }
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        // In these sales ledgers the "outstock" fields carry the outbound sale
                        // quantities and the "instock" fields carry the sale-return quantities,
                        // the mirror of the purchase layout.
                        columns.Add(HHColumn.QtyColumn("销售出库数量", "outstock", true, true));
                        columns.Add(HHColumn.QtyColumn("销售出库总件数", "pgholinqtyout", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.QtyColumn("销售出库副单位数量", "outsidestock", SysData.TraDevVersion == 1, true));
                        columns.Add(HHColumn.QtyColumn("销售退货数量", "instock", true, true));
                        columns.Add(HHColumn.QtyColumn("销售退货总件数", "pgholinqtyin", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.QtyColumn("销售退货副单位数量", "insidestock", SysData.TraDevVersion == 1, true));
                        if (SysData.TraDevVersion == 2)
                            ReportCommon.AddpgDetailField(columns);
                        columns.Add(HHColumn.ExpressionNumberColumn("单价", "buyprice", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                        // The displayed amount "total1" is computed as -1*total, so a stored total
                        // of -250 shows as 250. It uses DitDefInfo.DitTotal precision and right
                        // alignment, unlike the left-aligned price.
                        columns.Add(HHColumn.ExpressionNumberColumn("金额", "total1", "-1*total", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
                        ReportCommon.ReportIniGridDsfData(this.MainForm.Grid, columns, false);        //添加多单位显示列
                        break;
                    }
                // The sales summary modes below each use the shared vchtypeColumn with a short
                // layout; they differ only in the grouping column and order.
                case TypeMode.部门销售汇总:
                    {
                        columns.Add(vchtypeColumn);
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true));
                        columns.Add(HHColumn.QtyColumn("出库数量", "qty", true, true));
                        columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        break;
                    }
                case TypeMode.职员销售汇总:
                    {
                        columns.Add(vchtypeColumn);
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        // 职员销售汇总 shows the A-type column with explicit captions and has no
                        // quantity columns.
                        columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "收款账户编号,收款账户全名", "atypeid", true, true));
                        columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        break;
                    }
                case TypeMode.库管销售汇总:
                    {
                        columns.Add(vchtypeColumn);
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        columns.Add(HHColumn.QtyColumn("出库数量", "qty", true, true));
                        columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.TotalColumn("金额", "total", true, true));                        
                        break;
                    }
                case TypeMode.地区销售汇总:
                    {
                        columns.Add(vchtypeColumn);
                        columns.Add(HHColumn.DateColumn("日期", "date", true));
                        columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
                        columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                        columns.Add(HHColumn.QtyColumn("出库数量", "qty", true, true));
                        columns.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2, true));
                        columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                        columns.Add(HHColumn.TextColumn("摘要", "comment", true, true));
                        break;
                    }
                default:
                    break;
            }
            return columns;
        }

        /// <summary>
        /// Shared by the 查看单据 button and the row double-click. Returns without action when no row
        /// is selected (SelectedRowIndex -1); otherwise it hands the selected row's data to
        /// ShowBillHelper to open the bill in the Open state.
        /// </summary>
        internal void DoBillView(object sender, System.EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex == -1) return;
               
            ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData, BillOpenState.Open);
        }

        /// <summary>
        /// Forwards to DoBillView so a double-click behaves exactly like the button.
        /// </summary>
        internal void DoGridDoubleClick(object sender, System.EventArgs e)
        {
            this.DoBillView(sender, e);
        }

        /// <summary>
        /// Wired to the grid's BeforeDataBind in InitPage, so the permission checks run again
        /// before every bind.
        /// </summary>
        internal void DoBeforeDataBind(object sender, System.EventArgs e)
        {
            CheckLimit();
        }

        /// <summary>
        /// The two checks are independent. Limit 403 governs only the purchase modes and limit 846
        /// only the sales modes, so each mode is affected by at most one of them. When a check
        /// fails, the money fields for that mode go to ReplaceToMack.
        /// </summary>
        private void CheckLimit()
        {
            if (!LimitUtils.Limit(403, OperatorLimit.ReadOrCome, 0))
            {
                // The purchase summary modes pass only "total". The purchase ledger modes also
                // pass the derived price fields "buyprice" and "inprice" and the stock-in
                // "intotal", because those fields reveal the amount.
                switch (typeMode)
                {
                    case TypeMode.职员进货汇总:
                    case TypeMode.库管进货汇总:
                    case TypeMode.地区进货汇总:
                    case TypeMode.部门进货汇总:
                        ReportCommon.ReplaceToMack((XWGrid)MainForm.Grid, "total");
                        break;
                    case TypeMode.进货账本:
                    case TypeMode.进货汇总:
                    case TypeMode.供应商进货汇总:
                        ReportCommon.ReplaceToMack((XWGrid)MainForm.Grid, "buyprice", "total", "inprice", "intotal");
                        break;
                }
            }
            if (!LimitUtils.Limit(846, OperatorLimit.ReadOrCome, 0))
            {
                // The sales ledgers pass "buyprice" and "total1", the derived fields they actually
                // show, rather than "total". The sales summaries pass "total".
                switch (typeMode)
                {
                    case TypeMode.销售账本:
                    case TypeMode.促销账本:
                    case TypeMode.品牌销售账本:
                        ReportCommon.ReplaceToMack((XWGrid)MainForm.Grid, "buyprice", "total1");
                        break;
                    case TypeMode.职员销售汇总:
                    case TypeMode.库管销售汇总:
                    case TypeMode.地区销售汇总:
                    case TypeMode.部门销售汇总:
                        ReportCommon.ReplaceToMack((XWGrid)MainForm.Grid, "total");
                        break;
                }
            }
        }

        /// <summary>
        /// Wired to the grid's Loaded event. It calls ReportVisbleDsfData only for 供应商进货汇总, 销售账本
        /// and 促销账本; 品牌销售账本 is not in this list even though AppendGridColumns gives it the same
        /// ReportIniGridDsfData call.
        /// </summary>
        internal void DoGridLoaded(object sender, System.EventArgs e)
        {
            switch (typeMode)
            {
                case TypeMode.供应商进货汇总:
                case TypeMode.销售账本:
                case TypeMode.促销账本:
                    ReportCommon.ReportVisbleDsfData(MainForm.Grid, true);
                    break;
            }
        }

        /// <summary>
        /// Sets the window title and the page title to the same string, hides the base-info tree
        /// and its spacer, and reads the saved filter. It then adds the bill-view button, turns off
        /// tree mode and enables distributing. Finally it attaches the three grid handlers. A mode
        /// without a case leaves the title as an empty string.
        /// </summary>
        protected override void InitPage()
        {
            string title = string.Empty;
            switch (typeMode)
            {
                case TypeMode.进货账本:
                case TypeMode.进货汇总:
                case TypeMode.供应商进货汇总:
                    title = "进货明细账本";
                    break;
                case TypeMode.库管进货汇总:
                    title = "仓库进货明细账本";
                    break;
                case TypeMode.库管销售汇总:
                    title = "仓库销售明细账本";
                    break;
                case TypeMode.部门进货汇总:
                    title = "部门进货明细账本";
                    break;
                case TypeMode.部门销售汇总:
                    title = "部门销售明细账本";
                    break;
                case TypeMode.地区进货汇总:
                    title = "地区进货明细账本";
                    break;
                case TypeMode.地区销售汇总:
                    title = "地区销售明细账本";
                    break;
                case TypeMode.销售账本:
                case TypeMode.促销账本:
                    title = "销售明细账本";
                    break;
                // Both 职员 modes first get the purchase title; the following line then replaces it
                // when the mode is 职员销售汇总.
                case TypeMode.职员进货汇总:
                case TypeMode.职员销售汇总:
                    title = "职员进货明细账本";
                    if (typeMode == TypeMode.职员销售汇总) title = "职员明细账本";
                    break;
                case TypeMode.品牌销售账本:
                    title = "品牌销售明细账本";
                    break;
            }
        
            this.Form.Title = title;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            this.MainForm.PageTitle.Text = title;

            ReportCommon.ReadFilter(this.MainForm,"");

            // The button is added both to MainForm.Controls and to the BottomLeft items
            // collection, and its Click handler is DoBillView.
            GraspButton billViewButton = new GraspButton();
            billViewButton.Text = "查看单据";
            billViewButton.Name = "BillView";
            billViewButton.Click += new System.EventHandler(this.DoBillView);

            this.MainForm.Controls.Add(billViewButton);
            this.MainForm.BottomLeft.Items.Add(billViewButton);

            // Turns off tree mode on MainAction, matching the hidden tree view above.
            MainAction.isTree = false;

            MainForm.Grid.AllowDistributing = true;
    
            //双击单据
            this.MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            // BeforeDataBind triggers CheckLimit, and Loaded triggers the multi-unit visibility
            // call. Both depend on typeMode, read again from PageParams each time they fire.
            this.MainForm.Grid.BeforeDataBind += DoBeforeDataBind;
            this.MainForm.Grid.Loaded += DoGridLoaded;
        }
    }
}
