/*
 * A dialog for choosing business units from a hierarchical grid, in single- or multi-select mode
 * set by the "ifMult" page parameter. Rows with a non-zero "sonnum" are categories: choosing one
 * descends a level through btnNext instead of returning it. In multi mode, checked leaf rows build
 * up in ReturnRowDataList, and strStockList is updated through SelectorUtils. doAddType and
 * doAddLeaf add whole branches. The dialog closes through DoOk, and ReturnRowDataList holds the
 * result. Loading and filtering reset the accumulated state.
 */
namespace CarpaClient.Common
{
	using System;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Gaml;
	using Carpa.Net;
	using System.Collections;
	using CarpaServer.Utils.Proxy;
	using CarpaServer.Common.Proxy;
	using CarpaClient.Base;
	using System.Collections.Generic;
	using CarpaClient.Utils;
	
	public class BtypeColumnSelectorAction  : PageAction<BtypeColumnSelectorForm, BtypeColumnSelectorServiceProxy>
	{
		private bool btnAddVisible = true;
		/// <summary>
		/// Selection text that SelectorUtils updates by ref. It is cleared on load, on filtering
		/// and after confirming.
		/// </summary>
		private string strStockList = "";
		private IHashObject returnRowData;
		public IHashObject ReturnRowData
		{
			get { return returnRowData; }
			set { returnRowData = value; }
		}
		private IList returnRowDataList;
		public IList ReturnRowDataList
		{
			get { return returnRowDataList; }
			set { returnRowDataList = value; }
		}
		
		public BtypeColumnSelectorAction(BtypeColumnSelectorForm form) : base(form)
		{
		}
		
		public BtypeColumnSelectorAction()
		{
		}
		
		protected override BtypeColumnSelectorForm CreateForm()
		{
			return GamlReader.LoadForm<BtypeColumnSelectorForm>("Common/BtypeColumnSelector.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
			
			ReturnRowDataList = new HashObjectList();
			string Filter = PageParams.GetValue<string>("FilterStr");
			// Previous and next navigation are shown only when no FilterStr page parameter is
			// passed.
			bool btnVisible = string.IsNullOrEmpty(Filter);
			Form.btnPre.IsVisible = btnVisible;
			Form.btnNext.IsVisible = btnVisible;
			strStockList = "";
			
			//基本信息类型(0-供应商，1-客户，2-结算单位，3-往来单位) 改变默认值为：3
			Form.grid.FindColumn("selected").IsVisible = PageParams.GetValue<bool>("ifMult");
			Form.btnAddType.IsVisible = PageParams.GetValue<bool>("ifMult");
			
			Form.KbtypeLimit.Value = Limit.LIMIT_CLIENT_BASE_ADDNEW;
			Form.GbtypeLimit.Value = Limit.LIMIT_SUPPLY_BASE_ADDNEW;
			Form.BTypeLx.Value = BtypeClass(this.PageParams);
			SetColumnsVisable();
		}
		
		/// <summary>
		/// Each of the four total columns follows its server flag. IsVisible is overwritten only
		/// when ConfigVisible is null or true, so a column the user's configuration hides stays
		/// hidden. DesignVisible always follows the flag. yeaptotal is shown only when both art and
		/// apt are true.
		/// </summary>
		private void SetColumnsVisable()
		{
			bool art = Convert.ToBoolean(ServerContext["isVisibleArtatal"]);
			bool apt = Convert.ToBoolean(ServerContext["isVisibleAptotal"]);
			bool yst = Convert.ToBoolean(ServerContext["isVisibleYstotal"]);
			bool yft = Convert.ToBoolean(ServerContext["isVisibleYftotal"]);
			
			if(Form.grid.FindColumn("sum_artotal").ConfigVisible ?? true)
			{
				Form.grid.FindColumn("sum_artotal").IsVisible = art;
			}
			if(Form.grid.FindColumn("sum_aptotal").ConfigVisible ?? true)
			{
				Form.grid.FindColumn("sum_aptotal").IsVisible = apt;
			}
			if(Form.grid.FindColumn("sum_ystotal").ConfigVisible ?? true)
			{
				Form.grid.FindColumn("sum_ystotal").IsVisible = yst;
			}
			if(Form.grid.FindColumn("sum_yftotal").ConfigVisible ?? true)
			{
				Form.grid.FindColumn("sum_yftotal").IsVisible = yft;
			}
			
			Form.grid.FindColumn("sum_artotal").DesignVisible = art;
			Form.grid.FindColumn("sum_aptotal").DesignVisible = apt;
			Form.grid.FindColumn("sum_ystotal").DesignVisible = yst;
			Form.grid.FindColumn("sum_yftotal").DesignVisible = yft;
			
			// 期初应收应付列的可见性
			Form.grid.FindColumn("yeaptotal").IsVisible = art && apt;
			
		}
		
		/// <summary>
		/// 获取客户类型
		/// </summary>
		private string BtypeClass(IHashObject _params)
		{
			// Returns "3" when BTypeLx is missing or empty, or when UserConfig.BtypeAll is set.
			// Otherwise it returns the passed value; for example, "1" with BtypeAll false gives
			// "1".
			if (string.IsNullOrEmpty(_params.GetValue<string>("BTypeLx", string.Empty)) || UserConfig.BtypeAll)
				return "3";
			else
				return _params.GetValue<string>("BTypeLx");
		}
		
		public void doBtnSelectClick(object sender, EventArgs e)
		{
			// ifMult is read as a string, so only the exact text "True" selects multi mode.
			if(PageParams.GetValue<string>("ifMult") != "True")
			{
				if(Form.grid.SelectedRowData == null) return;
				// Single mode: a category row descends a level, and a leaf row is added and closes
				// the dialog.
				if(Form.grid.SelectedRowData["sonnum"].ToString() != "0")
				{
					Form.btnNext.DoClick();
				}
				else
				{
					ReturnRowDataList.Add(Form.grid.SelectedRowData);
					Form.DoOk();
				}
			}
			else
			{
				// Multi mode confirms only the rows already gathered while checking.
				UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
				Form.DoOk();
				strStockList = "";
			}
		}
		
		
		/// <summary>
		/// 新增该节点下基本信息
		/// </summary>
		public void doAddBtype(object sender, EventArgs e)
		{
			BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "Btype");
		}
		
		/// <summary>
		/// 设置应收应付期初值
		/// </summary>
		public void doSetArapTotal(object sender, ColumnGetDisplayTextEventArgs e)
		{
			// For category rows (non-zero sonnum), an empty or "0" amount is blanked. For example,
			// a category showing "0" shows nothing, while a leaf showing "0" keeps it.
			int i = e.RowIndex;
			
			DataGrid grid = (sender as Column).OwningGrid;
			IHashObject row = grid.FindRowData(i);
			
			if(row == null) return;
			
			string antotal = e.Text;
			if((String.IsNullOrEmpty(antotal) || antotal == "0") && row.GetValue<int>("sonnum", 0) != 0)
			{
				e.Text = "";
			}
		}
		
		/// <summary>
		/// 模糊查询
		/// </summary>
		public void doFilter(object sender, EventArgs e)
		{
			// The grid is reloaded, so earlier selections are dropped before the new query.
			strStockList = "";
			ReturnRowDataList.Clear();
			string Code = Convert.ToString(Form.filter.Value);
			Form.btnPre.IsVisible = Form.btnNext.IsVisible = Form.btnNext.IsVisible = string.IsNullOrEmpty(Code);
			if(btnAddVisible) Form.btnAdd.IsVisible = string.IsNullOrEmpty(Code);
			if(string.IsNullOrEmpty(Code)) Form.grid.ClearLayer();
			
			HashObject _params = new HashObject();
			_params["parid"] = string.Empty;
			_params["filter"] = Code;
			Form.grid.Pager.Refresh(_params);
			// The layer is cleared again after the refresh, whatever the filter.
			Form.grid.ClearLayer();
			if(!string.IsNullOrEmpty(Code))
			{
				// While a filter is active, the whole-branch add buttons are hidden.
				Form.btnAddLeaf.IsVisible = false;
				Form.btnAddType.IsVisible = false;
			}
			else
			{
				if(PageParams.GetValue<string>("ifmult") == "True")
				{
					Form.btnAddLeaf.IsVisible = true;
					Form.btnAddType.IsVisible = true;
				}
			}
		}
		
		/// <summary>
		/// 绑定历史选中的数据
		/// </summary>
		public void doBindHistoryData(object sender, EventArgs e)
		{
			SelectorUtils.bindHistoryData(sender, ref strStockList);
		}

		/// <summary>
		/// 检查选中行
		/// </summary>
		public void doCheckSelect(object sender, ColumnChangeEventArgs e)
		{
			string StockInfo = "";
			// Category rows cannot be checked; the change is cancelled. For leaf rows,
			// ReturnRowDataList is updated first, then strStockList. StockInfo is a per-call
			// scratch value and is discarded.
			IHashObject rowData =(IHashObject) e.RowData;
			if(rowData == null) return;
			if(rowData["sonnum"].ToString() != "0")
			{
				MessageBox.Show("不允许选择父节点!");
				e.Cancel = true;
			}
			else
			{
				//处理历史数据
				SelectorUtils.AddMoveData(Form.grid, ReturnRowDataList, e);
				
				SelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref StockInfo, rowData);
			}
		}
		
		/// <summary>
		/// 新增子类
		/// </summary>
		public void doAddType(object sender, EventArgs e)
		{
			IHashObject _data = Form.grid.SelectedRowData;
			if(_data == null) return;
			
			// Only a category row is accepted, and its typeid is stored in PageParams as parid for
			// the service call.
			UIUtils.CheckError(_data["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");
			PageParams["parid"] = _data["typeid"];
			Service.GetBtypeAll(PageParams, result =>
			                	{
			                		// An empty or null result leaves the dialog open. Otherwise
			                		// the service rows replace ReturnRowDataList, so any earlier
			                		// checked rows are dropped.
			                		if(result == null || result.Count == 0) return;
			                		ReturnRowDataList = result;
			                		Form.DoOk();
			                	});
		}
		
		/// <summary>
		/// 新增该类别下所有末级
		/// </summary>
		public void doAddLeaf(object sender, EventArgs e)
		{
			if(Form.grid.SelectedRowData == null) return;
			
			// Walks the rows currently loaded in the grid. Only unchecked leaves are checked and
			// added, so running it twice adds nothing new.
			for(int i=0; i<Form.grid.RowCount; i++)
			{
				string StockInfo = "";
				//处理同一分支下全部末级 
				//原则:遍历基本信息，如果是末级并且没有选中，则添加
				if(Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && !Form.grid.GetRowSelected(i))
				{
					Form.grid.SetRowSelected(i, true);
					ReturnRowDataList.Add(Form.grid.FindRowData(i));
					SelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref StockInfo, Form.grid.FindRowData(i));
				}
			}
		}
		
		public void DoFormLoading(object sender, EventArgs e)
		{
			strStockList = "";
			// Starts each load with an empty result list and selection text.
			returnRowDataList = new HashObjectList();
			SetBtypeType();
	}
		
		/// <summary>
		/// 设置为结算单位选择，标题和列名
		/// </summary>
		private void SetBtypeType()
		{
			// Without captiontype, the title and columns stay as loaded. With 结算, the title
			// changes and the typeid column uses the "allsettlement" type.
			if (!PageParams.ContainsKey("captiontype")) { return;}
			if (PageParams.GetValue<BtypeTypeEnum>("captiontype") == BtypeTypeEnum.结算)
			{
				Form.Title = "结算单位选择";
				(Form.grid.FindColumn("typeid")as XWBaseInfoColumn).TypeName = "allsettlement";
			}
		}
		
		#region 选择前和后双击事件
		
		/// <summary>
		/// 大类信息双击进入下一层
		/// </summary>
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			// The tip text depends on whether the row has children (sonnum > 0).
			if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
				new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
			else
				new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
		}
		
		/// <summary>
		/// 对选中行数据进行操作
		/// </summary>
		public void doRowDoubleClick(object sender, EventArgs e)
		{
			// In single mode doRowEnterPress handles the row alone and may close the dialog, so
			// the checks below are skipped.
			if(PageParams.GetValue<string>("ifMult") != "True")
			{
				doRowEnterPress(sender, e);
				return;
			}
			
			// Multi mode: a category row descends through btnNext, and a leaf row goes through
			// doRowEnterPress.
			IHashObject _data = Form.grid.SelectedRowData;
			if(_data == null) return;
				
			if(_data["sonnum"].ToString() != "0")
			{
				Form.btnNext.DoClick();
			}
			else
			{
				doRowEnterPress(sender, e);
			}
		}
		
		/// <summary>
		/// 对选中行数据进行操作
		/// </summary>
		public void doRowEnterPress(object sender, EventArgs e)
		{
			if(PageParams.GetValue<string>("ifMult") != "True")
			{
				if(Form.grid.SelectedRowData == null) return;
				// Single mode returns a leaf row and closes, except for typeid "00001" or "00002".
				// Those rows, and all category rows, go to btnNext instead.
				if(Form.grid.SelectedRowData["sonnum"].ToString() == "0" && Form.grid.SelectedRowData.GetValue<string>("typeid") != "00001" && Form.grid.SelectedRowData.GetValue<string>("typeid") != "00002")
				{
					ReturnRowDataList.Add(Form.grid.SelectedRowData);
					Form.DoOk();
					return;
				}
				else
				{
					Form.btnNext.DoClick();
					return;
				}
			}
			
			IHashObject _data = Form.grid.SelectedRowData;
			if(_data == null) return;
			
			if(_data["sonnum"].ToString() == "0")
			{
				// An already checked leaf is in the list through doCheckSelect, so it is not added
				// a second time.
				if(!Form.grid.SelectedRowSelected)
				{
					ReturnRowDataList.Add(Form.grid.SelectedRowData);
				}
				Form.DoOk();
				strStockList = "";
			}
			else
			{
				Form.btnNext.DoClick();
			}
		}
		
		#endregion
	}
	

}
