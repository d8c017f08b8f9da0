/*
 * Defines a retail customer spending detail report on top of ReportTemplateAction.
 * InitRptGridColumns declares the document, branch, handler and product columns and the numeric
 * columns. QueryItemExtHandler fills the query panel with defaults. Each query's "searchtype" and
 * "ddistdetailfield" values drive both column visibility and the chart selectors through
 * GetShowFieldsA, the grouping dimension plus the document fields, and GetShowFieldsB, the chosen
 * numeric fields. ReSortGridColumn moves the chosen dimension's code and name columns to the
 * front. The Loaded handler sets the first visible set, and BeforeDataBind sets auto-merging and
 * the row count on each bind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.SysUtils;
using DalreMex.Base;
using CarpaServer.Report.Proxy;
using DalreMex.SysUtils;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.Controls;

using System.Windows.Controls;


namespace CarpaClient.Report
{
    /// <summary>
    /// 零售客户消费明细表
    /// </summary>
    public class RetailBillDetailAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            // The base initialization runs first, and the handlers are attached to the grid after
            // it.
            base.Initialize();
            ((XWGrid)this.Grid).BeforeDataBind += new System.EventHandler(this.Grid_BeforeDataBind);
            this.Grid.Loaded += new System.Windows.RoutedEventHandler(Grid_Loaded);
        }

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Base-info columns show a code and name pair taken from DisplayFields, while number
            // columns use either the quantity or the amount decimal scale and all share the
            // Digits_QtyRound rounding mode.
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>() {                  
                  new TorvoDexColumnBase(){ Width = 75,Caption = "录单日期", DataField = "date",IsVisible = true,ColumnType = typeof(TextColumn).ToString()},                         
                    new TorvoDexColumnBase(){ Width = 80,Caption = "单据编号", DataField = "number",IsVisible = true,ColumnType =typeof(TextColumn).ToString()},       
                    new TorvoDexColumnBase(){ TypeName="vchtype", DataField = "vchtypeid",DisplayFields="vfullname", DisplayCaptions="单据类型",  ColumnName="vchtype",IsVisible = true, ColumnType =typeof(XWBaseInfoColumn).ToString()},                                        
                    new TorvoDexColumnBase(){ TypeName="bctype", DataField = "branchid",DisplayFields="bcusercode,bcfullname", DisplayCaptions="机构编码,机构名称",ColumnName="bctype" ,IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()}, 
                    new TorvoDexColumnBase(){  TypeName="etype", DataField = "etypeid",DisplayFields="eusercode,efullname", DisplayCaptions="经手人编码,经手人名称",ColumnName="etype" ,IsVisible = true, ColumnType =typeof(XWBaseInfoColumn).ToString()},                 
                    new TorvoDexColumnBase(){ TypeName="ptype", DataField = "ptypeid",DisplayFields="pusercode,pfullname", DisplayCaptions="商品编码,商品名称",ColumnName="ptype" ,IsVisible = true, ColumnType =typeof(XWBaseInfoColumn).ToString()},    
                    new TorvoDexColumnBase() { Caption = "数量", DataField="djqty", DecimalScale= AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "报价", DataField="djprice", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "金额", DataField="djtotal", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "折扣%", DataField="djdiscount", DecimalScale= AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() },
                    new TorvoDexColumnBase() { Caption = "折后单价", DataField="discountprice", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "折后金额", DataField="discounttotal", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() },
                    new TorvoDexColumnBase() { Caption = "vip折扣%", DataField="vipdiscount", DecimalScale= AppUtils.Pub_Qty, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() },
                    new TorvoDexColumnBase() { Caption = "成交金额", DataField="cjtotal", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() },  
                    new TorvoDexColumnBase() { Caption = "抽成额", DataField="cctotal", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "参考单价", DataField="refprice", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() }, 
                    new TorvoDexColumnBase() { Caption = "参考金额", DataField="reftotal", DecimalScale= AppUtils.Pub_Ftotal, RoundMode = DataDigits.Digits_QtyRound, IsVisible = true, ColumnType =typeof(NumberColumn).ToString() }      
                 

            };

            // The list goes through FzDrpGridUtils.AppendColumnByUser instead of being added to
            // the grid directly.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
        }


        /// <summary>
        /// 条件Panel扩展初始化事件
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
             // The price dropdown is bound to the service list, and the "value" of its first entry
             // is preselected, so the list must hold at least one item.
             DropDownEdit dpSalepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            IList list = base.Service.GetPrice_RSB();
            dpSalepriceid.DataSource = list;
            dpSalepriceid.DataTextField = "text";
            dpSalepriceid.DataValueField = "value";
            dpSalepriceid.Value = ((Carpa.Collections.HashObject)list[0]).GetValue<string>("value");
            queryCheckBoxDict["salepriceid"].IsChecked = true;   

            // Search type "0" is the default, which makes branch the leading dimension in
            // GetShowFieldsA and ReSortGridColumn.
            DropDownEdit searchtype = queryControlDict["searchtype"] as DropDownEdit;
            searchtype.Value = "0";
            queryCheckBoxDict["searchtype"].IsChecked = true;


            CheckBoxList checkBoxList = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // All eleven numeric fields defined in InitRptGridColumns are preselected, so by
            // default every numeric column is shown.
            checkBoxList.Value = new object[] { "djqty", "djprice", "djtotal", "djdiscount", "discountprice", "discounttotal","refprice","reftotal","vipdiscount","cjtotal","cctotal" };
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
          
        }

        /// <summary>
        /// 点击查询后，设置DataGrid列属性
        /// </summary>
        /// <param name="grid">回传的DataGrid</param>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            // The dimension list comes first and the numeric fields after it; the whole string is
            // wrapped in commas so each lookup matches a whole field, for example ",djqty," and
            // not part of another name.
            string showFields = GetShowFieldsB(queryParams);
            showFields = GetShowFieldsA(queryParams)+","+showFields;
            // Example: searchtype "0" with details "djqty,djtotal" gives
            // ",branchid,date,number,vchtypeid,etypeid,ptypeid,djqty,djtotal,", so djprice is
            // hidden and branchid is shown.
            showFields = "," + showFields + ",";
            foreach (Column column in grid.Columns)
            {
                // The zero-as-blank setting is applied to every number column, whether it ends up
                // shown or hidden.
                if(column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;
                // DataField is lower-cased and trimmed before the lookup, and columns with no
                // DataField are always hidden.
                if (column.DataField != null && showFields.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
                {
                    ColumnDisplay(grid, column);
                }
                else
                {
                    ColumnHide(grid, column);
                }
            }
        }

        protected override void ReSortGridColumn(Carpa.Collections.HashObject queryParams)
        {
            Column codeColumn = null;
            Column nameColumn = null;
            string showCodeField = "";
            string showNameField = "";
            // Search type picks the dimension whose code and name columns move to the front: "0"
            // branch (bc fields), "1" etype (e fields), "2" product (p fields).
            if (queryParams.GetValue<string>("searchtype", "").Equals("0"))
            {
                showCodeField = "bcusercode";
                showNameField = "bcfullname";
            }
            else if (queryParams.GetValue<string>("searchtype", "").Equals("1"))
            {
                showCodeField = "eusercode";
                showNameField = "efullname";
            }
            else if (queryParams.GetValue<string>("searchtype", "").Equals("2"))
            {
                showCodeField = "pusercode";
                showNameField = "pfullname";
            }

            List<Column> otherVisibleColumns = new List<Column>();
            //查找code.name列,其他可见列
            foreach (Column column in base.Grid.Columns)
            {
                // Only the part of ColumnName after the last "$" is compared; with no "$",
                // LastIndexOf gives -1 and the whole name is used.
                if (column.ColumnName.Substring(column.ColumnName.LastIndexOf("$") + 1).Equals(showCodeField))
                    codeColumn = column;
                else if (column.ColumnName.Substring(column.ColumnName.LastIndexOf("$") + 1).Equals(showNameField))
                    nameColumn = column;
                else
                    otherVisibleColumns.Add(column);
            }
            //置顶code和name列
            int codeColumnDisplayIndex = codeColumn.DisplayIndex;
            // Both the code and the name column must have been found; the dereferences below
            // assume searchtype matched one of the three cases.
            int nameColumnDisplayIndex = nameColumn.DisplayIndex;
            codeColumn.DisplayIndex = 0;
            nameColumn.DisplayIndex = 1;
            //其他列在置顶的两列前面根据之前的顺序往后排
            foreach (Column column in otherVisibleColumns)
            {
                // Columns that were left of the code column shift right by two to make room;
                // example: code at 3, name at 4, columns at 0, 1, 2 become 2, 3, 4, and columns at
                // 5 or later keep their index.
                if (column.DisplayIndex < codeColumnDisplayIndex)
                    column.DisplayIndex += 2;
            }
        }


        /// <summary>
        /// 初始化X轴下拉框
        /// </summary>
        /// <param name="selector">X轴下拉框</param>
        public override void InitChartXSelectorItems(DropDownEdit selector,Carpa.Collections.IHashObject queruData)
        {

            Carpa.Collections.IHashObject values = new Carpa.Collections.HashObject();
            // Only these three dimension keys get labels, so date, number and vchtypeid from
            // GetShowFieldsA are skipped, and the X options keep GetShowFieldsA's order with the
            // chosen dimension first.
            values.Add(new string[] { "ptypeid", "branchid", "etypeid" }, new object[] { "商品", "机构", "经手人" });

            string showFieldsA = GetShowFieldsA(queruData);
           
            string[] fieldsA = showFieldsA.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList selectList = new HashObjectList();
            foreach (string field in fieldsA)
            {
                if (values.ContainsKey(field))
                {
                    // The showfield is the key's first letter plus a suffix: "ptypeid" gives
                    // "pfullname", "etypeid" gives "efullname", and "branchid" gives "bcfullname"
                    // through its "cfullname" suffix, matching the DisplayFields of the columns.
                    if (field.Equals("branchid"))
                        selectList.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { values.GetValue<string>(field), field,field.Substring(0,1)+"cfullname"}));
                    else
                        selectList.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { values.GetValue<string>(field), field, field.Substring(0, 1)+"fullname" }));
                }
            }
           
            selector.DataSource = selectList;
            // Index 0 is preselected, which is the current search dimension whenever searchtype is
            // 0, 1 or 2.
            selector.SelectedIndex = 0;
        }
        /// <summary>
        /// 初始化Y轴下拉框
        /// </summary>
        /// <param name="grid">Y轴下拉框列表</param>
        public override void InitChartYSelectorItems(XWGrid grid,Carpa.Collections.IHashObject queruData)
        {
            Carpa.Collections.IHashObject values = new Carpa.Collections.HashObject();
            // Only quantity and amount fields are listed, so prices and discount percentages
            // chosen in the query never appear as Y options.
            values.Add(new string[] { "djqty", "djtotal", "discounttotal", "cjtotal", "cctotal","reftotal" }, new object[] { "数量", "金额", "折后金额", "成交金额", "抽成额","参考金额" });
            HashObjectList selectList = new HashObjectList();
            string showFieldsB = GetShowFieldsB(queruData);
            string[] fieldsB = showFieldsB.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string field in fieldsB)
            {
                if (values.ContainsKey(field))
                    selectList.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { values.GetValue<string>(field), field, false }));
            }
            grid.DataSource = selectList;
            // The row count equals the option count, so an empty selection gives zero rows.
            grid.DefaultRowCount = selectList.Count > 0 ? selectList.Count : 0;
        }

        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Of the columns defined in InitRptGridColumns, only base-info ones pass the type
            // check, so from this list vchtypeid, branchid, etypeid and ptypeid are added to the
            // visible set.
            string show = ",date,number,vchtypeid,branchid,etypeid,ptypeid,";
            DrpGrid grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (Column column in (grid as XWGrid).Columns)
            {
                if (column is XWBaseInfoColumn && show.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }

        /// <summary>
        /// 查询前绑定列，并取消不需要自动合并列的自动合并属性
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Auto-merge is enabled only when rows are present, for visible columns whose name
            // contains "$"; every other column is switched off each time.
            int count = ((XWGrid)Grid).DataSource.Count;
            foreach (Column column in Grid.Columns)
            {
                if (column.IsVisible && column.ColumnName.Contains("$") && count != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            // The grid's default row count follows the bound data count, zero included.
            Grid.DefaultRowCount = count == 0 ? 0 : count;
        }


        private void ColumnDisplay(XWGrid grid, Column column)
        {
            // Columns with a parent only toggle DesignVisible. Top-level base-info columns go
            // through ChangeRptGridColumnVisibleState and the grid's visible list, and other
            // top-level columns set IsVisible and the grid's common visibility.
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    this.ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    if (column is NumberColumn)
                        (column as NumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
            {
                column.DesignVisible = true;
            }
        }


        private void ColumnHide(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    // Base-info columns are not removed from the visible list here; that list is
                    // cleared at the start of SetRptGridBeforeRefresh before any column is shown
                    // again.
                    this.ChangeRptGridColumnVisibleState(column.DataField, false);
                }
                else
                {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else
            {
                column.DesignVisible = false;
            }
        }

        /// <summary>
        /// X轴所有下拉值
        /// </summary>
        /// <param name="queryParams">查询条件</param>
        /// <returns>X轴所有下拉值字符</returns>
        protected string GetShowFieldsA(Carpa.Collections.IHashObject queryParams)
        {
            // The chosen dimension's field leads and the other document fields follow; a
            // searchtype other than "0", "1" or "2" returns an empty string, which leaves only the
            // numeric fields visible.
            string showFieldsA = "";
            switch (queryParams.GetValue<string>("searchtype", ""))
            {
                case "0":
                    showFieldsA = "branchid,date,number,vchtypeid,etypeid,ptypeid";
                    break;
                case "1":
                    showFieldsA = "etypeid,date,number,vchtypeid,branchid,ptypeid";
                    break;
                case "2":
                    showFieldsA = "ptypeid,date,number,vchtypeid,branchid,etypeid";
                    break;
            }
            return showFieldsA;
        }

        /// <summary>
        /// Y轴所有下拉值
        /// </summary>
        /// <param name="queryParams">查询条件</param>
        /// <returns>Y轴所有下拉值字符</returns>
        protected string GetShowFieldsB(Carpa.Collections.IHashObject queryParams)
        {
            // The numeric field list is the raw comma-separated "ddistdetailfield" value, empty
            // when it is absent.
            string showFieldsA = queryParams.GetValue<string>("ddistdetailfield", "");
            return showFieldsA;
        }
    }
}
