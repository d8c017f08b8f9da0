/*
 * Builds one of eight consignment ledger report pages, chosen by the integer "flag" page
 * parameter: flags 0 to 3 are the consignment-in (受托) ledgers and 4 to 7 the consignment-out (委托)
 * ledgers, in matching order. InitPage adds the TypeLable and GetTotal labels, sets the title and
 * wires the bill button, row double-click, BeforeDataBind and Loaded handlers. AppendGridColumns
 * picks the grid columns and grid config id for the same flag. On load, GetLableValue fills the
 * two labels from page parameters and the first grid row. Before each data bind, CheckLimit hands
 * money columns to ReportCommon.ReplaceToMack for operators lacking view permission 403 or 846.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient;
using GraspControls;
using CarpaServer.Scheme.Proxy;

namespace CarpaClient.Report
{
    using Common = CarpaClient.Common;

    /// <summary>
    /// All eight ledgers share this one class and differ only by the Flag branches in each method.
    /// A new ledger therefore needs a matching case in AppendGridColumns, GetLableValue, CheckLimit
    /// and InitPage alike.
    /// </summary>
    public class BookReComm : ReportPage<BookReCommServiceProxy>
    {
        /// <summary>
        /// InitPage sets this to "recommission" for flags 0 and 2 and to "commission" for flags 4
        /// and 6; the other flags leave it empty.
        /// </summary>
        private string FsDbName = string.Empty;
        /// <summary>
        /// Read from PageParams on every access, so each switch sees the page's current "flag"
        /// value. A value outside 0 to 7 matches no case anywhere: it leaves only the voucher-type
        /// column, an empty title and no permission handling.
        /// </summary>
        private int Flag
        {
            get { return PageParams.GetValue<int>("flag"); }
        }

        /// <summary>
        /// Returns a fixed value to the base ReportPage. CheckLimit does not use it and checks its
        /// own permission numbers, 403 and 846.
        /// </summary>
        public override int Limit()
        {
            return 314;
        }

        /// <summary>
        /// Turns off MainAction's tree flag, then builds the column list for the current Flag.
        /// Every ledger starts with the voucher-type column, and each case sets its own
        /// Grid.ConfigID and appends its columns in display order. Field names here (qty1, total1,
        /// costtotal1, tax_total, increase, reduce) are the same names CheckLimit passes to
        /// ReplaceToMack and GetLableValue reads, so any rename must be mirrored there.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            IList<Column> Columns = new List<Column>();
            Columns.Add(Common.HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            // Cases 0 to 3 are the consignment-in ledgers for goods received, settlement, account
            // query and supplier goods. Cases 4 to 7 are the consignment-out ledgers in the same
            // order.
            switch (Flag)
            {
                case 0:    //受托收货库存明细账表
                    MainForm.Grid.ConfigID = 364;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                    // The location column is added only when SysData.TraDevVersion equals 4. The
                    // same check repeats in cases 0, 1, 3, 4, 5 and 7.
                    if (SysData.TraDevVersion == 4)
                    {
                        Columns.Add(Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                    Columns.Add(Common.HHColumn.QtyColumn("数量", "qty", true, true));
                    // qty1 is the running stock balance: GetLableValue treats row 0's qty1 minus
                    // its own qty as the balance before that row. For example, qty1 50 with qty 8
                    // gives 42. Sorting and expressions are switched off because a running figure
                    // read out of row order no longer adds up.
                    XWNumberColumn Qty1Column = (XWNumberColumn)Common.HHColumn.QtyColumn("结存数量", "qty1", true, true);
                    Qty1Column.AllowSort = false;
                    Qty1Column.AllowExpression = false;
                    Columns.Add(Qty1Column);
                    Columns.Add(Common.HHColumn.TotalColumn("结算金额", "total", true, true));
                    // total1 carries the running settlement amount in the same way and gets the
                    // same sort and expression lock.
                    XWNumberColumn Total1Column = (XWNumberColumn)Common.HHColumn.TotalColumn("结存结算金额", "total1", true, true);
                    Total1Column.AllowSort = false;
                    Total1Column.AllowExpression = false;
                    Columns.Add(Total1Column);
                    break;
                // Settlement ledgers show tax_total rather than total. They add the stock column,
                // plus the stock-location column when SysCon.UseStockLocation is on. CheckLimit
                // targets tax_total for this flag under permission 403.
                case 1: //受托结算明细账表
                    MainForm.Grid.ConfigID = 365;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                    if (SysData.TraDevVersion == 4)
                    {
                        Columns.Add(Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                    Columns.Add(Common.HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                    if (SysCon.UseStockLocation)
                    {
                        Columns.Add(Common.HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.QtyColumn("数量", "qty", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("结算金额", "tax_total", true, true));
                    break;
                // The query ledger lists dated entries with increase and reduce amounts instead of
                // quantities.
                case 2:     //受托查询明细账表
                    MainForm.Grid.ConfigID = 369;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.DateColumn("日期", "date", true, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.TextColumn("摘要", "comment", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("增加金额", "increase", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("减少金额", "reduce", true, true));
                    // total1 is the running balance of increases less decreases and is locked
                    // against sorting like the other running columns.
                    XWNumberColumn Total1Column1 = (XWNumberColumn)Common.HHColumn.TotalColumn("余额", "total1", true, true);
                    Total1Column1.AllowSort = false;
                    Total1Column1.AllowExpression = false;
                    Columns.Add(Total1Column1);
                    // This column is passed false where the others pass true. GetLableValue reads
                    // row 0's total together with total1 to derive the opening balance, so the
                    // field must stay in this layout.
                    Columns.Add(Common.HHColumn.TotalColumn("total", "total", false, true));
                    break;
                // The supplier goods ledger adds costtotal alongside the settlement total;
                // CheckLimit governs both under permission 403.
                case 3:     //受托供应商商品明细账表
                    MainForm.Grid.ConfigID = 370;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                    if (SysData.TraDevVersion == 4)
                    {
                        Columns.Add(Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                    Columns.Add(Common.HHColumn.QtyColumn("数量", "qty", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("结算金额", "total", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                    break;
                // The consignment-out stock ledger carries both settlement and cost running
                // balances. In CheckLimit, its settlement pair falls under permission 846 and its
                // cost pair under 403.
                case 4:     //委托发货库存明细账表
                    MainForm.Grid.ConfigID = 372;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                    if (SysData.TraDevVersion == 4)
                    {
                        Columns.Add(Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                    Columns.Add(Common.HHColumn.QtyColumn("数量", "qty", true, true));
                    XWNumberColumn Qty1Column3 = (XWNumberColumn)Common.HHColumn.QtyColumn("结存数量", "qty1", true, true);
                    Qty1Column3.AllowSort = false;
                    Qty1Column3.AllowExpression = false;
                    Columns.Add(Qty1Column3);
                    Columns.Add(Common.HHColumn.TotalColumn("结算金额", "total", true, true));
                    XWNumberColumn Total1Column2 = (XWNumberColumn)Common.HHColumn.TotalColumn("结存结算金额", "total1", true, true);
                    Total1Column2.AllowSort = false;
                    Total1Column2.AllowExpression = false;
                    Columns.Add(Total1Column2);
                    Columns.Add(Common.HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                    XWNumberColumn Cost1Column = (XWNumberColumn)Common.HHColumn.TotalColumn("结存成本金额", "costtotal1", true, true);
                    Cost1Column.AllowSort = false;
                    Cost1Column.AllowExpression = false;
                    Columns.Add(Cost1Column);
                    break;
                // Same as case 1 with costtotal added. CheckLimit handles costtotal under 403 and
                // tax_total under 846.
                case 5:     //委托结算明细账表
                    MainForm.Grid.ConfigID = 373;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                    if (SysData.TraDevVersion == 4)
                    {
                        Columns.Add(Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                    Columns.Add(Common.HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
                    if (SysCon.UseStockLocation)
                    {
                        Columns.Add(Common.HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.QtyColumn("数量", "qty", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("结算金额", "tax_total", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                    break;
                // Same layout as case 2, but its money columns are governed by permission 846
                // instead of 403.
                case 6: //委托查询明细账表
                    MainForm.Grid.ConfigID = 374;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.DateColumn("日期", "date", true, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.TextColumn("摘要", "comment", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("增加金额", "increase", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("减少金额", "reduce", true, true));
                    XWNumberColumn Total1Column3 = (XWNumberColumn)Common.HHColumn.TotalColumn("余额", "total1", true, true);
                    Total1Column3.AllowSort = false;
                    Total1Column3.AllowExpression = false;
                    Columns.Add(Total1Column3);
                    Columns.Add(Common.HHColumn.TotalColumn("total", "total", false, true));
                    break;
                // Same as case 3 on the consignment-out side: total falls under permission 846 and
                // costtotal under 403.
                case 7:     //委托客户商品明细账表
                    MainForm.Grid.ConfigID = 375;
                    Columns.Add(Common.HHColumn.IntColumn("单据号", "vchcode", false, true));
                    Columns.Add(Common.HHColumn.TextColumn("单据编号", "number", true, true));
                    Columns.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
                    if (SysData.TraDevVersion == 4)
                    {
                        Columns.Add(Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true));
                    }
                    Columns.Add(Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
                    Columns.Add(Common.HHColumn.QtyColumn("数量", "qty", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("结算金额", "total", true, true));
                    Columns.Add(Common.HHColumn.TotalColumn("成本金额", "costtotal", true, true));
                    break;
            }
            // A flag outside 0 to 7 returns only the voucher-type column and leaves Grid.ConfigID
            // untouched.
            return Columns;
        }

        /// <summary>
        /// Opens the selected row's bill read-only. A SelectedRowIndex of -1 means no row is
        /// selected, and the method returns without opening anything. Used by the 查看单据 button and
        /// by row double-click.
        /// </summary>
        internal void DoBillView(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            CarpaClient.BillRunner.ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.ReadOnly);
        }

        /// <summary>
        /// Double-clicking a row behaves exactly like pressing the 查看单据 button, including the
        /// no-selection check.
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            DoBillView(sender, e);
        }

        /// <summary>
        /// Runs on the form's Loaded event wired in InitPage. It fills the two header labels, sets
        /// up the grid menu and distributing, and relabels the Filter drop-down as the red-reversal
        /// filter. It depends on InitPage having added TypeLable and GetTotal, since GetLableValue
        /// looks them up by those names.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            GetLableValue();
            ReportCommon.SetFBBGridMenuFFH(MainForm.Grid, true, true);
            MainForm.Grid.AllowDistributing = true;
            MainForm.FindControl<DropDownEdit>("Filter").Label = "红冲过滤";
        }

        /// <summary>
        /// Wired to Grid.BeforeDataBind, so the permission check runs ahead of each bind of grid
        /// data.
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)//数据绑定前回调
        {
            CheckLimit();
        }

        //获取label的值
        private void GetLableValue()
        {
            // Row 0 of the grid supplies the opening-balance figure. When there is no first row
            // this is null, and the label shows 0 instead of a subtraction.
            IHashObject GetTotalValue = MainForm.Grid.FindRowData(0);
            // GetTotal is hidden up front, and only cases 0, 2 and 6 show it again, so it stays
            // hidden for every other flag.
            MainForm.FindControl<TextLabel>("GetTotal").IsVisible = false;
            switch (Flag)
            {
                case 0: //受托收货库存明细账表
                    TextLabel ptypelabel = MainForm.FindControl<TextLabel>("TypeLable");
                    ptypelabel.Label = "商    品：";
                    // The product name comes from the base-info cache for the ptypeid page
                    // parameter, with "00000" passed as the fallback key.
                    ptypelabel.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", "00000"), "pfullname").ToString();
                    TextLabel totallael = MainForm.FindControl<TextLabel>("GetTotal");
                    totallael.IsVisible = true;
                    totallael.Label = "此前余量：";
                    // Opening stock before the first row is that row's running qty1 minus its own
                    // qty, formatted by FormatData.FormatQty. For example, qty1 120 with qty 20
                    // shows 100.
                    totallael.Text = ((GetTotalValue == null) ? 0m : FormatData.FormatQty(GetTotalValue.GetValue<decimal>("qty1") - GetTotalValue.GetValue<decimal>("qty"))).ToString();
                    break;                
                case 1: //受托结算明细账表
                    TextLabel ptypelabel1 = MainForm.FindControl<TextLabel>("TypeLable");
                    ptypelabel1.Label = "商    品：";
                    ptypelabel1.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", "00000"), "pfullname").ToString();
                    break;
                case 2:     //受托查询明细账表
                    TextLabel btypelabel = MainForm.FindControl<TextLabel>("TypeLable");
                    btypelabel.Label = "往来单位：";
                    btypelabel.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
                    TextLabel totallael2 = MainForm.FindControl<TextLabel>("GetTotal");
                    totallael2.Label = "此前余额：";
                    totallael2.IsVisible = true;
                    // Without view permission 403 the label shows *** instead of a computed
                    // figure. This matches the columns CheckLimit hands over for this flag.
                    if (!Common.LimitUtils.Limit(403, OperatorLimit.View))
                    {
                        totallael2.Text = "***";
                    }
                    else
                    {
                        // Opening balance is row 0's running total1 minus its own total. For
                        // example, total1 500 with total 150 shows 350.
                        totallael2.Text = ((GetTotalValue == null) ? 0m : FormatData.FormatQty(GetTotalValue.GetValue<decimal>("total1") - GetTotalValue.GetValue<decimal>("total"))).ToString();
                    }
                    break;
                case 3:     //受托供应商商品明细账表
                    TextLabel btypelabel1 = MainForm.FindControl<TextLabel>("TypeLable");
                    btypelabel1.Label = "往来单位：";
                    btypelabel1.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
                    break;
                case 4: //委托发货库存明细账表
                    TextLabel btypelabel2 = MainForm.FindControl<TextLabel>("TypeLable");
                    btypelabel2.Label = "往来单位：";
                    string btypeid1 = PageParams.GetValue<string>("btypeid", "00000");
                    // Unlike the other cases, an empty btypeid string is also mapped to "00000"
                    // before the cache lookup, so a blank parameter never reaches
                    // GetBaseInfoCacheKeyValue.
                    btypelabel2.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", (btypeid1 == "") ? "00000" : btypeid1, "bfullname").ToString();
                    break;
                case 5:     //委托结算明细账表
                    TextLabel ptypelabel2 = MainForm.FindControl<TextLabel>("TypeLable");
                    ptypelabel2.Label = "商    品：";
                    ptypelabel2.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", "00000"), "pfullname").ToString();
                    break;
                case 6: //委托查询明细账表
                    TextLabel btypelabel3 = MainForm.FindControl<TextLabel>("TypeLable");
                    btypelabel3.Label = "往来单位：";
                    btypelabel3.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
                    TextLabel totallable = MainForm.FindControl<TextLabel>("GetTotal");
                    totallable.Label = "此前余额：";
                    totallable.IsVisible = true;
                    // Case 6 checks permission 846 instead of 403, in line with CheckLimit, which
                    // governs this ledger's money columns under 846.
                    if (!Common.LimitUtils.Limit(846, OperatorLimit.View))
                    {
                        totallable.Text = "***";
                    }
                    else
                    {
                        // Same opening-balance rule as case 2: the first row's balance "total1"
                        // minus its own "total". This is shown only when the user holds permission
                        // 846 to view.
                        totallable.Text = ((GetTotalValue == null) ? 0m : FormatData.FormatQty(GetTotalValue.GetValue<decimal>("total1") - GetTotalValue.GetValue<decimal>("total"))).ToString();
                    }
                    break;
                case 7: //委托客户商品明细账表
                    TextLabel btypelabel4 = MainForm.FindControl<TextLabel>("TypeLable");
                    btypelabel4.Label = "往来单位：";
                    btypelabel4.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
                    break;
            }
        }

        //查询权限校验
        private void CheckLimit()
        {
            // The two permission checks are independent, and both can apply to one flag.
            // Permission 403 covers the money columns of the consignment-in ledgers and the cost
            // columns of the consignment-out ones. Flag 6 has no case here, so its columns depend
            // only on 846.
            if (!Common.LimitUtils.Limit(403, OperatorLimit.View))
            {
                switch (Flag)
                {
                    case 0://受托收货库存
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "total1" });
                        break;
                    case 1://受托结算明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "tax_total" });
                        break;
                    case 2://受托查询明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "increase", "reduce", "total1" });
                        break;
                    case 3://受托供应商商品明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "costtotal" });
                        break;
                    case 4://委托发货库存明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "costtotal", "costtotal1" });
                        break;
                    case 5://委托结算明细
                    // Flags 5 and 7 share this branch because each exposes cost only through
                    // costtotal.
                    case 7://委托客户商品明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "costtotal" });
                        break;
                }
            }
            // Permission 846 covers the settlement and balance columns of the consignment-out
            // ledgers; flags 0 to 3 have no case, so they depend only on 403. Example: on flag 4,
            // an operator holding 403 but lacking 846 has total and total1 handed over, while
            // costtotal and costtotal1 are left alone.
            if (!Common.LimitUtils.Limit(846, OperatorLimit.View))
            {
                switch (Flag)
                {
                    case 4://委托发货库存明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total", "total1" });
                        break;
                    case 5://委托结算明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "tax_total" });
                        break;
                    case 6://委托查询明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "increase", "reduce", "total1" });
                        break;
                    case 7://委托客户商品明细
                        ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "total" });
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the page controls: the TypeLable and GetTotal labels with a 10-wide spacer in
        /// ThirdLeft, the title, the filter, the 查看单据 button, and the grid and form event hooks.
        /// The label names must match the FindControl lookups in GetLableValue and DoLoaded.
        /// </summary>
        protected override void InitPage()
        {
            // Each control is added both to MainForm.Controls and to the ThirdLeft bar; the three
            // go in left-to-right order.
            TextLabel ptypelabel = new TextLabel() { Name = "TypeLable", Width = 150 };
            MainForm.Controls.Add(ptypelabel);
            MainForm.ThirdLeft.Items.Add(ptypelabel);

            HPanel space = new HPanel { Width = 10 };
            MainForm.Controls.Add(space);
            MainForm.ThirdLeft.Items.Add(space);

            TextLabel gettotal = new TextLabel() { Name = "GetTotal", Width = 150 };
            MainForm.Controls.Add(gettotal);
            MainForm.ThirdLeft.Items.Add(gettotal);      
            //报表名称
            string totalname = string.Empty;
            // Flags 1, 3, 4, 5 and 7 hide GetTotal here. GetLableValue hides it again on load and
            // re-shows it only for flags 0, 2 and 6.
            switch (Flag)
            {
                case 0:   //受托收货库存明细账本
                    FsDbName = "recommission";
                    totalname = "受托收货库存明细账本";
                    break;
                case 1:     //受托结算明细账本
                    totalname = "受托结算明细账本";
                    gettotal.IsVisible = false;;
                    break;
                case 2:     //受托查询明细账本
                    FsDbName = "recommission";
                    totalname = "受托查询明细账本";
                    break;
                case 3:     //受托供应商商品明细账本
                    totalname = "受托供应商商品明细账本";
                    gettotal.IsVisible = false;;
                    break;
                case 4:   //委托发货库存明细账本
                    FsDbName = "commission";
                    totalname = "委托发货库存明细账本";
                    gettotal.IsVisible = false;;
                    break;
                case 5:     //委托结算明细账本
                    totalname = "委托结算明细账本";
                    gettotal.IsVisible = false;;
                    break;
                case 6:     //委托查询明细账本
                    FsDbName = "commission";
                    totalname = "委托查询明细账本";
                    break;
                case 7:     //委托客户商品明细账本
                    totalname = "委托客户商品明细账本";
                    gettotal.IsVisible = false;;
                    break;
            }
            // The same name becomes both the window title and the page heading; an unmatched flag
            // leaves both empty.
            Form.Title = totalname;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible=false;
            
            MainForm.PageTitle.Text = totalname;            
            ReportCommon.ReadFilter(MainForm);
            //组装“查看单据”按钮
            GraspButton BillView = new GraspButton();
            BillView.Text = "查看单据";
            BillView.Name = "BillView";
            // The button and row double-click share DoBillView, so both follow the same
            // no-selection rule.
            BillView.Click += new EventHandler(this.DoBillView);
            MainForm.Controls.Add(BillView);
            MainForm.BottomLeft.Items.Add(BillView);
            // Handlers are attached with += on each call. InitPage must therefore run only once
            // per page, or one double-click would open the bill more than once.
            MainForm.Grid.RowDoubleClick += new EventHandler(this.DoGridDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeDataBind);
            // Label filling is deferred to the Loaded event; the labels it fills were added to the
            // form above.
            MainForm.Loaded+=new EventHandler(this.DoLoaded);
        }
    }
}
