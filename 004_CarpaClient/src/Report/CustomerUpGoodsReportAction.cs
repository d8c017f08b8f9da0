/*
 * Drives a report whose rows come from the FZCustomerUpGoods data procedure: it defines the grid
 * columns and pre-fills the query form. Before each refresh it shows only the columns named by the
 * dlistfield and ddistdetailfield query values, and it orders them by dlistfield or groupfield.
 * QueryItemExtHandler sets defaults on the controls keyed dlistfield, ddistdetailfield and
 * ptypecategory. SetRptGridBeforeRefresh, ReSortGridColumn and the two chart selector methods
 * later read those same keys from queryParams. Two grid event handlers reset the base-info visible
 * list on load and adjust cell merging and row count before every data bind.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using DalreMex.Base;
using DalreMex.SysUtils;
using System.Linq;

namespace CarpaClient.Report
{
    /// <summary>
    /// Each member either overrides a ReportTemplateAction hook or handles a grid event. The column
    /// keys shared across them (ptypeid1 to ptypeid3, ptypeid, assist1 to assist8 and the detail
    /// fields) must stay consistent with InitRptGridColumns.
    /// </summary>
    public class CustomerUpGoodsReportAction : ReportTemplateAction
    {
        /// <summary>
        /// Runs base.Initialize before touching RptGridColInitVisibleStateRegister and Grid, then
        /// records which columns start hidden and hooks the two grid events.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Twelve columns start hidden: category levels 2 and 3, the eight assist fields,
            // colour and size. Category level 1 and ptypeid are not registered here, and
            // SetRptGridBeforeRefresh later changes these states through
            // ChangeRptGridColumnVisibleState.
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
            // BeforeDataBind drives AutoMerge and DefaultRowCount on every bind, while Loaded
            // rebuilds the base-info visible list whenever the grid raises it.
            Grid.BeforeDataBind += new System.EventHandler(Grid_BeforeDataBind);
            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
        }

        /// <summary>
        /// Leaves ptypeid as the only base-info column in the DrpGrid visible list; non-base-info
        /// columns are not touched here.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // Names are wrapped in commas before searching, so only an exact name matches:
            // ",ptypeid1," is not found in ",ptypeid,", so the category-level columns stay out of
            // the visible list.
            string defaultVisibleFields = ",ptypeid,";
            DrpGrid drpGrid = sender as DrpGrid;
            // The list is cleared first so that it ends up holding just the matches from this
            // pass.
            drpGrid.ClearVisibleColumns();
            foreach (Column gridColumn in drpGrid.Columns)
            {
                if (gridColumn is XWBaseInfoColumn && defaultVisibleFields.IndexOf(string.Format(",{0},", gridColumn.DataField.ToLower())) != -1)
                    drpGrid.AddVisibleColumn(gridColumn.DataField);
            }
        }

        /// <summary>
        /// Sets AutoMerge to true only on visible columns whose ColumnName contains "$" or
        /// "assist", and only when there are rows. Every other column, and every column when the
        /// source is empty, is set to false, so a previous bind's setting never carries over.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, System.EventArgs e)
        {
            // Requires the DataSource to implement ICollection. A count of 0 turns merging off for
            // all columns below.
            int rowCount = ((ICollection)Grid.DataSource).Count;
            foreach (Column gridColumn in Grid.Columns)
            {
                if (gridColumn.IsVisible && gridColumn.ColumnName.Contains("$") && rowCount != 0)
                    gridColumn.AutoMerge = true;
                else if (gridColumn.IsVisible && gridColumn.ColumnName.Contains("assist") && rowCount != 0)
                    gridColumn.AutoMerge = true;
                else
                    gridColumn.AutoMerge = false;
            }
            // DefaultRowCount follows the number of bound rows, so an empty source gives 0.
            Grid.DefaultRowCount = rowCount == 0 ? 0 : rowCount;
        }

        protected override string DataProcName
        {
            get
            {
                return "FZCustomerUpGoods";
            }
        }

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The DataField values here are what the visibility and sort code match against.
            // ptypeid1 to ptypeid3 are exactly eight characters long, so SetRptGridBeforeRefresh
            // can read the level digit at index 7. The product column uses ptypeid, which is seven
            // characters long, so it falls outside that rule.
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>() { 
               new TorvoDexColumnBase() { TypeName="ptype",DataField="ptypeid1",DisplayCaptions="商品类别1编码,商品类别1名称",DisplayFields="pusercode,pfullname",ColumnName="ptypeid1",IsVisible = true ,ColumnType =typeof(XWBaseInfoColumn).ToString()},
               new TorvoDexColumnBase() { TypeName="ptype",DataField="ptypeid2",DisplayCaptions="商品类别2编码,商品类别2名称",DisplayFields="pusercode,pfullname",ColumnName="ptypeid2",IsVisible = true ,ColumnType =typeof(XWBaseInfoColumn).ToString()},
               new TorvoDexColumnBase() { TypeName="ptype",DataField="ptypeid3",DisplayCaptions="商品类别3编码,商品类别3名称",DisplayFields="pusercode,pfullname",ColumnName="ptypeid3",IsVisible = true ,ColumnType =typeof(XWBaseInfoColumn).ToString()},
               new TorvoDexColumnBase() { TypeName="ptype",DataField="ptypeid",DisplayFields="pusercode,pfullname",ColumnName="ptype",IsVisible = true ,ColumnType =typeof(XWBaseInfoColumn).ToString()},
               new TorvoDexColumnBase() { TypeName="pctype",DataField="colorid",DisplayFields="pcusercode,pcfullname",ColumnName="colorid",IsVisible = true ,ColumnType =typeof(XWBaseInfoColumn).ToString()},
               new TorvoDexColumnBase() { TypeName="pstype",DataField="sizeid",DisplayFields="psusercode,psfullname",ColumnName="sizeid",IsVisible = true ,ColumnType =typeof(XWBaseInfoColumn).ToString()},

               new TorvoDexColumnBase() { DataField="assist1",ColumnName="assist1",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},
               new TorvoDexColumnBase() { DataField="assist2",ColumnName="assist2",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},
               new TorvoDexColumnBase() { DataField="assist3",ColumnName="assist3",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},
               new TorvoDexColumnBase() { DataField="assist4",ColumnName="assist4",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},
               new TorvoDexColumnBase() { DataField="assist5",ColumnName="assist5",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},
               new TorvoDexColumnBase() { DataField="assist6",ColumnName="assist6",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},
               new TorvoDexColumnBase() { DataField="assist7",ColumnName="assist7",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},
               new TorvoDexColumnBase() { DataField="assist8",ColumnName="assist8",IsVisible = false ,ColumnType =typeof(TextColumn).ToString()},

               new TorvoDexColumnBase() { Caption = "首次入库日期", DataField = "firstrkdate", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "首次发货日期", DataField = "firstphdate", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "到配时差", DataField = "dpdays", DecimalScale=2,NumberType=NumberType.Float, IsVisible = true, ColumnType = typeof(NumberColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "当前日期", DataField = "nowdate",  IsVisible = true, ColumnType =typeof(TextColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "过季日期", DataField = "enddate",  IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "进货数", DataField = "inqty", TypeName = "qty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "销售数", DataField = "saleqty", TypeName = "qty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "库存数", DataField = "stockqty", TypeName = "qty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
               new TorvoDexColumnBase() { Caption = "新上货客户", ColumnName = "up",   IsVisible = true
                                       ,ColumnType = typeof(Column).ToString(),Children=new List<TorvoDexColumnBase>(){
                                        new TorvoDexColumnBase() { Caption = "客户数",DataField = "upcustomer",  DecimalScale=0,IsVisible = true, ColumnType =typeof(XWNumberColumn).ToString()},
                                                new TorvoDexColumnBase() { Caption = "上货数",DataField = "upqty", TypeName = "qty",  IsVisible = true, ColumnType =typeof(XWNumberColumn).ToString()}                              
                                   }},
               new TorvoDexColumnBase() { Caption = "补货客户", ColumnName = "bh",  IsVisible = true
                                       ,ColumnType = typeof(Column).ToString(),Children=new List<TorvoDexColumnBase>(){
                                        new TorvoDexColumnBase() { Caption = "客户数",DataField = "bhcustomer",DecimalScale=0,  IsVisible = true, ColumnType =typeof(XWNumberColumn).ToString()},
                                                new TorvoDexColumnBase() { Caption = "补货数",DataField = "bhqty",TypeName = "qty",  IsVisible = true, ColumnType =typeof(XWNumberColumn).ToString()}                              
                                   }},
               new TorvoDexColumnBase() { Caption = "退货客户", DataField = "th",IsVisible = true
                                       ,ColumnType = typeof(Column).ToString(),Children=new List<TorvoDexColumnBase>(){
                                        new TorvoDexColumnBase() { Caption = "客户数",DataField = "thcustomer",DecimalScale=0,  IsVisible = true, ColumnType =typeof(XWNumberColumn).ToString()},
                                                new TorvoDexColumnBase() { Caption = "退货数",DataField = "thqty",TypeName = "qty",  IsVisible = true, ColumnType =typeof(XWNumberColumn).ToString()}                              
                                   }},
            };

            // The definitions are handed over together with the grid; the AddPtypeAssists call on
            // the next line runs only after that, on the same grid.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);

            AddPtypeAssists(grid);
        }

        /// <summary>
        /// Builds the X-axis options: a branch entry when dlistfield names branchid, followed in
        /// every case by a product entry.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            IHashObject dataSource = new HashObject();
            // Only branchid has a caption here, so it is the only dlistfield entry that can become
            // an option, and its showfield is bcfullname. The "{0}fullname" branch would instead
            // build a name from a key's first letter, e.g. colorid would give cfullname.
            dataSource.Add(new string[] { "branchid" }, new object[] { "机构" });

            HashObjectList selectItems = new HashObjectList();
            //dlistfield
            string dlistFieldString = queryParams.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            // ptypecategory is removed from the raw string before splitting, and empty pieces are
            // dropped. For example, "ptypecategory,branchid" becomes ",branchid" and then the
            // single entry branchid.
            string[] dlistFields = dlistFieldString.Split(new string[] { ",", }, System.StringSplitOptions.RemoveEmptyEntries);

            //添加列表中的存在的字段
            foreach (string dlistField in dlistFields)
            {
                if (dataSource.ContainsKey(dlistField))
                    selectItems.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { dataSource.GetValue<string>(dlistField), dlistField, dlistField == "branchid" ? "bcfullname" : "{0}fullname".FormatString(dlistField.Substring(0, 1)) }));
            }
            
            //添加商品
            selectItems.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));

            selector.DataSource = selectItems;
            // The product item is added unconditionally, so Count is at least 1 and the first
            // option is always selected.
            selector.SelectedIndex = selectItems.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Builds the Y-axis options from ddistdetailfield in its own order, keeping only the nine
        /// quantity and customer-count fields. Each kept field starts unchecked under the key
        /// "Checked".
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            IHashObject dataSource = new HashObject();
            dataSource.Add(new string[] { "inqty", "saleqty", "stockqty", "upcustomer", "upqty", "bhcustomer", "bhqty", "thcustomer", "thqty" }, new object[] { "进货数", "销售数", "库存数", "上货客户数", "上货数", "补货客户数", "补货数", "退货客户数", "退货数" });

            HashObjectList selectItems = new HashObjectList();

            //ddistdetailfield
            string ddistdetailFieldString = queryParams.GetValue<string>("ddistdetailfield", "");

            // Empty entries are dropped, so "inqty,,dpdays,saleqty" yields options for inqty and
            // saleqty only, because dpdays has no caption in the map.
            string[] ddistdetailFields = ddistdetailFieldString.Split(new string[] { ",", }, System.StringSplitOptions.RemoveEmptyEntries);

            foreach (string ddistdetailField in ddistdetailFields)
            {
                if (dataSource.ContainsKey(ddistdetailField))
                    selectItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { dataSource.GetValue<string>(ddistdetailField), ddistdetailField, false }));
            }

            grid.DataSource = selectItems;
            // DefaultRowCount equals the number of options; when no field matches it is 0.
            grid.DefaultRowCount = selectItems.Count > 0 ? selectItems.Count : 0;
        }


        /// <summary>
        /// Rebuilds visibility from scratch: it clears the DrpGrid visible list, decides shown or
        /// hidden for every column from the combined field list, then adds category levels
        /// according to ptypecategory. Base-info columns go through ChangeRptGridColumnVisibleState
        /// and the visible list, and other columns through IsVisible and SetCommonColumnVisible.
        /// The grid must be a DrpGrid.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {

            (grid as DrpGrid).ClearVisibleColumns();

            string dlistField = queryParams.GetValue<string>("dlistfield", "");
            string separate = string.IsNullOrEmpty(dlistField) ? "" : ",";
            // The comma is added only when dlistfield is non-empty. For example,
            // "ptypecategory,ptypeid" and "inqty,saleqty" give
            // "ptypecategory,ptypeid,inqty,saleqty", while an empty dlistfield gives just
            // "inqty,saleqty".
            dlistField = "{0}{1}{2}".FormatString(dlistField, separate, queryParams.GetValue<string>("ddistdetailfield", ""));

            foreach (Column gridColumn in grid.Columns)
            {
                // Every number column shows blank instead of 0, whether or not it is selected.
                if (gridColumn is NumberColumn)
                    (gridColumn as NumberColumn).DisplayEmptyForZero = true;

                // This is a plain substring test, not a comma-delimited match. A DataField that
                // occurs inside a longer selected name (for example th inside thqty) counts as
                // selected, while ptypeid1 is not found in "...,ptypeid,..." and takes the hidden
                // branch. Columns with a null DataField always take the hidden branch.
                if (gridColumn.DataField != null && dlistField.IndexOf(gridColumn.DataField.ToLower().Trim()) >= 0)
                {
                    if (gridColumn is XWBaseInfoColumn)
                    {
                        // A base-info column needs both its register state and its place in the
                        // visible list. Because the list was emptied above, only columns selected
                        // this time end up in it.
                        ChangeRptGridColumnVisibleState(gridColumn.DataField, true);
                        (grid as DrpGrid).AddVisibleColumn(gridColumn.DataField);
                    }
                    else
                    {
                        gridColumn.IsVisible = true;
                        if (gridColumn.DataField != null)
                            (grid as DrpGrid).SetCommonColumnVisible(gridColumn.DataField, true);
                    }
                }
                else
                {
                    // A hidden base-info column only has its register state changed; it is already
                    // absent from the visible list after the clear at the top.
                    if (gridColumn is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(gridColumn.DataField, false);
                    else
                    {
                        gridColumn.IsVisible = false;
                        if (gridColumn.DataField != null)
                            (grid as DrpGrid).SetCommonColumnVisible(gridColumn.DataField, false);
                    }
                }

                // Runs once per column whenever ptypecategory is in the combined list, and it can
                // only add category levels, never hide them.
                if (dlistField.IndexOf("ptypecategory") != -1)
                {
                    var ptypecategorys = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);
                    // Of the columns defined in InitRptGridColumns, only ptypeid1 to ptypeid3 pass
                    // the length check of 8, and their eighth character is parsed as the level
                    // number.
                    if (gridColumn.DataField != null && gridColumn.DataField.IndexOf("ptypeid") != -1 && gridColumn.DataField.Length == 8)
                    {
                        // The number of chosen categories decides how many levels show, not their
                        // values. "1,2" shows ptypeid1 and ptypeid2, "3" alone shows only
                        // ptypeid1, and an empty selection still shows level 1.
                        int fromLength = ptypecategorys.Length == 0 ? 1 : ptypecategorys.Length;
                        if (System.Convert.ToInt32(gridColumn.DataField.Substring(7, 1)) <= fromLength)
                        {
                            (grid as DrpGrid).AddVisibleColumn(gridColumn.DataField);
                            ChangeRptGridColumnVisibleState(gridColumn.DataField, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Extends the list returned by the base: when a time range is supplied, its BeginDate is
        /// added as a condition under the field name checktime_s, and the same list is returned.
        /// </summary>
        protected override System.Collections.IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            IList conditions = base.CreateInitQueryValues(PrevQueryParams, timeRange);

            bool rangeDateAvailable = true;
            if (timeRange != null)
            {
                HashObject condition = null;

                // rangeDateAvailable is true and || short-circuits, so this block runs whenever
                // timeRange is non-null and PrevQueryParams is not read. A null timeRange returns
                // the base list unchanged.
                if (rangeDateAvailable || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    condition = new HashObject();
                    condition["fieldvalue"] = timeRange["BeginDate"];
                    condition["fieldname"] = "checktime_s";
                    
                    conditions.Add(condition);
                }
            }

            return conditions;
        }

        /// <summary>
        /// Assigns DisplayIndex values so that columns follow the field order of dlistfield, or of
        /// groupfield when dlistfield is absent; with neither key nothing is reordered. Columns are
        /// first sorted into one bucket per field and then numbered bucket by bucket from 0.
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            //dlistfield:按展示列表   ptypecategory:按商品大类展示
            string orderSequence = null;
            if (queryParams.ContainsKey("dlistfield"))
            {
                // A dlistfield that is present but empty still takes precedence over groupfield.
                // Splitting "" gives one empty key, and since every name starts with "", all
                // generated columns and all columns with a null DataField fall into that bucket.
                orderSequence = string.Format("{0}", queryParams.GetValue<string>("dlistfield", ""));
            }

            if (orderSequence == null)
            {
                if (queryParams.ContainsKey("groupfield"))
                    orderSequence = queryParams.GetValue<string>("groupfield");
            }

            if (orderSequence != null)
            {
                string lcase = orderSequence.ToLower();
                // Unlike the other splits in this class, empty entries are kept, so
                // "branchid,,ptypeid" also creates an empty key.
                string[] fieldArray = lcase.Split(',');
                HashObject columnSequence = new HashObject();
                foreach (string fieldName in fieldArray)
                {
                    columnSequence.Add(fieldName, new List<Column>());
                }

                List<Column> columns = null;
                string currentColumnName = null;
                bool blStartWithPtypeCategoryOrNot = false;
                // Trimming the commas and wrapping the list in commas lets ",ptypecategory," match
                // the whole token at any position. For example, "ptypecategory,branchid" becomes
                // ",ptypecategory,branchid,".
                var lcasessAssistNames = "," + orderSequence.ToLower().Trim(',') + ",";
                // The flag becomes true when a visible generated column has the DataField
                // ptypeid_pusercode. It then stops the rule below from putting category-level
                // columns into the ptypecategory bucket.
                if (lcasessAssistNames.Contains(",ptypecategory,"))
                {
                    foreach (var c in Grid.Columns)
                    {
                        var gridcolumnForCheck = c as Column;
                        if ((gridcolumnForCheck.ColumnName ?? "").Contains("$"))  //自动生成的列
                        {
                            if (gridcolumnForCheck.IsVisible && gridcolumnForCheck.DataField != null && gridcolumnForCheck.DataField == "ptypeid_pusercode")
                                blStartWithPtypeCategoryOrNot = true;
                        }
                    }
                }

                //生成字段映射列表
                foreach (var c in Grid.Columns)
                {
                    var gridcolumn = c as Column;
                    currentColumnName = (gridcolumn.DataField ?? "").ToLower();
                    if ((gridcolumn.ColumnName ?? "").Contains("$"))  //自动生成的列
                    {
                        foreach (var fieldCaption in fieldArray)
                        {
                            // Generated columns are matched by prefix against every field, so one
                            // column can land in several buckets; for instance, a DataField
                            // starting with ptypeid1 also starts with ptypeid. Such a column gets
                            // a DisplayIndex for each bucket and keeps the one assigned for the
                            // later field in the order.
                            if (currentColumnName.StartsWith(fieldCaption))
                            {
                                columns = columnSequence.GetValue<List<Column>>(fieldCaption);
                                columns.Add(gridcolumn);
                            }
                            else if (fieldCaption.Equals("ptypecategory") && !blStartWithPtypeCategoryOrNot && (currentColumnName.IndexOf("ptypeid1") >= 0 || currentColumnName.IndexOf("ptypeid2") >= 0 || currentColumnName.IndexOf("ptypeid3") >= 0))
                            {
                                // When ptypeid_pusercode is not visible, generated columns whose
                                // DataField contains ptypeid1, ptypeid2 or ptypeid3 are placed
                                // where ptypecategory sits in the order.
                                columns = columnSequence.GetValue<List<Column>>(fieldCaption);
                                columns.Add(gridcolumn);
                            }
                        }
                    }
                    else if (columnSequence.ContainsKey(currentColumnName))
                    {
                        // Ordinary columns are matched by their exact lower-cased DataField, so a
                        // non-generated column is only placed when its field is named in the list.
                        columns = columnSequence.GetValue<List<Column>>(currentColumnName);
                        columns.Add(gridcolumn);
                    }
                }


                //重新排序
                int displayIndex = 0;
                // Numbering runs across buckets in list order. For example, "branchid,ptypeid"
                // with two columns in each bucket gives 0 and 1 to the branch columns and 2 and 3
                // to the product columns. Columns in no bucket keep their current DisplayIndex.
                foreach (string columnName in fieldArray)
                {
                    columns = columnSequence.GetValue<List<Column>>(columnName);
                    foreach (Column column in columns)
                    {
                        column.DisplayIndex = displayIndex;
                        displayIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the query form's starting state: the field lists, both checkbox lists filled with
        /// every option selected, the containsstop and end-date controls, one category level, and
        /// every detail field.
        /// </summary>
        protected override void QueryItemExtHandler(System.Collections.Generic.Dictionary<string, System.Windows.Controls.Control> queryControlDict, System.Collections.Generic.Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {

            //数据集视图字段
            string[] fieldNames = new string[] { "ptypecategory", "ptypeid" };
            HashObject usedFields = new HashObject(fieldNames, new object[] { "", "" });
            // Each key read from the two dictionaries must exist, or the Dictionary indexer throws
            // KeyNotFoundException.
            DataGrid dlistFieldGrid = queryControlDict["dlistfield"] as DataGrid;
            // Items whose value is ptypecategory or ptypeid get checked set to true. usedFields
            // serves only as a key set; its values are empty strings.
            IList dlistFieldViewData = dlistFieldGrid.SaveData();
            foreach (IHashObject dlistFieldItem in dlistFieldViewData)
            {
                if (usedFields.ContainsKey(dlistFieldItem.GetValue<string>("value", "")) == true)
                {
                    dlistFieldItem["checked"] = true;
                    continue;
                }
            }
            // Ticks the dlistfield entry in queryCheckBoxDict, as is done below for opid1, opid2
            // and ddistdetailfield.
            queryCheckBoxDict["dlistfield"].IsChecked = true;

            //操作范围
            CheckBoxList opid1Grid = queryControlDict["opid1"] as CheckBoxList;
            // The list from GetOpList(1) becomes the options, and its values are copied into an
            // array so that every option starts selected. Each entry is expected to be a
            // HashObject carrying a value key.
            IList opidList1 = base.Service.GetOpList(1);
            opid1Grid.DataSource = opidList1;
            opid1Grid.DataTextField = "text";
            opid1Grid.DataValueField = "value";
            object[] opids1 = new object[opidList1.Count];
            for (int i = 0; i < opidList1.Count; i++)
            {
                IHashObject hash = opidList1[i] as HashObject;
                opids1[i] = hash.GetValue<string>("value");
            }
            opid1Grid.Value = opids1;
            queryCheckBoxDict["opid1"].IsChecked = true;

            //操作类型
            CheckBoxList opid2Grid = queryControlDict["opid2"] as CheckBoxList;
            // Follows the same pattern with the list from GetOpList(3), again selecting every
            // option.
            IList opidList2 = base.Service.GetOpList(3);
            opid2Grid.DataSource = opidList2;
            opid2Grid.DataTextField = "text";
            opid2Grid.DataValueField = "value";
            object[] opids2 = new object[opidList2.Count];
            for (int i = 0; i < opidList2.Count; i++)
            {
                IHashObject hash = opidList2[i] as HashObject;
                opids2[i] = hash.GetValue<string>("value");
            }
            opid2Grid.Value = opids2;
            queryCheckBoxDict["opid2"].IsChecked = true;

            (queryControlDict["containsstop"] as CheckBox).IsChecked = true;

            (queryControlDict["billdate_e"] as DateEdit).IsEnabled = false;

            // The single default value "1", if it reaches SetRptGridBeforeRefresh as the
            // ptypecategory query value, counts as one entry there, so only category level 1 is
            // shown.
            var clTypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            clTypecategory.Value = new object[1] { "1" };

            // 明细列
            var itemList = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // All fourteen detail fields start selected. Each one is a DataField defined in
            // InitRptGridColumns, and nine of them are the keys InitChartYSelectorItems can offer.
            itemList.Value = new object[]{
                "firstrkdate",
"firstphdate",
"dpdays",
"nowdate",
"enddate",
"inqty",
"saleqty",
"stockqty",
"upcustomer",
"upqty",
"bhcustomer",
"bhqty",
"thcustomer",
"thqty",
            };
            // Ticks the ddistdetailfield entry so the detail list set above is marked in the same
            // way as dlistfield, opid1 and opid2.
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }
    }
}
