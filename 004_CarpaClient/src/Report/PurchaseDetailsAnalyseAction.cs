/*
 * Builds a purchase-details analysis report on top of ReportTemplateAction. It fills the query
 * form with default choices, defines the grid columns fed by the GetPurchaseDetailsAnalyse data
 * procedure, and on each refresh decides which columns are shown, which are masked and in what
 * order. Permission flags from ServerContext["ReportPowerList"] gate two things: opening source
 * bills (CGMXFX_YSDJ) and seeing price and amount figures (CGMXFX_CBCK). A missing list grants
 * both. QueryItemExtHandler sets the SalepriceIsNull field when no sale price list comes back, and
 * InitChartYSelectorItems and SetRptGridBeforeRefresh then read it to hide reference price data.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using DalreMex;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.SysUtils;
using CarpaClient.Controls;
using System.Collections;
using System.Windows;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using CarpaClient.vch;

namespace CarpaClient.Report
{
    public partial class PurchaseDetailsAnalyseAction : ReportTemplateAction
    {        
        /// <summary>
        /// Set to true only in QueryItemExtHandler, when Service.GetPrice_RSB returns null or an
        /// empty list. While it is true, every grid column or chart item whose field contains
        /// "dhref" is masked or left out.
        /// </summary>
        private bool SalepriceIsNull = false;
        public override void Initialize()
        {
            // Base setup runs first so that Grid, Form, TabControl and ServerContext are ready for
            // the handlers wired below.
            base.Initialize();
            this.Grid.Loaded += new System.Windows.RoutedEventHandler(this.Grid_Loaded);
            this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            this.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(Grid_RowRendering);
            this.Grid.AllowBaseInfoFilter = false;
            IHashObject powerList = (IHashObject)ServerContext["ReportPowerList"];
            // A null permission list, or a list without this key, counts as granted, because
            // GetValue falls back to true.
            bool isPower = powerList == null || powerList.GetValue("CGMXFX_YSDJ", true);
            // Without the permission the double-click handler is never attached, so
            // double-clicking a row does nothing. The button below is still added, but disabled.
            if (isPower) this.Grid.RowDoubleClick += new EventHandler(Grid_RowDoubleClick);

            Button button = new Button();
            button.Name = "btnMonth";
            button.Text = "原始单据";
            button.IsEnabled = isPower;
            button.Click += new EventHandler(btnMonth_Click);
            // The button goes into the form's action list, which is made visible, while the
            // previous/next buttons are hidden for this report.
            this.Form.ActionBtnList.Items.Add(button);
            this.Form.ActionBtnList.IsVisible = true;
            this.Form.preBtn.IsVisible = false;
            this.Form.nextBtn.IsVisible = false;
            // Keeps the visibility of the action button list in step with the selected tab.
            this.TabControl.Selected += new EventHandler(TabControl_Selected1);
        }

        void TabControl_Selected1(object sender, EventArgs e)
        {
            // The action buttons show only on the first tab (index 0). Selecting any other tab
            // hides them.
            this.Form.ActionBtnList.IsVisible = this.TabControl.SelectedTabIndex == 0;
        }

        void btnMonth_Click(object sender, EventArgs e)
        {
            // Same steps as Grid_RowDoubleClick; nothing happens when no row is selected.
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
                return;

            // A row carrying any non-empty _type value is skipped. Only rows with no _type open a
            // bill.
            if (!string.IsNullOrEmpty(rowData.GetValue<string>("_type", "")))
                return;

            string vchtype = rowData["vchtype"].ToString();
            // The hidden vchtype and vchcode columns supply the bill type and code. The cast needs
            // vchcode to be held as a boxed int.
            int vchcode = (int)rowData["vchcode"];
            VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        void Grid_RowDoubleClick(object sender, EventArgs e)
        {
            // Reached only when the CGMXFX_YSDJ permission was granted in Initialize.
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
                return;

            if (!string.IsNullOrEmpty(rowData.GetValue<string>("_type", "")))
                return;

            string vchtype = rowData["vchtype"].ToString();
            int vchcode = (int)rowData["vchcode"];
            VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        /// <summary>
        /// 行渲染（如果是红字，则红色显示）
        /// </summary>
        void Grid_RowRendering(object send, DataGridRowRenderingEventArgs e)
        {            
            IHashObject itemData = e.RowData as IHashObject;
            // Only rows whose redold is "T" get a color: "T" in redword turns the text red, and
            // anything else turns it blue. All other rows keep the default color.
            if (itemData.GetValue("redold", "") != null && itemData.GetValue<string>("redold", "").Equals("T"))
            {
                if (itemData.GetValue<string>("redword", "").Equals("T"))
                    e.TextColor = "red";
                else e.TextColor = "blue";
            }
        }

        void Grid_Loaded(object sender, RoutedEventArgs e)
        {            
            // The leading and trailing commas make the lookup below match whole names only, so
            // ",ptypeid," cannot hit a longer field name that merely contains "ptypeid".
            string noHandleColumns = ",ptypeid,btypeid,etypeid,";
             DrpGrid grid = sender as DrpGrid;
            // After clearing, only the base-info columns for ptypeid, btypeid and etypeid are
            // added back. The visibility of every other column is set later by
            // SetRptGridBeforeRefresh.
            grid.ClearVisibleColumns();
            foreach (Column column in grid.Columns)
            {
                if (column is XWBaseInfoColumn && noHandleColumns.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }

        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Stops the grid from drawing blank filler rows when the data has few rows.
            this.Grid.DefaultRowCount = 0;
            foreach (Column column in this.Grid.Columns)
            {
                // Merging of equal adjacent cells is turned on only for visible columns whose name
                // holds "$", and only when the data source has rows. Every other column has
                // merging switched off, so an empty result leaves no column merged.
                if (column.ColumnName.Contains("$") && column.IsVisible && ((ICollection)this.Grid.DataSource).Count != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
        }

        protected override string DataProcName
        {
            // Name handed to the base template as the data procedure whose rows fill this grid.
            get { return "GetPurchaseDetailsAnalyse"; }
        }
        #region 所有的Grid信息
        /// <summary>
        /// 报表的grid的列
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Base-info columns (ptype, btype, etype) expand into code and name fields through
            // DisplayFields. vchtype and vchcode stay hidden but carry the values used to open the
            // source bill. Every number column uses the quantity rounding mode.
            List<TorvoDexColumnBase> list = new List<TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase(){ TypeName="ptype",DataField="ptypeid", DisplayFields="pusercode,pfullname", ColumnName="ptype",IsVisible=true ,ColumnType=typeof( XWBaseInfoColumn ).ToString() },
                new TorvoDexColumnBase(){Caption = "录单日期", DataField = "createdate", ColumnName = "CreateDate", IsVisible =true,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){Caption = "vchtype", DataField = "vchtype", ColumnName = "vchtype", IsVisible = false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){Caption = "vchcode", DataField = "vchcode", ColumnName = "vchcode", IsVisible = false,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){Caption = "单据编号", DataField = "number", ColumnName = "number", IsVisible = true,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){ Caption="单据类型", DataField="typename", ColumnName="TypeName", IsVisible=true  ,ColumnType=typeof(TextColumn).ToString() },
                new TorvoDexColumnBase(){Caption = "收/退货类型", DataField = "opername", ColumnName = "OperName", IsVisible = true,ColumnType=typeof(TextColumn).ToString()},
                new TorvoDexColumnBase(){TypeName = "btype", DataField = "btypeid", DisplayFields = "busercode,bfullname", DisplayCaptions = "供应商编号,供应商名称",  ColumnName = "btype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase(){Caption = "数量", DataField = "qty", ColumnName = "Qty",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="qty",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "单价", DataField = "price", ColumnName = "Price",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="price",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "金额", DataField = "total", ColumnName = "Total",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "参考单价", DataField = "dhrefprice", ColumnName = "dhrefprice",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="price",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "参考金额", DataField = "dhreftotal", ColumnName = "dhreftotal",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "折扣（%）", DataField = "discount", ColumnName = "Discount",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="discount",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "折后单价", DataField = "wsprice", ColumnName = "wsPrice",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="price",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "折后金额", DataField = "wstotal", ColumnName = "wsTotal",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "成交金额", DataField = "cjtotal", ColumnName = "cjTotal",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "税率(%)", DataField = "tax", ColumnName = "Tax",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="tax",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "税额", DataField = "taxmoney", ColumnName = "TaxMoney",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "含税单价", DataField = "taxprice", ColumnName = "TaxPrice",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="price",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "含税金额", DataField = "taxtotal", ColumnName = "TaxTotal",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){Caption = "折让", DataField = "discounttotal", ColumnName = "DiscountTotal",IsVisible=true ,ColumnType=typeof(XWNumberColumn).ToString(),TypeName="total",RoundMode = AppUtils.DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase(){TypeName = "etype", DataField = "etypeid", DisplayFields = "eusercode,efullname", DisplayCaptions = "经手人编号,经手人名称", ColumnName = "etype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString() },
            };


            // The whole list is passed to FzDrpGridUtils.AppendColumnByUser to be added to the
            // grid.
            FzDrpGridUtils.AppendColumnByUser(grid, list);
        }
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            HashObjectList dataSource = new HashObjectList();
            // Each entry gives a caption, the key field the chart groups by, and the name field
            // shown on the axis.
            dataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
            dataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "经手人", "etypeid", "efullname" }));
            dataSource.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "供应商", "btypeid", "bfullname" }));

            selector.DataSource = dataSource;
            string queryExCondition = queruData.GetValue<string>("querymethod", "");
            // The X selector starts on the item that matches the query's querymethod. An empty or
            // unknown value falls back to the first item.
            switch (queryExCondition)
            {
                case "ptypeid": selector.SelectedIndex = 0; return;
                case "etypeid": selector.SelectedIndex = 1; return;
                case "btypeid": selector.SelectedIndex = 2; return;
                default: selector.SelectedIndex = 0; return;
            }
        }
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Maps each field that can be charted to its caption. Ticked fields absent from this
            // map, such as price or discount, never become Y items.
            IHashObject BaseRow = new HashObject();//最基础的Y轴信息
            BaseRow.Add(new string[] { "qty", "total", "dhreftotal", "wstotal", "cjtotal", "taxmoney", "taxtotal",
            "discounttotal" },
                new object[] { "数量", "金额", "参考金额", "折后金额", "成交金额", "税额", "含税金额", "折让" });

            HashObjectList itemsSource = new HashObjectList();//y轴的项目
            // Only fields ticked in ddistdetailfield are candidates. They are lowercased to match
            // the keys above, and empty entries from doubled commas are dropped.
            string[] detailFields = queruData.GetValue<string>("ddistdetailfield", "").ToLower().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries); //汇总比较方式

            IHashObject powerList = (IHashObject)ServerContext["ReportPowerList"];
            // Same default-to-granted rule as in Initialize, here for CGMXFX_CBCK, which guards
            // the price and amount figures.
            bool isPower = powerList == null || powerList.GetValue("CGMXFX_CBCK", true);
            foreach (string item in detailFields)
            {
                if (BaseRow.ContainsKey(item))
                {
                    // Reference price items are dropped when no sale price list was found.
                    if (SalepriceIsNull && item.Contains("dhref")) continue;
                    // With the permission, every remaining field is added. Without it, fields in
                    // the price and amount list get no item, so only qty, dhreftotal and
                    // discounttotal can appear. Example: ticking "Qty,Total,Price" gives qty and
                    // total with the permission and only qty without it; price never appears
                    // because it is not in the map.
                    if (isPower)
                    {
                        itemsSource.Add(new HashObject(new string[] { "text", "key", "Checked" },
                            new object[] { BaseRow.GetValue<string>(item), item, false }));
                    }
                    else if (",price,total,wsprice,wstotal,cjtotal,taxprice,taxmoney,taxtotal,".Contains("," + item + ","))
                    {

                    }
                    else
                    {
                        itemsSource.Add(new HashObject(new string[] { "text", "key", "Checked" },
                            new object[] { BaseRow.GetValue<string>(item), item, false }));
                    }
                }
            }
            // Each item starts unchecked.
            grid.DataSource = itemsSource;
            // The row count equals the item count, so the Y grid shows no blank rows, and zero
            // rows when nothing qualifies.
            grid.DefaultRowCount = itemsSource.Count > 0 ? itemsSource.Count : 0;
        }
        /// <summary>
        /// 刷新grid的显示与否/注意字段的顺序
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            // The permission is read again on each refresh, so the masking below follows the
            // current list.
            IHashObject powerList = (IHashObject)ServerContext["ReportPowerList"];
            bool isPower = powerList == null || powerList.GetValue("CGMXFX_CBCK", true);

            // These fixed fields are always kept visible, ahead of the ticked detail fields.
            string dataFileds = "ptypeid,number,CreateDate,TypeName,OperName,btypeid,etypeid";
            // The fixed list is not empty, so the separator is always a comma.
            string isAppendFlag = string.IsNullOrEmpty(dataFileds) ? "" : ",";
            // Example: ticking "Qty,Total" gives
            // ",ptypeid,number,createdate,typename,opername,btypeid,etypeid,qty,total,". A column
            // is kept when its lowercased, trimmed DataField appears in this string wrapped in
            // commas.
            dataFileds = string.Format(",{0}{1}{2},", dataFileds, isAppendFlag, queryParams.GetValue("ddistdetailfield", "")).ToLower();
            foreach (Column column in grid.Columns)
            {
                // Number columns show a blank instead of zero, whether or not they end up visible.
                if (column is XWNumberColumn) (column as XWNumberColumn).DisplayEmptyForZero = true;
                if (column.DataField != null && dataFileds.IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0)
                {
                    if (column is XWBaseInfoColumn)
                    {
                        (grid as DrpGrid).AddVisibleColumn(column.DataField);
                        // Base-info columns are shown through the grid's own visible-column list
                        // and the template's visibility state rather than through IsVisible.
                        ChangeRptGridColumnVisibleState(column.DataField, true);
                    }
                    else
                    {                        
                        // The masking is checked in order. A missing sale price list masks every
                        // dhref column first. Otherwise, without CGMXFX_CBCK, price and amount
                        // fields show "***" and the other fields have their mask cleared. With the
                        // permission and a price list, ReplaceText is left untouched here.
                        if (SalepriceIsNull && column.DataField.ToLower().Contains("dhref")) column.ReplaceText = "***";
                        else if (!isPower)
                        {
                            if (",price,total,wsprice,wstotal,cjtotal,taxprice,taxmoney,taxtotal,".IndexOf("," + column.DataField.ToLower() + ",") >= 0)
                            {                                
                                column.ReplaceText = "***";
                            }
                            else {
                                column.ReplaceText = "";
                            }
                        }
                        // The column is shown both on the column itself and in the grid's common
                        // visibility record.
                        column.IsVisible = true;
                       (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                    }
                }
                else
                {
                    // Columns not in the list are hidden the same two ways. Plain columns also
                    // lose DesignVisible, and only columns that have a DataField are passed to
                    // SetCommonColumnVisible.
                    if (column is XWBaseInfoColumn) ChangeRptGridColumnVisibleState(column.DataField, false);
                    else
                    {
                        column.DesignVisible = false;
                        column.IsVisible = false;
                        if (column.DataField != null) (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                    }
                }
            }
        }
        /// <summary>
        /// 查询条件中扩展的查询项
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // Default ticked detail fields. Price, Discount and the other fields outside the chart
            // map still show as grid columns.
            CheckBoxList ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            ddistdetailfield.Value = new object[] { "Qty", "Price", "Total", "dhrefprice", "dhreftotal",  "Discount", "wsPrice",   
            "wsTotal" , "cjTotal", "DiscountTotal" };

            DropDownEdit salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            //销售价格体系
            IList salepriceList = Service.GetPrice_RSB();
            // With no sale price list, one blank entry is inserted so the drop-down has something
            // at index 0. SalepriceIsNull is raised so later refreshes mask the reference prices.
            if (salepriceList == null || salepriceList.Count == 0)//如果取不到值的话。加入一行空行
            {
                if (salepriceList == null) salepriceList = new HashObjectList();
                salepriceList.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "", "" }));
                SalepriceIsNull = true;
            }
            salepriceid.DropDownStyle = DropDownStyle.DropDownList;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.DataSource = salepriceList;
            // Starts on the first entry with an empty value.
            salepriceid.Value = "";
            salepriceid.SelectedIndex = 0;

            //红蓝字
            DropDownEdit isRed = queryControlDict["isred"] as DropDownEdit;
            // The first option is selected by default.
            isRed.SelectedIndex = 0;

            //默认关联出库入库类型
            CheckBoxList opIdControl = queryControlDict["opid"] as CheckBoxList;
            IList opList = Service.GetOpList(2);
            opIdControl.DataSource = opList;
            opIdControl.DataTextField = "text";
            opIdControl.DataValueField = "value";
            object[] opValue = new object[opList.Count];
            // Collects every option's value so that all entries of the first operation list start
            // ticked.
            for (int i = 0; i < opList.Count; i++)
            {
                opValue[i] = ((IHashObject)opList[i]).GetValue<string>("value");
            }
            opIdControl.Value = opValue;

            CheckBoxList opIdControlReturn = queryControlDict["opid2"] as CheckBoxList;
            IList opListReturn = Service.GetOpList(3);
            opIdControlReturn.DataSource = opListReturn;
            opIdControlReturn.DataTextField = "text";
            opIdControlReturn.DataValueField = "value";
            object[] opValueReturn = new object[opListReturn.Count];
            // The same is done for the list from GetOpList(3): every entry starts ticked.
            for (int i = 0; i < opListReturn.Count; i++)
            {
                opValueReturn[i] = ((IHashObject)opListReturn[i]).GetValue<string>("value");
            }
            opIdControlReturn.Value = opValueReturn;

            CheckBoxList djtype = queryControlDict["djType"] as CheckBoxList;
            // Two bill types are ticked by default.
            djtype.Value = new object[] { "34", "6" };

            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            containsstop.IsChecked = true;
            //分支机构
            XWSelectorEdit ctypeid = queryControlDict["ctypeid"] as XWSelectorEdit;
            // Changing the branch clears the ktypeid selection through TCBranch_Change.
            ctypeid.Change += new EventHandler(TCBranch_Change);

            //全部默认选择
            queryCheckBoxDict["isred"].IsChecked = true;
            // Switches on the query items whose defaults were set above.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["opid"].IsChecked = true;
            queryCheckBoxDict["opid2"].IsChecked = true;
            queryCheckBoxDict["djType"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }
        void TCBranch_Change(object sender, EventArgs e)
        {
            // Finds ktypeid in the report form's first child form and clears both its value and
            // its shown text.
            XWSelectorEdit ktypeid = CommonQueryControl("ktypeid") as XWSelectorEdit;
            ktypeid.Value = "";            
            ktypeid.Text = "";
        }

        private object CommonQueryControl(string fieldName)
        {
            // Looks only in the first child form, and returns null when the form has none.
            if (Form.ChildForms.Length > 0) return Form.ChildForms[0].FindControl(fieldName);
            else return null;
        }

        /// <summary>
        /// 重新排序
        /// </summary>        
        protected override void ReSortGridColumn2(HashObject queryParams)
        {
            // querymethod names the grouping field, which is moved to the front of the column
            // order.
            string queryType = queryParams.GetValue<string>("querymethod", "");
            string detailFields = queryParams.GetValue<string>("ddistdetailfield", "");  //汇总比较方式
            // The detail fields are placed between btypeid and etypeid. When none are ticked, the
            // list ends with btypeid,etypeid.
            string visible = string.Format(",ptypeid,number,createdate,typename,opername,btypeid,{0}etypeid",
            string.IsNullOrEmpty(detailFields) ? "" : detailFields.ToLower() + ",");
            // Example: querymethod "btypeid" with fields "Qty,Total" turns
            // ",ptypeid,number,createdate,typename,opername,btypeid,qty,total,etypeid" into
            // "btypeid,ptypeid,number,createdate,typename,opername,qty,total,etypeid".
            visible = queryType + visible.Replace("," + queryType, "");
            string[] colNames = visible.Split(',');
            List<Column> visibleColumns = new List<Column>();
            foreach (string columnName in colNames)
            {
                // For each name, every column whose name holds "$" and contains that name is
                // collected, so several variant columns can follow one field. The first column
                // whose lowercased name equals the name is also collected, and that ends the
                // search for the name.
                foreach (Column column in Grid.Columns)
                {
                    //对于有的($/%)列分别进行处理
                    if ((column.ColumnName ?? "").Contains("$") && (column.ColumnName ?? "").Contains(columnName))
                    {
                        visibleColumns.Add(column);
                    }
                    else if (column.ColumnName.ToLower().Equals(columnName))
                    {
                        visibleColumns.Add(column);
                        break;
                    }
                }
            }

            int index = 0;
            foreach (Column column in visibleColumns)
            {
                // DisplayIndex follows the collected order, starting from 0. Columns that were not
                // collected keep their previous index.
                column.DisplayIndex = index++;
            }
        }
        #endregion
    }
}
