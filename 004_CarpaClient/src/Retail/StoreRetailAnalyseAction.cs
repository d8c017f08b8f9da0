/*
 * Builds a store retail analysis report on the shared report template, fed by the "GetStoreRetail"
 * data procedure. The user picks grouping fields (dlistfield), such as branch or handler. Before
 * each refresh, only the columns whose DataField is one of those fields or one of six fixed
 * measure fields are shown, and all others are hidden. Before each data bind, the visible grouping
 * columns merge equal cells when there are rows. The class also supplies the chart's X choices
 * (taken from the grouping fields) and Y choices (three fixed measures), the initial time-range
 * conditions, and the query-panel defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaClient.Controls;
using CarpaClient.SysUtils;

using DalreMex.SysUtils;

namespace CarpaClient.Retail
{
    public class StoreRetailAnalyseAction : ReportTemplateAction
    {
        public override void Initialize() {
            base.Initialize();
            // The etypeid column is registered as hidden when the report first opens.
            RptGridColInitVisibleStateRegister.Add("etypeid", false);
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
        }

        /// <summary>
        /// Merging is turned on only for visible columns whose names contain "$" or "assist", and
        /// only when at least one row exists; every other column is reset to false so a setting
        /// from an earlier bind does not linger. With zero rows, all columns end up unmerged.
        /// </summary>
        void Grid_BeforeDataBind(object sender, EventArgs e) {
            int rowCount = this.Grid.DataSource.Count;

            foreach (var item in this.Grid.Columns) {
                if (item.IsVisible && item.ColumnName.Contains("$") && rowCount!=0)
                {
                    item.AutoMerge = true;
                }
                else if (item.IsVisible && item.ColumnName.Contains("assist") && rowCount!=0)
                {
                    item.AutoMerge = true;
                }
                else
                    item.AutoMerge = false;
            }
            // Both arms of the conditional yield rowCount, so DefaultRowCount always equals the
            // bound row count.
            this.Grid.DefaultRowCount = rowCount == 0 ? 0 : rowCount;
        }


        protected override string DataProcName {
            get { return "GetStoreRetail"; }
        }

        /// <summary>
        /// Eight definitions: two base-info columns (branch, handler) that show a code and a name
        /// through DisplayFields, then six number columns rounded by their DataDigits mode;
        /// joinrate is also fixed at two decimals.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid) {
            List<DalreMex.Base.TorvoDexColumnBase> columnsDefine = new List<DalreMex.Base.TorvoDexColumnBase>() 
            {
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="bctype",DataField="branchid",DisplayFields="bcusercode,bcfullname",DisplayCaptions="机构编码,机构名称",ColumnName="bctype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="etype",DataField="etypeid",DisplayFields="eusercode,efullname",DisplayCaptions="经手人编号,经手人名称",ColumnName="etype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="qty",Caption="零售数量",DataField="lsqty",RoundMode=DataDigits.Digits_QtyRound,ColumnType=typeof(XWNumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="total",Caption="零售金额",DataField="total",RoundMode=DataDigits.Digits_TotalRound,ColumnType=typeof(XWNumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="qty",Caption="小票笔数",DataField="xpqty",RoundMode=DataDigits.Digits_QtyRound,ColumnType=typeof(XWNumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){DecimalScale=2,Caption="连带率%",DataField="joinrate",RoundMode=DataDigits.Digits_DiscountRound,ColumnType= typeof(XWNumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="price",Caption="平均客单价",DataField="avgprice",RoundMode=DataDigits.Digits_PriceRound,ColumnType=typeof(XWNumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="price",Caption="平均销售单价",DataField="avgtotal",RoundMode=DataDigits.Digits_TotalRound,ColumnType=typeof(XWNumberColumn).ToString()},
            };

            FzDrpGridUtils.AppendColumnByUser(grid, columnsDefine);
        }

        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            var list = new Carpa.Collections.HashObjectList();

            // "ptypecategory" is removed from the field list before splitting, and
            // RemoveEmptyEntries drops any gap this leaves. For example,
            // "branchid,ptypecategory,etypeid" gives branch then handler, in that order; fields
            // other than etypeid and branchid (compared case-insensitively) add no entry.
            string fielsStr = queruData.GetValue<string>("dlistfield", "").Replace("ptypecategory","");
            var arrFields = fielsStr.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var field in arrFields)
            {
                if (field.ToLower().Equals("etypeid"))
                {
                    list.Add(new HashObject(new[] { "text", "key", "showfield" },
                        new object[] { "经手人", "etypeid", "efullname" }));
                }
                else
                    if (field.ToLower().Equals("branchid"))
                    {
                        list.Add(new HashObject(new[] { "text", "key", "showfield" },
                        new object[] { "机构", "branchid", "bcfullname" }));
                    }
            }
            selector.DataSource = list;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            // The Y-axis offers three measures, all unchecked; they match DataFields of the number
            // columns defined above.
            IHashObject item1 = new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "零售数量", "lsqty", false }),
           item2 = new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "零售金额", "total", false }),
           item3 = new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "小票笔数", "xpqty", false });

            HashObjectList data = new HashObjectList();
            data.Add(item1);
            data.Add(item2);
            data.Add(item3);

            grid.DataSource = data;
            grid.DefaultRowCount = data.Count > 0 ? data.Count : 0;
        }

        /// <summary>
        /// Because initWithNow is always true, a non-null timeRange always adds checktime_s and
        /// checktime_e from BeginDate and EndDate, and the PrevQueryParams checks are
        /// short-circuited. A null timeRange returns the base values unchanged.
        /// </summary>
        protected override System.Collections.IList CreateInitQueryValues(Carpa.Collections.HashObject PrevQueryParams, Carpa.Collections.HashObject timeRange) {
            var queryParams = base.CreateInitQueryValues(PrevQueryParams, timeRange);

            bool initWithNow = true;
            if (timeRange != null) {
                HashObject item = null;

                if (initWithNow || !PrevQueryParams.ContainsKey("billdate_s")) {
                    item = new HashObject();
                    item["fieldvalue"] = timeRange["BeginDate"];
                    item["fieldname"] = "checktime_s";
                    queryParams.Add(item);
                }

                if (initWithNow || !PrevQueryParams.ContainsKey("billdate_e")) {
                    item = new HashObject();
                    item["fieldvalue"] = timeRange["EndDate"];
                    item["fieldname"] = "checktime_e";
                    queryParams.Add(item);
                }

            }
            return queryParams;
        }
        protected override void SetRptGridBeforeRefresh(XWGrid grid, Carpa.Collections.HashObject queryParams) {
            (grid as DrpGrid).ClearVisibleColumns();
            string strSql = GetShowFieldsA(queryParams) + "," + GetShowFieldsB(queryParams);
            // Wrapping the list in commas lets whole fields be matched: ",lsqty," is found in
            // ",branchid,lsqty,total," but would not match a longer name that only contains it.
            // DataField is lowercased and trimmed, while dlistfield is used as given. An empty
            // dlistfield still leaves all six measures shown.
            strSql = "," + strSql + ",";
            foreach (Column column in grid.Columns) {
                if (column is XWNumberColumn)
                    (column as XWNumberColumn).DisplayEmptyForZero = true;
                if (column.DataField != null && strSql.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1) {
                    ColumnDisplay(grid, column);
                } else {
                    ColumnHide(grid, column);
                }
            }
        }

        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict) {
            // 经营机构默认选择登录人
            string bid = AppUtils.branchid;
            string fu = AppUtils.branchname;
            XWSelectorEdit systype = queryControlDict["branchid"] as XWSelectorEdit;

            // IsJmOperator users get the branch condition locked to their login branch and its
            // checkbox ticked.
            if (AppUtils.IsJmOperator) {
                systype.Value = bid;
                systype.Text = fu;
                systype.IsEnabled = false;
                queryCheckBoxDict["branchid"].IsChecked = true;
            }

            IHashObject ithConditons = new HashObject(new string[] { "ptypeid" }, new object[] { "" });

            DataGrid selectedFieldGrid = queryControlDict["dlistfield"] as DataGrid;
            var retItems = selectedFieldGrid.SaveData();
            // Every grouping-field row whose value contains "branchid" is checked, so branch
            // grouping is on by default; the dlistfield and containsstop checkboxes are ticked as
            // well.
            foreach (IHashObject ith in retItems) {
                if (ith.GetValue<string>("value", "").ToLower().Contains("branchid")) {
                    ith["checked"] = true;
                }
            }
            queryCheckBoxDict["dlistfield"].IsChecked = true;

            CheckBox cbContainsstop = queryControlDict["containsstop"] as CheckBox;
            cbContainsstop.IsChecked = true;
        }

        /// <summary>
        /// 根据自定义条件显示列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="column"></param>
        private void ColumnDisplay(XWGrid grid, Column column) {
            // Top-level base-info columns are shown through the report's visible-state registry
            // and DrpGrid's visible-column list, and other top-level columns through IsVisible and
            // SetCommonColumnVisible. A column with a Parent only has DesignVisible set.
            if (column.Parent == null) {
                if (column is XWBaseInfoColumn) {
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                } else {
                    if (column is XWNumberColumn)
                        (column as XWNumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            } else
                column.DesignVisible = true;
        }

        /// <summary>
        /// 根据自定义条件隐藏列
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="column"></param>
        private void ColumnHide(XWGrid grid, Column column) {
            // Mirrors ColumnDisplay: the same three cases, but set to hidden.
            if (column.Parent == null) {
                if (column is XWBaseInfoColumn)
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                else {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            } else
                column.DesignVisible = false;
        }

        /// <summary>
        /// Returns the raw dlistfield text, or an empty string when it is missing.
        /// </summary>
        protected string GetShowFieldsA(IHashObject queryParams) {
            string strA = queryParams.GetValue<string>("dlistfield", "");
            return strA;
        }

        protected string GetShowFieldsB(IHashObject queryParams) {
            // These six measure fields are always shown, whatever grouping the user picks.
            string strB = "lsqty,total,xpqty,joinrate,avgprice,avgtotal";
            return strB;
        }
    }
}
