/*
 * Builds the client side of a purchase summary report on top of the shared report template. Its
 * grid rows come from the "FZPurchaseTotalBS" data procedure. Initialize wires up the grid events
 * and adds two row action buttons, and QueryItemExtHandler fills the query controls with defaults.
 * When the query page builds its controls, QueryItemExtHandler records in SalepriceIsNull whether
 * any reference price list exists. SetRptGridBeforeRefresh later reads that flag while it shows,
 * hides and masks columns from the chosen grouping and detail fields. The two buttons open modal
 * pages for the selected product row, passing parameters in PageParams.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DalreMex.Base;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa;
using CarpaClient.SysUtils;
using CarpaClient.Account;

using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Browser;
using CarpaClient.Buy;
using CarpaClient.Controls;
using DalreMex.SysUtils;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    public class PurchaseTotalAnalyseAction : CarpaClient.SysUtils.ReportTemplateAction
    {
        /// <summary>
        /// Set only by QueryItemExtHandler when the service returns no reference price list.
        /// SetRptGridBeforeRefresh then masks the "reprice" column with "***".
        /// </summary>
        bool SalepriceIsNull = false;
        public override void Initialize()
        {
            // The base template must initialize first, because everything below uses Grid, Form,
            // TabControl and the column register that it sets up.
            base.Initialize();
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);

            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            // 初始化层级统计列显示状态寄存器
            this.RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            this.RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("btypeid", false);
            this.RptGridColInitVisibleStateRegister.Add("etypeid", false);

            // The eight product assist columns also start hidden; their visibility changes later
            // only through the column state register.
            this.RptGridColInitVisibleStateRegister.Add("assist1", false);
            this.RptGridColInitVisibleStateRegister.Add("assist2", false);
            this.RptGridColInitVisibleStateRegister.Add("assist3", false);
            this.RptGridColInitVisibleStateRegister.Add("assist4", false);
            this.RptGridColInitVisibleStateRegister.Add("assist5", false);
            this.RptGridColInitVisibleStateRegister.Add("assist6", false);
            this.RptGridColInitVisibleStateRegister.Add("assist7", false);
            this.RptGridColInitVisibleStateRegister.Add("assist8", false);

            // Color and size columns start hidden. SetRptGridBeforeRefresh needs both of them in
            // the field list to allow the full color/size view.
            this.RptGridColInitVisibleStateRegister.Add("colorid", false);
            this.RptGridColInitVisibleStateRegister.Add("sizeid", false);

            // Both action buttons start hidden. SetBtnVisible shows them once the refreshed field
            // list mentions "ptypeid", so they only appear when a product can be picked from a
            // row.
            Button btnMonth = new Button();
            btnMonth.Name = "btnMonth";
            btnMonth.Text = "每月比较";
            btnMonth.IsVisible = false;
            btnMonth.Click += new EventHandler(btnMonth_Click);

            // The buttons go into the form's action list and are looked up again by name in
            // SetBtnVisible, so the Name values must stay unique.
            this.Form.ActionBtnList.Items.Add(btnMonth);

            Button btnBuyprice = new Button();
            btnBuyprice.Name = "btnBuyprice";
            btnBuyprice.Text = "最低进价";
            btnBuyprice.IsVisible = false;
            btnBuyprice.Click += new EventHandler(btnBuyprice_Click);

            this.Form.ActionBtnList.Items.Add(btnBuyprice);
            this.Form.ActionBtnList.IsVisible = true;
            // Previous/next paging buttons are hidden for this report.
            this.Form.preBtn.IsVisible = false;
            this.Form.nextBtn.IsVisible = false;
            this.TabControl.Selected += new EventHandler(TabControl_Selected1);
        }

        /// <summary>
        /// Action buttons apply only to the first tab (the grid); on any other tab index the whole
        /// action list is hidden.
        /// </summary>
        void TabControl_Selected1(object sender, EventArgs e)
        {
            this.Form.ActionBtnList.IsVisible = this.TabControl.SelectedTabIndex == 0;
        }

        /// <summary>
        /// Assumes both buttons were added in Initialize; the "as Button" result is used without a
        /// null check.
        /// </summary>
        void SetBtnVisible(bool isVisible)
        {
            ((this.Form.FindControl("btnMonth") as Button)).IsVisible = isVisible;
            ((this.Form.FindControl("btnBuyprice") as Button)).IsVisible = isVisible;
        }

        /// <summary>
        /// Opens the lowest purchase price page for the selected product. Rows that carry a "_type"
        /// value are ignored, and so is a call with no selected row.
        /// </summary>
        void btnBuyprice_Click(object sender, EventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata == null || rowdata.GetValue<string>("_type") != null) return;

            // Starts from the form's current saved values and overrides the mode, product and date
            // fields. Every other query value therefore reaches MixPriceAction unchanged.
            IHashObject temp = this.Form.SaveData();
            temp["cModeID"] = "B";
            temp["ptypeid"] = rowdata.GetValue<string>("ptypeid", "");


            // The date range comes from the pager's nested "QueryParams" object, not from the
            // form. Each date is reformatted to yyyy-MM-dd, so "2023/5/1 0:00:00" becomes
            // "2023-05-01".
            IHashObject queryParams2 = this.Grid.Pager.QueryParams.GetValue<HashObject>("QueryParams", new HashObject());
            temp["StartDate"] = DateTime.Parse(queryParams2.GetValue<string>("billdate_s", "")).ToString("yyyy-MM-dd");
            temp["Enddate"] = DateTime.Parse(queryParams2.GetValue<string>("billdate_e", "")).ToString("yyyy-MM-dd");
            temp["LimitType"] = "_CGHZFX";
            PageAction pageAction = new MixPriceAction();
            pageAction.PageParams = temp;
            pageAction.ExecuteModal();


        }

        /// <summary>
        /// Opens a choice page (all products or just this row's product), and its Ok handler then
        /// opens a monthly bar chart page. An empty grid, a missing selection or a row carrying
        /// "_type" ends the method early.
        /// </summary>
        void btnMonth_Click(object sender, EventArgs e)
        {
            if (this.Form.grid.RecordCount == 0)
            {
                return;
            }
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata == null || rowdata.GetValue<string>("_type") != null)
            {
                return;
            }
            PageAction ModePage = new QryDataOptionRBAction();
            ModePage.PageParams.Add("PanelCaption", "请选择图形比较方式");
            ModePage.PageParams.Add("ListItemText1", "全部商品");
            ModePage.PageParams.Add("ListItemText2", "部分商品【" + rowdata["ptypeid_pfullname"].ToString() + "】");
            // Runs when the choice page's Ok fires. It reads the selected radio value, where "1"
            // sends PtypeId "00000" and "2" sends the row's ptypeid. Any other value leaves
            // PtypeId empty.
            EventHandler<CancelEventArgs> closingPage = (sender1, e1) =>
            {
                string SelectedMode = ModePage.Form.GetControl<RadioButtonList>("SelectedMode").Value.ToString();
                string retPtypeid = "";
                switch (SelectedMode)
                {
                    case "1":
                        retPtypeid = "00000";
                        break;
                    case "2":
                        retPtypeid = rowdata["ptypeid"].ToString();
                        break;
                }
                // The chart page receives purchase mode "B", empty filters for the other types,
                // and the row's product name as its caption. "ifjs" and "LimitType" are passed
                // through as fixed values.
                PageAction Retpage = new GetDrawBarAction();
                Retpage.PageParams.Add("cPublib", "B");
                Retpage.PageParams.Add("AtypeId", "");
                Retpage.PageParams.Add("PtypeId", retPtypeid);
                Retpage.PageParams.Add("BtypeId", "");
                Retpage.PageParams.Add("EtypeId", "");
                Retpage.PageParams.Add("KtypeId", "");
                Retpage.PageParams.Add("BranchId", "");
                Retpage.PageParams.Add("TypeName", rowdata["ptypeid_pfullname"].ToString());
                Retpage.PageParams.Add("ifjs", 1);
                Retpage.PageParams.Add("LimitType", "_CGHZFX");
                Retpage.ExecuteModal();
            };
            // The closing handler is attached to ModePage.Form only after ExecuteModal has been
            // called.
            ModePage.ExecuteModal();
            ModePage.Form.Ok += closingPage;
        }

        /// <summary>
        /// On first load only base-info columns whose DataField is exactly "ptypeid1"
        /// (case-insensitive) are shown. The value is wrapped in commas, so ",ptypeid1," does not
        /// match "ptypeid" or "ptypeid10".
        /// </summary>
        protected void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            string columns = ",ptypeid1,";
            DrpGrid grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (Column col in grid.Columns)
            {
                if (col is XWBaseInfoColumn
                    && columns.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                {
                    grid.AddVisibleColumn(col.DataField);
                }
            }

            // Maps the "_qty" fields to the "qtyExpand" child column defined under "qtyDetail" in
            // InitRptGridColumns, which lets per-size quantities expand under that header.
            Dictionary<string, string> expendColumns = new Dictionary<string, string>();
            expendColumns.Add("_qty", "qtyExpand");
            grid.ExpandColumns = expendColumns;
        }

        /// <summary>
        /// Before each bind, only visible columns whose name contains "$" get AutoMerge, and only
        /// when there is data. Every other column has merging switched off, so an empty result
        /// never keeps old merge settings.
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            Grid.DefaultRowCount = 0;
            foreach (var item in Grid.Columns)
            {
                if (item.ColumnName.Contains("$") && item.IsVisible && Grid.DataSource.Count != 0)
                {
                    item.AutoMerge = true;
                }
                else
                {
                    item.AutoMerge = false;
                }
            }
        }

        /// <summary>
        /// Name of the server data procedure that supplies this report's rows.
        /// </summary>
        protected override string DataProcName
        {
            get
            {
                return "FZPurchaseTotalBS";
            }
        }

        /// <summary>
        /// Declares every column the report can show; visibility is decided later per query.
        /// Base-info columns hold an id and display the code and name fields in DisplayFields.
        /// Number columns round by the quantity rounding mode, and "taxtotal" also sets its decimal
        /// scale from Pub_Total.
        /// </summary>
        protected override void InitRptGridColumns(Galbenia.Windows.Controls.XWGrid grid)
        {
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>()
        {
                new TorvoDexColumnBase(){TypeName="btype",DataField="btypeid", DisplayCaptions = "供应商", DisplayFields="bfullname", ColumnName="btype", IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()} ,
                new TorvoDexColumnBase(){TypeName="etype",DataField="etypeid", DisplayCaptions = "经手人", DisplayFields="efullname", ColumnName="etype", IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()} ,
                new TorvoDexColumnBase(){TypeName="ptype",DataField="ptypeid1",DisplayCaptions = "商品类别1编号,商品类别1名称", DisplayFields="pusercode,pfullname",ColumnName = "ptypeid1",IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString()} ,
                new TorvoDexColumnBase(){TypeName="ptype",DataField="ptypeid2",DisplayCaptions = "商品类别2编号,商品类别2名称", DisplayFields="pusercode,pfullname",ColumnName = "ptypeid2",IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString()} ,
                new TorvoDexColumnBase(){TypeName="ptype",DataField="ptypeid3",DisplayCaptions = "商品类别3编号,商品类别3名称", DisplayFields="pusercode,pfullname",ColumnName = "ptypeid3",IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString()} ,
                new TorvoDexColumnBase(){TypeName="ptype",DataField="ptypeid",DisplayCaptions = "商品编号,商品名称", DisplayFields="pusercode,pfullname",ColumnName = "ptypeid",IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString()} ,
                new TorvoDexColumnBase(){TypeName="pctype",DataField="colorid", DisplayFields = "pcusercode,pcfullname",ColumnName="colorid", IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){TypeName="pstype",DataField="sizeid", DisplayFields = "psusercode,psfullname",ColumnName="sizeid", IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase(){DataField="assist1",ColumnName = "assist1",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase(){DataField="assist2",ColumnName = "assist2",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase(){DataField="assist3",ColumnName = "assist3",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase(){DataField="assist4",ColumnName = "assist4",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase(){DataField="assist5",ColumnName = "assist5",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase(){DataField="assist6",ColumnName = "assist6",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase(){DataField="assist7",ColumnName = "assist7",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase(){DataField="assist8",ColumnName = "assist8",IsVisible = true,ColumnType = typeof(TextColumn).ToString()} ,
                new TorvoDexColumnBase() { Caption = "尺码", ColumnName="qtyDetail",IsVisible = false,ColumnType = typeof(Column).ToString() ,Children =new List<TorvoDexColumnBase>(){
                    new TorvoDexColumnBase(){ColumnName="qtyExpand",TypeName="qty",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()}
                }}
                ,new TorvoDexColumnBase(){Caption = "采购数量",TypeName="qty",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,DataField="qty",ColumnName = "qty",IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()} ,
                new TorvoDexColumnBase(){Caption = "采购金额",DataField="cgtotal", TypeName="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()} ,
                new TorvoDexColumnBase(){Caption = "采购均价",DataField="buyprice",TypeName="price",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()} ,
                new TorvoDexColumnBase(){Caption = "税额", DataField="taxtotal",DecimalScale=AppUtils.Pub_Total,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()} ,
                new TorvoDexColumnBase(){Caption = "含税单价", DataField="taxprice",TypeName="price",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()} ,
                new TorvoDexColumnBase(){Caption = "价税合计", DataField="tax_total",TypeName="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()} ,
                new TorvoDexColumnBase(){Caption = "参考金额", DataField="reprice",TypeName="total",RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(XWNumberColumn).ToString()},
                new TorvoDexColumnBase(){Caption = "上市日期",DataField="startdate",IsVisible = true,ColumnType = typeof(TextColumn).ToString()}

              
            };

            // Columns are added through the user column helper instead of directly to the grid;
            // the product assist columns are added after them.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);

            AddPtypeAssists(grid);

        }

        /// <summary>
        /// Offers as chart X axes only the grouping fields, from product, handler and supplier,
        /// that the query actually grouped by. The first one found is preselected, or none if there
        /// are no matches.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            IHashObject chartXFields = new HashObject();
            chartXFields.Add(new string[] { "ptypeid", "etypeid", "btypeid" },
                new object[] { "商品", "经手人", "供应商" });
            HashObjectList dataSource = new HashObjectList();
            // All "ptypecategory" text is stripped before splitting. For example,
            // "ptypecategory,ptypeid,btypeid" becomes ",ptypeid,btypeid", and RemoveEmptyEntries
            // drops the leading empty item.
            string dlistfield = queryParams.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
            string[] dlistfields = dlistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string field in dlistfields)
            {
                if (chartXFields.ContainsKey(field))
                {
                    // The display field is the field's first letter plus "fullname", so "btypeid"
                    // gives "bfullname" and "etypeid" gives "efullname".
                    dataSource.Add(new HashObject(new string[] { "text", "key", "showfield" },
                        new object[] { chartXFields.GetValue<string>(field), field, field.Substring(0, 1) + "fullname" }));
                }
            }

            selector.DataSource = dataSource;
            selector.SelectedIndex = dataSource.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// Builds the checkable Y-axis value list from the selected detail fields that can be
        /// charted. It drops "reprice" when no reference price list is chosen and drops amount
        /// fields when the user lacks cost permission.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            IHashObject chartYFields = new HashObject();
            chartYFields.Add(new string[] { "qty", "cgtotal", "taxtotal", "tax_total", "reprice" },
                new object[] { "采购数量", "采购金额", "税额", "价税合计", "参考金额" });
            HashObjectList dataSource = new HashObjectList();
            string ddistdetailfield = queryParams.GetValue<string>("ddistdetailfield", "");
            string[] ddistdetailfields = ddistdetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            //拥有查看成本价的权限
            IHashObject IsReportPower = (IHashObject)(this.ServerContext)["ReportPowerList"];
            // Cost viewing is allowed when the power list is absent or lacks the "CGHZFX_CBCK"
            // key; only an explicit false denies it.
            bool IsXitemCost = IsReportPower == null || IsReportPower.GetValue<bool>("CGHZFX_CBCK", true);
            string SalepriceID = queryParams.GetValue<string>("salepriceid", "").ToUpper();
            foreach (string field in ddistdetailfields)
            {
                if (chartYFields.ContainsKey(field))
                {
                    if (field.ToLower().Equals("reprice") && SalepriceID == "")
                    { }
                    else
                    {
                        // Without cost permission, "cgtotal", "taxtotal" and "tax_total" are left
                        // out by a substring test against the joined string. Among the chartable
                        // keys, only "qty" and "reprice" can still pass.
                        if (IsXitemCost)
                            dataSource.Add(new HashObject(new string[] { "text", "key", "Checked" },
                                new object[] { chartYFields.GetValue<string>(field), field, false }));
                        else if ("cgtotal,taxtotal,tax_total".Contains(field) == false)
                            dataSource.Add(new HashObject(new string[] { "text", "key", "Checked" },
                               new object[] { chartYFields.GetValue<string>(field), field, false }));
                    }
                }
            }

            grid.DataSource = dataSource;
            grid.DefaultRowCount = dataSource.Count > 0 ? dataSource.Count : 0;
        }
        /// <summary>
        /// Adds the time range as "checktime_s"/"checktime_e" query defaults on top of the base
        /// values. Nothing is added when timeRange is null.
        /// </summary>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            IList initQueryValues = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            // Because isFirst is true, each condition short-circuits and PrevQueryParams is never
            // read. Both dates are added whenever a time range exists.
            bool isFirst = true;//true:不继承上一次条件
            if (timeRange != null)
            {
                HashObject fieldObj = null;
                if (isFirst || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    fieldObj = new HashObject();
                    fieldObj["fieldvalue"] = timeRange["BeginDate"];
                    fieldObj["fieldname"] = "checktime_s";
                    initQueryValues.Add(fieldObj);
                }
                if (isFirst || !PrevQueryParams.ContainsKey("billdate_e"))
                {
                    fieldObj = new HashObject();
                    fieldObj["fieldvalue"] = timeRange["EndDate"];
                    fieldObj["fieldname"] = "checktime_e";
                    initQueryValues.Add(fieldObj);
                }
            }
            return initQueryValues;
        }
        /// <summary>
        /// Before each refresh, rebuilds column visibility from the query's detail and grouping
        /// fields. It decides whether the color/size expanded view is allowed, masks price and
        /// amount columns the user may not see, shows the requested product category levels, and
        /// toggles the row action buttons.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(Galbenia.Windows.Controls.XWGrid grid, HashObject queryParams)
        {
            string DisplayMode = GridDisplayModeSelector.Value.ToString();
            (grid as DrpGrid).ClearVisibleColumns();
            //参考采购价 采购价 采购金额 都有权限才可以查看
            IHashObject IsReportPower = (IHashObject)(this.ServerContext)["ReportPowerList"];
            bool IsXitemCost = IsReportPower == null || IsReportPower.GetValue<bool>("CGHZFX_CBCK", true);
            string distFields = queryParams.GetValue<string>("dlistfield", "");
            string detailFields = queryParams.GetValue<string>("ddistdetailfield", "");
            // Detail fields come first, then grouping fields, joined by a comma. For example,
            // "qty,cgtotal" and "ptypeid,colorid,sizeid" give
            // "qty,cgtotal,ptypeid,colorid,sizeid".
            distFields = string.Format("{0},{1}", detailFields, distFields);

            bool SalepriceVisible = false;
            if (distFields.Length >= 3)
            {
                string[] ddistfields = queryParams.GetValue<string>("dlistfield", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                //判断第1个统计字段为商品编号 同时统计字段有含有颜色字段 尺码字段 数量字段才可选择全色码视图
                if (ddistfields.Length > 0 && ddistfields[0].Equals("ptypeid") && distFields.IndexOf("colorid") >= 0 && distFields.IndexOf("sizeid") >= 0 && distFields.IndexOf("qty") >= 0)
                {
                    SalepriceVisible = true;
                }
            }
            SetDisplayModeVisible = SalepriceVisible;
            if (string.IsNullOrEmpty(distFields))
            {
                grid.IsVisible = false;
            }
            else
            {
                grid.IsVisible = true;
                // A column is shown only when its whole DataField, lowercased and trimmed, appears
                // comma-delimited in the combined list. Base-info columns are shown through the
                // state register; plain columns are shown directly and may be masked.
                foreach (var column in grid.Columns)
                {
                    // Whole field names are matched, so "ptypeid1" in the field list does not
                    // show the "ptypeid" column.
                    if (column.DataField != null
                        && string.Format(",{0},", distFields).IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0)
                    {
                        if (column is XWBaseInfoColumn)
                        {
                            (grid as DrpGrid).AddVisibleColumn(column.DataField);
                            ChangeRptGridColumnVisibleState(column.DataField, true);
                        }
                        else
                        {
                            // With no reference price list, any "reprice" column shows "***".
                            // Without cost permission, every other column containing "price" or
                            // "total" is masked, and anything unmasked has its replacement text
                            // cleared.
                            if (SalepriceIsNull && column.DataField.ToLower().Contains("reprice"))
                            {
                                column.ReplaceText = "***";
                            }
                            else if (!IsXitemCost)
                            {
                                if ((column.DataField.ToLower().IndexOf("price") >= 0 || column.DataField.ToLower().IndexOf("total") >= 0) && !column.DataField.ToLower().Equals("reprice"))
                                    column.ReplaceText = "***";
                                else
                                    column.ReplaceText = "";
                            }
                            column.IsVisible = true;
                            (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                        }
                    }
                    else
                    {
                        if (column is XWBaseInfoColumn)
                            ChangeRptGridColumnVisibleState(column.DataField, false);
                        else
                        {
                            column.IsVisible = false;
                            if (column.DataField != null)
                            {
                                // Hidden "_qty" columns are turned off in the common visibility
                                // list only when the expanded view is not allowed. When it is
                                // allowed, they keep their common visibility for the expansion.
                                if (column.DataField.IndexOf("_qty") == -1)
                                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                                else if (!SalepriceVisible)
                                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                            }
                        }
                    }

                    //添加商品属性的展开列
                    if (distFields.IndexOf("ptypecategory") != -1)
                    {
                        // When "ptypecategory" is among the fields, product category columns
                        // "ptypeid1" to "ptypeid3" (8 characters, level digit at index 7) are
                        // shown up to the number of checked categories. For example, two checked
                        // categories show levels 1 and 2, and none checked still shows level 1.
                        string[] ptypeCategorys = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8)
                        {
                            int rightEndIndex = ptypeCategorys.Length == 0 ? 1 : ptypeCategorys.Length;
                            if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= rightEndIndex)
                            {
                                (grid as DrpGrid).AddVisibleColumn(column.DataField);
                                ChangeRptGridColumnVisibleState(column.DataField, true);
                            }
                        }
                    }
                    // Expand columns such as "qtyExpand" are available in design only when the
                    // color/size view is allowed.
                    if (column.ColumnName.ToLower().IndexOf("expand") != -1)
                    {
                        column.DesignVisible = SalepriceVisible;
                    }

                }

                // A substring test, so "ptypeid1" in the list also shows the monthly comparison
                // and lowest price buttons.
                SetBtnVisible(distFields.Contains("ptypeid"));
            }
        }

        /// <summary>
        /// Fills the query page's controls with data sources and defaults. Every key looked up here
        /// must exist in the dictionaries, because the Dictionary indexer throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict,
                Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // A null or empty price list is replaced by a single blank entry, and SalepriceIsNull
            // is set. The reference price column is then masked on every later refresh.
            IList pricelist = Service.GetPrice_RSB();
            if (pricelist == null || pricelist.Count == 0)
            {
                if (pricelist == null)
                    pricelist = new List<HashObject>();
                pricelist.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "", "" }));
                SalepriceIsNull = true;
            }
            DropDownEdit salepriceid = (queryControlDict["salepriceid"] as DropDownEdit);
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.DataSource = pricelist;
            salepriceid.Value = "";
            salepriceid.SelectedIndex = 0;

            CheckBoxList opid = (queryControlDict["opid"] as CheckBoxList);
            // The first operator list is GetOpList(2), and all of its values are selected by
            // default by copying each item's "value" into the control.
            IList oplist = Service.GetOpList(2);
            opid.DataSource = oplist;
            opid.DataTextField = "text";
            opid.DataValueField = "value";
            string[] optequals = new string[oplist.Count];
            for (int i = 0; i < oplist.Count; i++)
            {
                optequals[i] = ((IHashObject)oplist[i]).GetValue<string>("value");
            }
            opid.Value = optequals;

            CheckBoxList opid2 = (queryControlDict["opid2"] as CheckBoxList);
            // The second operator list uses GetOpList(3) and also has all of its values selected.
            oplist = Service.GetOpList(3);
            opid2.DataSource = oplist;
            opid2.DataTextField = "text";
            opid2.DataValueField = "value";
            string[] optequals2 = new string[oplist.Count];
            for (int i = 0; i < oplist.Count; i++)
            {
                optequals2[i] = ((IHashObject)oplist[i]).GetValue<string>("value");
            }
            opid2.Value = optequals2;

            // Unit price filter options: "0" for all, "1" for non-zero price and "2" for zero
            // price. "0" is the default.
            IList source = new List<HashObject>();
            source.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "全部", "0" }));
            source.Insert(1, new HashObject(new string[] { "text", "value" }, new object[] { "非零单价", "1" }));
            source.Insert(2, new HashObject(new string[] { "text", "value" }, new object[] { "零单价", "2" }));
            DropDownEdit filtertype = (queryControlDict["filtertype"] as DropDownEdit);

            filtertype.DataTextField = "text";
            filtertype.DataValueField = "value";
            filtertype.DataSource = source;
            filtertype.Value = "0";

            CheckBoxList ptypeCategory = (queryControlDict["ptypecategory"] as CheckBoxList);
            ptypeCategory.DataTextField = "text";
            ptypeCategory.DataValueField = "value";
            ptypeCategory.Value = new object[] { "1" };

            // Marks the row of the grouping grid whose value is "ptypecategory" as checked, so
            // product category grouping is on by default. Changes go through the row objects
            // returned by SaveData.
            HashObject tempHash = new HashObject(new string[] { "ptypecategory" }, new object[] { "" });
            DataGrid dlistfield = (queryControlDict["dlistfield"] as DataGrid);
            IList dlist = dlistfield.SaveData();
            foreach (IHashObject row in dlist)
            {
                if (tempHash.ContainsKey(row.GetValue<string>("value", "")))
                {
                    row["checked"] = true;
                }
            }
            CheckBoxList ddistdetailfield = (queryControlDict["ddistdetailfield"] as CheckBoxList);
            // Every detail column is selected by default, including "reprice" and "startdate".
            ddistdetailfield.Value = new object[] { "qty", "cgtotal", "buyprice", 
                        "taxtotal", "taxprice", "tax_total", "reprice", "startdate" };
            CheckBox containsstop = (queryControlDict["containsstop"] as CheckBox);
            containsstop.IsChecked = true;

            // These flags switch on the corresponding query items so their default values are sent
            // with the first query.
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["opid"].IsChecked = true;
            queryCheckBoxDict["opid2"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
            queryCheckBoxDict["salepriceid"].IsChecked = true;
        }

        // 将展示数据重新排列顺序
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            // Uses "dlistfield" when present, even if it is empty, and falls back to "groupfield"
            // otherwise. If neither key exists, the column order is left unchanged.
            string fieldStr = null;
            if (queryParams.ContainsKey("dlistfield"))
            {
                fieldStr = string.Format("{0}", queryParams.GetValue<string>("dlistfield", ""));
            }
            if (fieldStr == null
                && queryParams.ContainsKey("groupfield"))
            {
                fieldStr = queryParams.GetValue<string>("groupfield");
            }
            if (fieldStr != null)
            {
                // Each grouping field gets its own list, and the lists' order decides the final
                // display order. Without RemoveEmptyEntries, an empty string yields one
                // empty-named group.
                string[] dlistfield = fieldStr.ToLower().Split(new char[] { ',' });
                HashObject columnsStore = new HashObject();
                foreach (string row in dlistfield)
                {
                    columnsStore.Add(row, new List<Column>());
                }

                List<Column> value = null;
                string fieldname = null;
                foreach (Column column in Grid.Columns)
                {
                    fieldname = (column.DataField ?? "").ToLower();
                    // Columns whose name contains "$" join every group whose field name is a
                    // prefix of their DataField. Other columns join only the group that matches
                    // their DataField exactly.
                    if ((column.ColumnName ?? "").Contains("$"))
                    {
                        foreach (string row in dlistfield)
                        {
                            if (fieldname.StartsWith(row))
                            {
                                value = columnsStore.GetValue<List<Column>>(row);
                                value.Add(column);
                            }
                        }
                    }
                    else
                    {
                        if (columnsStore.ContainsKey(fieldname))
                        {
                            value = columnsStore.GetValue<List<Column>>(fieldname);
                            value.Add(column);
                        }
                    }
                }
                // Display indexes are assigned from 0 in grouping-field order, and within each
                // group in grid column order. For example, "btypeid,ptypeid" puts the supplier
                // column at 0 and the product columns after it. Columns outside every group keep
                // their previous index.
                int index = 0;
                foreach (string row in dlistfield)
                {
                    value = columnsStore.GetValue<List<Column>>(row);
                    foreach (Column column in value)
                    {
                        column.DisplayIndex = index;
                        index++;
                    }
                }
            }
        }

    }
}
