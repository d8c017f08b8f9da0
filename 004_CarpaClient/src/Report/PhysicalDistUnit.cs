/*
 * Shows a report of physical stock quantities per product, with a "合计" quantity column and
 * per-warehouse quantity fields, as a tree of product classes or as a flat list. Query state lives
 * in PageParams: groupmode ("N" for tree, "L" for list), parid, filter, groupid, ordid (the unit
 * type) and custom3 (the price mode). InitPage builds the buttons and hooks the grid events. Each
 * dialog's Ok handler updates PageParams or the page properties, then calls LoadBrGridData, which
 * copies nPubPrice, NunitType and NewGroupID into the parameters and reloads the current page. The
 * columnName field tracks which unit column is shown, so later handlers can find that column
 * again.
 */
#region using引入
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient.Base;
using Carpa.Collections ;	
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;

#endregion

using System.Collections;
namespace CarpaClient.Report
{
	/// <summary>
	/// Report page bound to the PhysicalDistUnitServiceProxy service; the base ReportPage supplies
	/// MainForm, PageParams and the paging grid.
	/// </summary>
	public class PhysicalDistUnit : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.PhysicalDistUnitServiceProxy>
	{
		
		//定价方式[nPubPrice]入栈值传递
		public int nPubPrice { get; set; }
		//单位类型 [NunitType]入栈值传递
		public string NunitType { get; set; }

		/// <summary>
		/// Set by the My Query dialog and sent to the server as "groupid" on every reload.
		/// </summary>
		public string NewGroupID { get; set; }

		 /// <summary>
		 /// List mode holds only when the groupmode parameter is "L"; a missing value defaults to
		 /// "N", which is tree mode.
		 /// </summary>
		 private bool IsList
		 {
		 	get
			 {
			 	 return  PageParams.GetValue<string>("groupmode", "N") == "L" ? true : false;
			 }
		 }


		/// <summary>
		/// 页面初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// Both modes use grid configuration 1070.
			MainForm.Grid.ConfigID  = IsList ? 1070 : 1070; 
		}

			/// <summary>
		/// 对该页面取帮助文件名称。
		/// </summary>
		/// <returns>返回值为帮助文档的文件名</returns>
		public override string HelpFileName()
		{
			return "实物库存分布";
		}
		/// <summary>
		/// 获得权限类型
		/// </summary>
		/// <returns>返回为 权限类型[1：菜单|2:功能|3：访问|4：报表|5其他]</returns>
		public override OperatorLimit LimitType()
		{
			return OperatorLimit.Report;
		}

		/// <summary>
		/// 获得权限值
		/// </summary>
		/// <returns>返回为菜单权限值</returns>
		public override int Limit()
		{
			return 752;
		}
		/// <summary>
		/// 视图列定义
		/// </summary>
		/// <returns>返回值为将增加的视图列定义集合</returns>
		protected override IList<Column> AppendGridColumns()
		{
			Initialize();            
			IList<Column> GridColumns = new List<Column>();
			// Product column showing code, full name and unit1, keyed on ptypeid.
			GridColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "","ptypeid",true,true,"*@#$%8" ,false ));            
			// Group header "合计" holding the single quantity column bound to "qty".
			Column Customer = new Column();        
			Customer.Caption = "合计"; Customer.ColumnName = "Customer"; 
			Column qty = HHColumn.QtyColumn("数量","qty",true,true);            
			Customer.Children.Add(qty);
			GridColumns.Add(Customer);
			return GridColumns;
		}
		public  String fParid = "";
		/// <summary>
		/// Copies the page-level state into PageParams and refreshes the grid's current page, not
		/// page one. Afterwards it restores the old selected row and, if a control name is given,
		/// refocuses that dropdown. With the defaults, parid is set to "" and no control gets
		/// focus.
		/// </summary>
		public void LoadBrGridData(string atypeid = "", string controlName = "")
		{
			fParid = atypeid;
			PageParams["parid"] = atypeid;
		    // custom2 mirrors groupmode, so the server sees the tree/list choice under both keys.
		    PageParams["custom2"] = PageParams.GetValue<string>("groupmode");
		    //价格
		    PageParams["custom3"] = nPubPrice;
		    PageParams["ordid"] = NunitType;
		    PageParams["groupid"] = NewGroupID;
		    // Row and page index are captured before the refresh, because the reload replaces the
		    // grid's data and selection.
		    var rowindex = MainForm.Grid.SelectedRowIndex;
		    var pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(MainForm.PageParams, pageIndex, () =>
            {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                if (controlName != string.Empty)
                    MainForm.FindControl<DropDownEdit>(controlName).Focus();
            });
		}


		#region 事件处理

		/// <summary>
		/// 图形对比点击按键
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoChartShow(object sender, EventArgs e)
		{
			// Without a selected row there is nothing to chart.
			if (MainForm.Grid.SelectedRowIndex == -1)
			{
				return;
			}
			var dat = MainForm.Grid.SelectedRowData;
			// Permission 316 is checked here with mode 1; DoBeforeBind checks it with mode 0 to
			// enable the button.
			if (!CarpaClient.Common.LimitUtils.Limit(316, OperatorLimit.Menu, 1))
				return;
			ChartShowAction action = new ChartShowAction();
			action.Title = "图形对比";
			action.Form.LabTitle.IsVisible = false;
			System.Collections.IList bags = new ArrayList();
			var datBag = new HashObject();
			datBag["title"] = "数量";
			foreach (string key in dat.Keys)
			{
				// Only per-warehouse quantity fields are charted. The total field is skipped, and
				// the text after the first four characters is looked up as a ktype id. For
				// example, a key "qty_00001" gives the id "00001", which is mapped to its
				// warehouse full name.
				if (key.Contains("qty") && !key.Contains("合计") && key.Length > 4)
				{
					string sKey = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", key.Substring(4, key.Length - 4), "kfullname").ToString();
					datBag[sKey] = CarpaClient.FormatData.FormatQty(dat.GetValue<decimal>(key));
				}
			}
			// One data object is charted: its title is 数量 and it has one entry per warehouse name,
			// holding the formatted quantity.
			bags.Add(datBag);
			action.ChartDataSource = bags;
			action.ExecuteModal();
		}
		/// <summary>
		/// 点击库存明细
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoShowDetail(object sender, EventArgs e)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}
			if (!LimitUtils.Limit(808, OperatorLimit.Menu, 1))
				return;
			// The first modal dialog is a warehouse (ktype) selector starting at root parid
			// "00000". Its Ok handler opens a second modal input dialog, and that dialog's Ok
			// handler opens the detail page, so three steps are nested.
			CarpaClient.Tc.TcBasePageAction action = new CarpaClient.Tc.TcBasePageAction();
			var control = new GraspXWSelectorEdit();
			control.TypeName = "ktype";
			control.ModeName = "konestop";
			action.Form.Tag = control;
			action.PageParams["basetype"] = "k";
			action.PageParams["parid"] = "00000";
			action.PageParams["flag"] = false;
			action.PageParams["havqty"] = false;
			action.PageParams["modename"] = "kallstop";
			action.PageParams["displaystop"] = 1;
			action.PageParams["ktypeid"] = "";
			action.Form.Ok += (sender1, e1) =>
			{
				var list = ((CarpaClient.Tc.TcBasePageAction)action.Form.Action).ReturnRowDataList;
				// Only the first returned row's ktypeid is used.
				string ktypeid = list[0].GetValue<string>("ktypeid").ToString();
				CarpaClientScheme.Input.InputBasePageAction inputAction = new CarpaClientScheme.Input.InputBasePageAction();
				CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
				// The input dialog opens in NotExisted mode showing only the Count label.
				mode.DataMode = CarpaClientScheme.Input.InputDataMode.NotExisted;
				mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Count);
				inputAction.PageParams["mode"] = mode;
				inputAction.Form.Ok += (sender2, e2) =>
				{
				    // The grid row is read when the input dialog is confirmed, not when the button
				    // was clicked.
				    var dat = MainForm.Grid.SelectedRowData;
                    HashObject par = new HashObject();
                    // The input dialog's result is copied first, so the fixed values set below
                    // replace any same-named keys from it.
                    inputAction.result.CopyTo(par);
                    par["ctype"] = "MX";
                    par["mode"] = "p";
                    par["atypeid"] = "0000100001";
                    par["vchtype"] = 0;
                    par["ptypeid"] = dat.GetValue<string>("ptypeid");
                    par["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", dat.GetValue<string>("ptypeid"), "pfullname");
                    par["etypeid"] = "00000";
                    par["ktypeid"] = ktypeid;
                    par["kfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname");
                    par["dtypeid"] = "00000";
                    par["ztypeid"] = "00000";
                    par["ktypeid2"] = "00000";
                    par["period"] = SysData.Period;
                    par["operator"] = UserInfo.UserID;
                    par["btypeid"] = "00000";
                    List<CarpaClientScheme.Input.InputUnit> labels = new List<CarpaClientScheme.Input.InputUnit>() { CarpaClientScheme.Input.InputUnit.Count, CarpaClientScheme.Input.InputUnit.Qty, CarpaClientScheme.Input.InputUnit.Money };
                    par["lable"] = labels;
                    par["datemode"] = CarpaClientScheme.Input.InputDataMode.NotExisted;
                    par["operatorid"] = UserInfo.UserID;
                    // All collected parameters are passed to PhysicalDetail, which opens as an MDI
                    // window rather than as a modal dialog.
                    PhysicalDetail action1 = new PhysicalDetail();
                    par.CopyTo(action1.PageParams);
                    action1.ExecuteMDI();
				};
				inputAction.ExecuteModal();
			};
			action.ExecuteModal();
		}
		/// <summary>
		/// 点击单位选择
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoBtypeChoose(object sender, EventArgs e)
		{
		    // Lets the user pick the display unit. NunitType must hold an integer string, because
		    // Int32.Parse throws on null or on non-numeric text. oldprice is always the unit index
		    // plus one.
		    UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();
		    UnitQtyAction.PageParams["cmode"] = "U2";

		    UnitQtyAction.PageParams["PriceValue"] = Int32.Parse(NunitType);
		    UnitQtyAction.PageParams["oldprice"] = Int32.Parse(NunitType) + 1;
		    UnitQtyAction.ExecuteModal();
		    //向后台传值
		    UnitQtyAction.Form.Ok += (sender1, e1) =>
		    {
		        // Example: choosing 1 sets oldprice to 2 and NunitType to "1". The unit column is
		        // renamed 辅助单位1 and bound to uassname1, and unit1/unit2 are disabled in the
		        // product column.
		        int temp = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
		        PageParams["oldprice"] = temp + 1;
		        NunitType = temp.ToString();
                // columnName still holds the previous data field at this point. That is how the
                // currently shown unit column is found before it is rebound and columnName is
                // updated.
                Column column = MainForm.Grid.FindColumn(columnName);
                column.AllowHide = false;
			    switch (NunitType)
			    {
			        case "0":
			            column.Caption = "基本单位";
			            column.DataField = "ptypeid_unit1";
                        columnName = "ptypeid_unit1";
			            (MainForm.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "";
			            break;
			        case "1":
			            column.Caption = "辅助单位1";
			            column.DataField = "uassname1";
                        columnName = "uassname1";
			            (MainForm.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "unit1,unit2";
			            break;
			        case "2":
			            column.Caption = "辅助单位2";
			            column.DataField = "uassname2";
                        columnName = "uassname2";
			            (MainForm.Grid.Columns["$ptype$ptypeid"] as XWBaseInfoColumn).DisableFields = "unit1,unit2";
			            break;
			    }

			    // Reloads at the current parid so the tree level is kept.
			    LoadBrGridData(PageParams.GetValue<string>("parid"));
		        
		    };
		}
        /// <summary>
        /// 点击列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		internal void DoShowList(object sender, EventArgs e)
		{
			// Switches to list mode, either for all products (index 0, ptypeid "00000") or for the
			// selected product (index 1).
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}
			var dat = MainForm.Grid.SelectedRowData;
			GetListStyleAction action = new GetListStyleAction();
			action.PageParams["fullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", dat.GetValue<string>("ptypeid"), "pfullname");
			action.Form.Ok += (sender1, e1) =>
			{
				int index = action.Form.ListStyle.SelectedIndex;
				// Listing only the selected product is allowed for class rows, which have sonnum >
				// 0; for a leaf, the dialog is closed and the error is raised.
				if (dat.GetValue<int>("sonnum") <= 0 && index == 1)
				{
					action.Form.Close();
					UIUtils.CheckError(true, $"只能对一类商品进行列表!");
				}
				PageParams["groupmode"] = "L";
				PageParams["ptypeid"] = index == 0 ? "00000" : dat.GetValue<string>("ptypeid");
				PageParams["oldprice"] = nPubPrice;
				// In list mode the chosen ptypeid is passed as parid.
				LoadBrGridData(PageParams.GetValue<string>("ptypeid"));
			};
			action.ExecuteModal();
		}
        /// <summary>
        /// 点击我的查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		internal void DoMyQuery(object sender, EventArgs e)
		{
			Report.ReportPage.MyQueryAction queryAction = new CarpaClient.Report.ReportPage.MyQueryAction();
			queryAction.Form.Ok += (sender2, e2) =>
			{
				if (queryAction.reflag == 0)
				{
					// A reflag of 0 accepts the choice. An empty group id becomes "0", so the
					// groupid sent to the server is never empty after a query.
					queryAction.szGroupId = queryAction.szGroupId == string.Empty ? "0" : queryAction.szGroupId;
					NewGroupID = queryAction.szGroupId;
					LoadBrGridData();
				}
					
			};
			var szpgroupid = String.Empty;
			// The handler above is attached before GroupShow runs the dialog.
			queryAction.GroupShow(ref szpgroupid, false, "G", 1);
		}

        /// <summary>
        /// 鼠标双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		internal void DoGridDoubleClick(object sender, EventArgs e)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}
			var dat = MainForm.Grid.SelectedRowData;
			// Only leaf products (sonnum 0) open the stock detail on double-click.
			if (dat.GetValue<int>("sonnum") == 0)
			{
				DoShowDetail(sender, e);
			}
		}
		/// <summary>
		/// 表格加载完毕
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoLoaded(object sender, EventArgs e)
		{
			// The basic unit column cannot be hidden, if it exists.
			var col = MainForm.Grid.FindColumn("ptypeid_unit1");
			if (col != null)
				col.AllowHide = false;
			CarpaClient.Common.ReportCommon.SetFBBGridMenuFFH(MainForm.Grid,IsList,false);
		}
		/// <summary>
		/// 数据绑定时设定页面标题
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoBeforeBind(object sender, EventArgs e)
		{
			// Runs before every bind, so the title, tree flag, close-button text and chart-button
			// permission follow the current mode.
			ChangeForm();
            MainAction.isTree = !IsList;
		    IsShowBack();
           this.MainForm.FindControl<GraspButton>("ChartShow").IsEnabled = CarpaClient.Common.LimitUtils.Limit(316, OperatorLimit.Menu, 0); 
		}
		internal void DoAfterReset(object sender, EventArgs e)
		{
		    // Re-applies the unit column chosen in DoBtypeChoose after a grid reset; unlike
		    // DoBtypeChoose, it leaves the product column's DisableFields unchanged.
		    switch (NunitType)
		    {
		        case "0":
		            MainForm.Grid.FindColumn(columnName).Caption = "基本单位";
		            MainForm.Grid.FindColumn(columnName).DataField = "ptypeid_unit1";
                    columnName = "ptypeid_unit1";
		            break;
		        case "1":
		            MainForm.Grid.FindColumn(columnName).Caption = "辅组单位1";
		            MainForm.Grid.FindColumn(columnName).DataField = "uassname1";
                    columnName = "uassname1";
		            break;
		        case "2":
		            MainForm.Grid.FindColumn(columnName).Caption = "辅组单位2";
		            MainForm.Grid.FindColumn(columnName).DataField = "uassname2";
                    columnName = "uassname2";
		            break;
		    }
		}
		#endregion
		/// <summary>
		/// The Close button text also signals navigation: it reads "返回(C)" in list mode or below
		/// the root, and "关闭(C)" at the root. For example, parid "0000100001" gives "返回(C)"; "" or
		/// "00000" gives "关闭(C)".
		/// </summary>
		public void IsShowBack()
		{
		    if (IsList)
		    {
                 MainForm.Close.Text = "返回(C)";
            }
		    else
		    {
		        string parid = MainForm.PageParams.GetValue<string>(MainForm.Grid.ParentIdParam, "00000");
		        var flag = parid != "" && parid != "00000";
                MainForm.Close.Text = flag ? "返回(C)" : "关闭(C)";
            }

		}
		/// <summary>
		/// 根据按钮的改变对界面格式进行改变
		/// </summary>
		public void ChangeForm()
		{
		    // The report name and page title are taken from Form.Title right after it is set here.
		    MainForm.Title = IsList ? "实物库存分布列表" : "实物库存分布表";
            MainForm.PrintReport.ReportName = Form.Title;
		    MainForm.Grid.AllowCollapse = false;
		    MainForm.Grid.AllowGrouping = false;
		    MainForm.PageTitle.Text = this.Form.Title;
		    // List mode hides the List and My Query buttons.
		    MainForm.FindControl<GraspButton>("ShowList").IsVisible = !IsList;
		    MainForm.FindControl<GraspButton>("MyQuery").IsVisible = !IsList;
		}

		/// <summary>
		/// 页面化
		/// </summary>
		protected override void InitPage()
		{
			#region 表状界面配置
		    // Hides the side tree, then builds the filter dropdown and buttons; handlers elsewhere
		    // look up the controls by their Name strings.
		    this.MainForm.BaseInfoTreeView.IsVisible = false;
		    this.MainForm.BaseInfoTreeSpacer.IsVisible = false;  
			var Filter = new DropDownEdit();
            Filter.Label = "过滤";
            Filter.Name = "Filter";
            Filter.SelectedIndex = 0;
            Filter.DropDownStyle = DropDownStyle.DropDownList;
			Filter.Change += (serder, e) =>
			{
				// The filter stores the SelectedIndex, not the item Value. Index 0 is 显示全部 (Value
				// 1) and index 1 is 显示不为0 (Value 0).
				PageParams["filter"] = Filter.SelectedIndex;
				// Passes "Filter" so the dropdown gets focus back after the reload.
				LoadBrGridData(string.Empty, "Filter");
			};
			//组装数据，进行绑定
			ListItem itemAll = new ListItem() { Text = "显示全部", Value = 1 };
			ListItem itemnot = new ListItem() { Text = "显示不为0", Value = 0 };
			//添加选项
			Filter.Items.Add(itemAll);
			Filter.Items.Add(itemnot);
			MainForm.Controls.Add(Filter);
			MainForm.SecongRight.Items.Add(Filter);
			var ChartShow = new GraspButton();
            ChartShow.Text = "图形对比";
            ChartShow.Name = "ChartShow";
            ChartShow.Click += DoChartShow;
			MainForm.Controls.Add(ChartShow);
			MainForm.BottomFirst.Items.Add(ChartShow);
			MainForm.BottomFirst.Width = UIUtils.ApplicationHostSize.Width - 30;
			MainForm.BottomFirst.ShowBorder = true;
            var ShowList = new GraspButton();
            ShowList.Text = "列表";
            ShowList.Name = "ShowList";
            ShowList.Click += DoShowList;
            MainForm.Controls.Add(ShowList);
            MainForm.BottomLeft.Items.Add(ShowList);
            var ShowDetail = new GraspButton();
            ShowDetail.Text = "库存明细";
            ShowDetail.Name = "ShowDetail";
            ShowDetail.Click += DoShowDetail;
            MainForm.Controls.Add(ShowDetail);
            MainForm.BottomLeft.Items.Add(ShowDetail);
		    var BtypeChoose = new GraspButton();
		    BtypeChoose.Text = "单位选择";
		    BtypeChoose.Name = "BtypeChoose";
		    BtypeChoose.Click += DoBtypeChoose;
		    MainForm.Controls.Add(BtypeChoose);
		    MainForm.BottomLeft.Items.Add(BtypeChoose);
            var MyQuery = new GraspButton();
            MyQuery.Text = "我的查询";
            MyQuery.Name = "MyQuery";
            MyQuery.Click += DoMyQuery;
            MainForm.Controls.Add(MyQuery);
            MainForm.BottomLeft.Items.Add(MyQuery);
            // "parid" links the grid's parent parameter with LoadBrGridData and the back
            // navigation in GetGoBack.
            MainForm.Grid.ParentIdParam = "parid";
		    MainForm.Grid.TypeIdField = "ptypeid";
            MainForm.BaseInfoTreeView.TypeName = "ptype";	
		    // Attaches the back-navigation handler to the Close button.
		    GetGoBack();
		    MainForm.Grid.PagerShowAll = true;
		    CarpaClient.Common.ReportCommon.GetRowDoubleClickId(MainForm);
		    CarpaClient.Common.ReportCommon.GetTreeClickId(MainForm);
            MainForm.Grid.RowDoubleClick+=DoGridDoubleClick;
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            #endregion
			MainForm.Grid.AfterReset += DoAfterReset;
		}

        /// <summary>
        /// 导航
        /// </summary>
        public void GetGoBack()
        {
            // Acts only when the button reads "返回". List mode returns to tree mode; tree mode
            // moves one level up.
            this.MainForm.Close.Click += (serder1, e1) =>
            {
                if (!MainForm.Close.Text.Contains("关闭"))
                {
                    if (IsList)
                    {
                        PageParams["groupmode"] = "N";
                        LoadBrGridData();
                    }
                    else
                    {
                        string parid = PageParams.GetValue<string>(MainForm.Grid.ParentIdParam);
                        // Parent ids grow by five characters per level, so dropping the last five
                        // moves up one level. For example, "0000100001" becomes "00001", and any
                        // id of five characters or fewer becomes the root "00000".
                        PageParams[MainForm.Grid.ParentIdParam] = parid.Length > 5 ? parid.Substring(0, parid.Length - 5) : "00000"; 
                        MainForm.Grid.Pager.Refresh(PageParams, () =>
                        {
                            var idx = 0;
                            var data = MainForm.Grid.DataSource;
                            if (data == null || data.Count == 0)
                            {
                                return;
                            }
                            // After the refresh, selects the row for the class just left, matched
                            // on the old parid. If there is no match, row 0 stays selected.
                            for (int i = 0; i < data.Count; i++)
                            {
                                var d = (IHashObject)data[i];
                                // Uses the grid's Typeid if it is set, otherwise TypeIdField,
                                // which InitPage sets to "ptypeid".
                                string idField = string.IsNullOrEmpty(MainForm.Grid.Typeid) ? MainForm.Grid.TypeIdField : MainForm.Grid.Typeid;
                                String typeid = d.GetValue<string>(idField);
                                if (typeid == parid)
                                {
                                    idx = i;
                                    break;
                                }
                            }
                            MainForm.Grid.SelectedRowIndex = idx;
                        }); 
                    } 
                }
            };
        }
		//定义成员变量[“列”名] 
		 private string columnName = "ptypeid_unit1";
	}
}
