/*
 * Configures the gift analysis report, whose data comes from the procedure named by DataProcName.
 * Initialize hooks the grid events and registers the dynamic columns that start hidden.
 * InitRptGridColumns builds the column set. QueryItemExtHandler sets the query defaults and loads
 * the price schemes. When none are returned, it sets SalepriceIsNull, which
 * InitChartYSelectorItems later reads to drop the reference-amount option. Before each query,
 * SetRptGridBeforeRefresh rebuilds column visibility from the dlistfield parameter plus five fixed
 * numeric fields. It masks reference and cost amounts with "***" when no price scheme is chosen or
 * the cost permission is off.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.SysUtils;
using System;
using System.Windows;
using System.Collections;
using DalreMex;
using System.Collections.Generic;
using Galbenia.Windows;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
	public class CXGiftsAnalyseAction : CarpaClient.SysUtils.ReportTemplateAction
	{
		/// <summary>
		/// The base report template uses this name to fetch the report data.
		/// </summary>
		protected override string DataProcName {
			get { return "CXGiftsAnalyse"; }
		}
		
		//价格方案是否为空
		bool SalepriceIsNull = false;
		
		public override void Initialize() 
		{
	        base.Initialize();
	        
	        // The handlers are attached after base.Initialize, so they run on top of the
	        // template's own setup.
	        this.Grid.Loaded += Grid_Loaded;
	        this.Grid.BeforeDataBind += Grid_BeforeDataBind;
	        
	        //暂时取消基本资料的查询过滤器
	        this.Grid.AllowBaseInfoFilter = false;
	        
	        //初始化动态生成的查询列的可视状态
	        RptGridColInitVisibleStateRegister.Add("branchid", false);
	        // ptypeid1 is left out of this register, so the first category level is not forced
	        // hidden. It matches the one column Grid_Loaded shows.
	        RptGridColInitVisibleStateRegister.Add("ptypeid",  false);
	        RptGridColInitVisibleStateRegister.Add("ptypeid2",  false);
	        RptGridColInitVisibleStateRegister.Add("ptypeid3",  false);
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
		}

		/// <summary>
		/// On load, every visible column is cleared. Only the base-info columns listed in drplist
		/// are shown again, which is only ptypeid1 here.
		/// </summary>
		private void Grid_Loaded(object sender, RoutedEventArgs e) {
			// The commas on both sides make the match whole-word. ",ptypeid," will not match
			// inside ",ptypeid1,", so the plain product column stays hidden.
			string drplist = ",ptypeid1,";
			CarpaClient.Controls.DrpGrid grid = sender as CarpaClient.Controls.DrpGrid;
			grid.ClearVisibleColumns();
			
			foreach (Column tc in grid.Columns) {
				if (tc is XWBaseInfoColumn && drplist.IndexOf(string.Format(",{0},", tc.DataField.ToLower())) != -1) {
					grid.AddVisibleColumn(tc.DataField);
				}
			}
			
		}

        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
        	
        	// DefaultRowCount is 0, so no blank filler rows are drawn.
        	Grid.DefaultRowCount = 0;
        	foreach (Column col in this.Grid.Columns)
            {
                // AutoMerge is set only for visible columns whose name contains "$", and only when
                // data exists. Every other column is set back to false, so merge flags from an
                // earlier bind do not carry over.
                if (col.ColumnName.Contains("$")
                    && col.IsVisible && Grid.DataSource.Count != 0)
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
		/// 初始化报表数据集字段
		/// </summary>
		protected override void InitRptGridColumns(XWGrid grid) {
			// Builds three groups of columns. The first is base-info columns for branch, three
			// product category levels, product, color and size. The second is eight plain text
			// assist columns. The third is five numeric columns. Field names such as costtotal and
			// stockqty are matched case-insensitively in SetRptGridBeforeRefresh.
			IList columnlist = new List<DalreMex.Base.TorvoDexColumnBase>() {
			                new DalreMex.Base.TorvoDexColumnBase(){ //机构
			                	TypeName = "bctype",
			                	DataField = "branchid",
			                	DisplayFields = "bcusercode,bcfullname",
			                	ColumnName = "bctype",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){ // 类别1
			                	TypeName = "ptype",
			                	DataField = "ptypeid1",
			                	DisplayCaptions = "商品类别1编号,商品类别1名称",
			                	DisplayFields = "pusercode,pfullname",
			                	ColumnName = "ptypeid1",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){ // 类别2
			                	TypeName = "ptype",
			                	DataField = "ptypeid2",
			                	DisplayCaptions = "商品类别2编号,商品类别2名称",
			                	DisplayFields = "pusercode,pfullname",
			                	ColumnName = "ptypeid2",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){ // 类别3
			                	TypeName = "ptype",
			                	DataField = "ptypeid3",
			                	DisplayCaptions = "商品类别3编号,商品类别3名称",
			                	DisplayFields = "pusercode,pfullname",
			                	ColumnName = "ptypeid3",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){ // 商品
			                	TypeName = "ptype",
			                	DataField = "ptypeid",
			                	DisplayFields = "pusercode,pfullname",
			                	ColumnName = "ptype",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){ // 颜色
			                	TypeName = "pctype",
			                	DataField = "colorid",
			                	DisplayFields = "pcusercode,pcfullname",
			                	ColumnName = "colorid",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){ // 尺码
			                	TypeName = "pstype",
			                	DataField = "sizeid",
			                	DisplayFields = "psusercode,psfullname",
			                	ColumnName = "sizeid",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWBaseInfoColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist1",
			                	ColumnName = "assist1",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist2",
			                	ColumnName = "assist2",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist3",
			                	ColumnName = "assist3",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist4",
			                	ColumnName = "assist4",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist5",
			                	ColumnName = "assist5",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist6",
			                	ColumnName = "assist6",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist7",
			                	ColumnName = "assist7",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	DataField = "assist8",
			                	ColumnName = "assist8",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.TextColumn).ToString(),
			                },
			                
			                // 数值字段
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	Caption = "数量",
			                	DataField = "qty",
			                	ColumnName = "qty",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString(),
			                	TypeName = "qty",
			                	RoundMode = DataDigits.Digits_QtyRound,
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	Caption = "参考金额",
			                	DataField = "dhreftotal",
			                	ColumnName = "dhreftotal",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString(),
			                	TypeName = "total",
			                	RoundMode = DataDigits.Digits_QtyRound,
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	Caption = "成交金额",
			                	DataField = "total",
			                	ColumnName = "Total",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString(),
			                	TypeName = "total",
			                	RoundMode = DataDigits.Digits_QtyRound,
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	Caption = "成本金额",
			                	DataField = "costtotal",
			                	ColumnName = "CostTotal",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString(),
			                	TypeName = "total",
			                	RoundMode = DataDigits.Digits_QtyRound,
			                },
			                new DalreMex.Base.TorvoDexColumnBase(){
			                	Caption = "库存数量",
			                	DataField = "stockqty",
			                	ColumnName = "stockqty",
			                	IsVisible = true,
			                	ColumnType = typeof(Galbenia.Windows.Controls.XWNumberColumn).ToString(),
			                	TypeName = "qty",
			                	RoundMode = DataDigits.Digits_QtyRound,
			                }
			    	};
			CarpaClient.SysUtils.FzDrpGridUtils.AppendColumnByUser(grid, columnlist);
			// The product assist columns are added after the list, so they come after the columns
			// defined here.
			AddPtypeAssists(grid);
		}
		
		//初始化图表设置XY轴选择器选项
		public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Only ptypeid and branchid can become X-axis choices. Each is paired with its
            // caption.
            IHashObject itemHo = new HashObject 
            {
            	{ new string[]{ "ptypeid" , "branchid"}, "商品", "机构"}
            };
			
            // dlistfield is a comma-separated list of display fields. An empty value gives no
            // options.
            string fld = queruData.GetValue<string>("dlistfield","");
            string[] flds = fld.Split(new string[]{ "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList itemList = new HashObjectList();
            
            foreach (string f in flds)
            {
                if (itemHo.ContainsKey(f))
                {
                	// showfield is "bcfullname" for branchid. For other keys it is the first
                	// letter plus "fullname", so "ptypeid" gives "pfullname".
                	itemList.Add(new HashObject(
                		new string[]{ "text", "key" , "showfield"},
                		new object[]{
                			itemHo.GetValue<string>(f),
                			f,( f == "branchid" ? "bc" : f.Substring(0, 1))+"fullname"
                	}));
                }
            }
            selector.DataSource = itemList;
            // When no selected field matches, the index is -1 and nothing is selected.
            selector.SelectedIndex = itemList.Count > 0 ? 0 : -1;
        }
        
		//初始化图表设置纵轴选择器选项(这里由于支持多选比较,所以采用装饰DataGrid方式,下同)
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
        	// If the context has no ReportPowerList, Used is true. The same happens when the list
        	// lacks the CXZPFX_CBCK key, so cost data is shown by default.
        	Carpa.Collections.IHashObject values = ((Galbenia.Windows.Controls.GamlContext)ServerContext)["ReportPowerList"] as Carpa.Collections.IHashObject;;
        	bool Used = values == null ? true : values.GetValue<bool>("CXZPFX_CBCK", true);
        	IHashObject valueHo = new HashObject{
        		{new string[]{
        			"qty",
        			"stockqty",
        			"total",
        			"costtotal",
        			"dhreftotal"
        		},
        		"数量",
        		"库存数量",
        		"成交金额",
        		"成本金额",
        		"参考金额"
        	}
        	};
        	HashObjectList itemList = new HashObjectList();
            // The options follow this order, not the order in valueHo. With all options allowed,
            // the list is qty, stockqty, total, dhreftotal, costtotal.
            string[] dflds = new string[]{"qty","stockqty","total","dhreftotal","costtotal"};
            foreach (string f in dflds)
            {
                if (valueHo.ContainsKey(f))
                {
                	// SalepriceIsNull is set only in QueryItemExtHandler. When no price scheme
                	// exists, the reference amount is not offered.
                	if(( SalepriceIsNull && f.Contains("dhref"))) continue;
                	// Without cost permission, the costtotal option is dropped. For example, with
                	// SalepriceIsNull true and Used false, only qty, stockqty and total remain.
                	if( !Used && f.Contains("costtotal") && !f.Equals("dhreftotal") ) continue;
                    itemList.Add(new HashObject {
                                 { "text", valueHo.GetValue<string>(f) },
                                 { "key", f},
                                 { "Checked", false}
                                 });
                }
            }
            grid.DataSource = itemList;
            // One row is shown per option, so the row count is 0 for an empty list.
            grid.DefaultRowCount = itemList.Count > 0 ? itemList.Count : 0;
        }
        
        //分类查询之前设置列的可见状态
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            // grid is cast without a check, so this method expects a DrpGrid.
            CarpaClient.Controls.DrpGrid drpgrid = grid as global::CarpaClient.Controls.DrpGrid;
            drpgrid.ClearVisibleColumns();
            Carpa.Collections.IHashObject values = ((Galbenia.Windows.Controls.GamlContext)ServerContext)["ReportPowerList"] as Carpa.Collections.IHashObject;;
        	bool Used = values == null ? true : values.GetValue<bool>("CXZPFX_CBCK", true);
            string fld = queryParams.GetValue<string>("dlistfield", "");
            string s = (string.IsNullOrEmpty(fld) ? "" : ",");
            // The selected fields and the five fixed numeric fields are wrapped in commas and
            // lowercased. For example, "ptypeid,branchid" becomes
            // ",ptypeid,branchid,qty,total,dhreftotal,costtotal,stockqty,". An empty dlistfield
            // skips the joining comma and gives ",qty,total,dhreftotal,costtotal,stockqty,".
            fld = string.Format(",{0}{1}{2},", fld, s, "Qty,Total,dhreftotal,costTotal,stockQty").ToLower();
            foreach (Column col in grid.Columns)
            {
                // The DataField is trimmed, lowercased and wrapped in commas, so only whole field
                // names match. Columns with a null DataField always fall into the hiding branch.
                if (col.DataField != null && fld.IndexOf(string.Format(",{0},", col.DataField.ToLower().Trim())) >= 0)
                {
                    if (col is XWBaseInfoColumn)
                    {
                        drpgrid.AddVisibleColumn(col.DataField);
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                    else
                    {
                    	// The empty-scheme check comes first. With no price scheme, dhreftotal is
                    	// masked even when the user has cost permission.
                    	if ( queryParams.GetValue<string>("salepriceid","").Equals("") && col.DataField.ToLower().Equals("dhreftotal") )
	                    {
	                    	col.ReplaceText = "***"; //参考价替换***
	                    }
	                    else if ( !Used ) //不显示成本那替换 *** 的是 成本 和 参考
	                    {
                        	// Without cost permission, only cost columns get "***". The other
                        	// numeric columns get their text cleared, so earlier masking does not
                        	// persist.
                        	if ( col.DataField.ToLower().Contains("costtotal") && !col.DataField.ToLower().Equals("dhreftotal") )
                        	{
                        		col.ReplaceText = "***"; //成本替换***
                        	}
                        	else
                        	{
                        		col.ReplaceText = "";
                        	}
	                    }
	                    else
	                    {
	                    	col.ReplaceText = "";
	                    }
                    	
                        col.IsVisible = true;
                        drpgrid.SetCommonColumnVisible(col.DataField, true);
                    }
                }
                else
                {
                    // Base-info columns are hidden through the template's visibility register.
                    // Ordinary columns are hidden directly, both in design and at run time.
                    if (col is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                    {
                        col.DesignVisible = false;
                        col.IsVisible = false;
                        if (col.DataField != null)
                            drpgrid.SetCommonColumnVisible(col.DataField, false);
                    }
                }
                
                // 商品类别处理
                if ( fld.IndexOf("ptypecategory") != -1 )
		        {
					// The category check runs for every column, even one just hidden above. It can
					// turn a ptypeid level back on.
					string[] keys = queryParams.GetValue<string>("ptypecategory","").Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);
			        // Only eight-character fields such as ptypeid1 to ptypeid3 take part. Plain
			        // ptypeid has seven characters and is skipped.
			        if ( col.DataField.IndexOf("ptypeid") != -1 && col.DataField.Length == 8 )
			        {
			        	// The number of selected category entries decides how many levels show,
			        	// with a minimum of one. Their values do not matter: selecting "1,2" shows
			        	// ptypeid1 and ptypeid2, and ptypeid3 is skipped.
			        	int maxLen = keys.Length == 0 ? 1 : keys.Length;
			        	// The level is the last digit of the field name. A level above maxLen
			        	// keeps whatever state the earlier branch gave it.
			        	if ( Convert.ToInt32(col.DataField.Substring(7,1)) > maxLen )
			        	{
			        		continue;
			        	}
			        	else
			        	{
			        		ChangeRptGridColumnVisibleState(col.DataField, true);
		            		drpgrid.AddVisibleColumn(col.DataField);
			        	}
			        }
		        }
            }
        }
        
        //查询条件域初始化处理
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict , Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
        	//统计值
            CheckBoxList statistic = queryControlDict["ddistdetailfield"] as CheckBoxList;
        	// These are the same five fields SetRptGridBeforeRefresh always shows. The list is
        	// disabled so the statistics cannot be changed.
        	statistic.Value = new object[]{"Qty" ,"Total", "dhreftotal", "costTotal", "stockQty"};
        	statistic.IsEnabled = false;
        	
        	//商品类别
        	HashObject vipHo = new HashObject {{ "ptypecategory", "" }};
        	
        	// 显示字段
            DataGrid displayGrid = queryControlDict["dlistfield"] as DataGrid;
            // Only rows whose value is a key of vipHo are checked, which here is only
            // ptypecategory. This turns on the category handling in SetRptGridBeforeRefresh by
            // default.
            IList itemsay = displayGrid.SaveData();
            foreach (IHashObject item in itemsay)
            {
                if (vipHo.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
            }
            
            // 商品类别
            CheckBoxList valueGrid = queryControlDict["ptypecategory"] as CheckBoxList;
        	// Level "1" is selected by default, so one category level is shown unless more are
        	// picked.
        	valueGrid.Value = new object[]{"1"};
            
            // 价格方案
            DropDownEdit selestor = queryControlDict["salepriceid"] as DropDownEdit;
            // Each returned item must have "text" and "value" entries to match DataTextField and
            // DataValueField below.
            IList itemss = Service.GetPrice_RSB();
            // A null or empty list receives the blank option and sets SalepriceIsNull.
            if( itemss == null || itemss.Count == 0 ) //如果是空，给一个不查询的option
            {
            	if( itemss == null ) itemss = new ArrayList();
            	// The blank option has an empty value. The empty salepriceid check in
            	// SetRptGridBeforeRefresh uses it to mask the reference amount.
            	itemss.Insert( 0 , new HashObject {{ "text" , "" }, { "value", ""}} );
            	SalepriceIsNull = true;
            }
            
            selestor.DropDownStyle = DropDownStyle.DropDownList;
            selestor.DataTextField = "text";
            selestor.DataValueField = "value";
            selestor.DataSource = itemss;
            // The selection ends at index 0. That is the blank option when no scheme exists, and
            // otherwise the first scheme, so reference amounts are not masked by default.
            selestor.Value = "";
            
            // 变更查询条件域的默认值
            selestor.SelectedIndex = 0;
			
            // These four conditions are switched on by default, so their values above are sent
            // with the first query.
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
            
            XWSelectorEdit b1 = queryControlDict["ctypeid"] as XWSelectorEdit;
			// The branch selector is filled with the operator's own branch and locked. Its
			// condition is switched on.
			if( AppUtils.IsJmOperator ) //只有加盟商本部才能按机构查询
			{
				b1.Value = AppUtils.branchid;
				b1.Text = AppUtils.branchname;
				b1.IsEnabled = false;
				queryCheckBoxDict["ctypeid"].IsChecked = true;
			}
        }
        
	}
	
}
