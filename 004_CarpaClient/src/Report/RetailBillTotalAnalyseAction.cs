/*
 * Sets up a retail bill total analysis report on top of ReportTemplateAction. Initialize registers
 * columns that start hidden and hooks the grid's Loaded and BeforeDataBind events.
 * InitRptGridColumns supplies base-info columns (branch, handler, product category levels,
 * product, color, size, assist fields) and numeric columns. Before each refresh,
 * SetRptGridBeforeRefresh shows only the columns named in the "dlistfield" and "ddistdetailfield"
 * query parameters, and ReSortGridColumn orders them by the group order in "dlistfield". The chart
 * selectors and the default query controls are filled from the same parameter names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalreMex.SysUtils;
using Carpa.Collections;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using CarpaClient.Common;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    public class RetailBillTotalAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// base.Initialize runs first, and the event handlers are attached after the registrations.
        /// Grid is cast to DataGrid, so this throws InvalidCastException if Grid is any other type.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // These twelve keys are registered with an initial visible state of false: category
            // levels 2 and 3, all eight assist fields, color and size. ptypeid1, branchid, etypeid
            // and ptypeid are not in this list.
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("assist1", false);
            RptGridColInitVisibleStateRegister.Add("assist2", false);
            RptGridColInitVisibleStateRegister.Add("assist3", false);
            RptGridColInitVisibleStateRegister.Add("assist4", false);
            RptGridColInitVisibleStateRegister.Add("assist5", false);
            RptGridColInitVisibleStateRegister.Add("assist6", false);
            RptGridColInitVisibleStateRegister.Add("assist7", false);
            RptGridColInitVisibleStateRegister.Add("assist8", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            ((DataGrid)Grid).BeforeDataBind += Grid_BeforeDataBind;
            ((DataGrid)Grid).Loaded += Grid_Loaded;
        }

        /// <summary>
        /// When the grid loads, its visible base-info columns are reset so that only
        /// XWBaseInfoColumns whose DataField is "ptypeid" (any case) are added back.
        /// DataField.ToLower is only reached for XWBaseInfoColumns, because &amp;&amp;
        /// short-circuits.
        /// </summary>
        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The commas wrap each name so only whole names match. The column "ptypeid1" is
            // searched as ",ptypeid1,", which is not found, so category columns are not re-added
            // here.
            string str = ",ptypeid,";

            // If sender is not a DrpGrid, the as-cast yields null and the next call throws
            // NullReferenceException.
            DrpGrid dataGrid = sender as DrpGrid;
            dataGrid.ClearVisibleColumns();
            foreach (Column col in dataGrid.Columns)
            {
                if (col is XWBaseInfoColumn && str.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                    dataGrid.AddVisibleColumn(col.DataField);
            }
        }

        /// <summary>
        /// Runs before each bind. AutoMerge is set to true only for columns whose ColumnName
        /// contains "$" and that are visible, and only when the DataSource has rows. Every other
        /// column is explicitly set to false, so a merge left over from an earlier bind does not
        /// carry over.
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            ((DataGrid)Grid).DefaultRowCount = 0;
            foreach (Column col in ((DataGrid)Grid).Columns)
            {
                // DataSource.Count is only read once the first two conditions hold, because &&
                // short-circuits.
                if (col.ColumnName.Contains("$") && col.IsVisible && ((DataGrid)Grid).DataSource.Count != 0)
                {
                    col.AutoMerge = true;
                }
                else
                {
                    col.AutoMerge = false;
                }
            }
        }

        /// <summary>
        /// Builds column descriptors and hands them to FzDrpGridUtils.AppendColumnByUser before
        /// base.InitRptGridColumns runs. Base-info entries carry a TypeName and a pair of
        /// DisplayFields (code field, name field). Numeric entries carry only a Caption, DataField
        /// and column type, and have no ColumnName.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<DalreMex.Base.TorvoDexColumnBase> lst = new List<DalreMex.Base.TorvoDexColumnBase>()
            {
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    // DisplayCaptions and DisplayFields each list two comma-separated entries in
                    // the same order. The ptypeid, colorid, sizeid and assist entries give no
                    // DisplayCaptions. The ptypeid entry's ColumnName is "ptype", while the
                    // category levels use their DataField as ColumnName.
                    TypeName = "bctype",
                    DataField = "branchid",
                    DisplayCaptions = "机构编号,机构",
                    DisplayFields = "bcusercode,bcfullname",
                    ColumnName = "bctype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "etype",
                    DataField = "etypeid",
                    DisplayCaptions = "经手人编号,经手人",
                    DisplayFields = "eusercode,efullname",
                    ColumnName = "etype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "ptypeid1",
                    DisplayCaptions = "商品类别1编码,商品类别1名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "ptypeid2",
                    DisplayCaptions = "商品类别2编码,商品类别2名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "ptypeid3",
                    DisplayCaptions = "商品类别3编码,商品类别3名称",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptypeid3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "ptypeid",
                    DisplayFields = "pusercode,pfullname",
                    ColumnName = "ptype",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "pctype",
                    DataField = "colorid",
                    DisplayFields = "pcusercode,pcfullname",
                    ColumnName = "colorid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "pstype",
                    DataField = "sizeid",
                    DisplayFields = "psusercode,psfullname",
                    ColumnName = "sizeid",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist1",
                    DisplayFields = "assist1",
                    ColumnName = "assist1",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist2",
                    DisplayFields = "assist2",
                    ColumnName = "assist2",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist3",
                    DisplayFields = "assist3",
                    ColumnName = "assist3",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist4",
                    DisplayFields = "assist4",
                    ColumnName = "assist4",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist5",
                    DisplayFields = "assist5",
                    ColumnName = "assist5",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist6",
                    DisplayFields = "assist6",
                    ColumnName = "assist6",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist7",
                    DisplayFields = "assist7",
                    ColumnName = "assist7",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    TypeName = "ptype",
                    DataField = "assist8",
                    DisplayFields = "assist8",
                    ColumnName = "assist8",
                    IsVisible = true,
                    ColumnType = typeof(XWBaseInfoColumn).ToString()
                },
                new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "数量",
                    DataField = "djqty",
                    IsVisible = true,
                    ColumnType = typeof(TextColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "报价",
                    DataField = "djprice",
                    IsVisible = true,
                    ColumnType = typeof(TextColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "金额",
                    DataField = "djtotal",
                    NumberType =NumberType.直接显示, 
                    IsVisible = true,
                    ColumnType = typeof(NumberColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "折扣%",
                    DataField = "djdiscount",
                    IsVisible = true,
                    ColumnType = typeof(TextColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "折后单价",
                    DataField = "discountprice",
                    IsVisible = true,
                    ColumnType = typeof(TextColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "折后金额",
                    DataField = "discounttotal",
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "vip折扣%",
                    DataField = "vipdiscount",
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "成交金额",
                    DataField = "cjtotal",
                    IsVisible = true,
                    ColumnType = typeof(TextColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "抽成额",
                    DataField = "cctotal",
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "参考单价",
                    DataField = "refprice",
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                },new DalreMex.Base.TorvoDexColumnBase()
                {
                    Caption = "参考金额",
                    DataField = "reftotal",
                    IsVisible = true,
                    ColumnType = typeof(XWNumberColumn).ToString()
                }
            };
            // The descriptor list is appended first and the base initialisation runs afterwards.
            FzDrpGridUtils.AppendColumnByUser(grid, lst);
            base.InitRptGridColumns(grid);
        }

        /// <summary>
        /// Builds the chart X-axis choices from the grouping fields in "dlistfield". Only keys
        /// present in fieldDict become entries, and fieldDict holds just "branchid".
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            IHashObject fieldDict = new HashObject();
            fieldDict.Add(new[]{"branchid"},new object[]{"机构"});

            HashObjectList lst = new HashObjectList();
            // Replace removes "ptypecategory" anywhere in the string, and RemoveEmptyEntries drops
            // the empty slot it leaves. Example: "branchid,ptypecategory,etypeid" becomes
            // "branchid,,etypeid" and splits to ["branchid","etypeid"]. Only "branchid" then
            // yields an entry.
            string[] arr = queryParams.GetValue("dlistfield", "").Replace("ptypecategory", "").Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in arr)
            {
                if (fieldDict.ContainsKey(s))
                {
                    // The show field is the key's first letter plus "fullname", except "branchid",
                    // which gives "bcfullname".
                    lst.Add(new HashObject(new[] { "text", "key", "showfield" },
                        new object[] { fieldDict.GetValue<string>(s), s, s == "branchid" ? "bcfullname" : s.Substring(0, 1) + "fullname" }));
                }
            }
            // The product entry is added unconditionally after the matched fields, so it is always
            // last in the list.
            lst.Add(new HashObject(new[] { "text", "key", "showfield" },
                new object[] { "商品", "ptypeid", "pfullname" }));
            selector.DataSource = lst;
            // Because the product entry is always added, lst.Count is at least one here and the
            // first item is selected.
            selector.SelectedIndex = lst.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Builds the chart Y-axis choices from "ddistdetailfield", keeping only the six amount and
        /// quantity fields in fieldDict, in the order they appear in the parameter. Each row starts
        /// unchecked.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            IHashObject fieldDict = new HashObject();
            fieldDict.Add(new[] { "djqty", "djtotal", "discounttotal", "cjtotal", "cctotal", "reftotal" },
                new object[] { "数量", "金额", "折后金额", "成交金额", "抽成额", "参考金额" });

            HashObjectList lst = new HashObjectList();
            string discValue = queryParams.GetValue("ddistdetailfield", "");
            // Example: "djqty,djprice,djtotal" yields two rows, 数量 and 金额, because djprice is not
            // in fieldDict.
            string[] arr = discValue.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in arr)
            {
                if (fieldDict.ContainsKey(s))
                {
                    lst.Add(new HashObject(new[] { "text", "key", "Checked" },
                        new object[] { fieldDict.GetValue<string>(s), s, false }));
                }
            }
            grid.DataSource = lst;
            // The count is never negative, so this sets the row count to exactly the number of
            // entries, including zero.
            grid.DefaultRowCount = lst.Count > 0 ? lst.Count : 0;
        }

        /// <summary>
        /// Recomputes column visibility from the query before each refresh. The visible base-info
        /// list is cleared first, so only columns matched below are added back.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            ((DrpGrid)grid).ClearVisibleColumns();

            string showFields = queryParams.GetValue("dlistfield", "");
            // The comma is only inserted when dlistfield is non-empty. Example: "branchid" and
            // "djqty" give "branchid,djqty", while an empty dlistfield gives just "djqty".
            string separator = string.IsNullOrEmpty(showFields) ? "" : ",";
            showFields = string.Format("{0}{1}{2}", showFields, separator, queryParams.GetValue("ddistdetailfield", ""));
            foreach (Column col in grid.Columns)
            {
                // This applies to every NumberColumn, visible or not.
                if (col is NumberColumn) ((NumberColumn)col).DisplayEmptyForZero = true;
                // This is a substring test on the combined string, not a whole-name match. For
                // example, a column with DataField "ptypeid" matches when showFields contains
                // "ptypeid1".
                if (col.DataField != null && showFields.IndexOf(col.DataField.ToLower().Trim()) >= 0)
                {
                    if (col is XWBaseInfoColumn)
                    {
                        // Base-info columns go through the report's visible-state register and the
                        // DrpGrid visible list. Other columns are switched via IsVisible and
                        // SetCommonColumnVisible.
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                        ((DrpGrid)grid).AddVisibleColumn(col.DataField);
                    }
                    else
                    {
                        col.IsVisible = true;
                        // DataField is already known to be non-null here from the condition above.
                        if (col.DataField != null) ((DrpGrid)grid).SetCommonColumnVisible(col.DataField, true);
                    }
                }
                else
                {
                    // In this branch DataField may be null, which is why the calls below check it.
                    if (col is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                    {
                        col.IsVisible = false;
                        // Non-null DataField is required before telling the DrpGrid to hide the
                        // common column.
                        if (col.DataField != null) ((DrpGrid)grid).SetCommonColumnVisible(col.DataField, false);
                    }
                }

                // This runs for every column after the visibility decision above, so it can
                // re-show a category column just hidden there. Category columns are shown up to
                // the number of selected category entries, with a minimum of one. Example:
                // ptypecategory "1,2" shows ptypeid1 and ptypeid2, and "" shows only ptypeid1. The
                // count is used, not the values, so "1,3" also shows levels 1 and 2.
                if (showFields.IndexOf("ptypecategory") != -1)
                {
                    string[] ptypecategorys = queryParams.GetValue<string>("ptypecategory", "")
                        .Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // Among the columns built here, only ptypeid1, ptypeid2 and ptypeid3 contain
                    // "ptypeid" and are eight characters long.
                    if (col.DataField != null
                        && col.DataField.IndexOf("ptypeid") != -1 && col.DataField.Length == 8)
                    {
                        int ptypecategoryLength = ptypecategorys.Length == 0 ? 1 : ptypecategorys.Length;
                        // The eighth character is the level digit. Levels above the allowed count
                        // skip the show calls.
                        if (Convert.ToInt32(col.DataField.Substring(7, 1)) > ptypecategoryLength) continue;
                        ((DrpGrid)grid).AddVisibleColumn(col.DataField);
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a "checktime_s" value taken from the time range's BeginDate to the base query
        /// values whenever a time range is given.
        /// </summary>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            IList queryValues = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            bool hasDateControlCheck = true;
            if (timeRange != null)
            {
                HashObject fieldValue = null;
                // hasDateControlCheck is always true, so the condition holds and
                // PrevQueryParams.ContainsKey is never evaluated here.
                if (hasDateControlCheck || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    fieldValue = new HashObject();
                    fieldValue["fieldvalue"] = timeRange["BeginDate"];
                    fieldValue["fieldname"] = "checktime_s";
                    queryValues.Add(fieldValue);
                }
            }
            return queryValues;
        }

        /// <summary>
        /// Orders grid columns by the grouping fields. Columns for the first group get DisplayIndex
        /// 0, 1, and so on, then the next group continues the count.
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            string groupField = null;
            if (queryParams.ContainsKey("dlistfield"))
            {
                // Once the "dlistfield" key exists, groupField is a non-null string, even if
                // empty. The "groupfield" fallback below is then only used when that key is
                // absent.
                groupField = string.Format("{0}", queryParams.GetValue<string>("dlistfield", ""));
            }
            if (groupField == null && queryParams.ContainsKey("groupfield"))
            {
                groupField = queryParams.GetValue<string>("groupfield");
            }
            if (groupField != null)
            {
                string groups = groupField.ToLower();
                // The names are lowercased before splitting, and the lowercased column DataFields
                // below are compared against them.
                string[] arrGroup = groups.Split(new[] { ',' });
                HashObject groupIndexDict = new HashObject();
                foreach (string s in arrGroup)
                {
                    groupIndexDict.Add(s, new List<Column>());
                }
                List<Column> lst = null;
                string dataField = null;

                // The flag is only set when ptypecategory is a group and a visible "$" column with
                // DataField "ptypeid_pusercode" exists. Otherwise, category-level columns are
                // grouped under ptypecategory below.
                bool hasPtypeIdColumn = false;//已经存在ptypeid_的列标志
                // Wrapping with commas makes the Contains test match only the whole name
                // "ptypecategory".
                string curGroups = "," + groups.Trim(',') + ",";
                if (curGroups.Contains(",ptypecategory,"))
                {
                    foreach (Column col in ((DataGrid)Grid).Columns)
                    {
                        Column currentColumn = col;
                        if ((currentColumn.ColumnName ?? "").Contains("$"))
                        {
                            if (!currentColumn.IsVisible) continue;
                            if (currentColumn.DataField != null && currentColumn.DataField == "ptypeid_pusercode")
                                hasPtypeIdColumn = true;
                        }
                    }
                }
                // "$" columns join every group their DataField starts with. Other columns join a
                // group only when their DataField equals the group name exactly.
                foreach (Column col in ((DataGrid)Grid).Columns)
                {
                    Column currentColumn = col;
                    dataField = (currentColumn.DataField ?? "").ToLower();
                    if ((currentColumn.ColumnName ?? "").Contains("$"))
                    {
                        foreach (string group in arrGroup)
                        {
                            // A column whose DataField starts with several group names is added to
                            // each of those lists. Its DisplayIndex is then assigned once per
                            // list, and the last assignment wins.
                            if (dataField.StartsWith(group))
                            {
                                lst = groupIndexDict.GetValue<List<Column>>(group);
                                lst.Add(currentColumn);
                            }
                            else if(group.Equals("ptypecategory") && !hasPtypeIdColumn && (dataField.IndexOf("ptypeid1") >= 0 || dataField.IndexOf("ptypeid2") >= 0 || dataField.IndexOf("ptypeid3") >= 0))
                            {
                                lst = groupIndexDict.GetValue<List<Column>>(group);
                                lst.Add(currentColumn);
                            }
                        }
                    }
                    else if (groupIndexDict.ContainsKey(dataField))
                    {
                        lst = groupIndexDict.GetValue<List<Column>>(dataField);
                        lst.Add(currentColumn);
                    }
                }

                // Example: groups "branchid,etypeid", each with two matching columns, give
                // DisplayIndex 0 and 1 to the branch columns and 2 and 3 to the handler columns.
                // Columns in no group keep their existing index.
                int groupCount = 0;
                foreach (string group in arrGroup)
                {
                    lst = groupIndexDict.GetValue<List<Column>>(group);
                    foreach (Column col in lst)
                    {
                        col.DisplayIndex = groupCount;
                        groupCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Fills default query-control values. The Dictionary indexers throw KeyNotFoundException
        /// if a key is missing, and the as-casts yield null if a control is of another type.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            var priceSource = Service.GetPrice_RS();

            DropDownEdit pricebox = queryControlDict["salepriceid"] as DropDownEdit;
            // prices and priceSource refer to the same list object, so the entry inserted at index
            // 0 is part of the DataSource bound below.
            var prices = priceSource;
            prices.Insert(0, new HashObject(new[] { "text", "value" }, new[] { "单据价格", "" }));
            pricebox.DataTextField = "text";
            pricebox.DataValueField = "value";
            pricebox.DataSource = priceSource;
            // An empty value selects the inserted 单据价格 entry.
            pricebox.Value = "";

            // Only the "ptypecategory" item of the dlistfield data is marked checked.
            IHashObject checkedFields = new HashObject(new[] { "ptypecategory"}, new[] { "" });
            DataGrid discGrid = queryControlDict["dlistfield"] as DataGrid;
            IList discLst = discGrid.SaveData();//获取原始数据
            foreach (IHashObject discItem in discLst)
            {
                if (checkedFields.ContainsKey(discItem.GetValue<string>("value", "")))
                {
                    discItem["checked"] = true;
                }
            }

            CheckBoxList category = queryControlDict["ptypecategory"] as CheckBoxList;
            // Category level "1" is selected by default, which matches the minimum of one category
            // column used in SetRptGridBeforeRefresh.
            category.Value = new object[] { "1" };

            CheckBoxList detaildisc = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // All eleven detail fields are selected by default.
            detaildisc.Value = new object[] { "djqty", "djprice", "djtotal", "djdiscount", "discountprice", "discounttotal", "refprice", "reftotal", "vipdiscount", "cjtotal", "cctotal" };

            // The three query checkboxes are switched on.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }
    }
}
