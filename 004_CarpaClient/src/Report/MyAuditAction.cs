/*
 * Drives an audit report page: a paged main grid lists documents with their audit state, and a
 * detail area under it shows the selected document's lines in one of four detail grids next to an
 * account grid. DoLoading builds the main grid's columns and attaches the handlers. Selecting,
 * double-clicking or binding a row calls RefreshDetailData. While the detail is shown,
 * RefreshDetailData picks a detail grid through GetWhichGrid, rebuilds its columns in
 * IniDetailGrid and fills it and AtypeGrid in LoadDetailGrid. The fields OrderType, tempVchcode,
 * tempVchtype, canAudit and DetailShown are shared state: OrderType comes from the page parameters
 * and selects tables, columns and titles, and canAudit, set by SetAuditState from the row's icando
 * value, decides whether DoAuditClick sends an audit or a reverse-audit request. After a
 * successful audit the current page is refreshed and the old row index is reselected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient;
using CarpaClient.Common;
using System.Windows.Browser;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.Other;
using CarpaServer.Report;
using System.Collections;
using CarpaClient.Vch;
using CarpaServer.Bill.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Report
{
    /// <summary>
    /// The attribute fixes limit 409 with EditQuery. At run time Limit() returns 754 instead when
    /// the page parameter OrderType is 3, and LimitType() returns EditQuery in every case.
    /// </summary>
    [PageAction(Limit = 409, LimitType = OperatorLimit.EditQuery)]
    public class MyAuditAction : ReportBase<MyAuditForm, MyAuditServiceProxy>
    {
        
        /// <summary>
        /// Wraps a form that already exists.
        /// </summary>
        public MyAuditAction(MyAuditForm form)
            : base(form)
        {
        }

        public MyAuditAction()
        {
        }
        public override int Limit()
        {
            // Reads OrderType straight from PageParams rather than from the field, so the answer
            // does not depend on Initialize having run. An absent key counts as 0 and gives 409.
            return (int)this.PageParams.GetHashObject<int>("OrderType", 0) == 3 ? 754 : 409;
        }
        protected override MyAuditForm CreateForm()
        {
            // Loads the form layout from the Report/MyAudit.gaml resource.
            return GamlReader.LoadForm<MyAuditForm>("Report/MyAudit.gaml");
            
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.EditQuery;
        }

        /// <summary>
        /// Stays true until the first click on the show-detail button, and while it is true
        /// UpdatePage leaves the grid sizes alone.
        /// </summary>
        private bool isFristLoad = true;
        /// <summary>
        /// Audit mode of the selected row, copied from its icando value by SetAuditState: 0
        /// disables the Audit button, 1 audits and 2 reverses. DoAuditClick sends DOAUDIT for 1 and
        /// CANCELAUDIT for any other value.
        /// </summary>
        int canAudit = 0;
        /// <summary>
        /// True while the detail area is visible. RefreshDetailData loads detail rows only when it
        /// is set, and every handler that finds the main grid empty sets it back to false.
        /// </summary>
        bool DetailShown = false;
        //记录上次操作的单据 
        int tempVchcode;
        /// <summary>
        /// vchtype of the remembered document. GetWhichGrid, GetDetailData, ReplaceToHide and
        /// DoDetailDataBind all branch on it, so it has to hold the right type before a detail grid
        /// is chosen or bound.
        /// </summary>
        int tempVchtype;
        /// <summary>
        /// Result of ClientBillUtils.CheckMutiKtype for the current vchtype. When it is true,
        /// GetWhichGrid shows a goods document in PK or PKK instead of P.
        /// </summary>
        bool ispgrid = false;
        /// <summary>
        /// Main grid height captured in DoGridLoaded. UpdatePage uses it as the full height and
        /// subtracts 222 from it while the detail is shown.
        /// </summary>
        double gridHeight = 0;
        //记录上一次选择的行的index
        int DetailSelectIndex = 0;

        /// <summary>
        /// Copied from the page parameter in Initialize and again in DoLoading, with 0 as the
        /// default. LoadDetailGrid chooses its tables by 1, 2 and 3, and 3 also changes the title,
        /// the main grid columns, the detail widths and Limit().
        /// </summary>
        int OrderType = 0;
        public override void Initialize()
        {
            base.Initialize();

            // The document-type filter is shown only for OrderType 0 or 3; for 1 and 2 it is
            // hidden.
            this.OrderType = this.PageParams.GetHashObject<int>("OrderType", 0);
             
            Form.VchType.IsVisible = ((this.OrderType == 0) || (this.OrderType == 3));
            
        }
        internal void DoLoading(object sender, EventArgs e)
        {
            
            this.OrderType = this.PageParams.GetHashObject<int>("OrderType", 0);
            // Runs on form load: sets the report fields, the limit values and the title, then
            // builds the main grid and AtypeGrid columns and attaches the handlers that drive the
            // detail area.
            ReportCommons.SetReportField(Form);
            // These fields get 409 and 4 whatever OrderType is, unlike Limit(), which returns 754
            // for OrderType 3.
            Form.limit.Value = 409;
            Form.limittype.Value = 4;
            // OrderType 3 titles the page and its print report "仓库单据审核" (warehouse document
            // audit); every other value uses "我的审核" (my audit).
            Form.PrintReport.ReportName = this.OrderType == 3 ? "仓库单据审核" : "我的审核";
            this.Form.Title = Form.PageTitle.Text = this.OrderType == 3 ? "仓库单据审核" : "我的审核";

            // lpower is 1 when the operator has read access under limit 429 and 0 otherwise.
            // DoAuditClick sends the same flag with each request.
            this.PageParams["lpower"] = LimitUtils.Limit(429, OperatorLimit.Read) ? 1 : 0;
            #region 主表

            // Fixed config id of the main grid. The detail grids instead get vchtype + 10000 in
            // IniDetailGrid.
            this.Form.Grid.ConfigID = 565;
            this.Form.Grid.Columns.Add(HHColumn.DateColumn("日期", "date", true, true));
            this.Form.Grid.Columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            this.Form.Grid.Columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            // The btypeid column is left out for OrderType 3.
            if (this.OrderType != 3)
            {
                this.Form.Grid.Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            }
            this.Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            this.Form.Grid.Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
            this.Form.Grid.Columns.Add(HHColumn.TextColumn("制单人", "inputname1", true, true));
            this.Form.Grid.Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            // OrderType 3 rows show a quantity column in place of the total and the hidden
            // feetotal column.
            if (this.OrderType != 3)
            {
                this.Form.Grid.Columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
                this.Form.Grid.Columns.Add(HHColumn.TextColumnVis("feetotal", false, true));
            }
            else
            {
                this.Form.Grid.Columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            }
            this.Form.Grid.Columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));

            // Maps the numeric state field to captions: 1 waiting for audit, 2 audit in progress,
            // 3 audit completed.
            DropDownColumn stateCol = new DropDownColumn();
            stateCol.Caption = "状态";
            stateCol.DataField = "state";
            stateCol.Items.Add(new ListItem() { Text = "待审核", Value = 1 });
            stateCol.Items.Add(new ListItem() { Text = "审核中", Value = 2 });
            stateCol.Items.Add(new ListItem() { Text = "审核完成", Value = 3 });
            this.Form.Grid.Columns.Add(stateCol);
            // Hidden icando column. SetAuditState reads this field to decide whether the Audit
            // button is enabled and whether it audits or reverses.
            this.Form.Grid.Columns.Add(HHColumn.IntColumn("ICanDo", "icando", false, true));

            #endregion

            #region 分级表

            // Account grid beside the detail, filled by the second query in LoadDetailGrid; its
            // total column sums all rows.
            this.Form.AtypeGrid.ConfigID = 571;
            this.Form.AtypeGrid.Columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true));
            Column total = HHColumn.TotalColumn("金额", "total", true, true);
            total.SummaryKind = ColumnSummaryKind.Sum;
            this.Form.AtypeGrid.Columns.Add(total);
            #endregion
            //事件绑定
            this.Form.Grid.BeforeDataBind += DoBeforeDataBind;
            this.Form.Grid.SelectionChanged += DoGridSelectionChanged;
            this.Form.Grid.RowDoubleClick += DoGridRowDoubleClick;
            this.Form.Grid.Loaded += DoGridLoaded;
            this.Form.Grid.PopopMenuLoaded += DoPopopMenuLoaded;
            // All four detail grids share one handler that records the selected row index, which
            // DooDetailAfterDataBind restores after a rebind.
            this.Form.P.SelectionChanged += DoDetailSelectionChanged;
            this.Form.PK.SelectionChanged += DoDetailSelectionChanged;
            this.Form.PKK.SelectionChanged += DoDetailSelectionChanged;
            this.Form.A.SelectionChanged += DoDetailSelectionChanged;
            // A reset on any detail grid rebuilds its columns and reloads the remembered document
            // through DoAfterReset.
            this.Form.P.AfterReset += DoAfterReset;
            this.Form.PK.AfterReset += DoAfterReset;
            this.Form.PKK.AfterReset += DoAfterReset;
            this.Form.A.AfterReset += DoAfterReset;
        }
       
        public void DoBeforeDataBind(object sender, EventArgs e)
        {
        }

        public void DoAfterReset(object sender, EventArgs e)
        {
            // Uses the remembered tempVchtype and tempVchcode, not the current main-grid
            // selection, so the grid is rebuilt for the document that was on screen.
            this.IniDetailGrid(this.tempVchtype);
            this.LoadDetailGrid(this.tempVchtype, this.tempVchcode);
        }

        internal void DoGridSelectionChanged(object sender, EventArgs e)
        {
            // SetAuditState runs first so the Audit button matches the new row. When there are no
            // rows, the detail is hidden and the method returns without loading.
            this.SetAuditState();
            if (this.Form.Grid.DataSource.Count <= 0)
            {
                DetailShown = false;
                this.Form.ShowDetail.Text = "显示明细";
                this.Form.Detail.IsVisible = false;
                this.UpdatePage();
                return;
            }
            this.RefreshDetailData();

        }
        internal void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click reloads the detail too, but RefreshDetailData skips the load when the
            // clicked row is the document already shown.
            this.RefreshDetailData();
        }
       
        private void DoGridLoaded(object sender, EventArgs e)
        {
            // Puts every grid into user-config report mode, turns filtering off on the main grid
            // and on for the detail grids, and records the height that UpdatePage needs.
            ReportCommon.SetReportMode(Form.Grid, ReportMode.UserConfig);
            ReportCommon.SetReportMode(Form.P, ReportMode.UserConfig);
            ReportCommon.SetReportMode(Form.PKK, ReportMode.UserConfig);
            ReportCommon.SetReportMode(Form.PK, ReportMode.UserConfig);
            ReportCommon.SetReportMode(Form.A, ReportMode.UserConfig);
            ReportCommon.SetReportMode(Form.AtypeGrid, ReportMode.UserConfig);
            this.SetAuditState();
            Form.Grid.AllowFilter = false;
            Form.Grid.AllowExpression = false;
            Form.Grid.AllowBaseInfoFilter = false;

            this.Form.P.AllowCopyCellText = false;
            this.Form.P.AllowFrozen = false;
            this.Form.P.AllowFilter = true;
            this.Form.P.AllowBaseInfoFilter = true;

            this.Form.PK.AllowCopyCellText = false;
            this.Form.PK.AllowFrozen = false;
            this.Form.PK.AllowFilter = true;
            this.Form.PK.AllowBaseInfoFilter = true;

            this.Form.PKK.AllowCopyCellText = false;
            this.Form.PKK.AllowFrozen = false;
            this.Form.PKK.AllowFilter = true;
            this.Form.PKK.AllowBaseInfoFilter = true;

            this.Form.A.AllowCopyCellText = false;
            this.Form.A.AllowFrozen = false;
            this.Form.A.AllowFilter = true;
            this.Form.A.AllowBaseInfoFilter = true;

            this.Form.AtypeGrid.AllowXiWa = false;

            // UpdatePage derives the reduced height from this value, which stays 0 until this
            // handler runs.
            this.gridHeight = this.Form.Grid.Height;
        }

        internal void DoDetailGridLoaded(object sender, EventArgs e)
        {

            // Attached to each detail grid that IniDetailGrid prepares, and passes that grid with
            // true to ReportCommon.ReportVisbleDsfData.
            ReportCommon.ReportVisbleDsfData(sender as GraspControls.GraspGrid, true);
        }

        /// <summary>
        /// 刷新明细数据
        /// </summary>
        private void RefreshDetailData()
        {
            // Same empty-grid guard as in DoGridSelectionChanged, but here UpdatePage still runs
            // afterwards, so the heights follow the new DetailShown value.
            if (this.Form.Grid.DataSource.Count <= 0)
            {
                DetailShown = false;
                this.Form.ShowDetail.Text = "显示明细";
                this.Form.Detail.IsVisible = false;
            }
            // Resizes before loading: with gridHeight 600 and the detail shown, the main grid
            // becomes 378 high.
            UpdatePage();
            if (DetailShown)
            {
                // The selection handlers are detached while the new data source is assigned, so
                // the rebind's own selection changes do not overwrite DetailSelectIndex.
                // LoadDetailGrid attaches them again after the assignment.
                this.Form.P.SelectionChanged -= DoDetailSelectionChanged;
                this.Form.PK.SelectionChanged -= DoDetailSelectionChanged;
                this.Form.PKK.SelectionChanged -= DoDetailSelectionChanged;
                this.Form.A.SelectionChanged -= DoDetailSelectionChanged;
                // Fills the audit level labels for the selected row before the detail is loaded.
                this.SetAuditPreson();
                IHashObject data = this.Form.Grid.SelectedRowData;

                // Reload is skipped when the selected document is the one already shown.
                // OnAfterDataBind and DoAuditClick set tempVchcode to -1, so the row selected
                // after a bind or an audit is always reloaded.
                if (tempVchcode == data.GetValue<int>("vchcode"))
                {
                    return;
                }

                // The type is remembered with the code because GetWhichGrid, IniDetailGrid and the
                // detail bind handlers read tempVchtype rather than the row.
                tempVchcode = data.GetValue<int>("vchcode");

                tempVchtype = data.GetValue<int>("vchtype");
                // ispgrid is also recomputed inside GetWhichGrid, which IniDetailGrid calls next.
                this.ispgrid = ClientBillUtils.CheckMutiKtype(0, (VchType)tempVchtype, 0);
                this.IniDetailGrid(tempVchtype);
                this.LoadDetailGrid(tempVchtype, tempVchcode);
            }

        }
        private void UpdatePage()
        {
            // Resizes only after the detail has been toggled once. While it is shown, the main
            // grid loses 222 from gridHeight and AtypeGrid takes 0.2925 of the main grid width, so
            // 1000 wide gives 292.5. Hiding it restores the full height.
            if (!isFristLoad)
            {
                this.Form.Grid.Height = DetailShown ? gridHeight - 222 : gridHeight;
                if (DetailShown)
                {
                    this.Form.AtypeGrid.Width = this.Form.Grid.Width * 0.2925;
                }
            }
        }

        private IList LoadDetailGrid(int vchtype, int vchcode)
        {
            // Makes two service queries with one hash. The first fetches the document lines into
            // the grid that GetWhichGrid chooses. The second reuses the hash with only DbName
            // changed and fetches the account rows for AtypeGrid. The line list is returned.
            IHashObject data = new HashObject();
            // DbName is chosen by OrderType. In the default case vchtype 125 reads BakCount, 180
            // and 181 read ProfitBakDetail, and every other type reads bakdlyAudit.
            switch ((int)this.OrderType)
            {
                case 1:
                    data["DbName"] = "bakdlyorder";
                    break;
                case 2:
                    data["DbName"] = "IsOrderDlySale";
                    break;
                case 3:
                    data["DbName"] = "StockDlyDetail";
                    break;
                default:
                    data["DbName"] = vchtype == 125 ?"BakCount": "bakdlyAudit";
                    if ((vchtype == 180) || (vchtype == 181))
                    {
                        data["DbName"] = "ProfitBakDetail";
                    }
                    break;
            }
           
            data["vchcode"] = vchcode;
            data["vchtype"] = vchtype;
            IList dataSourse = this.Service.GetDetailGridDataSourse(data);
            // GetWhichGrid also decides which of the four detail grids is visible and sets its
            // width.
            var grid = this.GetWhichGrid();
            grid.DataSource = dataSourse;

            // cdata is the same object as data, so vchcode and vchtype carry over and only DbName
            // is replaced.
            IHashObject cdata = data;
            // Re-attached here, after the lines are bound, to pair with the detachment in
            // RefreshDetailData.
            this.Form.P.SelectionChanged += DoDetailSelectionChanged;
            this.Form.PK.SelectionChanged += DoDetailSelectionChanged;
            this.Form.PKK.SelectionChanged += DoDetailSelectionChanged;
            this.Form.A.SelectionChanged += DoDetailSelectionChanged;

            // OrderType 3 has no case of its own and takes the default: vchtype 161 reads
            // bakPdetailbankcash, and every other type reads Auditbakbankcash.
            switch (this.OrderType)
            {
                case 1:
                    cdata["DbName"] = "Orderbankcash";
                    break;
                case 2:
                    cdata["DbName"] = "OrderPdetailbankcash";
                    break;
                default:
                    cdata["DbName"] = vchtype == 161 ? "bakPdetailbankcash" : "Auditbakbankcash";
                    break;
            }
          
            IList cashdataSourse = this.Service.GetDetailGridDataSourse(cdata);
            this.Form.AtypeGrid.DataSource = cashdataSourse;
            return dataSourse;
        }
        /// <summary>
        /// 设置明细的默认配置id以及初始化格式列
        /// </summary>
        private void IniDetailGrid(int vchtype)
        {
            // Prepares the grid that GetWhichGrid chooses. Goods types get unit, batch, quantity
            // and price columns guarded by the VchTypeHelper groups, and other types get account,
            // expense or rebate columns. The method ends by attaching the load handler and
            // limiting price fields.
            var grid = this.GetWhichGrid();
            if (this.OrderType == 3)
            {
                // AtypeGrid is hidden for OrderType 3, and nothing in this method makes it visible
                // again.
                Form.AtypeGrid.IsVisible = false;
            }
            
            // All four detail grids get the same id, so vchtype 11 gives 10011 on each, and
            // whichever one is shown carries the layout for the type.
            this.Form.P.ConfigID = vchtype + 10000;
            this.Form.PKK.ConfigID = vchtype + 10000;
            this.Form.PK.ConfigID = vchtype + 10000;
            this.Form.A.ConfigID = vchtype + 10000;
            grid.ConfigID = vchtype + 10000;
            // Strips the grid to its id columns before new ones are added, so switching between
            // types does not pile up columns.
            RemoveColumn(grid);
            if (VchTypeHelper.AllGoodsVchtypes((VchType)vchtype))
            {
                #region 商品vchtype= 
                // Location columns appear only when the system uses stock locations and the type
                // is in the stock-location group.
                if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes((VchType)vchtype))
                {
                    grid.Columns.Add(HHColumn.TextColumn("货位编号", "slusercode", true, true));
                    grid.Columns.Add(HHColumn.TextColumn("货位名称", "slfullname", true, true));

                }
                // These columns take their caption prefix from SysData.KwTypeName and appear only
                // for TraDevVersion 4 and types outside the NoKwType group.
                if ((SysData.TraDevVersion == 4) && (!VchTypeHelper.NoKwTypeVchtypes((VchType)vchtype)))
                {
                    grid.Columns.Add(HHColumn.TextColumn(string.Format("{0}名称", SysData.KwTypeName), "kwfullname", true, true));
                    grid.Columns.Add(HHColumn.TextColumn(string.Format("{0}编号", SysData.KwTypeName), "kwusercode", true, true));
                }
                // Hidden columns for usedtype, unit and urate, the same fields GetDetailData reads
                // from each row.
                grid.Columns.Add(HHColumn.TextColumn("usedType", "usedtype", false, true));

                grid.Columns.Add(HHColumn.IntColumn("unit", "unit", false, true));
                grid.Columns.Add(HHColumn.UnitRateColumn("URate", "urate", false, true));
                grid.Columns.Add(Sdvt(HHColumn.TextColumn("单位", "uname", true, true)));
                // Types 160 and 161 get no production date, expiry date or batch number columns.
                if (vchtype != 161 && vchtype != 160)
                {
                    grid.Columns.Add(Sdvt(HHColumn.DateColumn("生产日期", "prodate", true, true)));
                    grid.Columns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn("批号", "blockno", true, true)));
                }
                // The three auxiliary quantity columns cannot be sorted. DoDetailDataBind fills
                // them from qty through ReportCommon.AddUnitQtyColumn.
                Column mix = HHColumn.TextColumn("辅助数量", "mixqty", true, true);
                mix.AllowSort = false;
                grid.Columns.Add(Sdvt(mix));
                Column sec1 = HHColumn.TextColumn("辅助数量1", "secqty1", true, true);
                sec1.AllowSort = false;
                grid.Columns.Add(Sdvt(sec1));
                Column sec2 = HHColumn.TextColumn("辅助数量2", "secqty2", true, true);
                sec2.AllowSort = false;
                grid.Columns.Add(Sdvt(sec2));
                Column qty = HHColumn.QtyColumn("数量", "qty", true, true);
                qty.SummaryKind = ColumnSummaryKind.Sum;
                grid.Columns.Add(Sdvt(qty));

                // Added for every goods type, but visible only when TraDevVersion is 1.
                Column cqty = HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1, true);
                cqty.SummaryKind = ColumnSummaryKind.Sum;
                grid.Columns.Add(cqty);
                if (VchTypeHelper.PriceVchtypes((VchType)vchtype))
                {
                    // Hidden cost price column for every type in the price group.
                    grid.Columns.Add(HHColumn.PriceColumn("CostPrice", "costprice", false, true));
                    // Type 57 shows price and total before and after adjustment plus the
                    // difference. GetDetailData computes price1, total1 and adtotal for these
                    // columns.
                    if (vchtype != 57)
                    {
                        grid.Columns.Add(Sdvt(HHColumn.PriceColumn("单价", "price", true, true)));
                        Column total = HHColumn.TotalColumn("金额", "total", true, true);
                        total.SummaryKind = ColumnSummaryKind.Sum;
                        grid.Columns.Add(Sdvt(total));
                    }
                    else
                    {
                        grid.Columns.Add(Sdvt(HHColumn.PriceColumn("调整前单价", "price1", true, true)));
                        Column total1 = HHColumn.TotalColumn("调整前金额", "total1", true, true);
                        total1.SummaryKind = ColumnSummaryKind.Sum;
                        grid.Columns.Add(Sdvt(total1));
                        grid.Columns.Add(Sdvt(HHColumn.PriceColumn("调整后单价", "price", true, true)));
                        Column total2 = HHColumn.TotalColumn("调整后金额", "total", true, true);
                        total2.SummaryKind = ColumnSummaryKind.Sum;
                        grid.Columns.Add(Sdvt(total2));
                        Column adtotal = HHColumn.PriceColumn("调整金额", "adtotal", true, true);
                        adtotal.SummaryKind = ColumnSummaryKind.Sum;
                        grid.Columns.Add(Sdvt(adtotal));
                    }
                }
                // Discount, discounted price and discounted total columns for the discount group;
                // the total is summed.
                if (VchTypeHelper.DisCountVchtypes((VchType)vchtype))
                {
                    grid.Columns.Add(Sdvt(HHColumn.DiscountColumn("折扣", "discount", true, true)));
                    grid.Columns.Add(Sdvt(HHColumn.PriceColumn("折后单价", "discountprice", true, true)));
                    Column total = HHColumn.TotalColumn("折后金额", "discounttotal", true, true);
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(total));
                }
                // Tax group types add tax rate, tax-inclusive price and total, and tax amount,
                // with both totals summed.
                if (VchTypeHelper.TaxVchtypes((VchType)vchtype))
                {
                    grid.Columns.Add(Sdvt(HHColumn.TaxRateColumn("税率", "taxrate", true, true)));
                    grid.Columns.Add(Sdvt(HHColumn.PriceColumn("含税单价", "hantaxprice", true, true)));
                    Column total = HHColumn.TotalColumn("含税金额", "hantaxtotal", true, true);
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(total));
                    Column tax = HHColumn.TotalColumn("税额", "taxtotal", true, true);
                    tax.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(tax));
                }
                // Types 11 and 34 add a freight column (运费) and the stock-in price and amount.
                // Type 146 below adds the same pair with processing cost (加工费用) as its fee
                // caption.
                if (vchtype == 11 || vchtype == 34)
                {
                    Column tax = HHColumn.TotalColumn("运费", "feetotal", true, true);
                    tax.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(tax));
                    grid.Columns.Add(Sdvt(HHColumn.PriceColumn("入库单价", "inprice", true, true)));
                    Column intotal = HHColumn.TotalColumn("入库金额", "intotal", true, true);
                    intotal.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(intotal));
                }
                if (vchtype == 146)
                {
                    Column tax = HHColumn.TotalColumn("加工费用", "feetotal", true, true);
                    tax.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(tax));
                    grid.Columns.Add(Sdvt(HHColumn.PriceColumn("入库单价", "inprice", true, true)));
                    Column intotal = HHColumn.TotalColumn("入库金额", "intotal", true, true);
                    intotal.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(intotal));
                }
                if (VchTypeHelper.RetailVchtypes((VchType)vchtype))
                {
                    grid.Columns.Add(Sdvt(HHColumn.PriceColumn("零售价", "retailprice", true, true)));
                    // The retail amount column is computed from the expression qty * retailprice,
                    // not read from a stored field.
                    Column total = HHColumn.ExpressionNumberColumn("零售金额", "retailtotal", "qty * retailprice", CarpaClient.DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(total));
                }
                if (vchtype == 154)
                {
                    // Type 154 shows three summed cost parts: direct materials, direct labour and
                    // manufacturing overhead.
                    Column stuf = HHColumn.TotalColumn("直接材料", "stufftotal", true, true);
                    stuf.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(stuf));
                    
                    Column men = HHColumn.TotalColumn("直接人工", "mentotal", true, true);
                    men.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(men));
                    Column pro = HHColumn.TotalColumn("制造费用", "produretotal", true, true);
                    pro.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(pro));
                    
                }
                
                grid.Columns.Add(Sdvt(HHColumn.TextColumn("单据备注", "vchmemo", true, true)));
                if (VchTypeHelper.InvTotalVchtypes((VchType)vchtype))
                {
                    Column total = HHColumn.TotalColumn("开票金额", "invocetotal", true, true);
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(total));
                }
                if (VchTypeHelper.LargessVchtypes((VchType)vchtype))
                {
                    // Largess types show the pstutas field, which GetDetailData also reads to give
                    // a gift row price 0.
                    grid.Columns.Add(Sdvt(Sdvt(HHColumn.TextColumn("状态", "pstutas", true, true))));
                }
                #endregion

            }
            else
            {
                if (vchtype == 125)
                {
                    // Non-goods types keep the atypeid columns that RemoveColumn leaves and
                    // relabel or hide them by type. Type 125 puts a summary column first and adds
                    // summed debit and credit columns.
                    grid.Columns.Insert(0, Sdvt(HHColumn.TextColumn("摘要", "comment", true, true)));
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn("明细科目", "mxname", true, true)));
                    Column jun = HHColumn.TotalColumn("借方", "debittotal", true, true);
                    jun.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(jun));
                    Column dai = HHColumn.TotalColumn("贷方", "lendertotal", true, true);
                    dai.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(dai));
                }
                if (vchtype == 180 || vchtype == 181)
                {
                    // Captions switch with the type: 180 uses 获利 (gain) and 进货 (purchase), and 181
                    // uses 返利 (rebate) and 销售 (sales).
                    string rebateName = vchtype == 180 ? "获利" : "返利";
                    string dcName = vchtype == 180 ? "进货" : "销售";
                    // The account column is hidden and plan, mode, quantity and amount columns
                    // take its place.
                    grid.Columns["atypeid"].IsVisible = false;
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn("方案方案编号", "number", true, true)));
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn("方案名称", "planname", true, true)));
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn(rebateName + "方式", "pickupmodename", true, true)));
                    Column qty = HHColumn.QtyColumn(dcName + "数量", "qty", true, true);
                    qty.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(qty));
                    Column total = HHColumn.TotalColumn(dcName + "金额", "total", true, true);
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(total));
                    Column calctotal = HHColumn.TotalColumn(rebateName + "基数", "calctotal", true, true);
                    calctotal.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(calctotal));
                    Column shouldtotal = HHColumn.TotalColumn("应获金额", "shouldtotal", true, true);
                    shouldtotal.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(shouldtotal));
                    Column receivedtotal = HHColumn.TotalColumn("实获金额", "receivedtotal", true, true);
                    receivedtotal.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(receivedtotal));
                }
                else if (vchtype == 182)
                {
                    // Type 182 hides the atypeid column and, when the grid has them, its code and
                    // name parts.
                    grid.AllowXiWa = false;
                    grid.FindColumn("atypeid").IsVisible = false;
                    if (grid.FindColumn("atypeid_ausercode") != null)
                    {
                        grid.FindColumn("atypeid_ausercode").IsVisible = false;
                        grid.FindColumn("atypeid_afullname").IsVisible = false;
                    }
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn("费用类型", "feecosttype", true, true)));
                    Column total = HHColumn.TotalColumn("金额", "total", true, true);
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(total));
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn("单据备注", "vchmemo", true, true)));
                }
                else
                {
                    // Picks the caption prefix for the account columns by type: 账户 (account), 费用
                    // (expense), 摊销费 (amortization) or 收入 (income). A type that is not listed
                    // leaves the prefix empty, so the captions read only "编号" and "全名".
                    string str = string.Empty;
                    switch (vchtype)
                    {
                        case 4:
                        case 5:
                        case 66:
                        case 77:
                            str = "账户";
                            break;
                        case 35:
                        case 36:
                        case 78:
                        case 84:
                        case 85:
                        case 115:
                        case 128:
                        case 130:
                            str = "费用";
                            break;
                        case 10:
                            str = "摊销费";
                            break;
                        case 93:
                        case 116:
                        case 129:
                        case 131:
                            str = "收入";
                            break;
                    }

                    ((grid.FindColumn("atypeid") as XWBaseInfoColumn)).DisplayCaptions = str + "编号," + str + "全名";
                    // The split code and name columns are relabelled only when the grid has them.
                    if (grid.FindColumn("atypeid_ausercode") != null)
                    {
                        grid.FindColumn("atypeid_ausercode").IsVisible = true;
                        grid.FindColumn("atypeid_afullname").IsVisible = true;
                        grid.FindColumn("atypeid_ausercode").Caption = str + "编号";
                        grid.FindColumn("atypeid_afullname").Caption = str + "全名";
                    }
                    Column total = HHColumn.TotalColumn("金额", "total", true, true);
                    total.SummaryKind = ColumnSummaryKind.Sum;
                    grid.Columns.Add(Sdvt(total));
                    grid.Columns.Add(Sdvt(HHColumn.TextColumn("单据备注", "vchmemo", true, true)));
                }

            }
            // ReportIniGridDsfData prepares the grid with false, and DoDetailGridLoaded later
            // calls ReportVisbleDsfData with true once the grid has loaded.
            ReportCommon.ReportIniGridDsfData(grid, false);
            ((FrameworkElement)grid).Loaded += DoDetailGridLoaded;
            // For types in the SaleTotalDisplay group, an operator without read access under limit
            // 846 has the listed price and amount fields limited through
            // ClientBillUtils.SetBillFieldLimit.
            if (VchTypeHelper.SaleTotalDisplayVchtypes((VchType)vchtype) && !LimitUtils.Limit(846, OperatorLimit.Read))
            {
                ClientBillUtils.SetBillFieldLimit(grid, new string[] { "price", "total", "discountprice", "discounttotal", "hantaxprice", "taxrate", "hantaxtotal", "inprice", "intotal", "taxtotal" });    //设置金额单价字段权限
            }
        }
        private Column Sdvt(Column column)
        {
            // Marks a column as visible in design mode and returns the same instance, so the call
            // can wrap a factory call inside Columns.Add.
            column.DesignVisible = true;
            return column;
        }
        public void GetDetailData()
        {
            // Recomputes cost-based prices in the bound detail rows of goods documents and writes
            // price and total back into each row hash; type 57 gets pre-adjustment figures
            // instead. DoDetailDataBind calls it after each detail bind.
            if (VchTypeHelper.AllGoodsVchtypes((VchType)this.tempVchtype))
            {
                int cy;
                decimal price;
                var grid = this.GetWhichGrid();           
                IList list = grid.DataSource;
                if (list == null)
                {
                    return;
                }
                try
                {
                    // An exception inside the loop ends it without a message, and rows handled
                    // before the failure keep their new values.
                    foreach (IHashObject item in list)
                    {
                        // Cost mode of the row's item from the base-info cache. When the value is
                        // not numeric, TryParse leaves cy at 0, which leads to the
                        // GetOnePCostTotal branch.
                        string costmode = ((object)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", (item.GetValue<string>("ptypeid")), ("costmode"))).ToString();
                        int.TryParse(costmode, out cy);
                        string usedtype = item.GetValue<string>("usedtype", "0");

                        // Only the listed types, plus type 16 rows with usedtype "1", have price
                        // and total replaced; other rows keep the values from the service.
                        if ((new List<int> { 17, 126, 139, 14, 9, 152, 87, 71, 88, 72 }).Contains(this.tempVchtype) ||
                              (this.tempVchtype == 16 && usedtype == "1"))
                        {
                            string ptypeid = item.GetValue<string>("ptypeid", "");
                            // Type 17 reads ktypeid2, and every other type reads ktypeid.
                            string ktypeid = this.tempVchtype == 17 ? item.GetValue<string>("ktypeid2", "") : item.GetValue<string>("ktypeid", "");
                            int ucode = item.GetValue<int>("unit", 0);
                            string largessStatus = (VchTypeHelper.LargessVchtypes((VchType)this.tempVchtype)) ? item.GetValue<string>("pstutas", "") : "";
                            //赠品成本价为0或未处理的赠品成本价为0

                            if (largessStatus != "")
                            {
                                // A non-empty pstutas marks a gift row, which gets price 0 and so
                                // total 0.
                                price = 0;
                            }
                            else if (this.tempVchtype == 126 || this.tempVchtype == 14 || this.tempVchtype == 71)
                            {
                                // Types 126, 14 and 71 use the price that
                                // CalculateData.GetInPutPrice derives from the whole row.
                                IHashObject cdata = new HashObject();
                                cdata["ptypeid"] = ptypeid;
                                cdata["ktypeid"] = ktypeid;
                                cdata["unit"] = ucode;
                                price = FormatData.FormatPrice(CalculateData.GetInPutPrice(item));
                            }
                            else if (cy == 3)
                            {
                                // Cost mode 3 scales the row's cost price to the row's unit:
                                // costprice 2.5 with unit 1 and urate 12 gives 30, and unit 0
                                // keeps 2.5.
                                price = FormatData.FormatPrice(item.GetValue<decimal>("costprice"));
                                if (item.GetValue<int>("unit", 0) != 0)
                                {
                                    price = FormatData.FormatPrice(price * item.GetValue<int>("urate", 0));
                                }
                            }
                            else
                            {
                                // Other cost modes ask CalculateData.GetOnePCostTotal for a unit
                                // cost. qty is converted to base units, so 4 at urate 12 gives 48,
                                // and it is negated for every type except 16.
                                decimal qty = item.GetValue<decimal>("qty", 0);
                                if (item.GetValue<int>("unit", 0) != 0)
                                {
                                    qty = FormatData.FormatQty(qty * item.GetValue<int>("urate", 0));
                                }
                                if (this.tempVchtype != 16)//出库，取反
                                {
                                    qty = -qty;
                                }
                                IHashObject cdata = new HashObject();
                                cdata["ptypeid"] = ptypeid;
                                cdata["ktypeid"] = ktypeid;
                                cdata["ucode"] = ucode;
                                cdata["qty"] = qty;
                                cdata["costmode"] = cy;
                                // kwtypeid and goodsbatchid are written back with an empty string
                                // when missing, so the row always holds both keys.
                                item["kwtypeid"] = item.GetValue<string>("kwtypeid", string.Empty);
                                item["goodsbatchid"] = item.GetValue<string>("goodsbatchid", string.Empty);
                                price = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(cdata));
                            }
                            item["price"] = price;
                            // The total uses the row's own qty, not the converted one: price 30
                            // and qty 4 give 120.
                            item["total"] = price * item.GetValue<decimal>("qty", 0);
                        }
                        if (this.tempVchtype == 57)
                        {
                            // Type 57 fills the pre-adjustment figures. price1 and total1 come
                            // from cost, and adtotal is the row's total minus total1, so total 150
                            // and total1 120 give adtotal 30.
                            string gptypeid = item.GetValue<string>("ptypeid", "");
                            string gktypeid = item.GetValue<string>("ktypeid", "");
                            int gucode = item.GetValue<int>("unit", 0);
                            if (cy == 3)
                            {
                                // Same cost-mode-3 scaling as above.
                                price = FormatData.FormatPrice(item.GetValue<decimal>("costprice")); 
                                if (item.GetValue<int>("unit", 0) != 0)
                                {
                                    price = FormatData.FormatPrice(price * item.GetValue<int>("urate", 0));
                                }
                            }
                            else
                            {
                                // The quantity is negated, scaled by urate when unit is nonzero,
                                // and negated again, so qty 5 at urate 12 reaches the cost call as
                                // 60, with the sign of the stored qty.
                                decimal qty = -item.GetValue<decimal>("qty", 0);
                                if (item.GetValue<int>("unit", 0) != 0)
                                {
                                    qty = FormatData.FormatQty(qty * item.GetValue<int>("urate", 0));
                                }
                                qty = -qty;//取反（其它入库为正，其它出库为负）
                                IHashObject cdata = new HashObject();
                                cdata["ptypeid"] = gptypeid;
                                cdata["ktypeid"] = gktypeid;
                                cdata["ucode"] = gucode;
                                cdata["qty"] = qty;
                                cdata["costmode"] = cy;
                                item["kwtypeid"] = item.GetValue<string>("kwtypeid", string.Empty);
                                item["goodsbatchid"] = item.GetValue<string>("goodsbatchid", string.Empty);
                                price = FormatData.FormatPrice(CalculateData.GetOnePCostTotal(cdata));
                            }
                            decimal total = FormatData.FormatTotal(price * item.GetValue<decimal>("qty", 0));
                            item["price1"] = price;
                            item["total1"] = total;
                            item["adtotal"] = item.GetValue<decimal>("total", 0) - total;
                        }
                    }
                }
                catch (Exception) { }
            }

        }

        /// <summary>
        /// 更改单据状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoStatusChange(object sender, EventArgs e)
        {
            // Stores the status filter in PageParams and refreshes the current page with it. The
            // callback reselects the old row index once the new rows are in.
            this.PageParams["status"] = this.Form.Status.Value;
            int rowindex = this.Form.Grid.SelectedRowIndex;
            int pageIndex = this.Form.Grid.Pager.PageIndex;
            this.Form.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
            });
            
        }
        /// <summary>
        /// 更改单据类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DovchTypeChange(object sender, EventArgs e)
        {
            // Same pattern as DoStatusChange, for the document-type filter.
            this.PageParams["vchtype"] = this.Form.VchType.Value;
            int rowindex = this.Form.Grid.SelectedRowIndex;
            int pageIndex = this.Form.Grid.Pager.PageIndex;
            this.Form.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
            });
        }

        /// <summary>
        /// 打开序列号错误窗体
        /// </summary>
        private void ShowSnError(IHashObject data, IHashObject errData)
        {
            // Opens the error window modally with the document's vchcode as tmpId and the error
            // number and mode from errData.
            ShowErrorAction showAction = new ShowErrorAction();
            showAction.PageParams["tmpId"] = data.GetValue<string>("vchcode", string.Empty);
            showAction.PageParams["erroNum"] = errData.GetValue<int>("erroNum", 0);
            showAction.PageParams["cmode"] = errData.GetValue<string>("cmode", string.Empty);
            showAction.ExecuteModal();
        }

        /// <summary>
        /// 执行审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAuditClick(object sender, EventArgs e)
        {
            // Returns at once when AppUtilsClient.CheckGridRow is false.
            if (!AppUtilsClient.CheckGridRow(this.Form.Grid)) return;


            AppUtilsClient.CheckActiveThrowMessage();
            

            // Without a selection the reads below run against an empty hash rather than null.
            IHashObject rowdata = this.Form.Grid.SelectedRowData ?? new HashObject();
            int vchcode = rowdata.GetValue<int>("vchcode");
            int vchtype = rowdata.GetValue<int>("vchtype");
            // Reads the multi-level audit settings for this type. The level checks below apply
            // only when hightaudit and audittype are both 1.
            IHashObject data = new BillWebServiceProxy().GetHightAuditData(vchtype);
            IHashObject re = this.Service.NeedAudit(data.GetValue<int>("hightaudit", 0),canAudit,vchtype,rowdata,OrderType);
            
            bool need = re.GetValue<bool>("need", false);
            int level = re.GetValue<int>("inputlevel", 0);
            // The service reports whether a level still has to act (need) and which level that is
            // (inputlevel). The name for that level comes from the matching column, so level 2
            // reads inputname2.
            string x = rowdata.GetValue<string>("inputname" + level, string.Empty);
            
            // Auditing is refused while the pending level has no name, and reversing is refused
            // while it still has one, so levels are handled in order. NumberToChinese turns the
            // level number into the message text.
            if (canAudit == 1)
            {
                UIUtils.CheckError(data.GetValue<int>("hightaudit", 0) == 1 && data.GetValue<int>("audittype", 0) == 1 && need == true && string.IsNullOrEmpty(x), "第" + AppUtilsClient.NumberToChinese(level) + "级还没审核完，不能审核！");
            }
            else
            {
                UIUtils.CheckError(data.GetValue<int>("hightaudit", 0) == 1 && data.GetValue<int>("audittype", 0) == 1 && need == true && !string.IsNullOrEmpty(x), "第" + AppUtilsClient.NumberToChinese(level) + "级还没反审完，不能反审！");
            }
            if (this.OrderType > 0)
            {

                // For OrderType above 0, a GetCanChangeOrder result below 0 blocks both audit and
                // reverse.
                UIUtils.CheckError(this.Service.GetCanChangeOrder(vchcode, vchtype) < 0, "订单已经被执行，不能{0}", this.canAudit == 1 ? "审核" : "反审核");

            }
            IHashObject sdata = new HashObject();
            // cmode is DOAUDIT when canAudit is 1 and CANCELAUDIT otherwise. The document,
            // operator, lpower flag, OrderType and vchtype go with it.
            sdata["cmode"] = this.canAudit == 1 ? "DOAUDIT" : "CANCELAUDIT";
            sdata["vchcode"] = vchcode;
            sdata["operatorid"] = UserInfo.UserID;
            sdata["lpower"] = LimitUtils.Limit(429, OperatorLimit.Read) ? 1 : 0;
            sdata["OrderType"] = this.OrderType;
            sdata["vchtype"] = vchtype;
            this.Service.DoAudit(sdata, (result) =>
            {
                
                // OrderType 3 handles negative results on its own path, and the page is not
                // refreshed there. -4 and -9 have fixed messages, -302 to -304 open the
                // serial-number error window with mode "A", and other codes go to
                // BusinessComm.ShowBillErrorMessage.
                if (this.OrderType == 3 && result < 0)
                {
                    UIUtils.CheckError(result == -4, "该单已被审核！");
                    UIUtils.CheckError(result == -9, "该单据审核权限已取消！");

                    // Data from temp table 0 is passed to the error message below.
                    IHashObject smData = BusinessComm.GetFromTmptabID(0);
                    BusinessComm.GetFromTmptabID(1);

                    if (result == -302 || result == -303 || result == -304)
                    {
                        //处理序列号产生
                        IHashObject serorData = new HashObject();
                        serorData["erroNum"] = result;
                        serorData["cmode"] = "A";
                        this.ShowSnError(rowdata, serorData);
                    }
                    else
                    {
                        BusinessComm.ShowBillErrorMessage(result, smData);
                    }
                    return;
                }
                // Each listed code has its own message, and codes 2 and 5 share one that names the
                // action.
                UIUtils.CheckError(result == 1, "未找到该草稿。可能已被删除！");
                UIUtils.CheckError(result == 3, "更新数据出错！");
                UIUtils.CheckError(result == 4, "该单已被审核！");
                UIUtils.CheckError(result == 5 || result == 2, "{0}出错!", this.canAudit == 1 ? "审核" : "反审核");
                UIUtils.CheckError(result == -9, "该单据审核权限已取消！");

                // Clearing tempVchcode makes RefreshDetailData reload the detail for the row
                // reselected after the refresh.
                this.tempVchcode = -1;
                int selectIndex1 = this.Form.Grid.SelectedRowIndex;
                int pageIndex1 = this.Form.Grid.Pager.PageIndex;
                this.Form.Grid.Pager.RefreshPage(this.PageParams, pageIndex1, () =>
                {
                    ReportCommon.SelectOldIndex(this.Form.Grid, selectIndex1);
                });
            });
        }

        /// <summary>
        /// 显示明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoShowDetailClick(object sender, EventArgs e)
        {
            // Toggles the detail area and its button caption. The first click also clears
            // isFristLoad, so UpdatePage starts resizing the grids. RefreshDetailData then loads
            // the selected document only when the detail is now shown.
            if (!AppUtilsClient.CheckGridRow(this.Form.Grid)) return;
            DetailShown = !DetailShown;
            this.isFristLoad = false;
            if (DetailShown)
            {
                this.Form.ShowDetail.Text = "隐藏明细";
                this.Form.Detail.IsVisible = true;

            }
            else
            {
                this.Form.ShowDetail.Text = "显示明细";
                this.Form.Detail.IsVisible = false;
            }
            this.RefreshDetailData();
        }




        /// <summary>
        /// 表格绑定数据后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnAfterDataBind(object sender, EventArgs e)
        {
           
            // Hands the bound grid and its total column to ReportCommon.ReplaceToHide before the
            // empty check.
            ReportCommon.ReplaceToHide((XWGrid)sender, new string[] { "total" });
           

                // An empty result hides the detail and restores the full grid height.
                if (this.Form.Grid.DataSource.Count <= 0)
                {
                    DetailShown = false;
                    this.Form.ShowDetail.Text = "显示明细";
                    this.Form.Detail.IsVisible = false;
                    this.UpdatePage();
                }
           
            IHashObject rowdata = this.Form.Grid.SelectedRowData;

            if (rowdata == null)
            {
                return;
            }
            // The remembered document is cleared so the detail is reloaded for the row selected
            // after this bind.
            tempVchcode = -1;
            // tempVchtype is set from the newly selected row, so the detail handlers branch on the
            // right type even while the detail is hidden and RefreshDetailData loads nothing.
            tempVchtype = rowdata.GetValue<int>("vchtype");
            this.RefreshDetailData();
           
        }

        internal void DoDetailDataBind(object sender, EventArgs e)
        {
            // Runs after a detail grid binds. For goods types while the detail is shown, it adds
            // the three auxiliary quantity columns and pushes each row back with ModifyRowData. It
            // then recomputes prices, masks money columns and fills rebate mode captions.
            XWGrid grid = sender as XWGrid;
            if (DetailShown&& VchTypeHelper.AllGoodsVchtypes((VchType)tempVchtype))
            {
                IList list = grid.DataSource;
                ReportCommon.AddUnitQtyColumn(sender, "mixqty", "qty", -1);
                ReportCommon.AddUnitQtyColumn(sender, "secqty1", "qty", 1);
                ReportCommon.AddUnitQtyColumn(sender, "secqty2", "qty", 2);
                for (int rowindex = 0; rowindex < list.Count; ++ rowindex)
                {
                    ((DataGrid)grid).ModifyRowData(rowindex, list[rowindex], true);
                }
            }

            // GetDetailData checks the goods group itself, so rows of other types are left
            // unchanged.
            GetDetailData();
            // The listed columns show "***" only under the conditions checked in ReplaceToHide.
            ReplaceToHide(sender as XWGrid, new string[] { "inprice", "intotal", "total", "price", "discountprice", "discounttotal", "hantaxprice", "hantaxtotal", "taxtotal", "stufftotal" });
            foreach(IHashObject rowdata in grid.DataSource)
            {
                DealRowDataAfter(rowdata);
            }
        }

        private void DealRowDataAfter(IHashObject rowData)
        {
            // Turns the numeric pickupmode of a type 180 or 181 row into the caption for the
            // pickupmodename column. 180 knows modes 0 to 2 and 181 modes 0 to 4, and any other
            // value leaves the field as it was.
            int pickupMode = rowData.GetValue<int>("pickupmode", 0);
            int vchtype = rowData.GetValue<int>("vchtype", 0);
            if (vchtype == 180)
            {
                switch (pickupMode)
                {
                    case 0:
                        rowData["pickupmodename"] = "按商品进货数量";
                        break;
                    case 1:
                        rowData["pickupmodename"] = "按商品进货金额";
                        break;
                    case 2:
                        rowData["pickupmodename"] = "按单位进货金额";
                        break;
                }
            }
            if (vchtype == 181)
            {
                switch (pickupMode)
                {
                    case 0:
                        rowData["pickupmodename"] = "按商品销售数量";
                        break;
                    case 1:
                        rowData["pickupmodename"] = "按商品销售金额";
                        break;
                    case 2:
                        rowData["pickupmodename"] = "按商品销售毛利";
                        break;
                    case 3:
                        rowData["pickupmodename"] = "按客户销售金额";
                        break;
                    case 4:
                        rowData["pickupmodename"] = "按客户销售毛利";
                        break;
                }
            }

        }

        internal void DooDetailAfterDataBind(object sender, EventArgs e)
        {
            // Reselects the row index last recorded by DoDetailSelectionChanged, so the user's
            // place in the detail survives a rebind.
            ReportCommon.SelectOldIndex(sender as XWGrid, DetailSelectIndex);
        }
        //某一明细表格的选择改变事件
        internal void DoDetailSelectionChanged(object sender, EventArgs e)
        {
            // Records the selected row of whichever detail grid raised the event.
            DetailSelectIndex = (sender as XWGrid).SelectedRowIndex;
        }

  
        /// <summary>
        /// 设置鼠标点击某行时候能执行的审核状态
        /// </summary>
        private void SetAuditState()
        {
            // With no selected row only the button is disabled, and canAudit keeps its previous
            // value.
            if(this.Form.Grid.SelectedRowData==null)
            {
                this.Form.Audit.IsEnabled = false;
                return;
            }
            // A row without vchcode counts as mode 0, whatever its icando value.
            if (string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<string>("vchcode", string.Empty)) )
            {
                canAudit = 0;

            }
            else
            {
                canAudit = this.Form.Grid.SelectedRowData.GetValue<int>("icando");
            }

            // Values other than 0, 1 and 2 leave the button's state and caption as they were.
            switch (canAudit)
            {
                case 0:
                    this.Form.Audit.IsEnabled = false;
                    this.Form.Audit.Text = "审核";
                    break;
                case 1:
                    this.Form.Audit.IsEnabled = true;
                    this.Form.Audit.Text = "审核";
                    break;
                case 2:
                    this.Form.Audit.IsEnabled = true;
                    this.Form.Audit.Text = "反审核";
                    break;
                default:
                    break;
            }



        }
        private void SetAuditPreson()
        {
            // Shows the audit level labels for the selected row, driven by its levelcode. An empty
            // code is treated as "0", and int.Parse throws on any other non-numeric value.
            IHashObject tempData = this.Form.Grid.SelectedRowData;
            string levelCode = "";
            levelCode = tempData.GetValue<string>("levelcode", "");
            if (levelCode == string.Empty)
            {
                levelCode = "0";
            }
            int code = int.Parse(levelCode);
            // Thresholds: levelcode 2 shows two labels, 6 three, and 14 four, while only exactly
            // 30 shows the fifth; 0 or 1 shows none.
            this.Form.AuditOne.IsVisible = (code > 1);
            this.Form.AuditTwo.IsVisible = (code >= 2);
            this.Form.AuditThree.IsVisible = (code >= 6);
            this.Form.AuditFour.IsVisible = (code >= 14);
            this.Form.AuditFive.IsVisible = (code == 30);
            // Each label shows the name stored for its level in inputname1 to inputname5, empty
            // when absent.
            this.Form.AuditOne.Text = tempData.GetValue<string>("inputname1", string.Empty);
            this.Form.AuditTwo.Text = tempData.GetValue<string>("inputname2", string.Empty);
            this.Form.AuditThree.Text = tempData.GetValue<string>("inputname3", string.Empty);
            this.Form.AuditFour.Text = tempData.GetValue<string>("inputname4", string.Empty);
            this.Form.AuditFive.Text = tempData.GetValue<string>("inputname5", string.Empty);

        }

      

        /// <summary>
        /// 返回明细表格
        /// </summary>
        /// <returns></returns>
        private GraspGrid GetWhichGrid()
        {
            // Shows one of the four detail grids, hides the rest and returns the shown one. Goods
            // types go to PKK when multi-ktype and the type is 21 or 17, to PK when multi-ktype
            // otherwise, and to P when not. All other types go to A.
            if (VchTypeHelper.AllGoodsVchtypes((VchType)tempVchtype))
            {
                this.ispgrid = ClientBillUtils.CheckMutiKtype(0, (VchType)tempVchtype, 0);
                if (this.ispgrid)
                {
                    if (tempVchtype == 21 || tempVchtype == 17)
                    {
                        this.Form.P.IsVisible = false;
                        this.Form.PKK.IsVisible = true;
                        this.Form.PK.IsVisible = false;
                        this.Form.A.IsVisible = false;
                        // PKK and A take 0.7 of the main grid width for every OrderType, so 1000
                        // gives 700; PK and P take the full width for OrderType 3.
                        this.Form.PKK.Width = this.Form.Grid.Width * 0.7;
                        return (this.Form.PKK);
                    }
                    this.Form.P.IsVisible = false;
                    this.Form.PKK.IsVisible = false;
                    this.Form.PK.IsVisible = true;
                    this.Form.A.IsVisible = false;
                    this.Form.PK.Width = this.OrderType == 3 ? this.Form.Grid.Width : this.Form.Grid.Width * 0.7;
                    return (this.Form.PK);
                }
                this.Form.P.IsVisible = true;
                this.Form.PKK.IsVisible = false;
                this.Form.PK.IsVisible = false;
                this.Form.A.IsVisible = false;
                this.Form.P.Width = this.OrderType == 3 ? this.Form.Grid.Width : this.Form.Grid.Width * 0.7;
                return (this.Form.P);
            }
            this.Form.P.IsVisible = false;
            this.Form.PKK.IsVisible = false;
            this.Form.PK.IsVisible = false;
            this.Form.A.IsVisible = true;
            this.Form.A.Width = this.Form.Grid.Width * 0.7;
            return (this.Form.A);
        }
        /// <summary>
        /// 移除明细表中无用的字段
        /// </summary>
        /// <param name="grid"></param>
        public static void RemoveColumn(XWGrid grid)
        {
            // Keeps only the listed ptypeid, atypeid, ktypeid and ktypeid2 columns and their code
            // and name parts, and removes every other column.
            IList<string> cols = new List<string> { "ptypeid_pfullname", "ptypeid_pusercode", "atypeid_afullname", "atypeid_ausercode", "ktypeid_kfullname", "ktypeid_kusercode", "ktypeid2_kfullname", "ktypeid2_kusercode", "ptypeid", "atypeid", "ktypeid", "ktypeid2" };
            DataGridColumnCollection cs = grid.Columns;
            // Walks backwards so removing a column does not shift the indexes still to be visited;
            // cs is the same collection as grid.Columns.
            for (int i = cs.Count - 1; i >= 0; i--)
            {
                string field = cs[i].DataField;
                if (!cols.Contains(field))
                    grid.Columns.Remove(cs[i]);
            }
        }
        public void ReplaceToHide(XWGrid grid, params string[] columns)
        {
            // Operators with read access under limit 403 see the real values. For anyone else,
            // columns are masked only when the remembered tempVchtype is in the list.
            if (LimitUtils.Limit(403, OperatorLimit.Read))
                return;
            IList<int> vchtypes = new List<int>
            {
                34, 6, 143, 27, 31, 28, 73, 16, 57, 17, 9, 14, 126, 139,
                144, 145, 146, 152, 153, 154, 16, 21, 151, 72, 87, 71, 88
            };

            if (vchtypes.Contains(tempVchtype))
            {
                XWNumberColumn column;
                foreach (string c in columns)
                {
                    // Only number columns found in the grid are masked, so their cells and footer
                    // read "***".
                    column = grid.FindColumn(c) as XWNumberColumn;
                    if (column != null)
                    {
                        column.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(ReplaceColumn);
                        column.FooterReplaceText = "***";
                    }
                }
            }
        }

        private static void ReplaceColumn(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Replaces every cell text of the column it is attached to.
            e.Text = "***";
        }
        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx helpOcx = new HelpOcx();
            // Opens the help topic named after the form title.
            helpOcx.UseHelpChm(this.Form.Title);
        }
        #region 处理发红
        internal void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose rowfontcolor field is "T" are drawn in red; null rows and other values
            // keep the default colour.
            IHashObject rowdata = (IHashObject)e.RowData;
            if (rowdata == null)
                return;

            string rowFontColor = rowdata.GetValue<string>("rowfontcolor");
            if (rowFontColor == "T")
            {
                e.TextColor = "red";
            }
        }

        #endregion
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Writes a log entry with the form title and the action "关闭" (close).
            BusinessComm.WriteLog(Form.Title, "关闭", "", 0);
        }

        internal void DoLoaded(object sender, EventArgs e)
        {

            // Tab moves focus into the form once and then out to the next element, instead of
            // cycling inside it.
            Form.TabNavigation = KeyboardNavigationMode.Once;
        }

        internal void DoF5(object sender, EventArgs e)
        {
            // Refreshes the current page through the overload that takes no PageParams, unlike the
            // filter handlers, then reselects the old row.
            int pageIndex = this.Form.Grid.Pager.PageIndex;
            int rowindex = this.Form.Grid.SelectedRowIndex;
            this.Form.Grid.Pager.RefreshPage(pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(this.Form.Grid, rowindex);
            });
        }
        #region 表格右键菜单

        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Offers a "刷新数据" (refresh data) item with F5 in the main grid's context menu. The
            // item is added only when ClientBillUtils.CheckContainsMenuItem reports that the menu
            // does not already hold it.
            IList<IHashObject> itemDatas = new List<IHashObject>();
            // Each item is a hash with these four keys, in the order of the values passed to the
            // HashObject constructor.
            string[] captions1 = { "text", "shortcut", "begingroup", "IsEnabled" };
            itemDatas.Add(new HashObject(captions1, "刷新数据", Shortcut.F5, true, true));         
            PopupMenu p = e.PopupMenu;
            for (int i = 0; i < itemDatas.Count; i++)
            {
                IHashObject data = itemDatas[i];
                MenuItem item = new MenuItem();
                item.BeginGroup = data.GetValue<bool>("begingroup");
                item.Text = data.GetValue<string>("text");
                item.Shortcut = data.GetValue<Shortcut>("shortcut");
                item.IsEnabled = data.GetValue<bool>("IsEnabled");
                item.Click += GridPopopMenuClick;
                if(!ClientBillUtils.CheckContainsMenuItem(p,item))
                {
                    p.Items.Add(item);
                }                
            }
        }

        internal void GridPopopMenuClick(object sender, EventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            XWGrid grid = this.Form.Grid;
            // Dispatches on the item caption, which must match the text set in DoPopopMenuLoaded
            // exactly.
            switch (mi.Text)
            {
                case "刷新数据":
                    grid.Pager.Refresh();
                    break;
            }


        }
        #endregion
    }
}
