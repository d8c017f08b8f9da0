/*
 * A stock-count report page that builds its grid columns from page parameters and system settings,
 * and checks edits to the expiry-date column. AppendGridColumns reads the "pdmode" and "usesl"
 * parameters into IsPYmode and IsUseSL, and adds optional column groups depending on
 * SysData.TraDevVersion and SysCon.UseStockLocation. Limit, LimitType and HelpFileName all read
 * IsPYmode, which is only assigned in AppendGridColumns, so until that method runs they give the
 * non-PY answers. Profit and loss columns are expressions over the stock quantity, the counted
 * quantity and the price, so those source columns must be added with the field names the
 * expressions use.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Newtonsoft.Json;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Tc;
using GraspControls;
using System.Collections;
using CarpaClient.Vch;

namespace CarpaClient.Report
{
    /// <summary>
    /// 商品库存盘点
    /// </summary>
    public partial class GoodsStockCheck : BaseReportPage<GoodsStockCheckServiceProxy>
    {
        private bool isBlock = false;//切换仓库时不让悬浮提示
        /// <summary>
        /// 内容
        /// </summary>
        private static IList FPtypeList;//ptypeid看是否存在
        /// <summary>
        /// 是否拍盈模式
        /// </summary>
        private bool IsPYmode = false;

        /// <summary>
        /// 是否启用货位
        /// </summary>
        private bool IsUseSL = false;

        /// <summary>
        /// Returns one of two permission numbers chosen by IsPYmode; the flag is false until
        /// AppendGridColumns has parsed the page parameters.
        /// </summary>
        public override int Limit()
        {
            if (IsPYmode)
                return 735;
            return 257;
        }
        /// <summary>
        /// In PY mode the page asks for QueryLimitAll; otherwise it keeps whatever limit type the
        /// base report page gives.
        /// </summary>
        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            if (IsPYmode)
                return CarpaServer.Common.Proxy.OperatorLimit.QueryLimitAll;
            return base.LimitType();
        }
        /// <summary>
        /// The help topic is picked by the same mode flag, so it changes along with the columns and
        /// limits.
        /// </summary>
        public override string HelpFileName()
        {
            return IsPYmode ? "实物仓库盘点" : "商品自动盘盈盘亏";
        }

        /// <summary>
        /// 是否有相同的行
        /// </summary>
        bool hasSameRow = false;

        /// <summary>
        /// 追加列集合
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            // The match is exact and case-sensitive; a missing parameter reads as the empty
            // default, which leaves the page in the ordinary mode.
            IsPYmode = PageParams.GetValue<string>("pdmode", String.Empty) == "PY";
            IsUseSL = PageParams.GetValue<string>("usesl", String.Empty) == "1";
            // The grid configuration ID follows the mode just read, so the two modes keep separate
            // ConfigID values.
            MainForm.Grid.ConfigID = IsPYmode ? 1058 : 557;

            IList<Column> list = new List<Column>();

            //注测商品选择列--方便TC查询时同时显示商品此列必须在库存列前
            var ptypePUCol = new GraspXWSelectorColumn()
            {
                TypeName = "ptype",
                ModeName = "multselectandallnoservice",
                Caption = "商品编号",
                DataField = "ptypeid",
                DisplayField = "pusercode",
                Width = new DataGridLength(120)
            };
            (ptypePUCol.Selector as GraspSelector).selectorCollForTc += isEnterPrice =>
             {
                 // The selector raises this callback with its isEnterPrice flag, and UpdateTcMode
                 // receives it together with the column that raised it; TcSelectedOrEnter handles
                 // the bound selection.
                 UpdateTcMode(ptypePUCol, isEnterPrice);
             };
            (ptypePUCol.Selector as GraspSelector).bindDataSelf += TcSelectedOrEnter;
            // The product code column cannot be hidden, and neither can the full-name column
            // below, so a product is always visible on each row.
            ptypePUCol.AllowHide = false;
            list.Add(ptypePUCol);

            var ptypePFCol = new GraspXWSelectorColumn()
            {
                TypeName = "ptype",
                ModeName = "multselectandallnoservice",
                Caption = "商品全名",
                DataField = "ptypeid",
                DisplayField = "pfullname",
                Width = new DataGridLength(150),
            };
            (ptypePFCol.Selector as GraspSelector).selectorCollForTc += isEnterPrice =>
            {
                UpdateTcMode(ptypePFCol, isEnterPrice);
            };
            (ptypePFCol.Selector as GraspSelector).bindDataSelf += TcSelectedOrEnter;
            ptypePFCol.AllowHide = false;
            list.Add(ptypePFCol);

            // A read-only column bound to the same ptypeid for further product attributes;
            // pusercode and pfullname go in DisableFields because the two selector columns above
            // already show them.
            list.Add(new XWBaseInfoColumn()
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = "",
                DisableFields = "pusercode,pfullname",
                IsReadOnly = true
            });

            // When TraDevVersion is 4, four columns are added here: code and full-name selectors,
            // a base-info column, and a hidden kwmancode column, all captioned from
            // SysData.KwTypeName.
            if (SysData.TraDevVersion == 4)//仓位
            {
                GraspXWSelectorColumn kwCol = new GraspXWSelectorColumn()
                {
                    TypeName = "kwtype",
                    ModeName = "kwtype",
                    Caption = SysData.KwTypeName + "编号",
                    DataField = "kwtypeid",
                    DisplayField = "kwusercode",
                    Width = new DataGridLength(120)
                };
                // Both the code and full-name columns share DoKwColChange and TcKwSelectedOrEnter,
                // so a change entered through either one goes through the same handlers.
                kwCol.Change += new EventHandler<ColumnChangeEventArgs>(DoKwColChange);
                (kwCol.Selector as GraspSelector).selectorCollForTc += isEnterPrice =>
                {
                    UpdateTcMode(kwCol, isEnterPrice);
                };
                (kwCol.Selector as GraspSelector).bindDataSelf += TcKwSelectedOrEnter;
                list.Add(kwCol);

                GraspXWSelectorColumn kwPFCol = new GraspXWSelectorColumn()
                {
                    TypeName = "kwtype",
                    ModeName = "kwtype",
                    Caption = SysData.KwTypeName + "全名",
                    DataField = "kwtypeid",
                    DisplayField = "kwfullname",
                    Width = new DataGridLength(150)
                };
                kwPFCol.Change += new EventHandler<ColumnChangeEventArgs>(DoKwColChange);
                (kwPFCol.Selector as GraspSelector).selectorCollForTc += isEnterPrice =>
                {
                    UpdateTcMode(kwPFCol, isEnterPrice);
                };
                (kwPFCol.Selector as GraspSelector).bindDataSelf += TcKwSelectedOrEnter;
                list.Add(kwPFCol);

                list.Add(new XWBaseInfoColumn()
                {
                    TypeName = "kwtype",
                    DataField = "kwtypeid",
                    DisplayFields = "",
                    DisableFields = "kwusercode,kwfullname",
                    IsReadOnly = true
                });

                list.Add(CarpaClient.Common.HHColumn.IntColumn("管理" + CarpaClient.SysData.KwTypeName, "kwmancode", false, true));
            }

            // Location columns appear only when the system setting and the page's "usesl"
            // parameter are both on.
            if (SysCon.UseStockLocation && IsUseSL) //货位
            {
                // This is the only selector here that sets ColumnName, naming it slusercode like
                // its display field.
                GraspXWSelectorColumn slCol = new GraspXWSelectorColumn()
                {
                    TypeName = "sltype",
                    ModeName = "sltypedata",
                    Caption = "货位编号",
                    DataField = "sltypeid",
                    ColumnName = "slusercode",
                    DisplayField = "slusercode",
                    Width = new DataGridLength(120)
                };
                (slCol.Selector as GraspSelector).selectorCollForTc += isEnterPrice =>
                {
                    UpdateTcMode(slCol, isEnterPrice);
                };
                (slCol.Selector as GraspSelector).bindDataSelf += TcSLSelectedOrEnter;
                slCol.Change += new EventHandler<ColumnChangeEventArgs>(DoSLColChange);
                slCol.AllowHide = false;
                list.Add(slCol);

                // The full-name location column sets IsTabStop to false, so tabbing moves from the
                // location code onward and does not stop here.
                GraspXWSelectorColumn slPFCol = new GraspXWSelectorColumn()
                {
                    TypeName = "sltype",
                    ModeName = "sltypedata",
                    Caption = "货位全名",
                    DataField = "sltypeid",
                    DisplayField = "slfullname",
                    Width = new DataGridLength(150),
                    IsTabStop = false
                };
                (slPFCol.Selector as GraspSelector).selectorCollForTc += isEnterPrice =>
                {
                    UpdateTcMode(slPFCol, isEnterPrice);
                };
                (slPFCol.Selector as GraspSelector).bindDataSelf += TcSLSelectedOrEnter;
                slPFCol.Change += new EventHandler<ColumnChangeEventArgs>(DoSLColChange);
                slPFCol.AllowHide = false;
                list.Add(slPFCol);

                list.Add(new XWBaseInfoColumn()
                {
                    TypeName = "sltype",
                    DataField = "sltypeid",
                    DisplayFields = "",
                    DisableFields = "slusercode,slfullname",
                    IsReadOnly = true
                });
            }

            Column column;
            // Only the caption depends on the mode; the field stays stockqty, which the plqty and
            // pltotal expressions below refer to.
            column = HHColumn.QtyColumn(IsPYmode ? "实物库存量" : "库存量", "stockqty", true, true);
            column.SummaryKind = ColumnSummaryKind.Sum;
            list.Add(column);

            column = HHColumn.TextColumn(IsPYmode ? "实物库存辅助量" : "库存辅助量", "unitqty", true, true);
            column.AllowSort = false;
            list.Add(column);

            var textStockPgHolinName = "库存总件数";
            // The flag passed here is true only when the "ptypecheck" parameter is 0 and
            // TraDevVersion is 2.
            column = HHColumn.QtyColumn(textStockPgHolinName, "stockpgholinqty", PageParams.GetValue<int>("ptypecheck") == 0 && SysData.TraDevVersion == 2, true);
            column.SummaryKind = ColumnSummaryKind.Sum;
            list.Add(column);

            var columnPriceColumn = (XWNumberColumn)HHColumn.PriceColumn("单价", "price", true, true);
            columnPriceColumn.AllowSummary = false;
            columnPriceColumn.IsVisible = !IsPYmode;
            list.Add(columnPriceColumn);
            // The money fields price, total and pltotal are each added to totalList next to their
            // columns; the PY mode hides these columns but still records them there.
            totalList.Add("price");

            column = HHColumn.TotalColumn("金额", "total", true, true);
            column.SummaryKind = ColumnSummaryKind.Sum;
            column.TextAlign = HorizontalAlignment.Right;
            column.IsVisible = !IsPYmode;
            list.Add(column);
            totalList.Add("total");

            //添加明细字段
            if (SysData.TraDevVersion == 2)
            {
                // TraDevVersion 2 adds the piece-detail fields for the "Check" context before the
                // hidden pgmancode and snmancode columns.
                CarpaClient.Common.ReportCommon.AddpgDetailField(list, "Check", true, false);
            }
            list.Add(CarpaClient.Common.HHColumn.IntColumn("管理明细码", "pgmancode", false, true));
            list.Add(CarpaClient.Common.HHColumn.IntColumn("管理序列号", "snmancode", false, true));
            //盘点数量
            var checkNumberColumn = HHColumn.GraspQtyColumn("盘点数量", "checkednumber", true, false);
            (checkNumberColumn as GraspExpressionTextColumn).IsStockCheck = true;
            // The counted quantity is summed in the footer and edits to it go to
            // DoCheckedNumberChange.
            checkNumberColumn.SummaryKind = ColumnSummaryKind.Sum;
            checkNumberColumn.AllowHide = false;   //控制列不能隐藏
            checkNumberColumn.IsNeedFocus = true;  //按键下落时自动定位到此列
            checkNumberColumn.Change += new EventHandler<ColumnChangeEventArgs>(DoCheckedNumberChange);
            list.Add(checkNumberColumn);


            //盘点辅助数量
            var checkUnitQtyColumn = HHColumn.TextColumn("辅助盘点数量", "checkedunitqty", true, true);
            // Double-clicking the auxiliary counted quantity runs DocheckedUnitQtyClick; sorting
            // is turned off, as it is for the text-based unitqty column.
            checkUnitQtyColumn.DoubleClick += DocheckedUnitQtyClick;
            checkUnitQtyColumn.AllowSort = false;
            list.Add(checkUnitQtyColumn);

            // Both branches bind checksideqty with the same change handler and the same
            // TraDevVersion == 1 flag; only the ptypecheck 0 branch uses the counting caption and
            // a footer sum.
            if (PageParams.GetValue<int>("ptypecheck") == 0)
            {
                var checkSideqty = HHColumn.QtyColumn("副单位盘点数量", "checksideqty", 1 == SysData.TraDevVersion, false);
                checkSideqty.SummaryKind = ColumnSummaryKind.Sum;
                checkSideqty.Change += new EventHandler<ColumnChangeEventArgs>(DochecksideqtyChange);
                list.Add(checkSideqty);
            }
            else
            {
                var checkSideqty = HHColumn.QtyColumn("副单位数量", "checksideqty", 1 == SysData.TraDevVersion, false);
                checkSideqty.Change += new EventHandler<ColumnChangeEventArgs>(DochecksideqtyChange);
                list.Add(checkSideqty);
            }

            if (SysData.TraDevVersion == 2)
            {
                // Piece gain or loss is pgholinqty minus stockpgholinqty; for example 12 pieces
                // against 10 in stock shows 2.
                var pgholinqty = HHColumn.ExpressionNumberColumn("盈亏件数", "pgqty", "pgholinqty-stockpgholinqty", DitDefInfo.DitQty, "qty", true, true, true);
                pgholinqty.SummaryKind = ColumnSummaryKind.Sum;
                list.Add(pgholinqty);
            }

            // Quantity gain or loss is counted minus book stock; counting 8 against a stock of 10
            // gives -2, a loss.
            var textPlqty = HHColumn.ExpressionNumberColumn("盈亏数量", "plqty", "checkednumber-stockqty", DitDefInfo.DitQty, "qty", true, true, true);
            textPlqty.SummaryKind = ColumnSummaryKind.Sum;
            list.Add(textPlqty);
            
            //盈亏金额（拍盈方案不显示此列） 
            var colPLMoney = HHColumn.ExpressionNumberColumn("盈亏金额", "pltotal", "price*(checkednumber-stockqty)", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right);
            colPLMoney.SummaryKind = ColumnSummaryKind.Sum;
            colPLMoney.IsVisible = !IsPYmode;
            list.Add(colPLMoney);
            totalList.Add("pltotal");

            // The batch number and production date columns share DoJobNumClick on double-click.
            var jobNum = HHColumn.TextColumn("批号", "jobnumber", true, false);
            jobNum.DoubleClick += DoJobNumClick;
            list.Add(jobNum);

            var outfactorydate = HHColumn.DateColumn("生产日期", "outfactorydate", true, false);
            outfactorydate.Width = new DataGridLength(120);
            outfactorydate.DoubleClick += DoJobNumClick;
            // Production-date edits go to DoDateChange, and expiry edits go to
            // usefulenddate_Change, which compares the two dates.
            outfactorydate.Change += new EventHandler<ColumnChangeEventArgs>(DoDateChange);
            list.Add(outfactorydate);//生产日期


            var usefulenddate = HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, false);
            usefulenddate.Width = new DataGridLength(120);
            usefulenddate.Change += new EventHandler<ColumnChangeEventArgs>(usefulenddate_Change);
            list.Add(usefulenddate);

            // Retail price and retail total columns exist only in the ordinary mode, not in PY
            // mode.
            if (!IsPYmode)
            {
                list.Add(HHColumn.PriceColumn("零售价", "preprice4", true, true));
                var colPreTotal = HHColumn.TotalColumn("零售金额", "pretotal", true, true);
                colPreTotal.SummaryKind = ColumnSummaryKind.Sum;
                list.Add(colPreTotal);//零售金额
            }


            //ID隐藏列
            list.Add(HHColumn.IntColumn("ID", "ID", false, true));//此ID=盘点单列表中的ID  不是ptypeid
            // Hidden columns that keep each row's cost mode, goods and order identifiers, batch ID
            // and new-row flag, so those values travel with the row without being shown.
            list.Add(HHColumn.IntColumn("CostMode", "costmode", false, true));
            list.Add(HHColumn.IntColumn("GoodsID", "goodsid", false, true));
            list.Add(HHColumn.IntColumn("Goodsorder", "goodsorder", false, true));
            list.Add(HHColumn.IntColumn("ptypetype", "ptypetype", false, true));
            list.Add(HHColumn.IntColumn("GoodsorderId", "goodsorderid", false, true));
            list.Add(HHColumn.TextColumn("GoodsBatchID", "goodsbatchid", false, true));
            list.Add(HHColumn.IntColumn("isnew", "isnew", false, true));

            // The selection column is named "IsSel", starts invisible, cannot be hidden by the
            // user, and responds to double-click through DoIsSelDoubleClick.
            var issel = HHColumn.TextColumn("选中", "issel", true, true);
            issel.DoubleClick += new EventHandler(DoIsSelDoubleClick);
            issel.Name = "IsSel";
            issel.AllowHide = false;
            issel.IsVisible = false;
            list.Add(issel);

            return list;
        }

        /// <summary>
        /// Rejects an expiry date earlier than the production date by restoring the previous cell
        /// value.
        /// </summary>
        private void usefulenddate_Change(object sender, ColumnChangeEventArgs e)
        {
            // The previous value is kept before anything else, so it can be written back if the
            // check fails.
            var rowData = e.RowData as IHashObject;
            var oldVal = e.OldValue as String;

            var outfactorydate = rowData.GetValue<String>("outfactorydate", String.Empty);
            var usefulenddate = rowData.GetValue<String>("usefulenddate", String.Empty);

            // An empty production date or expiry date leaves nothing to compare, so the edit is
            // accepted as entered.
            if (outfactorydate.Empty() || usefulenddate.Empty())
            {
                return;
            }
       
            // The expiry text is passed through ClientBillUtils.GetDateByMouth before it is
            // converted, while the production date is converted directly.
            var endDate = Convert.ToDateTime(ClientBillUtils.GetDateByMouth(usefulenddate));
            var curDate = Convert.ToDateTime(outfactorydate);
            // Only a strictly earlier expiry is refused; an expiry on the same day as production
            // passes.
            if (endDate < curDate)
            {
                // Writing the old value back to e.Value cancels the edit; focus then returns to
                // the column and a message explains why.
                e.Value = oldVal;
                e.Column.Focus();
                GraspMessageBox.Show("有效期至不能小于生产日期！");
                return;
            }
        }

    }
}
