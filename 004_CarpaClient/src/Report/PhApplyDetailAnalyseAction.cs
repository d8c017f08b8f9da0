/*
 * Drives a report of distribution-request detail lines. It defines the grid's columns and fills
 * the query panel's dropdowns and checklists with defaults. Around each query it adjusts column
 * visibility, masking, merging and order. QueryItemExtHandler builds the panel and stores the
 * applying-branch selector and the document-type dropdown in fields; branchidSq_Change depends on
 * both and rebuilds that dropdown when the branch changes. SetRptGridBeforeRefresh shows only the
 * columns named by a fixed list plus the user's ddistdetailfield choices, and masks price and
 * amount figures when the user lacks the cost-view right.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using DalreMex.Base;
using DalreMex.SysUtils;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;


namespace CarpaClient.Report
{
    /// <summary>
    /// 配货申请明细分析表
    /// </summary>
	public class PhApplyDetailAnalyseAction : ReportTemplateAction
	{

        /// <summary>
        /// Applying-branch selector, taken from the panel's sqctypeid control in
        /// QueryItemExtHandler and null until then. The prefix of its value decides which document
        /// types branchidSq_Change offers.
        /// </summary>
        private XWSelectorEdit branchid_sq;//申请机构
        //下拉选择是发货单据类型
        private DropDownEdit vchtypeid;

        /// <summary>
        /// Hooks two grid events: Grid_BeforeDataBind sets cell merging before every bind, and
        /// Grid_Loaded resets the visible base-info columns once the grid has loaded.
        /// </summary>
        public override void Initialize()
		{
			base.Initialize();
            Grid.BeforeDataBind += Grid_BeforeDataBind;

            //添加列头加载清除已经显示的列
            (Grid as DataGrid).Loaded += this.Grid_Loaded;
        }

        /// <summary>
        /// On load, empties the grid's visible-column set and adds back only the base-info columns
        /// whose data field is listed in hideFields. With the current list that is just ptypeid,
        /// until SetRptGridBeforeRefresh works out visibility for a query.
        /// </summary>
        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Each name is wrapped in commas and looked up as ,name, so only an exact field
            // matches. For example, ptypeid gives ,ptypeid, and is found, but ptypeid2 gives
            // ,ptypeid2, and is not. Further fields must be written as ,a,b, to keep this rule.
            string hideFields = ",ptypeid,";     //必须显示的字段
            CarpaClient.Controls.DrpGrid grid = sender as CarpaClient.Controls.DrpGrid;
            grid.ClearVisibleColumns();
            foreach (Column col in grid.Columns)
            {
                if (col is XWBaseInfoColumn && hideFields.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(col.DataField);
            }
        }

        /// <summary>
        /// Turns AutoMerge on only for visible columns whose ColumnName contains $, and only when
        /// the data source has rows. Every other column, and every column when the source is empty,
        /// is set to not merge, so a setting from an earlier bind never carries over.
        /// </summary>
        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            Grid.DefaultRowCount = 0;
            foreach (Column col in Grid.Columns)
            {
                if (col.ColumnName.Contains("$") && col.IsVisible && Grid.DataSource.Count != 0)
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
        /// 初始表格列
        /// </summary>
        /// <param name="grid">表格</param>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Order of definitions: three base-info lookup columns (product, applying branch,
            // handler), then the document fields, then the grouped headers for ordered,
            // distributed, undistributed and terminated figures, then the two rates. Every entry
            // is marked visible here; SetRptGridBeforeRefresh decides what actually shows for each
            // query.
            List<TorvoDexColumnBase> columns = new List<TorvoDexColumnBase>
            {
                //定义Lookup列，用于其它列的显示字段查找使用，不能删除
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid", DisplayFields = "pusercode,pfullname", ColumnName = "ptype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "bctype", DataField = "branchid", DisplayCaptions = "申请机构编号,申请机构", DisplayFields = "bcusercode,bcfullname", ColumnName = "bctype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
                new TorvoDexColumnBase() { TypeName = "etype", DataField = "etypeid", DisplayCaptions = "经手人编号,经手人", DisplayFields = "eusercode,efullname", ColumnName = "etype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString() },
             
               new TorvoDexColumnBase(){ Caption = "录单日期", DataField = "billdate", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
	           new TorvoDexColumnBase(){ Caption = "单据编号", DataField = "billnumber", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
	           new TorvoDexColumnBase(){ Caption = "交货日期", DataField = "todate", NumberType = NumberType.YearMonthDay, IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
	           new TorvoDexColumnBase(){ Caption = "单据类型", DataField = "vchtype", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
	           new TorvoDexColumnBase(){ Caption = "审核状态", DataField = "ifaduit", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
			   new TorvoDexColumnBase(){ Caption = "发/退类型", DataField = "fttype", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },


               new TorvoDexColumnBase() { Caption = "订货", ColumnName="dh", IsVisible = true, ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>(){
                   new TorvoDexColumnBase(){ Caption = "数量", DataField = "dhqty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "报价", DataField = "dhprice", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "金额", DataField = "dhtotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "折扣%", DataField = "dhdiscount", IsVisible = true, ColumnType = typeof(TextColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "折后单价", DataField = "dhzhprice", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "折后金额", DataField = "dhzhtotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "参考单价", DataField = "dhrefprice", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "参考金额", DataField = "dhreftotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },	                   
                   
			   }},
              
               new TorvoDexColumnBase() { Caption = "配货", ColumnName="ph", IsVisible = true, ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>(){
                   new TorvoDexColumnBase(){ Caption = "数量", DataField = "phqty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "参考金额", DataField = "phreftotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }                
                   
			   }},

               new TorvoDexColumnBase() { Caption = "未配货", ColumnName="wph", IsVisible = true, ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>(){
                   new TorvoDexColumnBase(){ Caption = "数量", DataField = "wphqty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "参考金额", DataField = "wphreftotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }                
                   
			   }},
               
               new TorvoDexColumnBase() { Caption = "终止", DataField="end", IsVisible = true, ColumnType = typeof(Column).ToString(),Children = new List<TorvoDexColumnBase>(){
                   new TorvoDexColumnBase(){ Caption = "数量", DataField = "endqty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
                    new TorvoDexColumnBase(){ Caption = "参考金额", DataField = "endreftotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }                
                   
			   }},

               new TorvoDexColumnBase(){ Caption = "配货率", DataField = "phrate", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() },
	           new TorvoDexColumnBase(){ Caption = "完成率", DataField = "finishrate", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString() }

            };

            // The definitions are merged with the user's column settings. Base-info filtering is
            // switched off on the grid before the base column processing runs.
            FzDrpGridUtils.AppendColumnByUser(grid, columns);
            grid.AllowBaseInfoFilter = false; 
            //列处理：为表格逐列创建描述DataField,Caption的列
            base.InitRptGridColumns(grid);
        }

        /// <summary>
        /// 初始图形显示,筛选条件下接项选择
        /// </summary>
        /// <returns></returns>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams)
        {
            //按订单固定下拉选择项
            IHashObject item = new HashObject();
            item.Add(new string[] { "branchid" }, new object[] { "机构" });
            //列头属性下拉选择
            HashObjectList list = new HashObjectList();
            // The chart's X axis offers a single choice, product: key ptypeid is the grouping
            // field and showfield pfullname is the label shown. With one entry, the selection
            // below always lands on index 0.
            list.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[]{
                                                                        "商品",
                                                                        "ptypeid",
                                                                        "pfullname",
                                                                        }));
            selector.DataSource = list;
            selector.SelectedIndex = list.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// 初始图形显示,表格DataSource属性赋值
        /// </summary>
        /// <returns></returns>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams)
        {
            // Maps each of the four ordered-quantity and ordered-amount fields to its chart
            // caption. Only these fields can become Y-axis series.
            IHashObject item = new HashObject();
            item.Add(new string[] { "dhqty","dhtotal","dhzhtotal","dhreftotal" }, new object[] { "订货数量","订货金额","订货折后金额","订货参考金额" });
            //列头属性下拉选择，根据查询条件项目
            HashObjectList list = new HashObjectList();
            // Y-axis choices follow the detail fields ticked in ddistdetailfield. Each ticked
            // field that is also a key above becomes a row with its caption, in ticked order and
            // unchecked. With the panel defaults (ptypeid, dhqty, dhprice, dhtotal and so on) the
            // rows are dhqty, dhtotal, dhzhtotal and dhreftotal; ptypeid and dhprice are skipped.
            // A missing or empty parameter gives no rows and a row count of zero.
            string[] detailFields = queryParams.GetValue<string>("ddistdetailfield", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string df in detailFields)
            {
                if (item.ContainsKey(df))
                {
                    list.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { item.GetValue<string>(df), df, false }));
                }
            }
            grid.DataSource = list;
            grid.DefaultRowCount = list.Count > 0 ? list.Count : 0; ;
        }

        /// <summary>
        /// 添加默认查询条件，内部确认排除前台界面已有的查询项目
        /// </summary>
        /// <param name="PrevQueryParams">前台界面已有的查询项目</param>
        /// <param name="timeRange">默认日期范围对象</param>
        /// <returns></returns>
        protected override IList CreateInitQueryValues(HashObject PrevQueryParams, HashObject timeRange)
        {
            // The base defaults are extended in place and returned, so they stay ahead of the date
            // entries added here.
            IList list = base.CreateInitQueryValues(PrevQueryParams, timeRange);
            ///添加
            bool forceAppendDate = true;
            // With a null timeRange the base list comes back unchanged. Otherwise checktime_s and
            // checktime_e are appended, carrying BeginDate and EndDate. Because forceAppendDate is
            // true, both tests pass whether or not billdate_s or billdate_e already exists, and
            // PrevQueryParams is not read in this method.
            if (timeRange != null)
            {
                HashObject item = null;
                if (forceAppendDate || !PrevQueryParams.ContainsKey("billdate_s"))
                {
                    item = new HashObject();
                    item["fieldvalue"] = timeRange["BeginDate"];
                    item["fieldname"] = "checktime_s";
                    list.Add(item);
                }
                if (forceAppendDate || !PrevQueryParams.ContainsKey("billdate_e"))
                {
                    item = new HashObject();
                    item["fieldvalue"] = timeRange["EndDate"];
                    item["fieldname"] = "checktime_e";
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 查询前设置列是否显示
        /// </summary>
        /// <param name="grid">表格</param>
        /// <param name="queryParams">查询条件</param>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // If the server context has no ReportPowerList, or the list has no PHSQDMXFX_CBCK
            // entry, the user counts as allowed. Only an explicit false turns on masking below.
            IHashObject UserReportRight = ServerContext["ReportPowerList"] as IHashObject;//权限控制
            bool showReportRight = UserReportRight == null ? true : UserReportRight.GetValue<bool>("PHSQDMXFX_CBCK", true);//查看成本权限

            (grid as CarpaClient.Controls.DrpGrid).ClearVisibleColumns();
            int queryway = queryParams.GetValue<int>("queryway", 1);
            // The visible set is the fixed document and lookup fields, plus the user's
            // ddistdetailfield choices, plus the distributed, undistributed and terminated
            // figures. The lookup below is IndexOf on this one string, so any DataField occurring
            // inside it counts. For example, the terminated group's DataField end is found inside
            // endqty, so that column stays visible.
            string commonColumns = "ptypeid,etypeid,branchid,billdate,billnumber,todate,vchtype,ifaduit,fttype, " + queryParams.GetValue<string>("ddistdetailfield", "");
            commonColumns += ",phqty,phreftotal,wphqty,wphreftotal,endqty,endreftotal";       

            IList dataSource = grid.DataSource;
             // Every column is visited. The visible set of base-info columns was emptied just
             // above, so only the listed ones are added back.
             foreach (Column col in grid.Columns)
             {
                 // Zero values display as blank in every number column, whether it is listed or
                 // not.
                 if (col is NumberColumn) (col as NumberColumn).DisplayEmptyForZero = true;
                // A column with a null DataField always falls to the hidden branch. Data fields
                // are lower-cased and trimmed before the lookup.
                if (col.DataField != null && commonColumns.IndexOf(col.DataField.ToLower().Trim()) >= 0)
                {
                    // Base-info columns are shown through the grid's visible-column list together
                    // with the report's visibility state. Plain columns are shown by IsVisible
                    // together with SetCommonColumnVisible.
                    if (col is XWBaseInfoColumn)
                    {
                        (grid as CarpaClient.Controls.DrpGrid).AddVisibleColumn(col.DataField);
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                    else
                    {
                        // Masking happens only without the cost-view right; with the right,
                        // ReplaceText is not touched here.
                        if (!showReportRight)
                        {
                            // The price scheme is upper-cased, so the YSSJ test ignores case. An
                            // empty value is what the panel's first price option, 订单单价, sends, so
                            // that default also masks reprice.
                            string selectedPriceField = queryParams.GetValue<string>("salepriceid", "").ToUpper();
                            // Any field containing price or total, except reprice, is masked. For
                            // example, dhprice, dhzhtotal and phreftotal show ***, while dhqty and
                            // phrate fall to the last branch and get an empty ReplaceText.
                            if ((col.DataField.ToLower().IndexOf("price") >= 0 || col.DataField.ToLower().IndexOf("total") >= 0) && !col.DataField.ToLower().Equals("reprice"))
                            {
                                //当前端报价、金额不是让所有角色看，要把服务端传过来的值替换掉
                                col.ReplaceText = "***";
                            }
                            else if (col.DataField.ToLower().Equals("reprice") && (selectedPriceField == "" || selectedPriceField.IndexOf("YSSJ") >= 0))
                            {
                                //当查询价格类别为空或“原始售价”时前端参考价要用'***'替换，服务端已经赋值
                                col.ReplaceText = "***";
                            }
                            else
                            {
                                //不为空时服务端已经'***'替换
                                col.ReplaceText = "";
                            }
                        }
                        // Listed plain columns are shown whether or not they were masked.
                        col.IsVisible = true;
                        (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(col.DataField, true);
                    }
                }
                else
                {
                    // Unlisted base-info columns are hidden only through the report state, because
                    // the visible-column list was already cleared. Plain columns are hidden
                    // directly, and also in the common-column state when they have a DataField.
                    if (col is XWBaseInfoColumn) ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                    {
                        col.IsVisible = false;
                        if (col.DataField != null) (grid as CarpaClient.Controls.DrpGrid).SetCommonColumnVisible(col.DataField, false);
                    }
                }
             }
        }

        /// <summary>
        /// Orders columns by the comma-separated groupfield parameter; without that key nothing
        /// changes. Each field gets a bucket of columns, and buckets are laid out in field order.
        /// DisplayIndex counts up from 0 across all buckets, so a column in no bucket keeps its old
        /// index and may share a number with a bucketed one.
        /// </summary>
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            string sortField = null;
            if (sortField == null && queryParams.ContainsKey("groupfield"))
            {
                sortField = queryParams.GetValue<string>("groupfield");
            }
            if (sortField != null)
            {
                // Field names are lower-cased here and column data fields are lower-cased below,
                // so matching ignores case.
                string[] fields = sortField.ToLower().Split(',');
                HashObject cols = new HashObject();
                foreach (string f in fields)
                {
                    cols.Add(f, new List<Column>());
                }

                List<Column> tempCols = null;
                string colName = null;
                //设置列名
                string gf = ',' + sortField.ToLower().Trim(',') + ',';

                foreach (Column col in Grid.Columns)
                {
                    colName = (col.DataField ?? "").ToLower();
                    // A column whose ColumnName contains $ joins the bucket of every field its
                    // data field starts with. Such a column can sit in several buckets and ends up
                    // with the index from the last one. Any other column joins only the bucket
                    // whose name equals its data field.
                    if ((col.ColumnName ?? "").Contains("$"))
                    {
                        foreach (string f in fields)
                        {
                            if (colName.StartsWith(f))
                            {
                                tempCols = cols.GetValue<List<Column>>(f);
                                tempCols.Add(col);
                            }
                        }
                    }
                    else
                    {
                        if (cols.ContainsKey(colName))
                        {
                            tempCols = cols.GetValue<List<Column>>(colName);
                            tempCols.Add(col);
                        }
                    }
                }

                // For example, groupfield etypeid,ptypeid with one plain column each gives etypeid
                // index 0 and ptypeid index 1, whatever their order in Grid.Columns.
                int dislayIndex = 0;
                foreach (string f in fields)
                {
                    tempCols = cols.GetValue<List<Column>>(f);
                    foreach (Column col in tempCols)
                    {
                         col.DisplayIndex = dislayIndex;
                         dislayIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the document-type dropdown from the applying branch. A value starting 00001
        /// offers the three request types, and one starting 00004 the two franchisee types; an
        /// empty value offers all five. Each list starts with 全部 (empty value), and the selection
        /// is reset to it. Any other value leaves vchtypeid bound as it was.
        /// </summary>
        private void branchidSq_Change(object sender, EventArgs e)
        {
            // The list from GetPrice_RS serves only as a container: it is emptied and refilled
            // with the fixed options below.
            IList list = Service.GetPrice_RS();
            list.Clear();
            list.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "全部", "" }));
            // The branch value goes through Convert.ToString, so a null value reads as an empty
            // string and reaches the all-types case.
            if (Convert.ToString(this.branchid_sq.Value).StartsWith("00001"))
            {
                list.Insert(1, new HashObject(new string[] { "text", "value" }, new object[] { "配货申请单", "PHSQD" }));
                list.Insert(2, new HashObject(new string[] { "text", "value" }, new object[] { "退货申请单", "THSQD" }));
                list.Insert(3, new HashObject(new string[] { "text", "value" }, new object[] { "调配申请单", "DPSQD" }));
                vchtypeid.DataTextField = "text";
                vchtypeid.DataValueField = "value";
                vchtypeid.DataSource = list;
                vchtypeid.Value = "";
            }
            else if (Convert.ToString(this.branchid_sq.Value).StartsWith("00004"))//加盟商
            {
                list.Insert(1, new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货订单", "JMSPHDD" }));
                list.Insert(2, new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货申请单", "JMSTHSQD" }));
                vchtypeid.DataTextField = "text";
                vchtypeid.DataValueField = "value";
                vchtypeid.DataSource = list;
                vchtypeid.Value = "";
            }
            else if (string.IsNullOrEmpty(Convert.ToString(this.branchid_sq.Value)))
            {
                list.Insert(1, new HashObject(new string[] { "text", "value" }, new object[] { "配货申请单", "PHSQD" }));
                list.Insert(2, new HashObject(new string[] { "text", "value" }, new object[] { "退货申请单", "THSQD" }));
                list.Insert(3, new HashObject(new string[] { "text", "value" }, new object[] { "调配申请单", "DPSQD" }));
                list.Insert(4, new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货订单", "JMSPHDD" }));
                list.Insert(5, new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货申请单", "JMSTHSQD" }));
                vchtypeid.DataTextField = "text";
                vchtypeid.DataValueField = "value";
                vchtypeid.DataSource = list;
                vchtypeid.Value = "";
            }
        } 

         /// <summary>
        /// 绘制查询窗口外的控件
        /// </summary>
        /// <param name="queryControlDict"></param>
        /// <param name="queryCheckBoxDict"></param> 
        protected override void QueryItemExtHandler (Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
		{
            //下拉选择单据类型
            branchid_sq = queryControlDict["sqctypeid"] as XWSelectorEdit;
            // Both controls are kept in fields for branchidSq_Change. That handler is subscribed
            // only after they are set, so it never runs with them unassigned.
            vchtypeid = queryControlDict["vchtype"] as DropDownEdit;
            // The initial document-type options match the empty-branch case in branchidSq_Change:
            // 全部 with an empty value, then all five types, with 全部 selected.
            IList listdetail = Service.GetPrice_RSB();//加载单据类型下拉
            listdetail.Clear();
            listdetail.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "全部", "" }));
            listdetail.Insert(1, new HashObject(new string[] { "text", "value" }, new object[] { "配货申请单", "PHSQD" }));
            listdetail.Insert(2, new HashObject(new string[] { "text", "value" }, new object[] { "退货申请单", "THSQD" }));
            listdetail.Insert(3, new HashObject(new string[] { "text", "value" }, new object[] { "调配申请单", "DPSQD" }));
            listdetail.Insert(4, new HashObject(new string[] { "text", "value" }, new object[] { "加盟商配货订单", "JMSPHDD" }));
            listdetail.Insert(5, new HashObject(new string[] { "text", "value" }, new object[] { "加盟商退货申请单", "JMSTHSQD" }));
            vchtypeid.DataTextField = "text";
            vchtypeid.DataValueField = "value";
            vchtypeid.DataSource = listdetail;
            vchtypeid.Value = "";
            
            //申请机构发生改变的时候触发的事件
            branchid_sq.Change += new EventHandler(branchidSq_Change);

            //选择单价（价格方案）下拉位置
            IList ippsbList = Service.GetPrice_RSB();

            // Price-scheme dropdown: the service's schemes, with 订单单价 inserted first with an empty
            // value and selected. That empty value is what leads SetRptGridBeforeRefresh to mask
            // reprice for users without the cost-view right.
            DropDownEdit salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            ippsbList.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "订单单价", "" }));
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.DataSource = ippsbList;
            salepriceid.Value = "";

            //包含停用状态复选框默认选中
            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            // The include-stopped box starts ticked.
            containsstop.IsChecked = true;

            //单据审核状态复选框默认都选中
            CheckBoxList ifauditcb = queryControlDict["ifaudit"] as CheckBoxList;
            // All three audit states, 0, 1 and 2, start selected.
            ifauditcb.Value = new object[] { "0", "1", "2" };

            //业务类型复选列表绑定数据源               
            CheckBoxList cb1 = queryControlDict["opid1"] as CheckBoxList;
            // Business types of kind 1 fill opid1. Each item is read as a HashObject and its value
            // copied into opvalues, so every type starts selected; the list's select-all box is
            // ticked to match.
            IList billopidlist1 = this.Service.GetOpList(1);                           
            cb1.DataSource = billopidlist1;
            cb1.DataTextField = "text";
            cb1.DataValueField = "value";          
            object[] opvalues = new object[billopidlist1.Count];
            for (int i = 0; i < billopidlist1.Count; i++)
            {
                HashObject hsitem = billopidlist1[i] as HashObject;
                opvalues[i] = hsitem.GetValue<string>("value");
            }
            //默认所有业务类型都选中
            cb1.Value = opvalues;
            //复选列表后面的全选复选框全部选中
            queryCheckBoxDict["opid1"].IsChecked = true;

            CheckBoxList cb2  = queryControlDict["opid2"] as CheckBoxList;
            // opid2 repeats the same steps with the business types of kind 3.
            IList billopidlist2 = this.Service.GetOpList(3);                           
            cb2.DataSource = billopidlist2;
            cb2.DataTextField = "text";
            cb2.DataValueField = "value";          
            object[] opvalues2 = new object[billopidlist2.Count];
            for (int i = 0; i < billopidlist2.Count; i++)
            {
                HashObject hsitem = billopidlist2[i] as HashObject;
                opvalues2[i] = hsitem.GetValue<string>("value");
            }

            cb2.Value = opvalues2;
            queryCheckBoxDict["opid2"].IsChecked = true;

            // Default detail fields. They decide which columns SetRptGridBeforeRefresh shows and
            // which Y choices InitChartYSelectorItems offers; of these, only dhqty, dhtotal,
            // dhzhtotal and dhreftotal become chart choices.
            CheckBoxList cb3 = queryControlDict["ddistdetailfield"] as CheckBoxList;
            cb3.Value = new object[] { 
                "ptypeid",
                "dhqty", 
                "dhprice", 
                "dhtotal",
                "dhdiscount", 
                "dhzhprice",
                "dhzhtotal", 
                "dhrefprice", 
                "dhreftotal" ,
                "phrate", 
                "finishrate" };

            //单选项默认选中         
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            // The boxes beside salepriceid, vchtype, ifaudit and ddistdetailfield all start
            // ticked.
            queryCheckBoxDict["vchtype"].IsChecked = true;
            queryCheckBoxDict["ifaudit"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }
	}
}
