/*
 * Configures a sales-order detail report for the report framework. It defines the grid columns,
 * the X and Y choices for the chart, the default query values and the preset query controls.
 * Before each refresh, it shows or hides columns to match the field list in the "ddistdetailfield"
 * query value plus a fixed set of base fields. That same field list also fills the chart Y
 * selector, so the checkbox list, the visible columns and the chart series all stay tied to one
 * comma-separated string. Just before the grid binds data, a handler decides which columns merge
 * equal cells.
 */
namespace CarpaClient.Report
{
    using Galbenia.Windows.Controls;
    using CarpaClient.SysUtils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using DalreMex.Base;
    using DalreMex.SysUtils;
    using Carpa.Collections;
using Control = System.Windows.Controls.Control;

    /// <summary>
    /// Report action whose overrides are called by the ReportTemplateAction base. It keeps no state
    /// of its own and works only on the grid, the selector controls and the parameter objects it is
    /// handed.
    /// </summary>
    public class SaleOrderDetailAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// The base initialization has to run first so that this.Grid exists before the handler is
        /// attached to it.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Each data bind goes through Grid_BeforeDataBind, so the merge settings are worked
            // out again for every new result set.
            this.Grid.BeforeDataBind += new EventHandler(this.Grid_BeforeDataBind);
        }

        /// <summary>
        /// Turns cell merging on only for visible columns whose ColumnName contains "$", and only
        /// when the data source has rows. Every other column has merging switched off, so a setting
        /// left over from an earlier bind never lingers.
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Sets the default row count to zero on every bind, which InitChartYSelectorItems may
            // have changed on the grid it fills.
            this.Grid.DefaultRowCount = 0;
            foreach (Column column in this.Grid.Columns)
            {
                // The three conditions are joined with &&, so a hidden "$" column, or any column
                // when the data source is empty, falls through to the else branch. For example,
                // with zero rows no column merges at all.
                if ((column.ColumnName.Contains("$") && column.IsVisible) && (this.Grid.DataSource.Count != 0))
                {
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
            }
        }

        /// <summary>
        /// Builds the report's column definitions and passes them to
        /// FzDrpGridUtils.AppendColumnByUser. The definitions have three base-info columns keyed by
        /// id fields, text columns for the order header, and four parent columns holding numeric
        /// children. Then come two rate columns and a summary column.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Decimal places and rounding for the numeric children come from DataDigits, split
            // into quantity, price, total and discount settings. Several order children start with
            // IsVisible false. SetRptGridBeforeRefresh later sets visibility from the selected
            // field list, so these flags only hold until the first refresh.
            List<TorvoDexColumnBase> baseList = new List<TorvoDexColumnBase>
            {
               new TorvoDexColumnBase { TypeName = "ptype", DataField = "ptypeid", DisplayFields = "pusercode,pfullname", ColumnName = "ptype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
               new TorvoDexColumnBase { TypeName = "btype", DataField = "btypeid", DisplayFields = "busercode,bfullname", DisplayCaptions = "客户编码,客户名称", ColumnName = "btype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
               new TorvoDexColumnBase { TypeName = "etype", DataField = "etypeid", DisplayFields = "eusercode,efullname", DisplayCaptions = "经手人编号,经手人名称", ColumnName = "etype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
               new TorvoDexColumnBase { Caption = "录单日期", DataField = "date", ColumnName = "date", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase { Caption = "单据编号", DataField = "number", ColumnName = "number", Width = 150, IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase { Caption = "交货日期", DataField = "todate", ColumnName = "todate", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase { Caption = "收货类型", DataField = "opername", ColumnName = "opername", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase { Caption = "审核状态", DataField = "ifaudit", ColumnName = "ifaudit", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase { Caption = "订货", ColumnName = "DH", IsVisible = true, ColumnType = typeof(Column).ToString(),
                                                  Children = new List<TorvoDexColumnBase>
                                                             {
                                                                 new TorvoDexColumnBase { Caption = "数量", DataField = "dhqty", DecimalScale = DataDigits.Digits_Qty, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "报价", DataField = "bjprice", DecimalScale = DataDigits.Digits_Price, RoundMode = DataDigits.Digits_PriceRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "金额", DataField = "alltotal", DecimalScale = DataDigits.Digits_Price, RoundMode = DataDigits.Digits_PriceRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "参考单价", DataField = "dhrefprice", DecimalScale = DataDigits.Digits_Price, RoundMode = DataDigits.Digits_PriceRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "参考金额", DataField = "dhreftotal", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "折扣(%)", DataField = "dhdiscount", DecimalScale = DataDigits.Digits_Discount, RoundMode = DataDigits.Digits_DiscountRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "折扣额", DataField = "dhdiscounttotal", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = false, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "含税单价", DataField = "dhtaxprice", DecimalScale = DataDigits.Digits_Price, RoundMode = DataDigits.Digits_PriceRound, IsVisible = false, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "含税金额", DataField = "dhtax_total", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "无税单价", DataField = "dhprice", DecimalScale = DataDigits.Digits_Price, RoundMode = DataDigits.Digits_PriceRound, IsVisible = false, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "无税金额", DataField = "dhtotal", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = false, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "税率", DataField = "dhtax1", DecimalScale = DataDigits.Digits_Discount, RoundMode = DataDigits.Digits_DiscountRound, IsVisible = false, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "税额", DataField = "dhtaxtotal", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = false, ColumnType = typeof(NumberColumn).ToString() }
                                                             }
               },
               new TorvoDexColumnBase { Caption = "发货", ColumnName = "To", IsVisible = true, ColumnType = typeof(Column).ToString(),
                                                  Children = new List<TorvoDexColumnBase>
                                                             {
                                                                 new TorvoDexColumnBase { Caption = "数量", DataField = "tpqty", DecimalScale = DataDigits.Digits_Qty, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "参考金额", DataField = "tpreftotal", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "含税金额", DataField = "tptax_total", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() }
                                                             }
               },
               new TorvoDexColumnBase { Caption = "终止", ColumnName = "END", IsVisible = true, ColumnType = typeof(Column).ToString(),
                                                  Children = new List<TorvoDexColumnBase>
                                                             {
                                                                 new TorvoDexColumnBase { Caption = "数量", DataField = "endqty", DecimalScale = DataDigits.Digits_Qty, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "参考金额", DataField = "endreftotal", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "含税金额", DataField = "endtax_total", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() }
                                                             }
               },
               new TorvoDexColumnBase { Caption = "未发货", ColumnName = "N", IsVisible = true, ColumnType = typeof(Column).ToString(),
                                                  Children = new List<TorvoDexColumnBase>
                                                             {
                                                                 new TorvoDexColumnBase { Caption = "数量", DataField = "notqty", DecimalScale = DataDigits.Digits_Qty, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "参考金额", DataField = "notreftotal", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
                                                                 new TorvoDexColumnBase { Caption = "含税金额", DataField = "nottax_total", DecimalScale = DataDigits.Digits_Total, RoundMode = DataDigits.Digits_TotalRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() }
                                                             }
               },
               new TorvoDexColumnBase { Caption = "到货率(%)", DataField = "topercent", ColumnName = "topercent", DecimalScale = DataDigits.Digits_Discount, RoundMode = DataDigits.Digits_DiscountRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
               new TorvoDexColumnBase { Caption = "完成率(%)", DataField = "endpercent", ColumnName = "endpercent", DecimalScale = DataDigits.Digits_Discount, RoundMode = DataDigits.Digits_DiscountRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
               new TorvoDexColumnBase { Caption = "摘要", DataField = "summary", ColumnName = "summary", Width = 200, IsVisible = true, ColumnType = typeof(TextColumn).ToString() }
            };

            // The whole list, with its nesting, goes to the utility in a single call.
            FzDrpGridUtils.AppendColumnByUser(grid, baseList);
        }

        /// <summary>
        /// Fills the chart X-axis selector with three choices. Each choice pairs an id field
        /// ("key") with the name field shown for it ("showfield"): the product, handler and
        /// customer ids with their full names.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector)
        {
            // The key and showfield values match the DataField and DisplayFields names of the
            // base-info columns defined in InitRptGridColumns.
            HashObjectList items = new HashObjectList()
            {
                new HashObject(new string[]{ "text", "key", "showfield" }, new object[]{"商品", "ptypeid", "pfullname"}),
                new HashObject(new string[]{ "text", "key", "showfield" }, new object[]{"经手人", "etypeid", "efullname"}),
                new HashObject(new string[]{ "text", "key", "showfield" }, new object[]{"客户", "btypeid", "bfullname"})
            };
            selector.DataSource = items;
        }

        /// <summary>
        /// Fills the Y-series grid with one unchecked row for each chartable field picked in the
        /// "ddistdetailfield" query value. Rows appear in the same order as the fields in the query
        /// string.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            // Only these sixteen quantity and amount fields can be charted. Prices, discount
            // rates, tax rates and the two percent columns are left out, so selecting them never
            // adds a Y row.
            IHashObject baseYFieldItems = new HashObject();
            baseYFieldItems.Add(
                new string[]{"dhqty", "alltotal", "dhreftotal", "dhtotal", "dhtaxtotal", "dhtax_total", "dhdiscounttotal",
                            "tpqty", "tptax_total", "tpreftotal",
                            "endqty", "endtax_total", "endreftotal",
                            "notqty", "nottax_total", "notreftotal"},
                new object[]{
                    "订货数量",
                    "订货金额",
                    "订货参考金额",
                    "订货无税金额",
                    "订货税额",
                    "订货含税金额",
                    "订货折扣额",
                    "发货数量",
                    "发货含税金额",
                    "发货参考金额",
                    "终止数量",
                    "终止含税金额",
                    "终止参考金额",
                    "未到货数量",
                    "未到货含税金额",
                    "未到货参考金额"
            });

            HashObjectList items = new HashObjectList();
            // A missing value defaults to an empty string, so Split yields nothing and the grid
            // ends up with no rows.
            var ddistdetailfield = queryParams.GetValue<string>("ddistdetailfield", "");
            // Empty entries are dropped, so doubled or trailing commas are harmless. For example,
            // "dhqty,,bjprice,tpqty," gives dhqty, bjprice and tpqty.
            foreach (var key in ddistdetailfield.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Keys not in the chartable map are skipped. In the example above, bjprice is
                // dropped and two rows remain, for dhqty and tpqty.
                if (baseYFieldItems.ContainsKey(key))
                {
                    items.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { baseYFieldItems.GetValue<string>(key), key, false }));
                }
            }
            grid.DataSource = items;
            // A list count is never negative, so both branches give items.Count. In the example
            // the grid shows exactly two rows.
            grid.DefaultRowCount = items.Count > 0 ? items.Count : 0;
        }
        /// <summary>
        /// Adds date-range conditions to the query values built by the base. The start and end
        /// dates of timeRange go in as "checktime_s" and "checktime_e" entries.
        /// </summary>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            IList queryParams = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            // With force set to true, each || below short-circuits. Both conditions are always
            // appended whenever timeRange is given, and PrevQueryParams is never read here.
            bool force = true; //强制按指定方案设置默认条件
            // When timeRange is null, the base list is returned unchanged, with no date
            // conditions.
            if (timeRange != null)
            {
                HashObject queryParam = null;
                // The start condition is written as a fieldname/fieldvalue pair, the same shape as
                // the other entries in the list.
                if (force || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    queryParam = new HashObject();
                    queryParam["fieldvalue"] = timeRange["BeginDate"];
                    queryParam["fieldname"] = "checktime_s";
                    queryParams.Add(queryParam);
                }
                // The end condition follows the same pattern, using timeRange["EndDate"].
                if (force || !PrevQueryParams.ContainsKey("billdate_e"))
                {
                    queryParam = new HashObject();
                    queryParam["fieldvalue"] = timeRange["EndDate"];
                    queryParam["fieldname"] = "checktime_e";
                    queryParams.Add(queryParam);
                }

            }
            return queryParams;
        }
        /// <summary>
        /// Sets column visibility before each refresh. A column is shown only if its DataField is
        /// one of the fixed base fields or appears in the "ddistdetailfield" query value. Every
        /// other column is hidden.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            var baseFields = "ptypeid,date,number,todate,opername,ifaudit" +
                                 ",btypeid,etypeid,summary";
            // baseFields is a non-empty constant, so the separator is always a comma.
            var baseFieldFlag = string.IsNullOrEmpty(baseFields) ? "" : ",";
            var ddistdetailfield = queryParams.GetValue<string>("ddistdetailfield", "");
            // Joins the base fields and the chosen fields, then trims commas at both ends. An
            // empty selection leaves only the base fields, for example "ptypeid,...,summary" with
            // no trailing comma.
            ddistdetailfield = String.Format("{0}{1}{2}", baseFields, baseFieldFlag, ddistdetailfield).Trim(new char[] { ',' });
            // Wrapping the list in commas lets the IndexOf check below match whole entries only.
            // For example, ",dhtax1," does not match inside ",dhtax_total,", and ",dhqty," does
            // not match a longer name that starts with dhqty.
            ddistdetailfield = ',' + ddistdetailfield + ',';
            foreach (Column col in grid.Columns)
            {
                // Only the column's DataField is lowercased and trimmed, not the selected list. An
                // entry written in another case or with spaces in the query value does not match.
                if (ddistdetailfield.IndexOf(',' + col.DataField.ToLower().Trim() + ',') >= 0)
                {
                    // Base-info columns are switched through ChangeRptGridColumnVisibleState by
                    // DataField, while plain columns just get IsVisible set. The same split is
                    // used in both branches.
                    if (col is XWBaseInfoColumn)
                    {
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                    else
                    {
                        col.IsVisible = true;
                    }
                }
                else
                {
                    if (col is XWBaseInfoColumn)
                    {
                        ChangeRptGridColumnVisibleState(col.DataField, false);
                    }
                    else
                    {
                        col.IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the query panel's controls, each looked up by key in the two dictionaries.
        /// Every key used here must be present, or the Dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // The price drop-down is limited to list items, uses "text"/"value" fields from
            // Service.GetPrice_RS, and starts with an empty value.
            DropDownEdit salepriceidEditor = queryControlDict["salepriceid"] as DropDownEdit;
            IList dataSource = Service.GetPrice_RS();
            salepriceidEditor.DropDownStyle = DropDownStyle.DropDownList;
            salepriceidEditor.DataTextField = "text";
            salepriceidEditor.DataValueField = "value";
            salepriceidEditor.DataSource = dataSource;
            salepriceidEditor.Value = "";

            CheckBoxList opidEditor = queryControlDict["opid"] as CheckBoxList;
            // The same dataSource variable is reused for the operation list shown in the "opid"
            // checkbox list.
            dataSource = Service.GetOpList(2);
            opidEditor.DataSource = dataSource;
            opidEditor.DataTextField = "text";
            opidEditor.DataValueField = "value";
            // Copies each item's "value" as a string into an array, so every option starts
            // selected. An empty source gives an empty array and nothing selected.
            object[] values = new object[dataSource.Count];
            for (int i = 0; i < dataSource.Count; i++)
            {
                values[i] = ((IHashObject)dataSource[i]).GetValue<string>("value");
            }
            opidEditor.Value = values;

            Galbenia.Windows.Controls.CheckBox containsstopEditor = queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox;
            containsstopEditor.IsChecked = true;

            //是否审核
            CheckBoxList ifauditEditor = queryControlDict["ifaudit"] as CheckBoxList;
            // Only the option with value "0" starts selected.
            ifauditEditor.Value = new object[] { "0" };

            CheckBoxList ddistdetailfieldEditor = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // Presets all twenty-four numeric DataFields defined in InitRptGridColumns. On the
            // first refresh SetRptGridBeforeRefresh shows them all, including the children defined
            // with IsVisible false, until the user changes this selection.
            ddistdetailfieldEditor.Value = new object[] { "dhqty", "bjprice", "alltotal", "dhrefprice", "dhreftotal", "dhdiscount", "dhprice", "dhtaxprice", "dhtotal", "dhtax_total", "dhtax1", "dhtaxtotal", "dhdiscounttotal",
                                                          "tpqty", "tptax_total","tpreftotal",
                                                          "endqty", "endtax_total","endreftotal",
                                                          "notqty", "nottax_total","notreftotal",
                                                          "topercent","endpercent"
                                                        };

            // Checks the enabling box of four conditions: price, operation list, audit state and
            // field list.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["opid"].IsChecked = true;
            queryCheckBoxDict["ifaudit"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;

        }
    }
}
