/*
 * Branch purchase report built on the report template base. It names the data procedure and
 * declares the column set: supplier, three product-category levels, product, color, size, eight
 * assist text columns, and a group column captioned 机构名称 with qty and total children. It also
 * presets the query box. Before each refresh, SetRptGridBeforeRefresh shows the columns picked in
 * "dlistfield" and as many category levels as were ticked, then stores the query parameters. After
 * binding, Grid_AfterDataBind reads those stored parameters to show only the distributed columns
 * whose metric is listed in "ddistdetailfield". The chart selectors are filled from the same query
 * values.
 */
#region Using Declarations
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using CarpaClient.Controls;
using CarpaClient.vch;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DalreMex.SysUtils;
using DalreMex.Base;

#endregion

using CarpaClient.SysUtils;
namespace CarpaClient.Report
{
    public class BranchPurchaseAction : CarpaClient.SysUtils.ReportTemplateAction
    {
        public override void Initialize()
        {
            base.Initialize();
            // Three grid events drive the column logic: Loaded resets the visible base-info
            // columns, BeforeDataBind sets cell merging, and AfterDataBind picks the distributed
            // columns.
            this.Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            this.Grid.BeforeDataBind += new EventHandler(this.Grid_BeforeDataBind);
            Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);
            // These fields are registered as initially hidden. ptypeid1 is left out, so it is the
            // only base-info column Grid_Loaded turns on.
            this.RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("colorid", false);
            this.RptGridColInitVisibleStateRegister.Add("sizeid", false);
            this.RptGridColInitVisibleStateRegister.Add("btypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("assist1", false);
            this.RptGridColInitVisibleStateRegister.Add("assist2", false);
            this.RptGridColInitVisibleStateRegister.Add("assist3", false);
            this.RptGridColInitVisibleStateRegister.Add("assist4", false);
            this.RptGridColInitVisibleStateRegister.Add("assist5", false);
            this.RptGridColInitVisibleStateRegister.Add("assist6", false);
            this.RptGridColInitVisibleStateRegister.Add("assist7", false);
            this.RptGridColInitVisibleStateRegister.Add("assist8", false);
        }

        void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            string visibleFields = ",ptypeid1,";
            // The handler assumes the sender is a DrpGrid; any other sender leaves drpGrid null
            // and the next line throws.
            var drpGrid = sender as DrpGrid;
            drpGrid.ClearVisibleColumns();
            foreach (var column in drpGrid.Columns)
            {
                if (column is XWBaseInfoColumn)
                {
                    // Both the list and the probe are wrapped in commas so only whole names match.
                    // For example, ",ptypeid," is not found in ",ptypeid1,", so the plain product
                    // column stays hidden.
                    if (visibleFields.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                        drpGrid.AddVisibleColumn(column.DataField);
                }
            }
        }

		#region //事件处理
		protected void Grid_BeforeDataBind(object sender, EventArgs e)
		{
			this.Grid.DefaultRowCount = 0;
            foreach (var column in this.Grid.Columns)
            {
                // A column merges equal adjacent cells only if its ColumnName contains "$", it is
                // visible and the data source has rows. Every other column is set back to false,
                // which clears merging left over from an earlier binding.
                if (column.ColumnName.Contains("$") && column.IsVisible && Grid.DataSource.Count != 0)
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
        /// Set at the end of SetRptGridBeforeRefresh. It stays null until the first refresh, so
        /// AfterDataBind does nothing before then.
        /// </summary>
        public HashObject _queryParams = null;

        protected void Grid_AfterDataBind(object sender, EventArgs e)
        {
            if (_queryParams == null) { return; }
            //动态设置机构表头章
            string _ddistdetailfield = _queryParams.GetValue<string>("ddistdetailfield", "").ToLower();
            // The commas are added around the lowercased metric list, for example "qty,total"
            // becomes ",qty,total,".
            _ddistdetailfield = "," + _ddistdetailfield + ",";
            (sender as DrpGrid).ClearVisibleDisColumns();
            foreach (Column _col in Grid.Columns)
            {
                if (_col.DataField == null) { continue; }
                else if (IsDistributingField(_col.DataField))
                {
                    // The fourth '_'-separated segment of the field name is searched for in the
                    // metric list, so such fields need at least four segments. For example, a
                    // field "a_b_c_total" gives "total", which is found in ",qty,total,", so the
                    // column is shown and registered.
                    _col.IsVisible = _ddistdetailfield.IndexOf(_col.DataField.Split('_')[3]) >= 0;
                    if (_col.IsVisible)
                        (sender as DrpGrid).AddVisibleColumns(_col.DataField, true);
                }
            }
        }
		#endregion

        #region //获取过滤系统字段
        protected override string DataProcName
        {
            get
            {
                // This name is returned to the report template base as its data procedure.
                return "FZBranchPurchase";
            }
        }

        #endregion
        #region 过滤表格列

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // In the group column captioned 机构名称, the children qty and total round by the quantity
            // and total digit rules. SetRptGridBeforeRefresh later matches child columns by the
            // last '_' segment of their DataField against exactly these two names.
            IList columnConfigList = new List<TorvoDexColumnBase>(){
                      new TorvoDexColumnBase() { TypeName = "btype",DataField="btypeid",DisplayFields="busercode,bfullname",DisplayCaptions="供应商编号,供应商名称",
                                                ColumnName="btype", IsVisible=true, ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString()},
                      new TorvoDexColumnBase() { TypeName = "ptype",DataField="ptypeid1",DisplayCaptions="商品类别1编号,商品类别1名称", DisplayFields="pusercode,pfullname",
                                                ColumnName="ptypeid1", IsVisible=true, ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString()},
                      new TorvoDexColumnBase() { TypeName = "ptype",DataField="ptypeid2",DisplayCaptions="商品类别2编号,商品类别2名称", DisplayFields="pusercode,pfullname",
                                                ColumnName="ptypeid2", IsVisible=true, ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString()},
                      new TorvoDexColumnBase() { TypeName = "ptype",DataField="ptypeid3",DisplayCaptions="商品类别3编号,商品类别3名称", DisplayFields="pusercode,pfullname",
                                                ColumnName="ptypeid3", IsVisible=true, ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString()},
                      new TorvoDexColumnBase() { TypeName = "ptype",DataField="ptypeid",DisplayFields="pusercode,pfullname",
                                                ColumnName="ptype", IsVisible=true, ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString()},
                      new TorvoDexColumnBase() { TypeName = "pctype",DataField="colorid",DisplayFields="pcusercode,pcfullname",
                                                ColumnName="colorid", IsVisible=true, ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString()},
                      new TorvoDexColumnBase() { TypeName = "pstype",DataField="sizeid",DisplayFields="psusercode,psfullname",
                                                ColumnName="sizeid", IsVisible=true, ColumnType=typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist1",ColumnName="assist1",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist2",ColumnName="assist2",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist3",ColumnName="assist3",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist4",ColumnName="assist4",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist5",ColumnName="assist5",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist6",ColumnName="assist6",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist7",ColumnName="assist7",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() {DataField="assist8",ColumnName="assist8",IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.TextColumn).ToString()},
                      new TorvoDexColumnBase() { Caption = "机构名称", ColumnName = "distributecolumn",IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.Column).ToString(),
                           Children = new List<TorvoDexColumnBase>(){
                                          new TorvoDexColumnBase() { Caption = "数量", DataField = "qty" ,TypeName="qty", RoundMode= DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() },
                                          new TorvoDexColumnBase() { Caption = "金额", DataField = "total" ,TypeName="total",RoundMode=DataDigits.Digits_TotalRound,IsVisible = true,ColumnType=typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString() }
                                     }
                      }
                 };

            // 系统列+
            FzDrpGridUtils.AppendColumnByUser(grid, columnConfigList);
            this.AddPtypeAssists(grid);
        }
        #endregion

        #region 初始化选择器
        /// <summary>
        /// Only supplier and product entries can appear on the X axis; every other listed field is
        /// skipped. For example, "ptypecategory,btypeid,colorid,ptypeid" becomes
        /// ",btypeid,colorid,ptypeid" after the Replace, which yields two items, supplier and
        /// product. The first item is selected, or -1 is used when there are none.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            HashObject columnCaptions = new HashObject();
            HashObjectList children = new HashObjectList();
            string xFieldText = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            foreach (string column in xFieldText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (column.ToLower().Equals("btypeid"))
                    children.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "供应商", "btypeid", "bfullname" }));
                else if (column.ToLower().Equals("ptypeid"))
                    children.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
            }
            selector.DataSource = children;
            selector.SelectedIndex = children.Count > 0 ? 0 : -1;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            HashObject columnCaptions = new HashObject();
            // Only keys in this map (qty and total) can become Y-axis items; other entries in
            // ddistdetailfield are ignored.
            columnCaptions.Add(new String[] { "qty", "total" },
                        new object[] { "数量", "金额" });
            HashObjectList children = new HashObjectList();
            string checkedFields = queruData.GetValue<string>("ddistdetailfield", "");
            string[] ydistCaptions = checkedFields.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            IHashObject report_power = (IHashObject)this.ServerContext["ReportPowerList"];
            // The permission counts as granted when the context holds no power list, or when the
            // JGCGFXHZTJ_CBCK flag is missing or true.
            bool otherCBCKPower = (report_power == null || report_power.GetValue<bool>("JGCGFXHZTJ_CBCK", true));
            string saleprice = queruData.GetValue<string>("salepriceid", "").ToUpper();
            foreach (string yvalue in ydistCaptions)
            {
                if (columnCaptions.ContainsKey(yvalue))
                {
                    // With the permission, each listed qty or total entry is added unchecked.
                    // Without it, qty is still added but total is left out.
                    if (otherCBCKPower)
                    {
                        children.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { columnCaptions.GetValue<string>(yvalue), yvalue, false }));
                    }
                    else
                    {
                        if (yvalue.ToLower().Equals("qty"))
                            children.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { columnCaptions.GetValue<string>(yvalue), yvalue, false }));
                        if (yvalue.ToLower().Equals("reprice")
                            && saleprice != "" && saleprice.IndexOf("YSCGJ") < 0)
                            children.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { columnCaptions.GetValue<string>(yvalue), yvalue, false }));
                    }
                }
            }
            grid.DataSource = children;
            // The grid shows exactly one row per item and none when the list is empty.
            grid.DefaultRowCount = children.Count > 0 ? children.Count : 0;
        }
        #endregion

        #region 设置单据查询前表格参数
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            DrpGrid _grid = (DrpGrid)grid;
            // Visible columns are cleared first and then rebuilt from this query's parameters.
            _grid.ClearVisibleColumns();
            IHashObject report_power = (IHashObject)this.ServerContext["ReportPowerList"];
            bool otherCBCKPower = (report_power == null || report_power.GetValue<bool>("JGCGFXHZTJ_CBCK", true));
            string _dlistfield = queryParams.GetValue<string>("dlistfield", "").ToLower();
            string defAddColumns = "qty,total";
            string[] _distfields = _dlistfield.Split(',');
            defAddColumns = "," + defAddColumns + ",";
            string tmpPtypeidGroup = "ptypeid1,ptypeid2,ptypeid3,";
            foreach (Column _col in grid.Columns)
            {
                if (_col is NumberColumn)
                    (_col as NumberColumn).DisplayEmptyForZero = true;
                if (_col.Parent == null)
                {
                    if (_col is XWBaseInfoColumn)
                    {
                        // A base-info column is shown when its field appears in dlistfield and it
                        // is not one of ptypeid1 to ptypeid3, since category levels are handled
                        // further down. For example, "ptypeid," is not in
                        // "ptypeid1,ptypeid2,ptypeid3,", so the plain product column passes.
                        bool resval = _dlistfield.IndexOf(_col.DataField.ToLower()) >= 0 && !tmpPtypeidGroup.Contains(_col.DataField.ToLower().Trim() + ",");
                        ChangeRptGridColumnVisibleState(_col.DataField, resval);
                        if (resval)
                        {
                            ChangeRptGridColumnVisibleState(_col.DataField, true);
                            _grid.AddVisibleColumn(_col.DataField);
                        }
                    }
                    else
                    {
                        // Top-level columns that are not base-info columns (the assist text
                        // columns, for example) follow dlistfield directly, both on the column and
                        // in the grid's common-column state.
                        bool resval = _dlistfield.IndexOf(_col.DataField.ToLower()) >= 0;
                        _col.IsVisible = resval;
                        _grid.SetCommonColumnVisible(_col.DataField, resval);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(_col.DataField))
                    {
                        string[] childdf = _col.DataField.Split('_');
                        // Child columns of the group are kept in the design only when the last '_'
                        // segment of their field is qty or total.
                        if (defAddColumns.IndexOf("," + childdf[childdf.Length - 1] + ",") >= 0)
                        {
                            _col.DesignVisible = true;
                            if (!otherCBCKPower)
                            {
                                // Without the permission and with the empty "单据价格" price selected,
                                // total children show "***" in place of their values. Otherwise
                                // any earlier mask is cleared.
                                if (queryParams.GetValue<string>("salepriceid", "")
                                                .Equals("") && _col.DataField.ToLower().Contains("total"))
                                {
                                    _col.ReplaceText = "***";
                                }
                                else
                                {
                                    _col.ReplaceText = "";
                                }
                            }
                        }
                        else
                        {
                            _col.DesignVisible = false;
                        }
                    }
                }
                // Category columns are named "ptypeid" plus one digit, hence the length-8 check
                // and the digit at index 7. The number of ticked categories, or 1 when none are
                // ticked, is the highest level shown. For example, ptypecategory "1,2" gives 2,
                // which shows ptypeid1 and ptypeid2 but not ptypeid3.
                if (_dlistfield.IndexOf("ptypecategory") != -1)
                {
                    string[] _ptypecategorys = queryParams.GetValue<string>("ptypecategory", "").Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (_col.DataField != null && _col.DataField.IndexOf("ptypeid") != -1 && _col.DataField.Length == 8)
                    {
                        var typeCnt = _ptypecategorys.Length == 0 ? 1 : _ptypecategorys.Length;
                        if (Convert.ToInt32(_col.DataField.Substring(7, 1)) <= typeCnt)
                        {
                            ChangeRptGridColumnVisibleState(_col.DataField, true);
                            _grid.AddVisibleColumn(_col.DataField);
                        }
                    }
                }
            }
            // The parameters are stored last so that Grid_AfterDataBind, which runs after binding,
            // reads this query's values.
            this._queryParams = queryParams;
        }
        #endregion

        #region 设置查询框
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // The dictionary indexers need every key used below to exist; a missing key throws
            // KeyNotFoundException.
            var dlistfield = queryControlDict["ddistdetailfield"] as Galbenia.Windows.Controls.CheckBoxList;
            // By default both metrics, qty and total, are ticked for the distributed columns.
            dlistfield.Value = new object[] { "qty", "total" };
            HashObject saleprice = new HashObject(new string[] { "ptypecategory" }, new object[] { "" });

            var gridDefalutColumn = queryControlDict["dlistfield"] as Galbenia.Windows.Controls.DataGrid;
            var columnList = gridDefalutColumn.SaveData();
            // Any row in the dlistfield grid whose "value" is a key of saleprice, here only
            // "ptypecategory", is marked as checked.
            foreach (IHashObject column in columnList)
            {
                if (saleprice.ContainsKey(column.GetValue<string>("value", "")))
                {
                    column["checked"] = true;
                }
            }

            var priceDrp = queryControlDict["salepriceid"] as Galbenia.Windows.Controls.DropDownEdit;
            var priceList = base.Service.GetPrice_RSB();
            // An entry with empty value is placed first and selected. An empty salepriceid is what
            // SetRptGridBeforeRefresh tests when deciding whether to mask totals.
            priceList.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "单据价格", "" }));
            priceDrp.DropDownStyle = Galbenia.Windows.Controls.DropDownStyle.DropDownList;
            priceDrp.DataTextField = "text";
            priceDrp.DataValueField = "value";
            priceDrp.DataSource = priceList;
            priceDrp.Value = "";
            priceDrp.SelectedIndex = 0;

            var typeCBoxList = queryControlDict["ptypecategory"] as Galbenia.Windows.Controls.CheckBoxList;
            // One category level is ticked by default, so only ptypeid1 is shown at first.
            typeCBoxList.Value = new object[] { "1" };

            var containsstop = queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox;
            containsstop.IsChecked = true;

            // These tick the check boxes paired with the price, metric and category query items.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
        }
        #endregion
    }
}
