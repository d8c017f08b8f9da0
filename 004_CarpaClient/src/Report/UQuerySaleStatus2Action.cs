/*
 * Sets up a sales-status report and its query page. Initialize registers the product-category,
 * assist, color and size columns as hidden at first, and hooks the grid's pre-bind event.
 * InitRptGridColumns builds the columns; the chart selectors are filled from the query's grouping
 * and detail fields. Before each refresh, SetRptGridBeforeRefresh shows or hides columns, and
 * ReSortGridColumn orders them. These methods share the query keys "dlistfield",
 * "ddistdetailfield", "ptypecategory" and "groupfield", and QueryItemExtHandler sets those keys'
 * default choices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using Carpa.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

using CarpaClient.SysUtils;
namespace CarpaClient.Report
{
    public class UQuerySaleStatus2Action : SysUtils.ReportTemplateAction
    {
        /// <summary>
        /// Registers thirteen fields as initially hidden: three category levels, eight assist
        /// fields, color and size. SetRptGridBeforeRefresh later switches these on or off through
        /// ChangeRptGridColumnVisibleState, depending on the chosen grouping.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            RptGridColInitVisibleStateRegister.Add("ptypeid1", false);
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
            
            // Subscribes once here, so every later data bind resets column merging and the row
            // count in Grid_BeforeDataBind.
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
        }

        /// <summary>
        /// Builds column descriptions and passes them to FzDrpGridUtils.AppendColumnByUser to be
        /// added to the grid. Every entry is IsVisible = true here; the real visibility is decided
        /// per query in SetRptGridBeforeRefresh. Quantity uses the Pub_Qty scale with quantity
        /// rounding, and all amounts and prices use Pub_Total.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> tempColumnInfo = new List<TorvoDexColumnBase>()
			{
				new TorvoDexColumnBase(){
					// Base-info columns bind an id field and show the comma-separated
					// DisplayFields, paired by position with DisplayCaptions. For example,
					// "busercode" appears under "客户编号". The color, size and assist entries give no
					// DisplayCaptions.
					TypeName="btype",
					DataField="btypeid",
					DisplayCaptions="客户编号,客户名称",
					DisplayFields="busercode,bfullname",
					ColumnName="btype",
					IsVisible =true, 
					ColumnType=typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){
					TypeName="bctype",
					DataField="branchid",
					DisplayCaptions="机构编号,机构名称",
					DisplayFields="bcusercode,bcfullname",
					ColumnName="bctype",
					IsVisible =true, 
					ColumnType=typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){
					TypeName="ptype",
					DataField="ptypeid1",
					DisplayCaptions="商品类别1编号,商品类别1名称",
					DisplayFields="pusercode,pfullname",
					ColumnName="ptypeid1",
					IsVisible =true, 
					ColumnType=typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){
					TypeName="ptype",
					DataField="ptypeid2",
					DisplayCaptions="商品类别2编号,商品类别2名称",
					DisplayFields="pusercode,pfullname",
					ColumnName="ptypeid2",
					IsVisible =true, 
					ColumnType=typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){
					TypeName="ptype",
					DataField="ptypeid3",
					DisplayCaptions="商品类别3编号,商品类别3名称",
					DisplayFields="pusercode,pfullname",
					ColumnName="ptypeid3",
					IsVisible =true, 
					ColumnType=typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){
					TypeName="ptype",
					DataField="ptypeid",
					DisplayCaptions="商品编号,商品名称",
					DisplayFields="pusercode,pfullname",
					ColumnName="ptypeid",
					IsVisible =true, 
					ColumnType=typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){ 
					TypeName="pctype",
					DataField="colorid",
					DisplayFields="pcusercode,pcfullname",
					ColumnName="colorid",
					IsVisible =true, 
					ColumnType =typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){ 
					TypeName="pstype",
					DataField="sizeid",
					DisplayFields="psusercode,psfullname",
					ColumnName="sizeid",
					IsVisible =true, 
					ColumnType =typeof(XWBaseInfoColumn).ToString()
				}, 
				new TorvoDexColumnBase(){ 
					TypeName="ptype",
					DataField="assist1",
					DisplayFields="assist1",
					ColumnName="assist1",
					IsVisible =true, 
					ColumnType =typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){ 
						TypeName="ptype",
						DataField="assist2",
						DisplayFields="assist2",
					ColumnName="assist2",
					IsVisible =true, 
					ColumnType =typeof(XWBaseInfoColumn).ToString()
				}, 
				new TorvoDexColumnBase(){ 
						TypeName="ptype",
						DataField="assist3",
						DisplayFields="assist3",
					ColumnName="assist3",
					IsVisible =true, 
					ColumnType =typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){ 
						TypeName="ptype",
						DataField="assist4",
						DisplayFields="assist4",
					ColumnName="assist4",
					IsVisible =true, 
					ColumnType =typeof(XWBaseInfoColumn).ToString()
				}, 
				new TorvoDexColumnBase(){ 
						TypeName="ptype",
						DataField="assist5",
						DisplayFields="assist5",
						ColumnName="assist5",
						IsVisible =true, 
						ColumnType =typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){ 
						TypeName="ptype",
						DataField="assist6",
						DisplayFields="assist6",
						ColumnName="assist6",
						IsVisible =true, 
						ColumnType =typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){ 
						TypeName="ptype",
						DataField="assist7",
						DisplayFields="assist7",
						ColumnName="assist7",
						IsVisible =true, 
						ColumnType =typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){ 
						TypeName="ptype",
						DataField="assist8",
						DisplayFields="assist8",
						ColumnName="assist8",
						IsVisible =true, 
						ColumnType =typeof(XWBaseInfoColumn).ToString()
				},
				new TorvoDexColumnBase(){
					Caption="销售数量",
					DataField="saleqty",
					DecimalScale=AppUtils.Pub_Qty,
					TypeName="qty",
					RoundMode = DataDigits.Digits_QtyRound,
					IsVisible =true, 
					ColumnType=typeof(XWNumberColumn).ToString()
				},
				new TorvoDexColumnBase(){
					Caption="销售金额",
					DataField="saletotal",
					DecimalScale=AppUtils.Pub_Total,
					IsVisible =true,
					ColumnType=typeof(XWNumberColumn).ToString()
				},				
				new TorvoDexColumnBase(){
					Caption="销售均价",
					DataField="saleprice",
					DecimalScale=AppUtils.Pub_Total,
					IsVisible =true,
					ColumnType=typeof(XWNumberColumn).ToString()
				},
				new TorvoDexColumnBase(){
						Caption="税额",
						DataField="taxtotal",
						DecimalScale=AppUtils.Pub_Total,
						IsVisible =true,
						ColumnType=typeof(XWNumberColumn).ToString()
					},
				new TorvoDexColumnBase(){
					Caption="含税单价",
					DataField="taxprice",
					DecimalScale=AppUtils.Pub_Total,
					IsVisible =true,
					ColumnType=typeof(XWNumberColumn).ToString()
				},
				new TorvoDexColumnBase(){
					Caption="抽成额",
					DataField="cctotal",
					DecimalScale=AppUtils.Pub_Total,
					IsVisible =true,
					ColumnType=typeof(XWNumberColumn).ToString()
				},
				new TorvoDexColumnBase(){
					Caption="价税合计",
					DataField="price_taxtotal",
					DecimalScale=AppUtils.Pub_Total,
					IsVisible =true,
					ColumnType=typeof(XWNumberColumn).ToString()
				},        
				new TorvoDexColumnBase(){
					Caption="参考金额",
					DataField="retailtotal",
					DecimalScale=AppUtils.Pub_Total,
					IsVisible =true,
					ColumnType=typeof(XWNumberColumn).ToString()
				}
			};
            //循环添加与自定义栏目         
            FzDrpGridUtils.AppendColumnByUser(grid, tempColumnInfo);
        }

        /// <summary>
        /// Each selector item carries "text" (the caption), "key" (the field grouped by) and
        /// "showfield" (the field shown as the axis label).
        /// </summary>
        public override void InitChartXSelectorItems(Galbenia.Windows.Controls.DropDownEdit selector, Carpa.Collections.IHashObject queryParams)
        {
            //所有可能的横坐标字段集合
            Carpa.Collections.IHashObject HashFieldItem = new Carpa.Collections.HashObject();
            // Only "branchid" can be a listed X field; any other dlistfield entry is skipped by
            // the loop below.
            HashFieldItem.Add(new string[] { "branchid" }, new object[] { "机构" });

            Carpa.Collections.HashObjectList data = new Carpa.Collections.HashObjectList();

            // Strips "ptypecategory" before splitting, and the empty entries that remain are
            // dropped. For example, "branchid,ptypecategory" becomes "branchid," and then
            // ["branchid"].
            string xfield = queryParams.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            string[] dGridParam = xfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string item in dGridParam)
            {
                // Only branchid is in the table, and its display field is the branch full name
                // "bcfullname". Product is always added last, so the list is never
                // empty and index 0 is selected.
                if (HashFieldItem.ContainsKey(item))
                    data.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { HashFieldItem.GetValue<string>(item), item, "bcfullname" }));
            }

            // Product is always offered as an X axis, after the branch entry if there is one.
            data.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
            selector.DataSource = data;
            selector.SelectedIndex = data.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Fills a grid of checkable rows, one per known measure, all starting unchecked. Row order
        /// follows the order of "ddistdetailfield", not the table below.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, Carpa.Collections.IHashObject queryParams)
        {
            //所有可能的纵坐标字段集合
            Carpa.Collections.IHashObject YHashFieldItem = new Carpa.Collections.HashObject();
            // Keys and captions pair by position. These eight fields match the number columns
            // built in InitRptGridColumns and the default detail selection in QueryItemExtHandler.
            YHashFieldItem.Add(new string[] { "saleqty","saletotal", "saleprice","taxtotal","taxprice","cctotal","price_taxtotal","retailtotal"
                                    }, new object[] { "销售数量","销售金额" ,"销售均价","税额","含税单价","抽成额","价税合计","参考金额"});

            Carpa.Collections.HashObjectList data = new Carpa.Collections.HashObjectList();

            //全部可以选择的纵坐标
            string ddetailfield = queryParams.GetValue<string>("ddistdetailfield", "");
            // For "saleqty,foo,saletotal", rows are made for saleqty and saletotal only; "foo" is
            // not in the table and is dropped.
            string[] yParam = ddetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

             
            foreach (string item in yParam)
            {
                if (YHashFieldItem.ContainsKey(item)) {
                     data.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { YHashFieldItem.GetValue<string>(item ), item ,false}));
                }
            }

            //注入为DataGrid数据源
            grid.DataSource = data;
            // The grid shows exactly as many rows as there are selectable measures, so none are
            // blank.
            grid.DefaultRowCount = data.Count > 0 ? data.Count : 0;
        }

        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            return base.CreateInitQueryValues(PrevQueryParams, timeRange);
        }

        #region 设置显示栏目

        /// <summary>
        /// Decides column visibility for the coming refresh. Visible base-info columns are
        /// collected with AddVisibleColumn after ClearVisibleColumns, so the visible list is
        /// rebuilt from scratch each time.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();

            /*  
            * 查询时选择某些分组字段后,产生的纯报表列包括:dlistfield、ddetailfield、ddistdetailfield，
            *  且score只是ddistdetailfield的一个子集，因此仅从前两个字段确认什么栏目后就可以确认报表的需要显示的列
            */
            string dgroupBy = queryParams.GetValue<string>("dlistfield", "");
            // Joins both lists with a comma only when dlistfield is non-empty. For example,
            // "branchid" and "saleqty,saletotal" give "branchid,saleqty,saletotal", while an empty
            // dlistfield gives just "saleqty,saletotal".
            dgroupBy = string.Format("{0}{1}{2}", dgroupBy, string.IsNullOrEmpty(dgroupBy) ? "" : ",", queryParams.GetValue<string>("ddistdetailfield", ""));
            // The expanded size/color columns are shown only when both colorid and sizeid appear
            // in the joined string.
            bool displayExpand = false;  //销售明细报表-展开的规格颜色栏目visble控制
            if (dgroupBy != null && dgroupBy.Length >= 2)
            {
                if (dgroupBy.IndexOf("colorid") >= 0 && dgroupBy.IndexOf("sizeid") >= 0)
                    displayExpand = true;
            }
            // Passes the expand decision to the base class, which the loop below also applies to
            // "expand" columns.
            this.SetDisplayModeVisible = displayExpand;
            foreach (Column column in grid.Columns)
            {                
                // Zero amounts show as blank cells in this report.
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;

                // Whole fields of the joined group string are matched, so "ptypeid" is not found
                // inside "ptypeid1".
                if (column.DataField != null && string.Format(",{0},", dgroupBy).IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >=0)
                {
                    // Base-info columns are shown through the visibility register and DrpGrid's
                    // visible list. Other columns use IsVisible directly.
                    if (column is XWBaseInfoColumn)
                    {
                        ChangeRptGridColumnVisibleState(column.DataField, true);
                        (grid as DrpGrid).AddVisibleColumn(column.DataField);
                    }
                    else
                        column.IsVisible = true;
                }
                else {
                    // Columns not named in the grouping or detail fields are hidden, including the
                    // category levels; the block below may show those again.
                    if (column is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                        column.IsVisible = false;
                }

                /////////////////////////////////////////
                ////  此段代码是针对存在类别3级组合查询功能时，特殊处理  ////  
                //（如当3级时，也只显示用户选择的层级,里面过滤了显示特定层级的栏目）
                if (dgroupBy.IndexOf("ptypecategory") != -1)
                {
                    // The number of checked category levels decides how many ptypeidN columns
                    // show, and an empty list counts as one level. For example, "1,2" gives 2, so
                    // ptypeid1 and ptypeid2 are shown.
                    string[] ptypecategory = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // The length of 8 limits this to "ptypeid1" through "ptypeid3"; the plain
                    // product field "ptypeid" has 7 characters. This block only shows columns and
                    // never hides them.
                    if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                    {
                        int typecategory = ptypecategory.Length == 0 ? 1 : ptypecategory.Length;
                        // Index 7 is the level digit. For "ptypeid3" it gives 3, which is shown
                        // only when three or more levels are selected.
                        if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= typecategory)
                        {
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                            ChangeRptGridColumnVisibleState(column.DataField, true);
                        }
                    }
                }

                ////////////////////////////////////////////////
                //单独处理展开的规格、颜色，根据显示明细模式
                if(column.ColumnName.ToLower().IndexOf("expand")!=-1)
                    column.DesignVisible = displayExpand;
            }
        }
        #endregion 定义查询条件、显示参数、和控制显示字段

        /// <summary>
        /// Gives columns consecutive DisplayIndex values from 0, in "groupfield" order. Within each
        /// field, columns keep their grid order. Columns matched by no field keep their current
        /// DisplayIndex.
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            string retOrder = null;
            if (retOrder == null && queryParams.ContainsKey("groupfield"))
            {
                retOrder = queryParams.GetValue<string>("groupfield");
            }
            if (retOrder != null)
            {
                // Field names are lower-cased, so matching against the lower-cased DataField below
                // ignores case.
                string[] arrStrRetOrder = retOrder.ToLower().Split(',');
                HashObject columnListSort = new HashObject();
                foreach (string randomg in arrStrRetOrder)
                {
                    string fieldName = randomg;
                    // Makes one bucket per group field; the buckets are filled by the column scan
                    // and read back in the same field order.
                    columnListSort.Add(fieldName, new List<Column>());
                }
                List<Column> columns = null;
                string columnFieldLower = null;
                bool isPtypeAssistVisible = false;
                // Wrapping in commas makes the check below match the whole token "ptypecategory"
                // rather than part of a longer name.
                string findstr = "," + retOrder.ToLower().Trim(',') + ",";
                // Checks whether a visible "$" column bound to "ptypeid_pusercode" exists. If so,
                // the category-level "$" columns are not pulled into the ptypecategory bucket
                // below.
                if (findstr.Contains(",ptypecategory,"))
                {
                    foreach (Column column in Grid.Columns)
                    {
                        if ((column.ColumnName ?? "").Contains("$"))
                        {
                            if (column.IsVisible && column.DataField != null && column.DataField == "ptypeid_pusercode")
                            {
                                isPtypeAssistVisible = true;
                            }
                        }
                    }
                }
                // Each column is sorted into a bucket: "$" columns by prefix match, and other
                // columns by exact field name.
                foreach (Column column in Grid.Columns)
                {
                    columnFieldLower = (column.DataField ?? "").ToLower();
                    if ((column.ColumnName ?? "").Contains("$")) //是如类别1$成交金额 等栏目
                        foreach (string item in arrStrRetOrder)
                        {
                            // A "$" column joins every bucket whose field name its DataField
                            // starts with. If it joins more than one, the later bucket's
                            // DisplayIndex is the one that sticks.
                            if (columnFieldLower.StartsWith(item)) //列开头为设置字符串
                            {
                                columns = columnListSort.GetValue<List<Column>>(item);
                                columns.Add(column);
                            }
                            //如类别1$成交金额，自定义类别分组下确保显示
                            else if ((item.Equals("ptypecategory") && (!isPtypeAssistVisible && (columnFieldLower.IndexOf("ptypeid1") >= 0 || columnFieldLower.IndexOf("ptypeid2") >= 0 || columnFieldLower.IndexOf("ptypeid3") >= 0))))
                            {
                                // Under category grouping, "$" columns of category levels 1 to 3
                                // are ordered with the ptypecategory bucket, unless the
                                // product-code "$" column is visible.
                                columns = columnListSort.GetValue<List<Column>>(item);
                                columns.Add(column);
                            }
                        }
                    else
                        if (columnListSort.ContainsKey(columnFieldLower))
                        {
                            columns = columnListSort.GetValue<List<Column>>(columnFieldLower);
                            columns.Add(column);
                        }
                }

                // For example, with groupfield "branchid,ptypecategory", the branch columns take
                // indexes 0 to k−1 and the category columns follow from k.
                int displayIndex = 0;

                foreach (string fieldName in arrStrRetOrder)
                {
                    columns = columnListSort.GetValue<List<Column>>(fieldName);
                    foreach (Column columnItem in columns)
                    {
                        columnItem.DisplayIndex = displayIndex;
                        displayIndex++;
                    }
                }

            }

        }
        /// <summary>
        /// Sets default values on the query controls. Every key read here must exist in the
        /// dictionaries, or the Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // Used only as a set of grouping values to pre-check; only "ptypecategory" is in it.
            Carpa.Collections.IHashObject rebateFilter = new HashObject(new string[] { "ptypecategory" }, new object[] { "" });
            //默认勾选类别分组
            DataGrid grid = queryControlDict["dlistfield"] as DataGrid;
            // Each saved row whose "value" is "ptypecategory" is marked checked, so category
            // grouping is on by default.
            IList data = grid.SaveData();
            foreach (Carpa.Collections.IHashObject item in data)
            {
                if (rebateFilter.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
            }
            
            //新增一项——单据单价，控制销售金额显示依据类型
            Galbenia.Windows.Controls.DropDownEdit dropMemPrice = queryControlDict["salepriceid"] as DropDownEdit;
            // The service's price types follow a first entry, "单据单价", whose empty value means the
            // document's own price. Setting Value to "" selects that entry.
            IList list = this.Service.GetPrice_RS();
            list.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "单据单价", "" }));
            // The list-only style keeps the price choice to the listed entries.
            dropMemPrice.DropDownStyle = DropDownStyle.DropDownList;
            dropMemPrice.DataTextField = "text";
            dropMemPrice.DataValueField = "value";
            dropMemPrice.DataSource = list;
            dropMemPrice.Value = "";
            (queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox).IsChecked = true;

            (queryControlDict["ptypecategory"] as CheckBoxList).Value = new object[] { "1" };

            (queryControlDict["ddistdetailfield"] as CheckBoxList).Value = new object[] { "saleqty",
                                    "saletotal", "saleprice","taxtotal","taxprice","cctotal","price_taxtotal","retailtotal" };

            // Ticks the grouping and detail check boxes, so the defaults above are active when the
            // query opens.
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }






        /// <summary>
        /// 在Grid绑定数据前，设置分组栏目的合并并调整行数
        /// </summary>
        void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Merging applies only to visible "$" columns when there are rows, so that repeated
            // group values merge; with no data, every column is left unmerged.
            int sourceCount = Grid.DataSource.Count;
            foreach (Column col in Grid.Columns)
            {
                if (col.IsVisible && col.ColumnName.Contains("$") && sourceCount != 0)
                    col.AutoMerge = true;
                else
                    col.AutoMerge = false;
            }
            // The grid draws exactly one row per data item, and none when the source is empty.
            Grid.DefaultRowCount = sourceCount == 0 ? 0 : sourceCount;
        }

    }




}
