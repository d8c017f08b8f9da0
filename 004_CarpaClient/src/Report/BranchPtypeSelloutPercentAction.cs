/*
 * Builds a report grid of quantities per branch and product attributes, sets its query defaults
 * and keeps column visibility and order in step with the query. Initialize registers columns that
 * start hidden and hooks the grid's Loaded and BeforeDataBind events, while InitRptGridColumns
 * supplies the column metadata. Two comma-separated query values drive the rest: dlistfield (row
 * fields) and ddistdetailfield (quantity fields). SetRptGridBeforeRefresh turns them into visible
 * columns, ReSortGridColumn orders the columns with branchid first, and the chart selector methods
 * offer options taken from the same values. QueryItemExtHandler seeds the defaults that these
 * methods later read.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using DalreMex.Base;
using DalreMex.SysUtils;

namespace CarpaClient.Report
{
    public class BranchPtypeSelloutPercentAction : ReportTemplateAction
    {
        /// <summary>
        /// Runs base initialization first, then registers initial hidden states and attaches the
        /// grid handlers, so that each later step acts on the grid prepared by the base class.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Category levels 2 and 3, the product column, color and size start hidden; ptypeid1
            // and branchid are not registered here, which lets them remain visible by default.
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            // The key is the data field "ptypeid", not the column name "ptype" that
            // InitRptGridColumns gives this column.
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            // Merging and the default row count depend on the size of the data source, so they are
            // recalculated before every bind rather than once.
            Grid.BeforeDataBind += Grid_BeforeDataBind;
            Grid.Loaded += Grid_Loaded;
        }

        /// <summary>
        /// On load, the visible base-info columns are reset to only the first category level and
        /// the branch, whatever state the grid had before.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is wrapped in commas so a field matches only as a whole entry; ",ptypeid,"
            // is therefore not found, and ptypeid2 cannot match ptypeid1.
            string autoHideColumn = ",ptypeid1,branchid,";

            var drpGrid = sender as DrpGrid;
            drpGrid.ClearVisibleColumns();

            foreach (var column in drpGrid.Columns)
            {
                // The DataField is lowercased before lookup, so "BranchId" still matches;
                // non-base-info columns are never added here.
                if (column is XWBaseInfoColumn && autoHideColumn.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                {
                    drpGrid.AddVisibleColumn(column.DataField);
                }
            }
        }

        /// <summary>
        /// Switches on cell merging only for visible columns whose names contain "$" or "assist",
        /// and only when the data source holds at least one item; every other column has merging
        /// turned off.
        /// </summary>
        void Grid_BeforeDataBind( object sender,System.EventArgs e)
        {
            // The data source is read as an ICollection, and its count decides both the merging
            // and the row count below.
            int dataCount = (Grid.DataSource as System.Collections.ICollection).Count;
          foreach (Column column in Grid.Columns)
            {
                // The "$" and "assist" checks are separate branches, but both set the same flag;
                // an empty data source falls through to the else branch for every column.
                if (column.IsVisible && column.ColumnName.Contains("$")&&dataCount!=0)
                {
                    column.AutoMerge = true;
                }
                else if( column.IsVisible && column.ColumnName.Contains("assist")&&dataCount!=0)
                {
                    column.AutoMerge = true;
                }
                else
                {
                    column.AutoMerge = false;
                }
          }
            // With 0 items the default row count is 0; otherwise it equals the item count, for
            // example 25 items give 25 rows.
            Grid.DefaultRowCount = dataCount == 0 ? 0 : dataCount;
        }

        /// <summary>
        /// Fixed procedure name this report hands to the template base class.
        /// </summary>
        protected override string DataProcName
        {
            get { return "BranchPtypeSelloutPercent"; }
        }

        /// <summary>
        /// Declares the report's columns as metadata and hands them to
        /// FzDrpGridUtils.AppendColumnByUser, then to AddPtypeAssists.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Order of the list: branch, three category levels, product, color and size as
            // base-info columns; eight hidden assist text columns; three header groups with
            // quantity child columns, some of which are hidden by default; and two top-level
            // number columns, the last shown with two decimal places.
            List<TorvoDexColumnBase> metaData = new List<TorvoDexColumnBase>
                                                 {
                                                     new TorvoDexColumnBase
                                                         {
                                                             // The product entry further down uses ColumnName
                                                             // "ptype" with DataField "ptypeid"; visibility code
                                                             // in this class matches on DataField, so the two
                                                             // must stay consistent.
                                                             TypeName = "bctype",
                                                             DataField = "branchid",
                                                             DisplayFields = "bcusercode,bcfullname",
                                                             ColumnName="bctype",
                                                             IsVisible=true,
                                                             ColumnType = typeof (XWBaseInfoColumn).ToString()
                                                         },
                                                        new TorvoDexColumnBase
                                                             {
                                                                     TypeName = "ptype",
                                                                    DataField = "ptypeid1",
                                                                    DisplayCaptions ="商品类别1编号,商品类别1名称",
                                                                    DisplayFields = "pusercode,pfullname",
                                                                    ColumnName="ptypeid1",
                                                                    IsVisible=true,
                                                                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                                                                 },
                                                                 new TorvoDexColumnBase
                                                                 {
                                                                     TypeName = "ptype",
                                                                    DataField = "ptypeid2",
                                                                    DisplayCaptions = "商品类别2编号,商品类别2名称",
                                                                    DisplayFields = "pusercode,pfullname",
                                                                    ColumnName="ptypeid2",
                                                                    IsVisible=true,
                                                                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                                                                 },
                                                                 new TorvoDexColumnBase
                                                                 {
                                                                     TypeName = "ptype",
                                                                    DataField = "ptypeid3",
                                                                    DisplayCaptions = "商品类别3编号,商品类别3名称",
                                                                    DisplayFields = "pusercode,pfullname",
                                                                    ColumnName="ptypeid3",
                                                                    IsVisible=true,
                                                                    ColumnType = typeof (XWBaseInfoColumn).ToString()
                                                                 },
                                                                new TorvoDexColumnBase
                                                                 {
                                                                     TypeName = "ptype",
                                                                     DataField = "ptypeid",
                                                                     DisplayFields = "pusercode,pfullname",
                                                                     ColumnName="ptype",
                                                                     IsVisible=true,
                                                                     ColumnType = typeof (XWBaseInfoColumn).ToString()
                                                                 },
                                                                 new TorvoDexColumnBase
                                                                 {
                                                                     TypeName = "pctype",
                                                                     DataField = "colorid",
                                                                     DisplayFields = "pcusercode,pcfullname",
                                                                    ColumnName="colorid",
                                                                     IsVisible=true,
                                                                     ColumnType = typeof (XWBaseInfoColumn).ToString()
                                                                 },
                                                                 new TorvoDexColumnBase
                                                                 {
                                                                     TypeName = "pstype",
                                                                     DataField = "sizeid",
                                                                     DisplayFields = "psusercode,psfullname",
                                                                    ColumnName="sizeid",
                                                                     IsVisible=true,
                                                                     ColumnType = typeof (XWBaseInfoColumn).ToString()
                                                                 },
                                                new TorvoDexColumnBase
                                                {
                                                   DataField="assist1",
                                                   ColumnName="assist1",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                new TorvoDexColumnBase
                                                {
                                                   DataField="assist2",
                                                   ColumnName="assist2",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                new TorvoDexColumnBase
                                                {
                                                   DataField="assist3",
                                                   ColumnName="assist3",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                new TorvoDexColumnBase
                                                {
                                                   DataField="assist4",
                                                   ColumnName="assist4",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                new TorvoDexColumnBase
                                                {
                                                   DataField="assist5",
                                                   ColumnName="assist5",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                new TorvoDexColumnBase
                                                {
                                                   DataField="assist6",
                                                   ColumnName="assist6",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                 new TorvoDexColumnBase
                                                {
                                                   DataField="assist7",
                                                   ColumnName="assist7",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                 new TorvoDexColumnBase
                                                {
                                                   DataField="assist8",
                                                   ColumnName="assist8",
                                                   IsVisible=false,
                                                   ColumnType=typeof(TextColumn).ToString()
                                                },
                                                 new TorvoDexColumnBase
                                                {
                                                    Caption="零售",
                                                    ColumnName="ls",
                                                    IsVisible=true,
                                                    ColumnType=typeof(Column).ToString(),
                                                    Children=new List<TorvoDexColumnBase>
                                                    {
                                                        new TorvoDexColumnBase{TypeName="qty",Caption="零售数量", DataField = "lsqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
         new TorvoDexColumnBase{TypeName="qty",Caption="零售退货", DataField = "lsthqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
         new TorvoDexColumnBase{TypeName="qty",Caption="实际零售", DataField = "sjlsqty", RoundMode = DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()}
                                                    }
                                                },
                                                new TorvoDexColumnBase
                                                {
                                                    Caption="入库",
                                                    ColumnName="rk",
                                                    IsVisible=true,
                                                    ColumnType=typeof(Column).ToString(),
                                                    Children=new List<TorvoDexColumnBase>
                                                    {
                                                        new TorvoDexColumnBase{TypeName="qty",Caption="采购入库", DataField = "cgrkqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = false,ColumnType = typeof (XWNumberColumn).ToString()},
           
					new TorvoDexColumnBase{TypeName="qty",Caption="配货入库", DataField = "phrkqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="配货调配入库", DataField = "dprkqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="配货退货入库", DataField = "thrkqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="销售退货入库", DataField = "xsthrkqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = false,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="加盟配货退货入库", DataField = "jmthrkqty",RoundMode = DataDigits.Digits_QtyRound,  IsVisible = false,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="入库合计", DataField = "rktotalqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()}
					
                                                    }
                                                },
                                                new TorvoDexColumnBase
                                                {
                                                    Caption="出库",
                                                    ColumnName="ck",
                                                    IsVisible=true,
                                                    ColumnType=typeof(Column).ToString(),
                                                    Children=new List<TorvoDexColumnBase>
                                                    {
                                                        new TorvoDexColumnBase{TypeName="qty",Caption="销售出库", DataField = "xsckqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = false,ColumnType = typeof (XWNumberColumn).ToString()},
           
					new TorvoDexColumnBase{TypeName="qty",Caption="配货出库", DataField = "phckqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="配货调配出库", DataField = "dpckqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="配货退货出库", DataField = "thckqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="加盟配货出库", DataField = "jmphckqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = false,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{TypeName="qty",Caption="出库合计", DataField = "cktotalqty", RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()}
					
                                                    }
                                                },
                                                 new TorvoDexColumnBase{TypeName="qty",Caption="实际入库", DataField = "sjrktotalqty", ColumnName="sjrktotalqty",RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()},
					new TorvoDexColumnBase{Caption="售罄率%", DataField = "sqlpercent",ColumnName="sqlpercent",DecimalScale=2, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof (XWNumberColumn).ToString()}
                                             };

            // The metadata is appended first, so any columns that AddPtypeAssists works with are
            // already in the grid.
            FzDrpGridUtils.AppendColumnByUser(grid, metaData);
            AddPtypeAssists(grid);
        }

        /// <summary>
        /// Builds the chart X-axis choices: the product field, if it is among the row fields, and
        /// then the branch, which is always appended last.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject  queruData)
        {
            IHashObject allColumnInfo = new HashObject();
            // "ptypeid" is the only row field mapped to a caption; other row fields such as
            // colorid are skipped below.
            allColumnInfo.Add(new[] { "ptypeid" }, new object[] { "商品" });

            HashObjectList ds = new HashObjectList();
            // Removing "ptypecategory" leaves empty entries that the split drops. For example,
            // "ptypecategory,ptypeid,colorid" becomes ",ptypeid,colorid" and then the two fields
            // ptypeid and colorid.
            var gridShowColumns = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            var gridShowFields = gridShowColumns.Split(new[] {","}, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var svField in gridShowFields)
            {
                if (allColumnInfo.ContainsKey(svField))
                {
                    // The display field is the key's first letter plus "fullname", so "ptypeid"
                    // gives "pfullname", which matches the product column's DisplayFields.
                    ds.Add(new HashObject(new[] {"text", "key", "showfield"},new object[]{allColumnInfo.GetValue<string>(svField),svField,string.Format("{0}fullname",svField.Substring(0,1))}));
                }
            }
            // Because the branch entry is always added, ds has at least one item and the first
            // item is selected.
            ds.Add(new HashObject(new[] {"text", "key", "showfield"},new object[]{"机构","branchid","bcfullname"}));
            
            selector.DataSource = ds;
            selector.SelectedIndex = ds.Count>0?0:-1;
        }

        /// <summary>
        /// Fills the Y-axis picker grid with the selected detail quantity fields that have a
        /// caption in the map, followed by the three retail quantity fields, all unchecked.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            IHashObject allColumnInfo = new HashObject();
            // Keys and captions are paired by position, so both arrays must keep the same order
            // and length; a detail field with no key here, such as sqlpercent, is not offered.
            allColumnInfo.Add(new[]
                                  {
                                      "cgrkqty", "phrkqty", "dprkqty", "thrkqty", "xsthrkqty", "jmthrkqty", "rktotalqty",
                                      "xsckqty", "phckqty", "dpckqty", "jmphckqty", "thckqty", "cktotalqty","sjrktotalqty"
                                  }, new object[]
                                         {
                                             "采购入库", "配货入库", "配货调配入库", "配货退货入库", "销售退货入库", "加盟退货入库",
                                             "入库合计",
                                             "销售出库", "配货出库", "配货调配出库", "加盟配货出库", "配货退货出库", "出库合计","实际入库"
                                         });


            HashObjectList ds = new HashObjectList();
            var distDetailFields = queruData.GetValue<string>("ddistdetailfield", "");
            // Empty entries are dropped, so an empty ddistdetailfield yields no detail items and
            // leaves only the three retail fields.
            var detailFields = distDetailFields.Split(new[] {","}, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var svField in detailFields)
            {
                if (allColumnInfo.ContainsKey(svField))
                {
                    ds.Add(new HashObject(new[] {"text", "key", "Checked"},
                                          new object[] {allColumnInfo.GetValue<string>(svField), svField, false}));
                }
            }

            // The retail fields are appended whatever the detail selection, so the grid always
            // lists at least three rows.
            ds.Add(new HashObject(new[]{"text", "key", "Checked"},new object[]{"零售数量","lsqty",false}));
            ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "零售退货", "lsthqty", false }));
            ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "实际零售", "sjlsqty", false }));

            grid.DataSource = ds;
            grid.DefaultRowCount = ds.Count > 0 ? ds.Count : 0;
        }

        /// <summary>
        /// Shows each column whose DataField appears in the combined list of fixed fields, row
        /// fields and detail fields, hides the rest, and then adds category levels according to the
        /// ptypecategory count.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            var drpGrid = grid as DrpGrid;
            // Visible base-info columns are cleared first, so only those re-added in the loop stay
            // visible.
            drpGrid.ClearVisibleColumns();
            //基本方法则只需要设置显示
            var gridShowColumns = queryParams.GetValue<string>("dlistfield", "");
            // The separator is added only when dlistfield is non-empty, so an empty row list does
            // not put an extra comma in front of the detail fields.
            var distShowColumns = string.IsNullOrEmpty(gridShowColumns) ? "" : ",";
            // Example: dlistfield "ptypeid,colorid" with ddistdetailfield "phrkqty" gives
            // ",ptypeid,colorid,phrkqty,".
            gridShowColumns = string.Format(",{0}{1}{2},", gridShowColumns, distShowColumns,
                                            queryParams.GetValue<string>("ddistdetailfield", ""));
            // The fixed fields are prepended, so the example becomes
            // ",branchid,lsqty,lsthqty,sjlsqty,,ptypeid,colorid,phrkqty,,"; the doubled commas do
            // not affect the ",field," lookups.
            gridShowColumns = string.Format(",{0}{1},", "branchid,lsqty,lsthqty,sjlsqty,", gridShowColumns);
            if (string.IsNullOrEmpty(gridShowColumns))
            {
                grid.IsVisible = false;
                return;
            }
            grid.IsVisible = true;
            foreach (Column column in grid.Columns)
            {
                // The DataField is lowercased and trimmed and looked up with surrounding commas,
                // so "ptypeid" does not match inside "ptypeid1".
                if (column.DataField != null && gridShowColumns.IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0)
                {
                    // Base-info columns change visibility through the report's register and the
                    // DrpGrid visible list; plain columns change both IsVisible and the DrpGrid
                    // common-column state.
                    if (column is XWBaseInfoColumn)
                    {
                        this.ChangeRptGridColumnVisibleState(column.DataField, true);
                        drpGrid.AddVisibleColumn(column.DataField);
                    }
                    else
                    {
                        column.IsVisible = true;
                        drpGrid.SetCommonColumnVisible(column.DataField, true);
                    }
                }
                else
                {
                    // A hidden base-info column is only marked in the register; it was already
                    // dropped from the visible list when the list was cleared.
                    if (column is XWBaseInfoColumn)
                        this.ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                    {
                        column.IsVisible = false;
                        drpGrid.SetCommonColumnVisible(column.DataField, false);
                    }
                }
                // This check searches the whole combined string for "ptypecategory", so it runs
                // for each column once category levels are among the row fields.
                if (gridShowColumns.IndexOf("ptypecategory") != -1)
                {
                    var ptypeCategorys = queryParams.GetValue<string>("ptypecategory", "").Split(new[]{","},StringSplitOptions.RemoveEmptyEntries);
                    // Among the columns defined here, only ptypeid1, ptypeid2 and ptypeid3 contain
                    // "ptypeid" and are eight characters long; the eighth character is the level
                    // digit.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        // An empty category selection still shows level 1. Example: ptypecategory
                        // "1,2" gives a maximum of 2, so ptypeid1 and ptypeid2 are shown and
                        // ptypeid3 is not.
                        var maxCatalogCount = ptypeCategorys.Length == 0 ? 1 : ptypeCategorys.Length;
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= maxCatalogCount)
                        {
                            // This runs after the general show or hide above, so a category level
                            // within the count is shown even if it was hidden by that step.
                            this.ChangeRptGridColumnVisibleState(column.DataField, true);
                            drpGrid.AddVisibleColumn(column.DataField);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the query panel defaults. The row-field list has its "ptypecategory" row checked,
        /// containsstop is checked, one category level is selected, the detail quantity fields are
        /// preset, and three filter checkboxes are turned on.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict,
                                                    Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // The lookup object holds the row values that should start checked; only
            // "ptypecategory" is listed.
            IHashObject colKeyTextPairs = new HashObject(new[] {"ptypecategory"},new object[]{""});

            var grid = queryControlDict["dlistfield"] as DataGrid;
            // The rows returned by SaveData are marked through their "checked" key; other rows
            // keep their current state.
            var datas = grid.SaveData();
            foreach (IHashObject data in datas)
            {
                if (colKeyTextPairs.ContainsKey(data.GetValue<string>("value","")))
                {
                    data["checked"] = true;
                }
            }

            (queryControlDict["containsstop"] as CheckBox).IsChecked = true;
            var ptypeCategoryEdit = queryControlDict["ptypecategory"] as CheckBoxList;
            // A single value "1" means SetRptGridBeforeRefresh shows only category level 1 by
            // default.
            ptypeCategoryEdit.Value=new object[]{ "1" };

            var detailEdit = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // The preset includes sqlpercent; it is shown by SetRptGridBeforeRefresh even though
            // the Y-axis picker does not offer it.
            detailEdit.Value = new object[] {"phrkqty","dprkqty","thrkqty","rktotalqty","phckqty","dpckqty","thckqty","cktotalqty","sjrktotalqty","sqlpercent" };
            
            //默认选择加载        
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            // The checkboxes for dlistfield, ptypecategory and ddistdetailfield are enabled so the
            // defaults set above are part of the query.
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }

        /// <summary>
        /// Runs the base validation, then checks the publish-date pair; the result of the base call
        /// is not used, and this method returns true.
        /// </summary>
        protected override bool ValidationQueryValue(Dictionary<string, System.Windows.Controls.Control> queryControlDict,
                                                     Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // The first condition is an exclusive or: it is true when exactly one of the start and
            // end checkboxes is checked.
            base.ValidationQueryValue(queryControlDict, queryCheckBoxDict);
            //上市时间做验证
            UIUtils.CheckError((queryCheckBoxDict["publishtime_s"].IsChecked && !queryCheckBoxDict["publishtime_e"].IsChecked) || (!queryCheckBoxDict["publishtime_s"].IsChecked && queryCheckBoxDict["publishtime_e"].IsChecked), "上市开始日期和上市结束日期必须同时选择");
            var startDateEdit = queryControlDict["publishtime_s"] as DateEdit;
            var endDateEdit = queryControlDict["publishtime_e"] as DateEdit;
            // The start-after-end comparison is passed to CheckError whether or not the date
            // checkboxes are checked, and the message is built from the editors' labels.
            UIUtils.CheckError((Convert.ToDateTime(startDateEdit.Value) > Convert.ToDateTime(endDateEdit.Value)), string.Format("{0}不能大于{1}",startDateEdit.Label,endDateEdit.Label));
            return true;
        }
        /// <summary>
        /// Sets DisplayIndex so the columns appear in the order of the row fields, starting with
        /// branchid; "groupfield" is used only when dlistfield is absent.
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            string orderFileds = null;
            if (queryParams.ContainsKey("dlistfield"))
            {
                // Example: dlistfield "ptypeid,colorid" gives "branchid,ptypeid,colorid", so the
                // branch columns come first.
                orderFileds = string.Format("{0}{1}", "branchid,", queryParams.GetValue<string>("dlistfield", ""));
            }
            if (orderFileds == null&&queryParams.ContainsKey("groupfield"))
            {
                orderFileds = queryParams.GetValue<string>("groupfield");
            }
            // When neither query key is present, the column order is left unchanged.
            if (orderFileds!=null)
            {
                string newGridConfig = orderFileds.ToLower();
                // The split keeps empty entries, so a trailing comma produces an empty key as
                // well.
                string [] orderFiledArray = newGridConfig.Split(new char[] { ',' });
                // One list per key collects the columns belonging to that field; DisplayIndex is
                // later assigned by walking the keys in order.
                HashObject allOrderList = new HashObject();
                foreach (string orderFiled in orderFiledArray)
                {
                    allOrderList.Add(orderFiled, new List<Column>());
                }
                List<Column> orderList = null;
                string columnName = null;
                bool isPtypeIdExists = false;
                var showField = "," + orderFileds.ToLower().Trim(',') + ",";
                // The per-field columns of the product code are checked for only when category
                // levels are requested, since the result is used only for the "ptypecategory" key.
                if (showField.Contains(",ptypecategory,"))
                {
                    foreach (Column column in Grid.Columns)
                    {
                        if ((column.ColumnName ?? "").Contains("$"))
                        {
                            // If the product code column is visible, category columns are not
                            // grouped under "ptypecategory" below.
                            if (column.IsVisible && column.DataField != null && column.DataField == "ptypeid_pusercode")
                                isPtypeIdExists = true;
                        }
                    }

                }
                foreach (Column column in Grid.Columns)
                {
                    // Matching uses the lowercased DataField, and a null DataField becomes an
                    // empty string.
                    columnName = (column.DataField ?? "").ToLower();
                    // Columns whose names contain "$" are matched by DataField prefix, so a column
                    // such as "ptypeid_pusercode" is placed under "ptypeid"; other columns need an
                    // exact key.
                    if ((column.ColumnName ?? "").Contains("$"))
                    {
                        foreach (var keyField in orderFiledArray)
                        {
                            if (columnName.StartsWith(keyField))
                            {
                                orderList = allOrderList.GetValue<List<Column>>(keyField);
                                orderList.Add(column);
                            }
                            else if (keyField.Equals("ptypecategory"))
                            {
                                // Category level columns are added under "ptypecategory" only when
                                // the product code column is not visible.
                                if (!isPtypeIdExists&&(columnName.IndexOf("ptypeid1") >= 0 || columnName.IndexOf("ptypeid2") >= 0 || columnName.IndexOf("ptypeid3") >= 0))
                                {
                                    orderList = allOrderList.GetValue<List<Column>>(keyField);
                                    orderList.Add(column);
                                }
                            }
                        }
                    }
                    else if (allOrderList.ContainsKey(columnName))
                    {
                        // Columns without "$" are placed only when their lowercased DataField is
                        // itself one of the keys.
                        orderList = allOrderList.GetValue<List<Column>>(columnName);
                        orderList.Add(column);
                    }
                }
                // The indexes are consecutive across groups. Example: with two branch columns and
                // three product columns, the branch columns get 0 and 1 and the product columns
                // get 2 to 4.
                int displayIndex = 0;
                foreach (var keyField in orderFiledArray)
                {
                    orderList = allOrderList.GetValue<List<Column>>(keyField);
                    foreach (var column in orderList)
                    {
                        // Columns that match no key keep their current DisplayIndex.
                        column.DisplayIndex = displayIndex;
                        displayIndex++;
                    }
                }
            }
        }
    }
}
