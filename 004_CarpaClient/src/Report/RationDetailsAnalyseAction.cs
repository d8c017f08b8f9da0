/*
 * Sets up a distribution-detail report: it defines the grid columns, fills the query form with
 * default choices, and before each refresh shows only the fixed document columns plus the detail
 * fields the user ticked. Initialize hooks two grid events: on load, only three base-info columns
 * stay visible, and rows whose optype is 3 are painted red. QueryItemExtHandler copies the djType
 * dropdown's items into VchTypeList, and the customer selector's change handler rebuilds that
 * dropdown from it. The customer handler therefore depends on QueryItemExtHandler having run
 * first. The chart selectors offer ptypeid, etypeid or branchid on X, and the ticked numeric
 * fields on Y.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using DalreMex;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using Carpa.Silverlight;
using System.Windows;
using DalreMex.SysUtils;
using DalreMex.Base;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;

namespace CarpaClient.Report
{
    public class RationDetailsAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// Text-to-value snapshot of the djType dropdown's original items, filled once in
        /// QueryItemExtHandler; xwse_Change refills the dropdown from it after clearing, so it
        /// stays null until that handler has run.
        /// </summary>
        private HashObject VchTypeList { set; get; }

        public override void Initialize()
        {
            base.Initialize();
            // Grid_Loaded trims the visible base-info columns once the control loads, and
            // Grid_RowRendering sets each row's colour as it is drawn.
            Grid.Loaded += Grid_Loaded;
            Grid.RowRendering += Grid_RowRendering;

            //机构分销,不显示机构过滤
            Grid.AllowBaseInfoFilter = false;
        }

        void Grid_RowRendering(object send, DataGridRowRenderingEventArgs e)
        {
            // optype defaults to 0 when the row has no value, so only rows explicitly carrying 3
            // get the red background.
            IHashObject rowData = (e.RowData as IHashObject);
            if (rowData.GetValue<int>("optype", 0) == 3)
            {
                e.BackColor = "red";
            }
        }

        void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Names are wrapped in commas so IndexOf matches whole names only: a DataField
            // "PTypeId" becomes ",ptypeid," and is found, while a field named "typeid" would not
            // match inside "ptypeid".
            string visibleFields = ",ptypeid,branchid,etypeid,";

            DrpGrid grid = sender as DrpGrid;

            // The base-info visible list is emptied first, then only XWBaseInfoColumn columns
            // whose lowercased DataField is one of the three listed are added back; other column
            // types are left alone here.
            grid.ClearVisibleColumns();
            foreach (Column column in grid.Columns)
            {
                if (column is XWBaseInfoColumn && visibleFields.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }

        /// <summary>
        /// Defines three base-info columns that expand to code and name display fields, then text
        /// columns and numeric columns; each starts visible, and SetRptGridBeforeRefresh later
        /// decides which remain shown.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>(){
               new TorvoDexColumnBase(){TypeName = "ptype", DataField = "ptypeid", DisplayFields="pusercode,pfullname",ColumnName = "ptype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()}
               ,new TorvoDexColumnBase(){TypeName = "bctype", DataField = "branchid", DisplayFields = "bcusercode,bcfullname",DisplayCaptions="申请机构编号,申请机构名称",ColumnName = "bctype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()}
               ,new TorvoDexColumnBase(){TypeName = "etype", DataField = "etypeid", DisplayFields  = "eusercode,efullname",DisplayCaptions="经手人编号,经手人名称",ColumnName = "etype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()}
               ,new TorvoDexColumnBase(){Caption = "录单日期", DataField = "CreateDate", ColumnName = "CreateDate", IsVisible = true, ColumnType = typeof(TextColumn).ToString()}
               ,new TorvoDexColumnBase(){Caption = "单据编号", DataField = "Number", ColumnName = "Number", IsVisible = true, ColumnType = typeof(TextColumn).ToString()}
               ,new TorvoDexColumnBase(){Caption = "单据类型", DataField = "TypeName", ColumnName = "TypeName", IsVisible = true, ColumnType = typeof(TextColumn).ToString()}
               ,new TorvoDexColumnBase(){Caption = "收/退货类型", DataField = "OperName", ColumnName = "OperName", IsVisible = true, ColumnType = typeof(TextColumn).ToString()}
               ,new TorvoDexColumnBase(){Caption = "数量", DataField = "Qty", ColumnName = "Qty", IsVisible = true, ColumnType = typeof(NumberColumn).ToString(), DecimalScale = AppUtils.Pub_Qty, RoundMode = AppUtils.DataDigits.Digits_QtyRound }
               ,new TorvoDexColumnBase(){Caption = "报价", DataField = "Price", ColumnName = "Price", IsVisible = true, ColumnType = typeof(NumberColumn).ToString(), DecimalScale = AppUtils.Pub_Qty, RoundMode = AppUtils.DataDigits.Digits_QtyRound }
               ,new TorvoDexColumnBase(){Caption = "金额", DataField = "Total", ColumnName = "Total", IsVisible = true, ColumnType = typeof(NumberColumn).ToString(), DecimalScale = AppUtils.Pub_Qty, RoundMode = AppUtils.DataDigits.Digits_QtyRound }
               ,new TorvoDexColumnBase(){Caption = "参考单价", DataField = "dhrefprice", ColumnName = "dhrefprice", IsVisible = true, ColumnType = typeof(NumberColumn).ToString(), DecimalScale = AppUtils.Pub_Qty, RoundMode=AppUtils.DataDigits.Digits_QtyRound }
               ,new TorvoDexColumnBase(){Caption = "参考金额", DataField = "dhreftotal", ColumnName = "dhreftotal", IsVisible = true, ColumnType = typeof(NumberColumn).ToString() }
           };
            // The DisplayFields given here (pfullname, bcfullname, efullname) are the same names
            // the X-axis chart selector uses as showfield.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);

        }

        /// <summary>
        /// 初始化图标横向条件类型
        /// </summary>
        /// <param name="selector"></param>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Each entry pairs a caption (text), the grouping field (key) and the name field drawn
            // on the chart (showfield); the keys match the base-info DataFields defined in
            // InitRptGridColumns.
            HashObjectList dataSource = new HashObjectList()
                {
                    new HashObject(new string[]{"text","key", "showfield"}, new object[]{"商品", "ptypeid" , "pfullname"}),
                    new HashObject(new string[]{"text","key", "showfield"}, new object[]{"经手人", "etypeid", "efullname" }),
                    new HashObject(new string[]{"text","key", "showfield"}, new object[]{"申请机构", "branchid", "bcfullname" })
                };

            selector.DataSource = dataSource;
        }

        /// <summary>
        /// 初始化图标纵向条件类型
        /// </summary>
        /// <param name="grid"></param>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Maps the chartable numeric fields to captions; keys are matched against the
            // ddistdetailfield values exactly as spelled, without lowercasing.
            IHashObject defaultFields = new HashObject()
            {
                { new string[]{"Qty","Total","dhreftotal" }, new object[]{"数量", "金额", "参考金额"} },
            };

            HashObjectList dataSource = new HashObjectList();
            // An absent value defaults to "" and, with empty entries removed, yields no rows.
            // Example: "Qty,Price,Total" gives rows for Qty and Total only, because Price has no
            // caption entry; Qty alone starts checked.
            string[] detailFields = queruData.GetValue<string>("ddistdetailfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string fieldName in detailFields)
            {
                if (defaultFields.ContainsKey(fieldName))
                    dataSource.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[]{
                    defaultFields.GetValue<string>(fieldName)
                    ,fieldName
                    ,fieldName.ToLower().Equals("qty")
                }));
            }
            grid.DataSource = dataSource;
            // The row count follows the number of chart fields found, 0 when none matched.
            grid.DefaultRowCount = dataSource.Count > 0 ? dataSource.Count : 0;
        }

        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // Prices are shown when ServerContext has no ReportPowerList or the flag is missing;
            // only an explicit false for SPCGTJ_CBCK hides them.
            IHashObject rptPower = ServerContext["ReportPowerList"] as IHashObject;
            bool showPrice = (rptPower == null) || rptPower.GetValue("SPCGTJ_CBCK", true);

            string columns = "Number,CreateDate,TypeName,OperName,PTypeId,BranchID,ETypeId";
            // Adds the separating comma between the fixed column list and the ticked detail
            // fields.
            string supAdd = string.IsNullOrEmpty(columns) ? "" : ",";
            // Example: ddistdetailfield "Qty,Total" yields
            // ",number,createdate,typename,opername,ptypeid,branchid,etypeid,qty,total,", so
            // Price, dhrefprice and dhreftotal fall to the hide branch.
            columns = string.Format(",{0}{1}{2},", columns, supAdd, queryParams.GetValue<string>("ddistdetailfield", "")).ToLower();
            foreach (Column column in grid.Columns)
            {
                // The DataField is lowercased and trimmed before the whole-name match; a column
                // with no DataField always takes the hide branch.
                if (column.DataField != null && columns.IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0)
                {
                    // Base-info columns are shown through the DrpGrid visible list and the
                    // report's own visibility state, while plain columns use IsVisible and
                    // SetCommonColumnVisible.
                    if (column is XWBaseInfoColumn)
                    {
                        (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        ChangeRptGridColumnVisibleState(column.DataField, true);
                    }
                    else
                    {
                        // Without price permission, Price and Total render as "***" and every
                        // other shown plain column gets an empty ReplaceText; with permission,
                        // ReplaceText is left unchanged.
                        if (!showPrice)
                        {
                            if (column.DataField.ToLower().Equals("price") || column.DataField.ToLower().Equals("total"))
                            {
                                column.ReplaceText = "***";
                            }
                            else
                            {
                                column.ReplaceText = "";
                            }
                        }

                        // Zero values in shown numeric columns display as blank cells.
                        if (column is NumberColumn)
                            (column as NumberColumn).DisplayEmptyForZero = true;

                        column.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);

                    }
                }
                else
                {
                    // Hidden plain columns also lose DesignVisible, and the grid call is guarded
                    // because DataField may be null in this branch.
                    if (column is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                    {
                        column.DesignVisible = false;
                        column.IsVisible = false;
                        if (column.DataField != null)
                            (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                    }
                }
            }
        }


        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {

            // Ticks all five numeric detail fields by default; these names must match DataFields
            // from InitRptGridColumns for SetRptGridBeforeRefresh to show them.
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            ddistdetailfield.Value = new object[] { "Qty", "Price", "Total", "dhrefprice", "dhreftotal" };
            DropDownEdit dde = queryControlDict["salepriceid"] as DropDownEdit;

            System.Collections.IList salePriceList = Service.GetPrice_RSB();

            IList dt = salePriceList;
            // dt and salePriceList are the same list object, so the fixed first entry with an
            // empty value also lands in the DataSource, and Value "" below selects it.
            dt.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "零售价", "" }));
            dde.DropDownStyle = DropDownStyle.DropDownList;
            dde.DataTextField = "text";
            dde.DataValueField = "value";
            dde.DataSource = salePriceList;
            dde.Value = "";

            //业务类型
            CheckBoxList opType = queryControlDict["opid"] as CheckBoxList;
            // opid is filled from GetOpList(1) and opid2 from GetOpList(3); each starts with every
            // option selected.
            IList dsHashList = Service.GetOpList(1);
            opType.DataSource = dsHashList;
            opType.DataTextField = "text";
            opType.DataValueField = "value";
            // The array is sized to the list, so an empty option list gives an empty selection.
            object[] objValue = new object[dsHashList.Count];
            for (int i = 0; i < dsHashList.Count; i++)
            {
                // Each entry's "value" key is collected in list order to form the full selection.
                objValue[i] = (dsHashList[i] as IHashObject).GetValue<string>("value");
            }
            opType.Value = objValue;

            CheckBoxList opType2 = queryControlDict["opid2"] as CheckBoxList;
            IList dsHashList2 = Service.GetOpList(3);
            opType2.DataSource = dsHashList2;
            opType2.DataTextField = "text";
            opType2.DataValueField = "value";
            object[] objValue2 = new object[dsHashList2.Count];
            for (int i = 0; i < dsHashList2.Count; i++)
            {
                objValue2[i] = (dsHashList2[i] as IHashObject).GetValue<string>("value");
            }
            opType2.Value = objValue2;

            //客户选择时填充单据类型下拉框
            XWSelectorEdit xwse = queryControlDict["ctypeid"] as XWSelectorEdit;
            // xwse_Change rebuilds djType from VchTypeList, which is only assigned further down in
            // this method.
            xwse.Change += new EventHandler(xwse_Change);

            DropDownEdit queryMethod = queryControlDict["querymethod"] as DropDownEdit;
            // A query-method change reorders the grid columns' DisplayIndex.
            queryMethod.Change += new EventHandler(queryMethodSelEdit_Change);

            DropDownEdit ddeDjTypeFilter = queryControlDict["djType"] as DropDownEdit;
            // The dropdown's current texts and values are copied into parallel arrays before any
            // customer change clears its items, so the full list can be restored later.
            string[] ddeDjTypeTexts = new string[ddeDjTypeFilter.Items.Count];
            object[] ddeDjTypeValues = new object[ddeDjTypeFilter.Items.Count];
            for (int i = 0; i < ddeDjTypeFilter.Items.Count; i++)
            {
                ddeDjTypeTexts[i] = ddeDjTypeFilter.Items[i].Text;
                ddeDjTypeValues[i] = ddeDjTypeFilter.Items[i].Value;
            }
            VchTypeList = new HashObject();
            // Stores the copied items keyed by their text, which xwse_Change then iterates as Key
            // and Value.
            VchTypeList.Add(ddeDjTypeTexts, ddeDjTypeValues);
            //包含停售品项
            CheckBox cb = queryControlDict["containsstop"] as CheckBox;
            // containsstop starts ticked.
            cb.IsChecked = true;

            //需选全部的项
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["opid"].IsChecked = true;
            queryCheckBoxDict["opid2"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }

        /// <summary>
        /// A new two-entry text-to-value map is built on each access; xwse_Change lists only these
        /// entries for one customer prefix and excludes them by text for every other customer.
        /// </summary>
        HashObject VchTypeListFilter 
        {
            get 
            {
                return new HashObject(new string[] { "加盟商配货单", "加盟商退货单" }, new string[] { "222", "234" });
            }
        }

        void xwse_Change(object sender, EventArgs e)
        {
            XWSelectorEdit xwse = sender as XWSelectorEdit;
            DropDownEdit ddeDjType = CommonQueryControl("djType") as DropDownEdit;
            // Selection and items are cleared before refilling; the first appended item is
            // selected at the end.
            ddeDjType.SelectedIndex = -1;
            ddeDjType.Items.Clear();
            // Three outcomes: an empty value or one shorter than five characters restores the
            // whole VchTypeList; a value whose first five characters are "00004", such as
            // "0000412", gives a "0" entry plus the two filter entries; any other value gives
            // VchTypeList minus the filter entries.
            if (!string.IsNullOrEmpty(xwse.Value.ToString()) && xwse.Value.ToString().Length >= 5)
            {
                if (xwse.Value.ToString().Substring(0, 5).Equals("00004"))
                {
                    DropDownEditAppendItem(ddeDjType, "全部", "0");
                    foreach (var item in VchTypeListFilter)
                    {
                        DropDownEditAppendItem(ddeDjType, item.Key, item.Value);
                    }
                }
                else
                    foreach (var item in VchTypeList)
                    {
                        bool containsItem = false;
                        //特定客户类型下的下拉框
                        foreach (var item2 in VchTypeListFilter)
                        {
                            // Entries are compared by text key only; their values play no part in
                            // exclusion.
                            if (item.Key.Equals(item2.Key))
                            {
                                containsItem = true;
                                break;
                            }
                        }
                        if (!containsItem)
                        {
                            DropDownEditAppendItem(ddeDjType, item.Key, item.Value);
                        }
                    }
            }
            else
                foreach (var item in VchTypeList)
                {
                    DropDownEditAppendItem(ddeDjType, item.Key, item.Value);
                }
            ddeDjType.SelectedIndex = 0;
        }

        /// <summary>
        /// Wraps a text and value in a new ListItem and appends it to the given dropdown.
        /// </summary>
        private void DropDownEditAppendItem(DropDownEdit ddeControl, string text, object value)
        {
            ListItem li = new ListItem();
            li.Text = text;
            li.Value = value;
            ddeControl.Items.Add(li);
        }

        /// <summary>
        /// Columns whose ColumnName contains the chosen method string move to the front in their
        /// original order, and the rest follow. Example: columns A, x_ptypeid, B with method
        /// ptypeid get DisplayIndex 1, 0, 2; a method value matching none of the three leaves the
        /// list empty and nothing changes.
        /// </summary>
        void queryMethodSelEdit_Change(object send, EventArgs e)
        {

            DropDownEdit dde = send as DropDownEdit;
            if (dde != null)
            {
                string PTypeMethod = "ptypeid";
                string BranchMethod = "branchid";
                string ETypeIdMethod = "etypeid";
                int insertedIndex = 0;

                #region 双表汇总的时候调整了类的DisplayIndex顺序问题

                List<Column> columns = new List<Column>();
                Column column;
                if (dde.Value.ToString().Equals(PTypeMethod))
                {
                    foreach (var item in this.Grid.Columns)
                    {
                        column = item;
                        // A null ColumnName is treated as empty, and insertedIndex++ keeps matched
                        // columns in their original relative order.
                        if ((column.ColumnName ?? "").Contains(PTypeMethod))
                            columns.Insert(insertedIndex++, column);
                        else
                            columns.Add(column);
                    }
                }
                else if (dde.Value.ToString().Equals(BranchMethod))
                {
                    foreach (var item in this.Grid.Columns)
                    {
                        column = item;
                        if ((column.ColumnName ?? "").Contains(BranchMethod))
                            columns.Insert(insertedIndex++, column);
                        else
                            columns.Add(column);
                    }
                }
                else if (dde.Value.ToString().Equals(ETypeIdMethod))
                {
                    foreach (var item in this.Grid.Columns)
                    {
                        column = item;
                        if ((column.ColumnName ?? "").Contains(ETypeIdMethod))
                            columns.Insert(insertedIndex++, column);
                        else
                            columns.Add(column);
                    }
                }


                //按display顺序排列过
                insertedIndex = 0;
                // insertedIndex was reset to 0, so DisplayIndex is renumbered 0 to n-1 in list
                // order.
                foreach (var item in columns)
                {
                    column = item;
                    column.DisplayIndex = insertedIndex++;
                }
                #endregion

                
            }
        }

        /// <summary>
        /// 查询窗口通用查询控件
        /// </summary>
        /// <param name="fieldName">控件名</param>
        /// <returns></returns>
        private object CommonQueryControl(string fieldName)
        {
            // Only the first child form is searched; with no child forms the result is null.
            if (Form.ChildForms.Length > 0)
                return Form.ChildForms[0].FindControl(fieldName);
            else
                return null;
        }
    }
}
