/*
 * Runs the POS combination promotion bill page. It builds the grid columns, loads a saved bill or
 * fills defaults for a new one, and keeps the one-row combination grid (GridUp) totalled from the
 * product grid (Grid). It also validates, saves, and runs audit, reverse audit, stop and restore
 * through server proxies. Products enter through the selector columns, which lead to
 * AfterPTypeSelector and then PtypeDataLoop or a direct row write; every quantity, discount or
 * price edit ends in Calculation, which rewrites the product row and the combination totals. The
 * fields saveTag, status, billCurrentState, billOpenState and vchcode are shared by almost every
 * handler, and Initialize sets vchcode and billOpenState before it calls LoadBillDataBase, which
 * depends on both.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using PrintAndExportLimit = SelneFen.Utils.PrintAndExportLimit;
namespace CarpaClient.Bill.OtherBill	
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Text;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using GraspControls;
	using GraspControls.Tc;
	using CarpaClient;
	using CarpaClient.Common;
	using CarpaServer.Common;
	using CarpaServer.Common.Proxy;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Common;
	using Carpa.Net;
	using Carpa.Collections;
	using CarpaClient.Tc;
	using CarpaClient.Common;
    using CarpaClient.Base;
    using CarpaClient.Other;
	using CarpaServer.Bill.Proxy;
	using CarpaServer.Other.Proxy;
	using CarpaServer.Bill.OtherBill.Proxy;
	using DataGrid = Galbenia.Windows.Controls.DataGrid;
	using MenuItem = Galbenia.Windows.Controls.MenuItem;
	
	///<summary>
	///POS组合促销单
	///</summary>
	public class BillPosCombPromoAction : PageAction<BillPosCombPromoForm, CarpaServer.Bill.OtherBill.Proxy.BillPosCombPromoServiceProxy>
	{
		//计算模式
		private const int CClean = -1;
		/// <summary>
		/// Modes passed to Calculation. CQty only recomputes the combination totals. CDisCount
		/// derives the promotion price as discount times retail price. CDisCountRetailPrice derives
		/// the discount as promotion price over retail price.
		/// </summary>
		private const int CQty = 0;
		private const int CDisCount = 1;
		private const int CDisCountRetailPrice = 2;
		
		//数据列表的表格列的可选择模式
		private GraspControls.Tc.SelectorMode ptypeMode;
		
		/// <summary>
		/// Unsaved-changes flag. Change handlers set it, and LoadBillDataBase and a successful save
		/// clear it. Closing, navigation and audit read it to decide whether to ask the user to
		/// save first.
		/// </summary>
		private bool saveTag;//保存标记
		
		/// <summary>
		/// When false, GridRowDeleted skips one recalculation and then sets this back to true.
		/// GridChange clears it when the edited row is about to be deleted, because GridChange has
		/// already recalculated for that edit.
		/// </summary>
		private bool isCallCalculation = true;
		
		/// <summary>
		/// Cycle kind as stored on the bill: 0 every day, 1 chosen weekdays, 2 a day of the month,
		/// 3 a weekday within the month. LoadBillDataBase shows both 2 and 3 as DayWeek index 2,
		/// and SaveToSettle turns 2 into 3 when monthly-by-week is checked.
		/// </summary>
		private int PromoMode = 0;//周期设定
		
		/// <summary>
		/// Any status above 0 makes LoadBillDataBase lock the page. DoAuditClick and DoStopClick
		/// update it only after the server reports success.
		/// </summary>
		private int status = 0;//单据状态（0未审核，1审核，2已终止）
		
		/// <summary>
		/// True while the product selector is in multi-select mode, as set by ChangeSelectMult.
		/// AfterPTypeSelector then appends every returned leaf row instead of filling only the
		/// selected row.
		/// </summary>
		private bool multFlag = false;

//表单级别变量定义
		private CarpaServer.Common.Proxy.BillSaveState billSaveState;
		/// <summary>
		/// How the page was opened, read from the bosstate page parameter. OpenCheck forces
		/// read-only in SetReadOnly, and AppendCopy loads another bill's content as a new bill.
		/// Previous/next navigation switches it to OpenCheck, and lookup by number switches it to
		/// EditCheck.
		/// </summary>
		private CarpaServer.Common.Proxy.BillOpenState billOpenState;
		/// <summary>
		/// New means the bill can still be edited and saved. Sure means audited or shown for
		/// viewing; in that state unit changes are refused and closing does not prompt.
		/// </summary>
		private CarpaServer.Common.Proxy.BillCurrentState billCurrentState;
		private int vchcode;
		/// <summary>
		/// Raw header returned by LoadPromoNdx for the loaded bill. checkFormDateChange compares it
		/// with the form to catch edits that did not raise saveTag.
		/// </summary>
		private Carpa.Collections.IHashObject formDate;
		/// <summary>
		/// Blocks repeated previous/next clicks while the asynchronous lookup is pending. Each
		/// outcome of that lookup clears it again.
		/// </summary>
		private bool hasPressNextOrForward;
//表单级别变量定义结束

		protected CarpaServer.Bill.OtherBill.Proxy.BillPromoServiceProxy BillPromoService
		{
			// Each access builds a new proxy instance; the other service properties below work the
			// same way.
			get
			{
				return new CarpaServer.Bill.OtherBill.Proxy.BillPromoServiceProxy();
			}
		}
		//单据通用服务
		protected BillWebServiceProxy BillService
		{
			get
			{
				return new BillWebServiceProxy();
			}
		}
		
		protected BillPosGiftPromoServiceProxy BillPosGifPromoService
		{
			get
			{
				return new BillPosGiftPromoServiceProxy();
			}
		}
		
		protected GoodsMultiCodeSetServiceProxy GoodsService
		{
			get
			{
				return new GoodsMultiCodeSetServiceProxy();
			}
		}
		
		public BillPosCombPromoAction(BillPosCombPromoForm form)
			: base(form)
		{
		}
		
		///<summary>
		///构造函数
		///</summary>
		public BillPosCombPromoAction(): base()
		{
		}

		/// <summary>
		/// Builds the form from its gaml layout file.
		/// </summary>
		protected override BillPosCombPromoForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillPosCombPromoForm>("Bill/OtherBill/BillPosCombPromo.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();

			ReportCommons.SetReportField(this.Form);		
			
			// Row deletion is always cancelled on the combination grid, which is also limited to
			// one row a few lines below.
			this.Form.GridUp.SelectedRowDeleting += delegate(object sender, CancelEventArgs e) { e.Cancel = true; };
			this.billSaveState = CarpaServer.Common.Proxy.BillSaveState.Insert;
			//判断调用界面本功能的方式是否正确
			if (this.PageParams.Count == 0)
			{
				// No page parameters means a new bill is being entered, so vchcode 0 marks it as
				// not yet saved.
				this.vchcode = 0;
				this.billOpenState = CarpaServer.Common.Proxy.BillOpenState.Append;
			}
			else
			{
				// A caller passes the bill code and open mode. A missing vchcode falls back to 0,
				// which LoadBillDataBase treats as a new bill.
				this.vchcode = this.PageParams.GetValue<Int32>("vchcode", 0);
				this.billOpenState = (CarpaServer.Common.Proxy.BillOpenState)this.PageParams.GetValue<int>("bosstate");
			}
			this.Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(this.DoPrintReportGetMasterData);
			this.Form.PrintReport.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(this.doInitDetailList);
			this.Form.GridUp.MaxRowCount = 1;
			// Viewing starts the bill in the Sure state before the load. LoadBillDataBase may
			// still override it from the bill's status.
			if (this.billOpenState == CarpaServer.Common.Proxy.BillOpenState.OpenCheck)
			{
				this.billCurrentState = CarpaServer.Common.Proxy.BillCurrentState.Sure;
			}
			// Must run after vchcode and billOpenState are set above, because it branches on both.
			this.LoadBillDataBase();
			// A copy keeps the loaded content but resets vchcode, so the next save creates a
			// separate bill. saveTag is raised after the load on purpose, because LoadBillDataBase
			// ends by clearing it; this makes closing prompt to save.
			if (this.billOpenState == CarpaServer.Common.Proxy.BillOpenState.AppendCopy)
			{
				this.vchcode = 0;
				this.saveTag = true;
			}
			this.Form.limit.Value = (OperatorLimit)703;
			this.Form.limittype.Value = OperatorLimit.PtypeMoreUnitCantOperator;
			this.Form.GridUp.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.GridUp_PopopMenuLoaded);
			this.Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(this.Grid_PopopMenuLoaded);
			
			// Enter moves focus in a fixed column order (Grid_RowEnterPress). Deleting a product
			// row recomputes the combination totals (GridRowDeleted).
			this.Form.Grid.RowEnterPress += this.Grid_RowEnterPress;
			this.Form.Grid.RowDeleted += this.GridRowDeleted;
			ReportCommon.GridRowDeleted(this.Form.Grid);
			ReportCommon.GridRowDeleted(this.Form.Grid_KT);
			ReportCommon.GridRowDeleted(this.Form.Grid_VT);
			//注册模式转换方法
			this.RegisterModeEvent();
			
			// Before the selected row changes, DoSelectionBeforeChanged clears or removes
			// half-filled product rows.
			this.Form.Grid.SelectionBeforeChanged += this.DoSelectionBeforeChanged;
			this.Form.Grid.AllowExpression = false;
			this.Form.GridUp.AllowExpression = false;
			this.Form.Etype.Mode = GraspSelectorManager.FindSelector(this.Form.Etype.TypeName, this.Form.Etype.ModeName);
			this.Form.Etype.Mode.Units.Remove(SelectorUnit.FormateSel);
			
			
			// Expression input is already off in both grids from the lines above, so this branch
			// leaves it off whatever limit 441 returns.
			if (!LimitUtils.Limit(441, (OperatorLimit)1))
			{
				this.Form.Grid.AllowExpression = false;
				this.Form.GridUp.AllowExpression = false;
			}
		}
		/// <summary>
		/// Supplies the printed header. It adds audit, stop, date, time and cycle fields, hides the
		/// on-screen controls they replace, and fills them from the form.
		/// </summary>
		private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
		{
			e.AddMasterField("审核人/反审核人", "audit",true);
			e.AddMasterField("终止人/恢复人", "stop",true);
			e.AddMasterField("促销日期", "data",true);
			e.AddMasterField("促销时间", "time",true);
			e.AddMasterField("促销周期", "cycle",true);
			// A fresh object is created only when no master data is present yet.
			e.Data = e.Data ?? new HashObject();
			// Each person field prints its label followed by its text, so the printout keeps the
			// auditor/reverse-auditor caption that LoadBillDataBase chose.
			TextLabel audit = Form.FindControl<TextLabel>("AuditName");
			audit.ReportVisible = false;
			e.Data["audit"] = audit.Label + audit.Text;
			
			TextLabel stop = Form.FindControl<TextLabel>("StopName");
			stop.ReportVisible = false;
			e.Data["stop"] = stop.Label + stop.Text;
			
			Form.StartDate.ReportVisible = false;
			Form.StartTime.ReportVisible = false;
			Form.EndDate.ReportVisible = false;
			Form.EndTime.ReportVisible = false;
		
		   	// Start and end dates are reparsed from the control values and printed as yyyy-MM-dd
		   	// joined by 到. DateTime.Parse throws if either value is not a parsable date.
		   	e.Data["data"] = DateTime.Parse(Form.StartDate.Value.ToString()).ToString("yyyy-MM-dd")+"到"+DateTime.Parse(Form.EndDate.Value.ToString()).ToString("yyyy-MM-dd");
			e.Data["time"] = Form.StartTime.Value.ToString() + "到"+ Form.EndTime.Value;
			// The cycle text follows the DayWeek index: 0 every day, 1 the checked weekdays, 2 a
			// monthly day or a monthly weekday.
			switch(this.Form.DayWeek.SelectedIndex)
				{
				case 0:
					e.Data["cycle"] = "每天";
					break;
				case 1:
					// Weekdays are appended Sunday to Saturday, each followed by 、, and the
					// trailing separator is trimmed. With Monday and Friday checked the field
					// reads 每周周一、周五. With none checked it is empty.
					StringBuilder builder = new StringBuilder();
					string week="";
					if(Form.Sunday.IsChecked){
						builder.Append("周日、");
					}
					
					if(Form.Monday.IsChecked){
						builder.Append("周一、");
					}
					
					if(Form.Tuesday.IsChecked){
						builder.Append("周二、");
					}
					
					if(Form.Wednesday.IsChecked){
						builder.Append("周三、");
					}
					
					if(Form.Thursday.IsChecked){
						builder.Append("周四、");
					}
					
					if(Form.Friday.IsChecked){
						builder.Append("周五、");
					}
					
					if(Form.Saturday.IsChecked){
						builder.Append("周六、");
					} 
					week = builder.ToString().TrimEnd('、');
					if(string.IsNullOrEmpty(week))
					{
						e.Data["cycle"] = "";
					}
					else
					{
						e.Data["cycle"] = "每周"+week;
					}
					break;
				case 2:
					// 月份   
					if (this.Form.MonthDay.IsChecked) { 
						// Monthly by day uses MonthDayValue's text. Monthly by week needs both the
						// week text and the day text; if either is missing, the field stays empty.
						string day = this.Form.MonthDayValue.Text; 
						e.Data["cycle"] = string.IsNullOrEmpty(day) ? "" : "每月"+ day;
					} else { 
						// 周  
						string weekValue = this.Form.MonthWeekValueWeek.Text;
						string day = this.Form.MonthWeekValueDay.Text; 
						e.Data["cycle"] = (string.IsNullOrEmpty(weekValue) || string.IsNullOrEmpty(day)) ? "" : "每月"+ weekValue + day;
					}
					break;
				}
		}
		
		///<summary>
		///初始化待传递到明细报表的明细列表
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		protected void doInitDetailList(object sender, ReportInitDetailListEventArgs e)
		{
			//清除缺省的明细字段后，添加明细列表中需要的表头字段,
			e.ClearDetailFields();
			
			// Printed detail columns: combination fields first, then per-product fields. They are
			// keyed by the same data fields the two grids use, so saved grid rows can be passed
			// straight through.
			e.AddDetailField("组合编号", "combpusercode", true);
			e.AddDetailField("组合商品", "combptypename", true);
			e.AddDetailField("组合零售价", "combretailprice", true);
			e.AddDetailField("组合折扣", "combdiscount", true);
			e.AddDetailField("组合促销价", "combdiscountprice", true);
			e.AddDetailField("商品编号", "pusercode", true);
			e.AddDetailField("商品全名", "pfullname", true);
			e.AddDetailField("数量", "qty", true);
			e.AddDetailField("零售价", "retailprice", true);
			e.AddDetailField("折扣", "discount", true);
			e.AddDetailField("促销价", "discountprice", true);
			
			IHashObjectList list = new HashObjectList();
			
			//组合商品
			IList list1 = this.Form.GridUp.SaveData();
			//取网格明细中的商品信息
			IList list2 = this.GetList(this.Form.Grid.SaveData());

			// Each combination row is followed by all product rows. GridUp holds at most one row,
			// so the printout is that row followed by the products. GetList has already dropped
			// rows that have neither a code key nor a name key.
			foreach(IHashObject row1 in list1)
			{
				list.Add(row1);
				foreach(IHashObject row2 in list2)
				{
					list.Add(row2);
				}
			}
		  
			e.List = list;
		}
		
		/// <summary>
		/// Builds the columns of both grids when the form loads. The order of Columns.Add is the
		/// display order. The kw columns are added only when SysData.TraDevVersion is 4.
		/// </summary>
		internal void DoFormLoading(object sender, EventArgs e)
		{
			this.Form.Grid.ConfigID = 961;
			this.Form.GridUp.ConfigID = 982;
			
			// The combination name, code and barcode columns only mark the bill as changed.
			// CheckBill checks their values against product, kit and other promotion records when
			// saving.
			Column combptypename = HHColumn.MemoColumn("组合商品", "combptypename", true, false);
			combptypename.Width = new DataGridLength(100.0);
			combptypename.Change += this.ptype_Change;
			this.Form.GridUp.Columns.Add(combptypename);
			
			Column combpusercode =HHColumn.MemoColumn("组合编号", "combpusercode", true, false);
			combpusercode.Width = new DataGridLength(100.0);
			combpusercode.Change += this.ptype_Change;
			this.Form.GridUp.Columns.Add(combpusercode);
			
			Column combpbarcode = HHColumn.MemoColumn("组合条码", "combpbarcode", true, false);
			combpbarcode.Change += this.ptype_Change;
			combpbarcode.Width = new DataGridLength(100.0);
			this.Form.GridUp.Columns.Add(combpbarcode);
			
			
			// The three total columns of the combination row are written by Calculation from the
			// product rows.
			this.Form.GridUp.Columns.Add(HHColumn.PriceColumn("组合零售价", "combretailprice", true, true));
			this.Form.GridUp.Columns.Add(HHColumn.DiscountColumn("组合折扣", "combdiscount", true, true));
			this.Form.GridUp.Columns.Add(HHColumn.PriceColumn("组合促销价", "combdiscountprice", true, true));
			
//----------------------初始化明细表--------------------------


			//数据列表的表格列的可选择模式
			this.ptypeMode = GraspSelectorManager.FindSelector("ptype","ptypemult").Clone();
			// The product selector works on a cloned mode. Unit changes made here and later by
			// ChangeSelectMult therefore apply only to this page's code and name columns.
			this.ptypeMode.Units.Remove(SelectorUnit.FormateSel);
			this.ptypeMode.Units.Remove(SelectorUnit.Service);
			this.ptypeMode.KtypeId = "";
			
			// Hidden id column that carries ptypeid for each row. Saving and validation key on it.
			Column basePtype = new XWBaseInfoColumn()
			{
				TypeName = BaseInfoStrType.ptype,
				DataField = "ptypeid",
				DisplayFields="",
				DisableFields = "pusercode,pfullname,unit2",
				IsReadOnly = true,
				OnlyExpandVisible = true
			};
			this.Form.Grid.Columns.Add(basePtype);
			
			
			// The code and name columns share ptypeMode. Both call DoGridChange on edits and
			// TcSelectorSelected when a selector dialog returns rows.
			GraspXWSelectorColumn column1 = new GraspXWSelectorColumn { TypeName = BaseInfoStrType.ptype, ModeName = "", Caption = "商品编号", DataField = "pusercode", Width = new DataGridLength(120.0) };
			column1.Change += this.DoGridChange;
			this.Form.Grid.Columns.Add(column1);
			
			GraspXWSelectorColumn column2 = new GraspXWSelectorColumn { TypeName = BaseInfoStrType.ptype, ModeName = "", Caption = "商品名称", DataField = "pfullname", Width = new DataGridLength(150.0) };
			column2.Change += this.DoGridChange;
			this.Form.Grid.Columns.Add(column2);
			(this.Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = this.ptypeMode;
			(this.Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = this.ptypeMode;
			(this.Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).SelectorSelected += this.TcSelectorSelected;
			(this.Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).SelectorSelected += this.TcSelectorSelected;
			// The kw columns sit between the product and unit columns, and only when
			// SysData.TraDevVersion is 4.
			if (SysData.TraDevVersion == 4)
			{
				this.AddKwColumns();
			}

			// Double-clicking the unit opens the unit picker through DoUnameClick, which replaces
			// unit, rate and retail price.
			TextColumn unitcolumn = (TextColumn)(HHColumn.TextColumn("单位", "uname", true, true, HorizontalAlignment.Left, 0));
			unitcolumn.Width = new DataGridLength(120.0);
			unitcolumn.MaxLength = 100;
			unitcolumn.DoubleClick += this.DoUnameClick;
			unitcolumn.Change += this.DoGridChange;
			this.Form.Grid.Columns.Add(unitcolumn);
			// Quantity is limited to 0..1,000,000,000 with DitQty decimal places, and the footer
			// shows its sum.
			XWNumberColumn QtyColumn = (XWNumberColumn)(HHColumn.BillQtyColumn("数量", "qty", true,false));
			QtyColumn.MinValue = 0;
            QtyColumn.MaxValue = 1000000000m;
			QtyColumn.SummaryKind = ColumnSummaryKind.Sum;
			QtyColumn.Change += this.DoGridChange;
			QtyColumn.DecimalPrecision = 10 + DitDefInfo.DitQty;
			QtyColumn.DecimalScale = DitDefInfo.DitQty;
			this.Form.Grid.Columns.Add(QtyColumn);
			// Retail price is read-only. It comes from the product (preprice4) in ToNewRow or from
			// a unit change.
			XWNumberColumn retailpricecolumn = new XWNumberColumn()
			{
				Caption = "零售价",
				TextAlign = HorizontalAlignment.Left,
				DataField = "retailprice",
				TypeName = "price",
				IsReadOnly = true,
				DisplayEmptyForZero = true
			};
			retailpricecolumn.Change += this.DoGridChange;
			this.Form.Grid.Columns.Add(retailpricecolumn);
			// Discount has a lower bound but no upper bound here. GridChange clamps it to 10 after
			// each edit.
			XWNumberColumn discolumn = new XWNumberColumn()
			{
				Caption = "折扣",
				TextAlign = HorizontalAlignment.Left,
				DataField = "discount",
				MinValue = 0,
				TypeName = "discount",
				DisplayEmptyForZero = true
			};
			
			discolumn.Change += this.DoGridChange;
			discolumn.DecimalPrecision = 10 + DitDefInfo.DitDiscount;
			discolumn.DecimalScale = DitDefInfo.DitDiscount;
			this.Form.Grid.Columns.Add(discolumn);
			// Promotion price is limited to 0..1,000,000,000 with DitPrice decimals. Editing it
			// makes Calculation derive the discount.
			XWNumberColumn discountpricecolumn = new XWNumberColumn()
			{
				Caption = "促销价",
				TextAlign = HorizontalAlignment.Left,
				DataField = "discountprice",
				MinValue = 0,
                MaxValue = 1000000000m,
				DisplayEmptyForZero = true
			};
			discountpricecolumn.Change += this.DoGridChange;
			discountpricecolumn.DecimalPrecision = 10 + DitDefInfo.DitPrice;
			discountpricecolumn.DecimalScale = DitDefInfo.DitPrice;
			this.Form.Grid.Columns.Add(discountpricecolumn);
			
			// Adds the shared business columns to the product grid.
			ReportCommon.BusinessColumn(new XWGrid[] { this.Form.Grid });
			//4K
			SalesCommon.DoInitMultiSelGrid(this.Form.Grid_KT);
			// Edits in either role grid only mark the bill as changed. CheckRoleData validates
			// those rows, and SaveToSettle stages them under a new GUID.
			this.Form.Grid_KT.Change += this.DoPromoNameChange;
			
			SalesCommon.DoInitMultiSelGrid(this.Form.Grid_VT);
			this.Form.Grid_VT.Change += this.DoPromoNameChange;
			// The delete button finds the member-level grid through its Tag when
			// SalesCommon.DeleteVipCardType runs.
			this.Form.DelVT.Tag = this.Form.Grid_VT;
			this.Form.DelVT.Click += SalesCommon.DeleteVipCardType;
			
		}
		/// <summary>
		/// Enables each monthly input only while its radio button is checked. SetReadOnly and
		/// DoDayWeekChange call this after enabling everything, to restore that pairing.
		/// </summary>
		internal void DoFormLoaded()
		{
			//判断周期是不是每月
			this.Form.MonthDayValue.IsEnabled = this.Form.MonthDay.IsChecked;
			
			//判断周期是不是每月的按周设定
			this.Form.MonthWeekValueDay.IsEnabled = this.Form.MonthWeek.IsChecked;
			this.Form.MonthWeekValueWeek.IsEnabled = this.Form.MonthWeek.IsChecked;
		}
		/// <summary>
		/// Adds a hidden kwtypeid column and the kw code and name selector columns. Both selector
		/// columns get the same single clone of the kw mode, so parameters set by UpdateTcMode
		/// through either column are seen by both.
		/// </summary>
		private void AddKwColumns()
		{
			this.Form.Grid.Columns.Add(this.KwtypeXWBaseInfoColumn("", "kwusercode,kwfullname", true));
			this.Form.Grid.Columns.Add(this.SelectKwtypeColumnUserCode("口味编号", "kwusercode"));
			this.Form.Grid.Columns.Add(this.SelectKwtypeColumnName("口味全名", "kwfullname"));

			SelectorMode kwMode = GraspSelectorManager.FindSelector(BaseInfoStrType.kwtype, BaseInfoStrType.kwtype).Clone();
			GraspXWSelectorColumn pusercode = this.Form.Grid.FindColumn("kwusercode") as GraspXWSelectorColumn;
			GraspXWSelectorColumn pfullname = this.Form.Grid.FindColumn("kwfullname") as GraspXWSelectorColumn;
			if (pusercode != null && pfullname != null)
			{
				pusercode.Mode = pfullname.Mode = kwMode.Clone();
			}
		}
		private Column KwtypeXWBaseInfoColumn(string displayFields = "", string disableFields = "kwusercode,kwfullname", bool isReadOnly = true)
		{
			return new XWBaseInfoColumn()
			{
				TypeName = BaseInfoStrType.kwtype,
				DataField = "kwtypeid",
				DisplayFields = displayFields,
				DisableFields = disableFields,
				IsReadOnly = isReadOnly,
				OnlyExpandVisible = true
			};
		}
		/// <summary>
		/// 增加查询弹出列
		/// </summary>
		/// <param name="caption"></param>
		/// <param name="dataField"></param>
		/// <returns></returns>
		private Column SelectKwtypeColumnName(string caption = "口味全名", string dataField = "kwfullname")
		{
			// The caption argument is always replaced by SysData.KwTypeName plus 全名, so a caption
			// passed by the caller has no effect.
			caption = SysData.KwTypeName + "全名";
			GraspXWSelectorColumn column = new GraspXWSelectorColumn
			{
				TypeName = BaseInfoStrType.kwtype,
				ColumnName = "kwfullname",//数据类型
				ModeName = "",
				Caption = caption,
				DataField = dataField,
				Width = new DataGridLength(120.0),
				DisplayField = dataField,
				IsTabStop = false,
			};
			column.Change += this.OnKwTypeColumnChange;
			return column;
		}
		/// <summary>
		/// 增加查询弹出列
		/// </summary>
		/// <param name="caption"></param>
		/// <param name="dataField"></param>
		/// <returns></returns>
		private Column SelectKwtypeColumnUserCode(string caption = "口味编号", string dataField = "kwusercode")
		{
			// Same as SelectKwtypeColumnName, with the caption replaced by SysData.KwTypeName plus
			// 编号.
			caption = SysData.KwTypeName + "编号";
			GraspXWSelectorColumn column = new GraspXWSelectorColumn
			{
				TypeName = BaseInfoStrType.kwtype,
				ColumnName = "kwusercode",//数据类型
				ModeName = "",
				Caption = caption,
				DataField = dataField,
				Width = new DataGridLength(120.0),
				DisplayField = dataField,
			};
			column.Change += this.OnKwTypeColumnChange;
			return column;
		}
		
		/// <summary>
		/// Clearing either kw column clears the kw code, name and id together, so a row never keeps
		/// a kw id without its visible text. Non-empty values are left to the selector.
		/// </summary>
		internal void OnKwTypeColumnChange(object sender, ColumnChangeEventArgs e)
		{
			DataGrid grid = e.Column.OwningGrid;
			IHashObject row = grid.SelectedRowData ?? new HashObject();
			if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
			{
				if (e.Column.DataField == "kwfullname" || e.Column.DataField == "kwusercode")
				{
					row["kwusercode"] = string.Empty;
					row["kwfullname"] = string.Empty;
					row["kwtypeid"] = string.Empty;
					grid.ModifySelectedRowData(row);
				}
			}
		}
		
		//判断编号和名字都为空
		public bool isNull(Carpa.Collections.IHashObject obj)
		{
			// Checks whether the keys exist, not whether they hold values: a row whose pusercode
			// key holds an empty string counts as filled. By precedence this reads as null OR
			// (neither key present).
			return obj == null || !obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname");
		}
		//取出List里面不为空的rowdata
		public IList GetList(IList lists)
		{
			// Walks backward so RemoveAt does not shift rows that have not been visited yet. The
			// list passed in is changed in place and also returned.
			for (int i = lists.Count - 1; i >= 0; i--) //删除没有编号和名字的rowdata
			{
				if (this.isNull(lists[i] as IHashObject))
				{
					lists.RemoveAt(i);
				}
			}
			return lists;
		}
		
		internal void GridRowDeleted(object sender, EventArgs e)
		{
			// Removing a row changes the combination totals, so they are recomputed. The exception
			// is when GridChange has just recomputed for a row that was about to be deleted.
			if (this.isCallCalculation) 
				this.Calculation(CQty);
			this.isCallCalculation = true;
		}
		/// <summary>
		/// 根据编辑状态的变化关系type能加载列表数据
		/// </summary>
		private void RegisterModeEvent()
		{
			// For each product selector column present, and each kw column when
			// SysData.TraDevVersion is 4, pressing Enter in the selector runs TcSearch. The
			// selector's callback also reconfigures the column's mode through UpdateTcMode.
			if(ClientBillUtils.GridColumnIsExist(this.Form.Grid,"pusercode"))
			{
				GraspXWSelectorColumn pusercode = this.Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
				((CarpaClient.Tc.GraspSelector)pusercode.Selector).AfterEnterPress = TcSearch;
				((CarpaClient.Tc.GraspSelector)pusercode.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(pusercode,isEnterPrice); };
			}
			
			if(ClientBillUtils.GridColumnIsExist(this.Form.Grid,"pfullname"))
			{
				GraspXWSelectorColumn pfullname = this.Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
				((CarpaClient.Tc.GraspSelector)pfullname.Selector).AfterEnterPress = TcSearch;
				((CarpaClient.Tc.GraspSelector)pfullname.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(pfullname,isEnterPrice); };
			}
			
			if (SysData.TraDevVersion == 4) 
			{
				if (ClientBillUtils.GridColumnIsExist(this.Form.Grid,"kwusercode"))
				{
					GraspXWSelectorColumn kwusercode = this.Form.Grid.Columns["kwusercode"] as GraspXWSelectorColumn;
					((CarpaClient.Tc.GraspSelector)kwusercode.Selector).AfterEnterPress = TcSearch;
					((CarpaClient.Tc.GraspSelector)kwusercode.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(kwusercode, isEnterPrice); };
				}
				
				if (ClientBillUtils.GridColumnIsExist(this.Form.Grid,"kwfullname"))
				{
					GraspXWSelectorColumn kwfullname = this.Form.Grid.Columns["kwfullname"] as GraspXWSelectorColumn;
					((CarpaClient.Tc.GraspSelector)kwfullname.Selector).AfterEnterPress = TcSearch;
					((CarpaClient.Tc.GraspSelector)kwfullname.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(kwfullname, isEnterPrice); };
				}
			}
			
		}
		
		/// <summary>
		/// Enter moves from qty to discount, from discount to discountprice, and otherwise to the
		/// next row's first column. On row index 499, the last of the 500 rows SetReadOnly allows,
		/// Enter from discountprice goes back to that row's code column.
		/// </summary>
		internal void Grid_RowEnterPress(object sender, CancelEventArgs e)
		{
			if ((this.Form.Grid.SelectedRowIndex == 499) && (this.Form.Grid.FocusedColumn.DataField == "discountprice"))
			{
				this.Form.Grid.FocusSelectedRowColumn("pusercode");
			}
			else
			{
				if (this.Form.Grid.FocusedColumn.DataField == "qty")
				{
					this.Form.Grid.FocusSelectedRowColumn("discount");
				}
				else
				{
					if (this.Form.Grid.FocusedColumn.DataField == "discount")
					{
						this.Form.Grid.FocusSelectedRowColumn("discountprice");
					}
					else
						this.Form.Grid.FocusNextRowFirstColumn();
				}
			}
			
		}
		/// <summary>
		/// Removes the formula, hide-column and locate entries from the combination grid's menu.
		/// The loop walks backward so RemoveAt keeps unvisited indexes, and it stops before index
		/// 0, so the first item is never examined.
		/// </summary>
		internal void GridUp_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
		{
			for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
			{
				var menu = e.PopupMenu.Items[i] as MenuItem;
				if (menu.Text.Trim() == "增加公式列" || menu.Text.Trim() == "隐藏此列" || menu.Text.Trim() == "定位")
				{
					e.PopupMenu.Items.RemoveAt(i);
				}
			}
		}
		/// <summary>
		/// Same backward walk as GridUp_PopopMenuLoaded, removing only the formula-column entry
		/// from the product grid's menu.
		/// </summary>
		internal void Grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
		{
			for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
			{
				var menu = e.PopupMenu.Items[i] as MenuItem;
				if (menu.Text.Trim() == "增加公式列")
				{
					e.PopupMenu.Items.RemoveAt(i);
				}
			}
		}
		
		/// <summary>
		/// Fills the page from the server for vchcode, or with defaults when vchcode is 0, and then
		/// sets the states, read-only mode and tab visibility. It ends by clearing saveTag, so a
		/// caller that needs a dirty bill, such as AppendCopy in Initialize, must raise it
		/// afterwards.
		/// </summary>
		private void LoadBillDataBase()
		{
			IHashObject parm;
			string etypeid;
			
			if (this.vchcode == 0)
			{
				// New bill defaults: first item of both scope lists, no handler, bill and
				// promotion dates set to the login date, and times covering the whole day. The
				// cycle is every day, with monthly-by-day preselected for when the user switches
				// to monthly.
				this.Form.Ktype.SelectedIndex = 0;
				this.Form.VType.SelectedIndex = 0;
				this.Form.Etype.Value = null;
				this.Form.Etype.Text = "";
				
				this.Form.Summary.Text = "";
				
				this.Form.InputDate.Value = this.Form.StartDate.Value= this.Form.EndDate.Value = UserInfo.LoginDate;
				this.Form.StartTime.Value = "00:00:00";
				this.Form.EndTime.Value = "23:59:59";
				
				this.Form.DayWeek.SelectedIndex = 0;
				this.Form.Week.IsVisible = false;
				this.Form.Month.IsVisible = false;
				
				this.Form.MonthDay.IsChecked = true;
				this.Form.MonthDayValue.IsEnabled = true;
				
				this.Form.MonthWeek.IsChecked = false;
				this.Form.MonthWeekValueWeek.IsEnabled = false;
				this.Form.MonthWeekValueDay.IsEnabled = false;
				this.Form.IsAlone.IsChecked = false;
				
				this.billCurrentState = CarpaServer.Common.Proxy.BillCurrentState.New;
				this.status = 0;
				this.PromoMode = 0;
				this.SetReadOnly(false);
			}
			else
			{
				// formDate keeps the raw header for checkFormDateChange. A null result closes the
				// form and reports the bill as possibly deleted.
				parm = BillPromoService.LoadPromoNdx(this.vchcode);
				this.formDate = parm;
				if (parm == null)
				{
					this.Form.Close(true);
					UIUtils.CheckError(true, "该单据可能已经被删除！");
				}
				// selkt and selvt default to 0 when missing. Index 1 in either list shows the
				// matching role tab at the end of this method and loads its role grid.
				this.Form.Ktype.SelectedIndex = parm.GetValue<int>("selkt", 0);
				this.Form.VType.SelectedIndex = parm.GetValue<int>("selvt", 0);
				etypeid = parm.GetValue<string>("etypeid", string.Empty);
				
				ReportCommon.SetSelectorEditName(this.Form.Etype, etypeid, "e"); 

				this.Form.InputDate.Text = parm.GetValue<string>("billdate");
				this.Form.PromoName.Text = parm.GetValue<string>("billname");
				this.Form.PromoNumber.Text = parm.GetValue<string>("number");
				this.Form.Summary.Text = parm.GetValue<string>("summary");
				
				this.Form.StartDate.Text = parm.GetValue<string>("promostartdate");
				this.Form.EndDate.Text = parm.GetValue<string>("promoenddate");
				this.Form.StartTime.Text = parm.GetValue<string>("promostarttime");
				this.Form.EndTime.Text = parm.GetValue<string>("promoendtime");
				this.PromoMode = parm.GetValue<int>("promomode");
				this.Form.IsAlone.IsChecked = parm.GetValue<int>("isalone", 0) == 1;
				
				// All weekday boxes are cleared first so a previously shown bill's choices do not
				// remain. Only PromoMode 1 checks them again.
				this.WeekDayClear();
			
				// PromoMode 2 and 3 both select DayWeek index 2 and differ only in which monthly
				// radio is checked. daypromo goes to MonthDayValue for 2 and to MonthWeekValueWeek
				// for 3.
				switch (this.PromoMode)
				{
					case 0:
						this.Form.DayWeek.SelectedIndex = 0;
						this.Form.Week.IsVisible = false;
						this.Form.Month.IsVisible = false;
						break;
					case 1:
						this.Form.DayWeek.SelectedIndex = 1;
						this.Form.Week.IsVisible = true;
						this.Form.Month.IsVisible = false;
						this.Form.DayWeekPanel.Caption = "每周";
						this.Form.DayWeekPanel.Render();
						this.WeekDayIsChecked(parm);
						break;
					case 2:
						this.Form.DayWeek.SelectedIndex = 2;
						this.Form.Week.IsVisible = false;
						this.Form.Month.IsVisible = true;
						this.Form.MonthDay.IsChecked = true;
						this.Form.MonthDayValue.IsEnabled = true;
						
						this.Form.MonthWeekValueDay.IsEnabled = false;
						this.Form.MonthWeekValueWeek.IsEnabled = false;
						this.Form.MonthDayValue.SelectedIndex = parm.GetValue<int>("daypromo");
						this.Form.DayWeekPanel.Caption = "每月";
						this.Form.DayWeekPanel.Render();
						break;
					case 3:
						
						this.Form.DayWeek.SelectedIndex = 2;
						this.Form.Week.IsVisible = false;
						this.Form.Month.IsVisible = true;
						this.Form.MonthWeek.IsChecked = true;
						this.Form.MonthDayValue.IsEnabled = false;
						this.Form.MonthWeekValueDay.IsEnabled = true;
						this.Form.MonthWeekValueWeek.IsEnabled = true;
						this.Form.MonthWeekValueWeek.SelectedIndex = parm.GetValue<int>("daypromo");
						// weekspromo is a seven-character 0/1 string with Sunday first, as
						// SaveToSettle writes it. The position of its first 1 is the weekday
						// index, so 0001000 selects index 3. When no 1 is present, the week
						// selector is reset to its first item instead.
						string wp = parm.GetValue<string>("weekspromo");
						int week = wp.IndexOf("1");
						if (week >= 0)
						{
							this.Form.MonthWeekValueDay.SelectedIndex = week;
						}
						else
						{
							this.Form.MonthWeekValueWeek.SelectedIndex = 0;
						}
						this.Form.DayWeekPanel.Caption = "每月";
						this.Form.DayWeekPanel.Render();
						break;
				}
				
				// A copy loads the source bill's grids but stays editable. The status, audit and
				// stop labels and the view log are skipped.
				if (this.billOpenState == BillOpenState.AppendCopy)
				{
					this.Form.Grid.Clear();
					this.Form.GridUp.Clear();
					//载入子表数据
					this.LoadUpPromoDly();
					this.LoadDownPromoDly();
					this.SetReadOnly(false);
				}
				else
				{
					// Status 1 (audited) and 2 (stopped) both lock the page. The button captions
					// switch to reverse-audit, and stop or restore, and the labels show who
					// audited and who stopped or restored.
					this.status = parm.GetValue<int>("status");
					if (this.status > 0)
					{
						//行数据是在审核状态的
						this.billCurrentState = CarpaServer.Common.Proxy.BillCurrentState.Sure;
						this.SetReadOnly(true);
						if (this.status == 1)
						{
							this.Form.Audit.Text = "反审核";
							this.Form.Stop.Text = "终止";
							
							this.Form.AuditName.Label = "审核人：";
							this.Form.AuditName.Text = parm.GetValue<string>("auditname");
							// For an audited bill the stop label shows the restorer when
							// unstopname is set; otherwise it shows the stopper caption with an
							// empty name.
							this.Form.StopName.Label = (!string.IsNullOrEmpty(parm.GetValue<string>("unstopname"))) ? "恢复人:" : "终止人:";
							this.Form.StopName.Text = (!string.IsNullOrEmpty(parm.GetValue<string>("unstopname"))) ? parm.GetValue<string>("unstopname") : "";
						}
						else if (this.status == 2)
						{
							this.Form.Audit.Text = "反审核";
							this.Form.Stop.Text = "恢复";
							
							this.Form.AuditName.Label = "审核人：";
							this.Form.AuditName.Text = parm.GetValue<string>("auditname");
							this.Form.StopName.Label = "终止人:";
							this.Form.StopName.Text = parm.GetValue<string>("stopname");
						}
					}
					else
					{
						// An unaudited bill is editable only when limit 701 with mySelfData passes
						// and the bill was not opened for viewing; otherwise it is shown
						// read-only.
						if (LimitUtils.Limit(701, OperatorLimit.mySelfData) && billOpenState != BillOpenState.OpenCheck)
						{
							this.billCurrentState = CarpaServer.Common.Proxy.BillCurrentState.New;
							this.SetReadOnly(false);
						}
						else
						{
							this.billCurrentState = CarpaServer.Common.Proxy.BillCurrentState.Sure;
							this.SetReadOnly(true);
						}
						this.Form.Audit.Text = "审核";
						this.Form.Stop.Text = "终止";
						
						// For an unaudited bill, the labels show the last reverse-auditor and
						// restorer if any. Otherwise they show empty auditor and stopper fields.
						if (!string.IsNullOrEmpty(parm.GetValue<string>("unauditname")))
						{
							this.Form.AuditName.Label = "反审核人：";
							this.Form.AuditName.Text = parm.GetValue<string>("unauditname");
						}
						else
						{
							this.Form.AuditName.Label = "审核人：";
							this.Form.AuditName.Text = string.Empty;
						}
						if (!string.IsNullOrEmpty(parm.GetValue<string>("unstopname")))
						{
							this.Form.StopName.Label = "恢复人：";
							this.Form.StopName.Text = parm.GetValue<string>("unstopname");
						}
						else
						{
							this.Form.StopName.Label = "终止人：";
							this.Form.StopName.Text = string.Empty;
						}
					}
					// Both grids are cleared before the two detail loads assign new data sources.
					this.Form.Grid.Clear();
					this.Form.GridUp.Clear();
					//载入子表数据
					this.LoadUpPromoDly();
					this.LoadDownPromoDly();
					BusinessComm.WriteLog(this.Form.Title, "查看", "", 0);
				}
			}
			
			//显示或隐藏商品或会员分类的4K分页卡
			this.Form.TabKT.IsVisible = this.Form.Ktype.SelectedIndex == 1;
			// Each role tab appears only when its scope index is 1. The product tab is set on the
			// line above.
			this.Form.TabVT.IsVisible = this.Form.VType.SelectedIndex == 1;

			//将分页卡返回默认页
			this.Form.pageControl.SelectedTabIndex = 0;
			this.saveTag = false;
		}
		
		///<summary>
		///周期设定界面的数据转换
		///</summary>
		///<param name="row"></param>
		public void WeekDayIsChecked(IHashObject row)
		{
			// Position i in weekspromo maps to one weekday box, 0 = Sunday through 6 = Saturday.
			// Only the character 1 checks a box, so 0100010 checks Monday and Friday.
			string[] week = this.StringToArray(row.GetValue<string>("weekspromo"));	
			int i = 0;
			
			foreach (string weeks in week)
			{
				bool day = weeks == "1";
				switch (i)
				{
					case 0:
						this.Form.Sunday.IsChecked = day;
						break;
					case 1:
						this.Form.Monday.IsChecked = day;
						break;
					case 2:
						this.Form.Tuesday.IsChecked = day;
						break;
					case 3:
						this.Form.Wednesday.IsChecked = day;
						break;
					case 4:
						this.Form.Thursday.IsChecked = day;
						break;
					case 5:
						this.Form.Friday.IsChecked = day;
						break;
					case 6:
						this.Form.Saturday.IsChecked = day;
						break;
				}
				i++;
			}
		}
		public void WeekDayClear()
		{
			this.Form.Sunday.IsChecked = false;
			this.Form.Monday.IsChecked = false;
			this.Form.Tuesday.IsChecked = false;
			this.Form.Wednesday.IsChecked = false;
			this.Form.Thursday.IsChecked = false;
			this.Form.Friday.IsChecked = false;
			this.Form.Saturday.IsChecked = false;
		}
		///<summary>
		///加载POS促销表头子表(PromoDay)
		///</summary>
		private void LoadUpPromoDly()
		{
			// Loads the combination row with PromoType 3, then the role lists. One parameter
			// object is reused with RoleType switched from KT to VT, and each role grid loads only
			// when its scope index is 1.
			IHashObject parm = new HashObject();
			
			parm["Vchcode"] = this.vchcode;
			parm["PromoType"] = 3;
			this.Form.GridUp.DataSource = this.Service.LoadUpPromoDly(parm);
			
			IHashObject parm3 = new HashObject();

			parm3["Vchcode"] = this.vchcode;
			if(this.Form.Ktype.SelectedIndex == 1)
			{
				parm3["RoleType"] = "KT";
				this.Form.Grid_KT.DataSource = this.BillPromoService.LoadPosPromoRoleDly(parm3);
			}
			if (this.Form.VType.SelectedIndex == 1) 
			{
				parm3["RoleType"] = "VT";
				this.Form.Grid_VT.DataSource = this.BillPromoService.LoadPosPromoRoleDly(parm3);
			}
		}

		///<summary>
		///加载POS促销子表(PromoNDX)
		///</summary>
		private void LoadDownPromoDly()
		{
			// Loads the product rows of the bill with PromoType 3 into the lower grid.
			IHashObject parm = new HashObject();
			
			parm["Vchcode"] = this.vchcode;
			parm["PromoType"] = 3;
			this.Form.Grid.DataSource = this.Service.LoadDownPromoDly(parm);
		}
		
		///<summary>
		///周期数据转化数组
		///</summary>
		///<param name="str"></param>
		///<returns></returns>
		private string[] StringToArray(string str)
		{
			// Splits the string into single characters in a seven-slot array, so it expects at
			// most seven characters. A shorter string leaves the trailing slots null, which
			// WeekDayIsChecked reads as unchecked.
			string[] arr = new string[7];
			for (int i = 0; i < str.Length; i++)
			{
				arr[i] = str.Substring(i, 1);
			}
			return arr;
		}
		
		/// <summary>
		/// Applies read-only (true) or editable (false) to every header, cycle, role and grid
		/// control. OpenCheck forces read-only and also disables the audit and stop buttons,
		/// whatever was passed.
		/// </summary>
		private void SetReadOnly(Boolean read)
		{
			if (this.billOpenState == BillOpenState.OpenCheck)
			{
				read = true;
				this.Form.Audit.IsEnabled = this.Form.Stop.IsEnabled = false;
			}
		    
			
			this.Form.PromoName.IsReadOnly = read;//促销单名称 
			this.Form.InputDate.IsEnabled = read == false;//单据日期 
			this.Form.PromoNumber.IsReadOnly = read;  //编号

			this.Form.Ktype.IsReadOnly = read;//商品分类
			this.Form.Grid_KT.IsReadOnly = read;//商品分组

			this.Form.VType.IsReadOnly = read;//会员分类
			this.Form.Grid_VT.IsReadOnly = read;//会员等级
			this.Form.DelVT.IsEnabled = read == false;
			
			this.Form.Etype.IsReadOnly = read;
			this.Form.Summary.IsReadOnly = read;
			
			this.Form.StartDate.IsEnabled = read == false;//开始日期
			this.Form.EndDate.IsEnabled = read == false;//结束日期
			this.Form.StartTime.IsEnabled = read == false;//开始时间
			this.Form.EndTime.IsEnabled = read == false;//结束时间
			
			this.Form.DayWeek.IsEnabled = read == false;//周期下拉菜单
			this.Form.Month.IsEnabled = read == false;//月份设定界面
			this.Form.Week.IsEnabled = read == false;//周期设定界面
			
			this.Form.Grid.IsReadOnly = read;//数据表格
			this.Form.GridUp.IsReadOnly = read;//数据表格
			this.Form.Grid.IsModifyOnly = read;
			this.Form.GridUp.IsModifyOnly = read;
			
			this.Form.MonthDay.IsEnabled = read == false;
			this.Form.MonthDayValue.IsEnabled = read == false;
			
			this.Form.MonthWeek.IsEnabled = read == false;
			this.Form.MonthWeekValueWeek.IsEnabled = read == false;
			this.Form.MonthWeekValueDay.IsEnabled = read == false;
			
			this.Form.Sunday.IsEnabled = read == false;
			this.Form.Monday.IsEnabled = read == false;
			this.Form.Tuesday.IsEnabled = read == false;
			this.Form.Wednesday.IsEnabled = read == false;
			this.Form.Thursday.IsEnabled = read == false;
			this.Form.Friday.IsEnabled = read == false;
			this.Form.Saturday.IsEnabled = read == false;
			
			this.Form.IsAlone.IsEnabled = (read == false);
			
			// Read-only grids show one row. Editable grids offer 500 rows, matching the 500-row
			// cap in PtypeDataLoop, while the combination grid stays at 1. Editable mode then
			// calls DoFormLoaded, because the lines above enabled both monthly inputs regardless
			// of which radio is checked.
			if (read)
			{
				this.Form.Grid.DefaultRowCount = 1;
				this.Form.GridUp.DefaultRowCount = 1;
				this.Form.Grid_KT.DefaultRowCount = 1;
				this.Form.Grid_VT.DefaultRowCount = 1;
			}
			else
			{
				this.Form.Grid.DefaultRowCount = 500;
				this.Form.GridUp.DefaultRowCount = 1;
				this.Form.Grid_KT.DefaultRowCount = 500;
				this.Form.Grid_VT.DefaultRowCount = 500;
				this.DoFormLoaded();
			}
		}
		
		///<summary>
		///工具栏打印限制
		///</summary>
		protected void ReportPrintLimit()
		{
			// When limit 703 with type 2 passes, nothing is restricted. Otherwise printLimit is
			// false at this point, so printing is turned off while export stays allowed, and the
			// panels are updated.
			bool printLimit = LimitUtils.Limit(703, (OperatorLimit)2);
			if (printLimit)
			{
				return;
			}
			PrintAndExportLimit pal = new PrintAndExportLimit(this.Form);
			pal.IsExport = true;
			pal.IsPrint = printLimit;
			pal.XWPrintAllow();
			pal.GridAllowExport();
			pal.VisiblePannel();
		}

		private bool EmptyGrid()
		{
			// Returns true when no saved product row has a non-empty code or name. Null rows, and
			// rows holding only other fields, do not count as data.
			IList list = null;
			list = this.Form.Grid.SaveData();
			this.Form.GridUp.SaveData();
			if (list.Count > 0)
			{
				foreach (IHashObject hash in list)
				{
					if (hash != null)
					{
						if (!string.IsNullOrEmpty(hash.GetValue<string>("pusercode", string.Empty)) || !string.IsNullOrEmpty(hash.GetValue<string>("pfullname", string.Empty)))
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		#region-以下是事件处理代码
		
		/// <summary>
		/// Shared by the name field and both role grids. Any change only marks the bill as unsaved.
		/// </summary>
		internal void DoPromoNameChange(object sender, EventArgs e)
		{
			this.saveTag = true;
		}
		
		internal void DoKtypeChange(object sender, EventArgs e)
		{
			this.Form.TabKT.IsVisible = this.Form.Ktype.SelectedIndex == 1;
			this.saveTag = true;
		}
		
		internal void DoVTypeChange(object sender, EventArgs e)
		{
			this.Form.TabVT.IsVisible = this.Form.VType.SelectedIndex == 1;
			this.saveTag = true;
		}
		
		/// <summary>
		/// Ctrl+U unit change for the selected row. It does nothing without a row or when the bill
		/// is in the Sure state. The server returns the chosen unit asynchronously, and an empty
		/// result leaves the row untouched.
		/// </summary>
		internal void DoKeyCtrlU(object sender, EventArgs e)
		{
			IHashObject rowdata = this.Form.Grid.SelectedRowData;
			if (rowdata == null)
				return;
			if (billCurrentState == BillCurrentState.Sure)//审核不能修改
				return;
			this.BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid",string.Empty),
				rowdata.GetValue<string>("uname"), "C", delegate(IHashObject selectData)
				{
					if (selectData == null || selectData.Count == 0)
					{
						return;
					}

					// The row takes the new unit's name, code, rate and retail price.
					// Calculation(CDisCount) then recomputes the promotion price from the
					// unchanged discount: discount 0.8 with a new retail price of 30 gives 24.
					int ucode = selectData.GetValue<Int32>("ucode", 0);

					rowdata["uname"] = selectData["uname"];
					rowdata["ucode"] = ucode;
					rowdata["urate"] = selectData["urate"];
					rowdata["retailprice"] = selectData["preprice4"];
					this.Form.Grid.ModifySelectedRowData(rowdata);
					this.saveTag = true;
					this.Calculation(CDisCount);
				});

		}
		
		///<summary>
		///改变周期执行的方法
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoMonthDayChange(object sender, EventArgs e)
		{
			this.Form.MonthDayValue.IsEnabled = this.Form.MonthDay.IsChecked; 
			
			this.Form.MonthWeekValueDay.IsEnabled = this.Form.MonthWeek.IsChecked;
			this.Form.MonthWeekValueWeek.IsEnabled = this.Form.MonthWeek.IsChecked;
			
			this.saveTag = true;
		}
		
		///<summary>
		///改变周期执行的方法
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoWeekChange(object sender, EventArgs e)
		{
			this.saveTag = true;
		}
		///<summary>
		///日期周期下拉框选择时发生的事件
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoDayWeekChange(object sender, EventArgs e)
		{
			// Shows the weekday or month panel for the selected cycle and retitles the panel to
			// match.
			switch (this.Form.DayWeek.SelectedIndex)
			{
				case 0:
					this.Form.Week.IsVisible = false;
					this.Form.Month.IsVisible = false;
					this.Form.DayWeekPanel.Caption = "每天";
					break;
				case 1:
					this.Form.Week.IsVisible = true;
					this.Form.Month.IsVisible = false;
					this.Form.DayWeekPanel.Caption = "每周";
					break;
				case 2:
					this.Form.Week.IsVisible = false;
					this.Form.Month.IsVisible = true;
					// Leaves exactly one monthly radio checked. If month-by-week was checked, it
					// stays checked. If neither was, MonthDay becomes true and then MonthWeek
					// becomes false.
					this.Form.MonthDay.IsChecked = !this.Form.MonthWeek.IsChecked;
					this.Form.MonthWeek.IsChecked = !this.Form.MonthDay.IsChecked;
					this.Form.DayWeekPanel.Caption = "每月";
					break;
			}
			
			// Render applies the new caption, and DoFormLoaded re-syncs the monthly inputs with
			// their radios.
			this.Form.DayWeekPanel.Render();
			this.DoFormLoaded();
			this.saveTag = true;
		}
		///<summary>
		///每月按周设定
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoMonthWeekChange(object sender, EventArgs e)
		{
			this.Form.MonthDayValue.IsEnabled = this.Form.MonthDay.IsChecked;
			this.Form.MonthWeekValueDay.IsEnabled = this.Form.MonthWeek.IsChecked;
			this.Form.MonthWeekValueWeek.IsEnabled = this.Form.MonthWeek.IsChecked;
			
			this.saveTag = true;
		}

		///<summary>
		///上一张按钮
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoForwardBillClick(object sender, EventArgs e)
		{

			// The work is queued on the dispatcher, and focus passes through both grids before the
			// form's data is read.
			this.Form.Dispatcher.BeginInvoke(delegate()
			{
				//交换表格控件之间得焦点的去处
				this.Form.Grid.Focus();
				this.Form.GridUp.Focus();
				// A second click while a lookup is pending is ignored. NextAndForwardBill clears
				// the flag on every result and before reporting unsaved edits.
				if (this.hasPressNextOrForward)
				{
					return;
				}
				
				this.hasPressNextOrForward = true;
				IHashObject parm = this.Form.SaveData();
				
				// If no handler has flagged a change, the header is compared with the loaded
				// values, so edits that did not raise saveTag still block navigation. Mode 1 asks
				// for the previous bill.
				if (!this.saveTag && this.vchcode != 0)
				{
					this.saveTag = this.checkFormDateChange(parm);
				}
				this.NextAndForwardBill(1);
			});
		}

		///<summary>
		///下一张按钮
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoNextBillClick(object sender, EventArgs e)
		{

			// Same as DoForwardBillClick, with mode 0 for the next bill.
			this.Form.Dispatcher.BeginInvoke(delegate()
			{
				//交换表格控件之间得焦点的去处
				this.Form.Grid.Focus();
				this.Form.GridUp.Focus();
				if (this.hasPressNextOrForward)
				{
					return;
				}
				
				this.hasPressNextOrForward = true;
				IHashObject parm = this.Form.SaveData();
				
				if (!this.saveTag && this.vchcode != 0)
				{
					this.saveTag = this.checkFormDateChange(parm);
				}
				this.NextAndForwardBill(0);
			});
		}
		///<summary>
		///检查该单据是否被修改
		///</summary>
		/// <param name="parm"></param>
		private bool checkFormDateChange(IHashObject parm)
		{
			// Compares the name, bill date, number, promotion start and end dates, and summary
			// with the loaded header. Form dates are formatted yyyy-MM-dd before comparing with
			// the stored strings, and a missing form date defaults to today. With no loaded header
			// it reports no change; times, cycle and grids are not compared.
			if (this.formDate == null)
			{
				return false;
			}
			if ((this.formDate.GetValue<string>("billname", string.Empty)) != (parm.GetValue<string>("billname", string.Empty)))
			{
				return true;
			}
			if (this.formDate.GetValue<string>("billdate", string.Empty) != parm.GetValue<DateTime>("billdate", DateTime.Now).ToString("yyyy-MM-dd"))
			{
				return true;
			}
			if (this.formDate.GetValue<string>("number", string.Empty) != parm.GetValue<string>("number", string.Empty))
			{
				return true;
			}
			
			if (this.formDate.GetValue<string>("promostartdate", string.Empty) != parm.GetValue<DateTime>("promostartdate", DateTime.Now).ToString("yyyy-MM-dd"))
			{
				return true;
			}
			if (this.formDate.GetValue<string>("promoenddate", string.Empty) != parm.GetValue<DateTime>("promoenddate", DateTime.Now).ToString("yyyy-MM-dd"))
			{
				return true;
			}
			
			if (this.formDate.GetValue<string>("summary", string.Empty) != parm.GetValue<string>("summary", string.Empty))
			{
				return true;
			}
			return false;
		}
		///<summary>
		///执行上一张和下一张的操作
		///</summary>
		private void NextAndForwardBill(int mode)
		{
			if (this.billCurrentState == BillCurrentState.New && this.saveTag == false)
			{
				//把数据放到本身的表格里面去
				this.Form.GridUp.SaveData();
				this.Form.Grid.SaveData();
			}
			string returnvechcode = string.Empty;
			// An editable bill with unsaved product rows cannot be left. The guard flag is cleared
			// before the error is reported, so a later click is accepted again.
			if (this.billCurrentState == BillCurrentState.New && this.saveTag == true && (!this.EmptyGrid()))
			{
				this.hasPressNextOrForward = false;
				UIUtils.CheckError(true, "当前单据已经被修改，请先处理完当前单据！");
			}
			
			// An unsaved bill sends 99999999 instead of 0 as its code. Mode 1 asks for the
			// previous bill and 0 for the next; promotype 3 limits the lookup to this bill type.
			string vctemp = (vchcode == 0) ? "99999999" : vchcode.ToString();
			IHashObject parm = new HashObject();
			parm["mode"] = mode;
			parm["promotype"] = 3;
			parm["promo"] = 0;   		//不必须得存在
			parm["vchcode"] = vctemp;
			parm["operid"] = UserInfo.UserID;
			parm["returnvchcode"] = returnvechcode;
			this.BillPosGifPromoService.GetLastNextPosPromo(parm, delegate (IHashObject promoparm)
			                                                {
			                                                	// A returned code of 0 means there is no
			                                                	// neighbouring bill, and the guard clears only when
			                                                	// the message box closes. Otherwise the found bill
			                                                	// is loaded as OpenCheck, so it is read-only, and
			                                                	// focus moves to its name.
			                                                	int returnvchcodes = promoparm.GetValue<Int32>("@nreturnvchcode");
			                                                	if (returnvchcodes == 0)
			                                                	{
			                                                		if (mode == 1)
			                                                		{
			                                                			Galbenia.Windows.Common.MessageBox.Show("没有上一张单据！", delegate()
			                                                           	{
			                                                           		this.hasPressNextOrForward = false;
			                                                           	});
			                                                		}
			                                                		else
			                                                		{
			                                                			Galbenia.Windows.Common.MessageBox.Show("没有下一张单据！", delegate(){ this.hasPressNextOrForward = false; });
			                                                		}
			                                                	}
			                                                	else
			                                                	{
			                                                		this.vchcode = returnvchcodes;
			                                                		this.billCurrentState = BillCurrentState.Sure;
			                                                		this.billOpenState = BillOpenState.OpenCheck;
			                                                		this.LoadBillDataBase();
			                                                		this.Form.PromoName.Focus(true);
			                                                		this.hasPressNextOrForward = false;
			                                                	}
			                                                });
		}
		/// <summary>
		/// 查看指定编号单据
		/// </summary>
		internal void DoViewCodeBillClick(object sender, EventArgs e)
		{
			// Applies the same unsaved-edit check as navigation. It then prompts for a bill
			// number, prefilled with the current one, and continues in ShowViewCodebill.
			this.Form.Grid.Focus();
			IHashObject parm = this.Form.SaveData();
			if (!this.saveTag && this.vchcode != 0)
			{
				this.saveTag = this.checkFormDateChange(parm);
			}
			
			UIUtils.CheckError((this.billCurrentState == BillCurrentState.New && this.saveTag == true && (!this.EmptyGrid())), "当前单据已经被修改，请先处理完当前单据！");
			GraspMessageBox.Prompt("输入", "请输入要调入的单据的编号", this.Form.PromoNumber.Text, this.ShowViewCodebill);
		}

		private void ShowViewCodebill(string Vchcode)
		{
			// Empty input and the string false end the lookup. ok_null is sent as an empty number.
			// Mode 2 looks the bill up by number.
			if (CustomString.Empty(Vchcode))
			{
				return;
			}
			if (Vchcode == "false")
			{
				return;
			}
			else
			{
				if (Vchcode == "ok_null")
				{
					Vchcode = string.Empty;
				}
			}
							
			IHashObject parm = new HashObject();
			parm["mode"] = 2;
			parm["promotype"] = 3;
			parm["promo"] = 0;   		//不必须得存在
			parm["vchcode"] = Vchcode;
			parm["operid"] = UserInfo.UserID;
			parm["returnvchcode"] = string.Empty;
			this.BillPosGifPromoService.GetLastNextPosPromo(parm, delegate(IHashObject promoparm)
				{
					// A code of 0 means the number is unknown, belongs to another promotion type,
					// or is not permitted. Otherwise the bill loads in EditCheck mode, so
					// CheckBill and DoAuditClick later check whether its products are already used
					// in bills.
					int returnvchcodes = promoparm.GetValue<Int32>("@nreturnvchcode");
					UIUtils.CheckError(returnvchcodes == 0, "本单据编号不存在或不是本促销类型或没有权限！");
					this.vchcode = returnvchcodes;
					this.billOpenState = BillOpenState.EditCheck;
					this.LoadBillDataBase();
					this.Form.PromoName.Focus(true);
				});
		}
		
		
		///<summary>
		///编辑商品档案
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoPtypeDetailClick(object sender, EventArgs e)
		{
			// Opens the selected product's record read-only, only from the first tab and only for
			// a non-empty row.
			PtypeEditAction action = new PtypeEditAction();
			IHashObject row = this.Form.Grid.SelectedRowData;
			
			if (this.Form.pageControl.SelectedTabIndex != 0 || row == null || row.Count == 0)
			{
				return;
			}
			
			action.PageParams["typeid"] = row["ptypeid"];
			action.PageParams["mode"] = CarpaServer.Common.Proxy.BaseTypePageStatus.EditCheck;
			action.PageParams["readonly"] = true;
			
			action.ExecuteModal();
			
		}
		
		///<summary>
		///编辑经手人档案
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoEmployDetailClick(object sender, EventArgs e)
		{
			// Opens the selected handler's record read-only. An empty id does nothing.
			EtypeEditAction action = new EtypeEditAction();
			
			string employid = this.Form.Etype.Value.ToString();
			
			if (employid == string.Empty)
			{
				return;
			}
			
			action.PageParams["typeid"] = employid;
			action.PageParams["mode"] = CarpaServer.Common.Proxy.BaseTypePageStatus.EditCheck;
			action.PageParams["readonly"] = true;
			
			action.ExecuteModal();
		}

		///<summary>
		///当编辑表格里面的商品时发生改变
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoGridChanged(object sender, EventArgs e)
		{
			this.saveTag = true;
		}
		///<summary>
		///离开当前行前清理未完整录入的行
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		protected virtual void DoSelectionBeforeChanged(object sender, EventArgs e)
		{
			// Runs before the selected row changes. A row with neither code nor name is emptied,
			// and a row with both is kept.
			IHashObject row = this.Form.Grid.SelectedRowData;
			
			if (row == null || row.Count == 0)
			{
				return;
			}
			
			string ptypeuser = row.GetValue<string>("pusercode");
			string ptypename = row.GetValue<string>("pfullname");
			
			if (string.IsNullOrEmpty(ptypeuser) && string.IsNullOrEmpty(ptypename))
			{
				row.Clear();
				this.Form.Grid.ModifySelectedRowData(row);
				return;
			}
			
			if (!string.IsNullOrEmpty(ptypeuser) && !string.IsNullOrEmpty(ptypename))
			{
				return;
			}
			else
			{
				// A row with only one of the two is kept only when its code is empty, it arrived
				// without a code (pusercodeempty from PtypeDataLoop), and its name is set. Any
				// other half-filled row is emptied and deleted.
				if (!(string.IsNullOrEmpty(ptypeuser) && row.GetValue<bool>("pusercodeempty",false) && !string.IsNullOrEmpty(ptypename)))
				{
					row.Clear();
					this.Form.Grid.ModifySelectedRowData(row);
					this.Form.Grid.DeleteSelectedRow();
				}
			}
		}
		/// <summary>
		/// 商品表格列的修改事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoGridChange(object sender, ColumnChangeEventArgs e)
		{
			// When ClientBillUtils.RwoWillDelete reports that the row will be deleted, GridChange
			// is queued on the dispatcher; otherwise it runs at once.
			if (ClientBillUtils.RwoWillDelete(this.Form.Grid, "pfullname", "pusercode"))
			{
				this.Form.Grid.Dispatcher.BeginInvoke(() => this.GridChange(e));
			}
			else
			{
				this.GridChange(e);
			}
		}
		///<summary>
		///当编辑表格里面的商品时发生改变
		///</summary>
		///<param name="e"></param>
		public void GridChange(ColumnChangeEventArgs e)
		{
			// Any column edit marks the bill unsaved, even when no row is selected.
			this.saveTag = true;
			
			if (this.Form.Grid.SelectedRowData == null)
			{
				return;
			}
			
			IHashObject row = this.Form.Grid.SelectedRowData;
			if (row == null || row.Count == 0)
			{
				return;
			}
			switch (e.Column.DataField)
			{
				// A negative quantity becomes 0, then only the totals are recomputed.
				case "qty":
					if (row.GetValue<Decimal>("qty", 0) < 0)
						row["qty"] = 0;
				
					this.Calculation(CQty);
					break;
				case "discount":
					
					// Discount is clamped to 0..10, so 12 becomes 10. The promotion price is then
					// derived from it.
					if (row.GetValue<decimal>("discount", 0) < 0)
						row["discount"] = 0;
					if (row.GetValue<decimal>("discount", 0) > 10)
						row["discount"] = 10;
				
					this.Calculation(CDisCount);
					break;
				case "discountprice":
					if (row.GetValue<decimal>("discountprice", 0) < 0)
						row["discountprice"] = 0;
				
					// Despite its name, the local discount holds the promotion price here. If
					// price over retail price exceeds 10 (250 over 20 gives 12.5), the price is
					// reset to 0 and an error is reported before any recalculation. Otherwise the
					// discount is derived from the price.
					decimal discount = row.GetValue<Decimal>("discountprice", 0);
					decimal retailprice = row.GetValue<Decimal>("retailprice", 0);
					//折扣计算结果大于10时清空促销价
					if (discount > 0 && retailprice > 0)
					{
						decimal disprice = discount / retailprice;
						if (disprice > 10)
						{
							row["discountprice"] = 0;
							this.Form.Grid.ModifySelectedRowData(row);
							UIUtils.CheckError(true, "运算结果折扣列超过允许的值，请重新输入促销价！");
							return;
						}
					}
				
					this.Calculation(CDisCountRetailPrice);
					break;
				default:
					// Other columns (code, name, unit, kw, retail price) only recompute totals.
					// isCallCalculation is cleared when the row will be deleted, so GridRowDeleted
					// does not recompute a second time.
					this.Calculation(CQty);
					this.isCallCalculation = !ClientBillUtils.RwoWillDelete(this.Form.Grid, "pfullname", "pusercode");
					break;
			}
		}
		private void Calculation(int ChangedItem)
		{
			// Recomputes the selected product row and then the single combination row. Inputs are
			// first rounded by FormatData to the configured precision. With no selected row an
			// empty row is used, so in effect only the totals change.
			IHashObject row = this.Form.Grid.SelectedRowData ?? new HashObject();
			decimal qty = FormatData.FormatQty(row.GetValue<decimal>("qty", 0));
			decimal retailprice = FormatData.FormatPrice(row.GetValue<decimal>("retailprice", 0));
			decimal discount = FormatData.FormatDiscount(row.GetValue<decimal>("discount", 0));
			decimal discountprice = FormatData.FormatPrice(row.GetValue<decimal>("discountprice", 0));
			if (retailprice != 0)
			{
				// CDisCount sets price = discount × retail, so 0.8 × 20 = 16. CDisCountRetailPrice
				// sets discount = price ÷ retail, so 15 ÷ 20 = 0.75. Other modes change neither
				// value. A zero retail price skips the division and forces the discount to 0.
				if (ChangedItem == CDisCount)
				{
					discountprice = discount * retailprice;
					row["discountprice"] = FormatData.FormatPrice(discountprice);
				}
				else
				{
					if (ChangedItem == CDisCountRetailPrice)
					{
						discount = discountprice / retailprice;
						row["discount"] = FormatData.FormatDiscount(discount);
					}
				}
			}
			else
			{
				row["discount"] = 0;
			}
			this.Form.Grid.ModifySelectedRowData(row);

			// Totals sum retail × qty and promotion price × qty over every saved row. Rows (retail
			// 20, qty 2, price 16) and (10, 1, 8) give retail 50, promotion 40, and combined
			// discount 40 ÷ 50 = 0.8.
			decimal combRetailPrice = 0;
			decimal combPrice = 0;
			IList list = this.Form.Grid.SaveData();
			foreach (IHashObject row1 in list) 
			{
				decimal RetailPrice = FormatData.FormatPrice(row1.GetValue<decimal>("retailprice", 0));
				decimal Qty = FormatData.FormatQty(row1.GetValue<decimal>("qty", 0));
				decimal DiscountPrice = FormatData.FormatPrice(row1.GetValue<decimal>("discountprice", 0));
				combRetailPrice = combRetailPrice + RetailPrice * Qty;
				combPrice = combPrice + DiscountPrice * Qty;
			}
			IList list1 = this.Form.GridUp.SaveData();
			IHashObject row2 = new HashObject();
			// The combination row is taken from GridUp only when it has exactly one saved row.
			// Otherwise a new row holding only the totals is written to row 0.
			if (list1.Count == 1)
				row2 = list1[0] as IHashObject;
			
			// With a zero total retail price the combined discount is set to 0 instead of
			// dividing, while the promotion total is still written.
			if (combRetailPrice != 0)
			{
				decimal combDiscount = combPrice / combRetailPrice;
				row2["combretailprice"] = FormatData.FormatPrice(combRetailPrice);
				row2["combdiscountprice"] = FormatData.FormatPrice(combPrice);
				row2["combdiscount"] = FormatData.FormatDiscount(combDiscount);
			}
			else
			{
				row2["combretailprice"] =0;
				row2["combdiscountprice"] = FormatData.FormatPrice(combPrice);
				row2["combdiscount"] = 0;
			}
			this.Form.GridUp.ModifyRowData(0, row2);
		}

		/// <summary>
		/// 添加修改单位及价格
		/// </summary>
		internal void DoUnameClick(object sender, EventArgs e)
		{
			// Unit picker on double-click. It is ignored without a row, when the bill is in the
			// Sure state, without a product code, or when ptypetype is not 0.
			IHashObject rowdata = this.Form.Grid.SelectedRowData;
			if (rowdata == null)
				return;
			if (billCurrentState == BillCurrentState.Sure)//审核不能修改
				return;
			if (string.IsNullOrEmpty(rowdata.GetValue<string>("pusercode")))
			{
				return;
			}
			if (rowdata.GetValue<Int32>("ptypetype",0) == 0)
			{
				BillPtypeUnitAction action = new BillPtypeUnitAction();
				
				((IHashObject)action.PageParams)["ptypeid"] = rowdata["ptypeid"];
				((IHashObject)action.PageParams)["pfullname"] = rowdata["pfullname"];
				
				action.ExecuteModal();
				
				// The OK handler rejects a unit whose rate is 0 or less. Otherwise it copies
				// unit1, ucode, preprice4 and urate into the row and recomputes the promotion
				// price from the existing discount.
				action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
				{
					IHashObject UnitselectData = action.Form.Grid.SelectedRowData;
					if (UnitselectData.GetValue<decimal>("urate", 0) <= 0)
					{
						action.Form.Close();
						UIUtils.CheckError(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
						return;
					}
					int ucode = UnitselectData.GetValue<Int32>("ucode", 0);
					rowdata["uname"] = UnitselectData["unit1"];
					rowdata["ucode"] = ucode;
					
					rowdata["retailprice"] = UnitselectData["preprice4"];
					rowdata["urate"] = UnitselectData["urate"];
					this.Form.Grid.ModifySelectedRowData(rowdata);
					this.saveTag = true;
					this.Calculation(CDisCount);
				};
			}
		}
		///<summary>
		///审核或者反审核时所执行的方法
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoAuditClick(object sender, EventArgs e)
		{
			// Calls LimitUtils.Limit for 712 first. In EditCheck mode, a bill whose products are
			// already used in bills cannot be audited or reverse-audited.
			LimitUtils.Limit(712, (OperatorLimit)1, 1);
			if(this.billOpenState == BillOpenState.EditCheck)
			{
				UIUtils.CheckError(BillPosGifPromoService.IsExistPromoPtypeInBill(vchcode),string.Format("促销商品已被使用，不能进行{0}!",this.Form.Audit.Text));
			}
			// Status 0 audits with flow 1. Any other status reverse-audits with flow 2, so a
			// stopped bill is also reverse-audited from here.
			if (this.status == 0)
			{
				// An empty product grid cannot be audited. Unsaved edits on an editable bill must
				// be saved first: the save choice runs CheckBill and then SaveToSettle(false,
				// true), whose callback performs the audit. Cancel or ESC (result 1 or -1) does
				// nothing.
				UIUtils.CheckError(this.EmptyGrid(), "表格中没有数据，请先录入！");
				
				//表格中的数据发生变化，保存之后再进行审核
				if (this.billCurrentState == BillCurrentState.New && this.saveTag == true)
				{
					string tip = "单据内容变动，必须先保存才能审核。是否保存后审核？";
					string[] para = { "确定(S)", "取消(C)" };
					GraspMessageBox.Ask(tip, "单据提示", para, MsgBoxTypeEnum.FourKeys, 0, true, delegate(int result)
					{
						if (result == 1 || result == -1)
						{
							return;
						}
						if (this.CheckBill())
						{
							BusinessComm.WriteLog(this.Form.Title, "保存单据", "", 0);
							this.SaveToSettle(false,true);
						}
					});
					return;
				}
				
				IHashObject arguments = new HashObject();
				
				arguments["vchcode"] = this.vchcode;
				arguments["promotype"] = 3;
				arguments["flow"] = 1;
				arguments["Operater"] = UserInfo.UserID;
				arguments["string"] = string.Empty;
				// A result of 0 means success: status becomes 1, the page locks, and the grid is
				// rebound to its own saved rows. Any other code is shown through ShowFlowMessage
				// with the server's text.
				IHashObject value = this.BillPosGifPromoService.AuditQryPromotionManagement(arguments);
				int result1 = value.GetValue<Int32>("value");
				if (result1 == 0)
				{
					this.status = 1;
					//审核后表格状态锁住为查看状态
					this.billCurrentState = BillCurrentState.Sure;
					
					this.SetReadOnly(true);
					this.Form.AuditName.Label = "审核人：";
					this.Form.AuditName.Text = UserInfo.UserName;
					this.Form.Audit.Text = "反审核";
					this.Form.Grid.DataSource = Form.Grid.SaveData();
				}
				else
				{
					AppUtilsClient.ShowFlowMessage(result1, value.GetValue<string>("@szstring", string.Empty));
				}
				return;
			}
			
			IHashObject arguments1 = new HashObject();
			
			arguments1["vchcode"] = this.vchcode;
			arguments1["promotype"] = 3;
			arguments1["flow"] = 2;
			arguments1["Operater"] = UserInfo.UserID;
			arguments1["string"] = string.Empty;
			IHashObject value1 = this.BillPosGifPromoService.AuditQryPromotionManagement(arguments1);
			int result2 = value1.GetValue<Int32>("value");
			if (result2 == 0)
			{
				// After a reverse audit the bill becomes editable again unless it was opened for
				// viewing or limit 701 with mySelfData fails, the same rule LoadBillDataBase uses.
				this.status = 0;
				//无审核状态的表格需要保存完数据之后处于修改状态
				if (this.billOpenState == BillOpenState.OpenCheck || !LimitUtils.Limit(701, OperatorLimit.mySelfData))
				{
					this.billCurrentState = BillCurrentState.Sure;
					this.SetReadOnly(true);
				}
				else
				{
					this.billCurrentState = BillCurrentState.New;
					this.SetReadOnly(false);
				}
				this.Form.AuditName.Label = "反审核人：";
				this.Form.AuditName.Text = UserInfo.UserName;
				this.Form.Audit.Text = "审核";
				this.Form.Grid.DataSource = Form.Grid.SaveData();
			}
			else
			{
				AppUtilsClient.ShowFlowMessage(result2, value1.GetValue<string>("@szstring", string.Empty));
			}
			
		}
		///<summary>
		///终止和恢复后发生的方法，适用于修改状态
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoStopClick(object sender, EventArgs e)
		{
			// Calls LimitUtils.Limit for 711 first. A stopped bill (status 2) is restored with
			// flow 4 back to status 1; any other status is stopped with flow 3 to status 2. Both
			// calls are asynchronous and change labels only on result 0.
			LimitUtils.Limit(711, (OperatorLimit)1, 1);
			if (this.status == 2)
			{
				IHashObject arguments = new HashObject();
				
				arguments["vchcode"] = this.vchcode;
				arguments["promotype"] = 3;
				arguments["flow"] = 4;
				arguments["Operater"] = UserInfo.UserID;
				arguments["string"] = string.Empty;
				this.BillPosGifPromoService.AuditQryPromotionManagement(arguments, delegate(IHashObject parm)
				                                                        {
				                                                        	string message = string.Empty;
				                                                        	int result = parm.GetValue<Int32>("value");
				                                                        	if (result == 0)
				                                                        	{
				                                                        		this.status = 1;
				                                                        		this.Form.StopName.Label = "恢复人：";
				                                                        		this.Form.StopName.Text = UserInfo.UserName;
				                                                        		this.Form.Stop.Text = "终止";
				                                                        	}
				                                                        	else
				                                                        	{
				                                                        		// On a failed restore, the server's message is
				                                                        		// passed only for result -11. Other codes rely on
				                                                        		// ShowFlowMessage's own text.
				                                                        		if (result == -11)
				                                                        		{
				                                                        			message = parm.GetValue<string>("@szstring", string.Empty);
				                                                        		}
				                                                        		AppUtilsClient.ShowFlowMessage(result, message);
				                                                        	}
				                                                        });
			}
			else
			{
				IHashObject arguments1 = new HashObject();
				
				arguments1["vchcode"] = this.vchcode;
				arguments1["promotype"] = 3;
				arguments1["flow"] = 3;
				arguments1["Operater"] = UserInfo.UserID;
				arguments1["string"] = string.Empty;
				this.BillPosGifPromoService.AuditQryPromotionManagement(arguments1, delegate(IHashObject parm)
				                                                        {
				                                                        	int result = parm.GetValue<Int32>("value");
				                                                        	if (result == 0)
				                                                        	{
				                                                        		this.status = 2;
				                                                        		this.Form.StopName.Label = "终止人：";
				                                                        		this.Form.StopName.Text = UserInfo.UserName;
				                                                        		this.Form.Stop.Text = "恢复";
				                                                        	}
				                                                        	else
				                                                        	{
				                                                        		AppUtilsClient.ShowFlowMessage(result, parm.GetValue<string>("@szstring", string.Empty));
				                                                        	}
				                                                        });
			}
			
		}
		
		internal void DoHelp(object sender, EventArgs e)
		{
			HelpOcx helpOcx = new HelpOcx();
			helpOcx.UseHelpChm(this.Form.Title);
		}
		
		///<summary>
		///窗口关闭事件，点击 关闭 执行
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoFormCloseing(object sender, CancelEventArgs e)
		{
			// The close is always cancelled and redone with Close(true) when nothing needs saving,
			// the bill is in the Sure state, or there are no product rows. Otherwise the user
			// picks save (0), discard (1) or ESC (any other result), which keeps the form open and
			// focuses Ktype.
			e.Cancel = true;
			
			this.Form.Grid.Focus();
			this.Form.GridUp.Focus();
			
			if (!this.saveTag || this.billCurrentState == BillCurrentState.Sure || this.EmptyGrid())
			{
				this.Form.Close(true);
				return;
			}
			
			string tip = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
			string[] para = { "保存单据(S)", "废弃退出(C)" };
			GraspMessageBox.Ask(tip, "单据提示", para, MsgBoxTypeEnum.FourKeys, 0, true, delegate(int result)
			                    {
			                    	if (result == 0)
			                    	{
			                    		// Save runs CheckBill first. SaveToSettle(true, false)
			                    		// closes the form only after the server save succeeds.
			                    		if (!this.CheckBill())
			                    		{
			                    			return;
			                    		}
			                    		BusinessComm.WriteLog(this.Form.Title, "保存单据", "", 0);
			                    		//进行数据存储结算SaveToSettle();
			                    		this.SaveToSettle(true,false);
			                    	}
			                    	else
			                    	{
			                    		if (result == 1)
			                    		{
			                    			this.Form.Close(true);
			                    		}
			                    		else
			                    		{
			                    			this.Form.Ktype.Focus(true); //点击ESC取消
			                    		}
			                    	}
			                    });
		}
		
		///<summary>
		///保存单据并且查看是否成功
		///</summary>
		private void SaveToSettle(bool close,bool audit)
		{
			// Saves in this order: header, combination row, product rows, role data, then the
			// conflict check. Every step after the header runs inside the header save's callback,
			// because each needs the code it returns. The cycle settings are converted first.
			int promoday = 0;
			string[] weeks = { "0", "0", "0", "0", "0", "0", "0" };
			// PromoMode starts as DayWeek's value (0 daily, 1 weekly, 2 monthly) and becomes 3 for
			// monthly-by-week. weeks holds seven 0/1 flags with Sunday first, later joined into
			// WeeksPromo, so Monday plus Wednesday gives 0101000.
			PromoMode = Convert.ToInt32(this.Form.DayWeek.Value);
			string weekname = this.Form.DayWeek.Text;
			switch (PromoMode)
			{
				case 1:
					// 周 
					weeks[0] = this.Form.Sunday.IsChecked ? "1" : "0";
					weeks[1] = this.Form.Monday.IsChecked ? "1" : "0";
					weeks[2] = this.Form.Tuesday.IsChecked ? "1" : "0";
					weeks[3] = this.Form.Wednesday.IsChecked ? "1" : "0";
					weeks[4] = this.Form.Thursday.IsChecked ? "1" : "0";
					weeks[5] = this.Form.Friday.IsChecked ? "1" : "0";
					weeks[6] = this.Form.Saturday.IsChecked ? "1" : "0";
					// period appends the checked weekday names to weekname and returns true when
					// none is checked, which reports the missing cycle.
					UIUtils.CheckError(this.period(weeks, ref weekname), "周期没有设置，请选择每周促销设置！");
					break;
				case 2:
					// 月份  
					if (this.Form.MonthDay.IsChecked)
					{
						// Monthly by day stores the day selector's value as DayPromo. Monthly by
						// week stores the week selector in DayPromo and marks the chosen weekday
						// in weeks, the reverse of the decoding in LoadBillDataBase.
						string value1 = this.Form.MonthDayValue.Text;
						UIUtils.CheckError(string.IsNullOrEmpty(value1), "周期没有设置，请选择促销月份！");
						weekname = weekname+ value1;
						promoday = Convert.ToInt32(this.Form.MonthDayValue.Value);
					}
					else
					{//	周
						if (this.Form.MonthWeek.IsChecked)
						{
							this.PromoMode = 3; //表示月份按周设定
							string Weekvalue1 = this.Form.MonthWeekValueWeek.Text;
							string Dayvalue1 = this.Form.MonthWeekValueDay.Text;
							UIUtils.CheckError(string.IsNullOrEmpty(Weekvalue1) || (string.IsNullOrEmpty((Dayvalue1))), "周期没有设置，请选择促销月份！");
							weekname = weekname + Weekvalue1 + Dayvalue1;
							promoday = Convert.ToInt32(this.Form.MonthWeekValueWeek.Value);
							
							weeks[Convert.ToInt32(this.Form.MonthWeekValueDay.Value)] = "1";
						}
					}
					break;
			}
			// Header fields for SaveToPromoNDX. The product class id and supplier id are always
			// empty, SelBT and PromoCount are 0, and PromoType 3 marks this bill type.
			IHashObject parm = new HashObject();
			parm["VchCode"] = (Int32)this.vchcode;
			parm["BillDate"] = this.Form.InputDate.Text;
			parm["BillName"] = (string)this.Form.PromoName.Text;
			parm["Number"] = (string)this.Form.PromoNumber.Text;
			parm["ktypeid"] = "";//商品分类ID
			parm["SelKT"] = this.Form.Ktype.SelectedIndex;
			parm["btypeID"] = "";//供应商ID
			parm["SelBT"] = 0;
			parm["SelVT"] = this.Form.VType.SelectedIndex;
			parm["etypeid"] = Convert.ToString(this.Form.Etype.Value); //经手人ID
			parm["summary"] = (string)this.Form.Summary.Text; //摘要
			parm["InputNo"] = UserInfo.UserID;
			
			parm["PromoStartDate"] = this.Form.StartDate.Text;
			parm["PromoEndDate"] = this.Form.EndDate.Text;
			parm["PromoStartTime"] = (string)this.Form.StartTime.Text;
			parm["PromoEndTime"] = (string)this.Form.EndTime.Text;

			parm["PromoCyc"] = weekname;
			parm["PromoMode"] = (Int32)this.PromoMode;
			string weekspromo = string.Empty;
			foreach (string weeksname in weeks)
			{
				weekspromo += weeksname;
			}
			parm["WeeksPromo"] = weekspromo;
			parm["DayPromo"] = promoday;
			parm["PromoCount"] = 0;
			parm["PromoType"] = 3;
			parm["isalone"] = this.Form.IsAlone.IsChecked?1:0;
			
			BillPromoService.SaveToPromoNDX(parm, delegate(int returnvalue) {
			                               	// A negative return is an error code: -1 already
			                               	// audited, -3 no promotion date under the rule, -4
			                               	// duplicate name, -5 duplicate number, -6 and -7
			                               	// handler or creator removed or classified. Any other
			                               	// negative value gets a general failure message.
			                               	if (returnvalue < 0)
			                               	{	//促销单已经审核或者无效
			                               		UIUtils.CheckError(returnvalue == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
			                               		//该促销单没有可以进行促销的具体日期
			                               		UIUtils.CheckError(returnvalue == -3, "该促销单在设定的促销规则下，无具体可促销的日期存在；请修改促销日期或促销规则!");
			                               		if (returnvalue == -4)
			                               		{
			                               			this.Form.PromoName.Focus(true);
			                               			UIUtils.CheckError(returnvalue == -4, "促销单名称已经存在，请修改！");
			                               		}
			                               		UIUtils.CheckError(returnvalue == -5, "单据编号已经存在，请修改！");
			                               		//经手人已经分类或者被删除
			                               		UIUtils.CheckError(returnvalue == -6, "保存失败，经手人信息已经被删除或分类！");
			                               		//制单人已经分类或者被删除
			                               		UIUtils.CheckError(returnvalue == -7, "保存失败，制单人信息已经被删除或分类！");
			                               		UIUtils.CheckError(true, "保存失败，请梢后重试！");
			                               	}
			                               	//将表头数据存在临时表
			                               	IList upList = this.Form.GridUp.SaveData();
			                               	IHashObject rowForUp = upList[0] as IHashObject;
			                               	IHashObject paraUp = new HashObject();
			                               	paraUp["Vchcode"] = returnvalue;
			                               	paraUp["vchtemp"] = this.vchcode;
			                               	paraUp["pfullName"] = rowForUp.GetValue<string>("combptypename");
			                               	paraUp["PUserCode"] = rowForUp.GetValue<string>("combpusercode");
			                               	paraUp["PBarCode"] = rowForUp.GetValue<string>("combpbarcode");
			                               	paraUp["RetailPrice"] = rowForUp.GetValue<string>("combretailprice");
			                               	paraUp["DisCount"] = rowForUp.GetValue<string>("combdiscount");
			                               	paraUp["DisCountPrice"] = rowForUp.GetValue<string>("combdiscountprice");
			                               	this.Service.SaveBillPosCombPromoUp(paraUp);
			                               	//将表体数据存储到子表
			                               	IList list = this.Form.Grid.SaveData();
			                               	
			                               	// Only rows with a product id are saved, each with its
			                               	// grid row index. A negative result reports row
			                               	// __rowIndex + 1, so index 4 is row 5. -4 and -10 name
			                               	// the kw data, -3 the product, and any other code the
			                               	// unit.
			                               	foreach (IHashObject row in list)
			                               	{
			                               		if (row != null)
			                               		{
			                               			if (!string.IsNullOrEmpty(row.GetValue<string>("ptypeid",string.Empty)))
			                               			{
			                               				
			                               				Int32 rowid = row.GetValue<Int32>("__rowIndex");
			                               				
			                               				IHashObject para = new HashObject();
			                               				para["Vchcode"]=(Int32)returnvalue;
			                               				para["ptypeid"] = row.GetValue<string>("ptypeid",string.Empty);
			                               				para["kwtypeid"] = row.GetValue<string>("kwtypeid",string.Empty);
			                               				para["Unit"] = row.GetValue<string>("ucode",string.Empty);; //基本单位 
			                               				para["Qty"] = row.GetValue<decimal>("qty");
			                               				para["RetailPrice"] = row.GetValue<decimal>("retailprice");
			                               				para["DisCount"] = row.GetValue<decimal>("discount");
			                               				para["DisCountPrice"] = row.GetValue<decimal>("discountprice");
			                               				para["RowId"] = rowid;
			                               				int result = this.Service.SaveBillPosCombPromoDown(para);
			                               				if (result < 0)
			                               				{
			                               					UIUtils.CheckError(result==-4,string.Format("数据保存失败，原因：第{0}行商品有不存在的{1}！",rowid+1,SysData.KwTypeName));
			                               					UIUtils.CheckError(result==-10,string.Format("数据保存失败，原因：第{0}行商品的{1}规则发生变化了！",rowid+1,SysData.KwTypeName));
			                               					UIUtils.CheckError(result == -3, string.Format("数据保存失败，原因：第{0}行商品已经被删除或分类！", rowid + 1));
			                               					UIUtils.CheckError(true, string.Format("数据保存失败，原因：第{0}行商品所使用的辅助单位已经被删除！", rowid + 1));
			                               				}
			                               			}
			                               		}
			                               	}

			                               	//保存POS促销的4K数据
			                               	string guid = System.Guid.NewGuid().ToString();
			                               	//保存当前临时方案商品分类权限数据[4k方式]
			                               	if (this.Form.Ktype.SelectedIndex == 1)
			                               	{
			                               		BillPromoService.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(this.Form.Grid_KT, guid));
			                               	}
			                               	
			                               	if (this.Form.VType.SelectedIndex == 1)
			                               	{
			                               		BillPromoService.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(this.Form.Grid_VT, guid));
			                               	}
			                               	// Both role lists were staged under one new GUID
			                               	// above. CheckPosPromoConflict now checks them with
			                               	// the returned code as VchcodeTemp: -1 means audited,
			                               	// -3 missing, and other negatives show the server's
			                               	// text or a general failure.
			                               	IHashObject parm1 = new HashObject();
			                               	parm1["DealGUID"] = guid;
			                               	parm1["Vchcode"] = this.vchcode;
			                               	parm1["VchcodeTemp"] = returnvalue;
			                               	parm1["PromoType"] = 3;
			                               	parm1["szString"] = string.Empty;
			                               	IHashObject result1 = this.BillPosGifPromoService.CheckPosPromoConflict(parm1);
			                               	int returnresult = result1.GetValue<Int32>("result",0);
			                               	if (returnresult < 0)
			                               	{
			                               		UIUtils.CheckError(returnresult == -1, "该促销单已经审核，不能再对该单据的修改进行保存！");
			                               		UIUtils.CheckError(returnresult == -3, "该促销单不存在或已经被删除，不能再对该单据的修改进行保存！");
			                               		try
			                               		{
			                               			UIUtils.CheckError(true, result1.GetValue<string>("@szstring", "保存失败！"), string.Empty);
			                               		}
			                               		catch
			                               		{
			                               			UIUtils.CheckError(true, "保存失败！");
			                               		}
			                               	}
			                               	
			                               	
			                               	// A new bill adopts the returned code, so later saves
			                               	// and the following audit use it.
			                               	if (this.vchcode == 0)
			                               	{
			                               		this.vchcode = returnvalue;
			                               	}
			                               	if (close == true)
			                               	{
			                               		this.Form.Close(true);
			                               	}

			                               	// saveTag is cleared before the optional audit, so a
			                               	// failed audit does not trigger another save prompt.
			                               	this.saveTag = false;
			                               	//保存数据并且审核
			                               	if (audit == true)
			                               	{
			                               		
			                               		// Save-then-audit path from DoAuditClick. It makes
			                               		// the same flow-1 call as a direct audit,
			                               		// asynchronously, and locks the page on success.
			                               		IHashObject arguments = new HashObject();
			                               		
			                               		arguments["vchcode"] = this.vchcode;
			                               		arguments["promotype"] = 3;
			                               		arguments["flow"] = 1;
			                               		arguments["Operater"] = UserInfo.UserID;
			                               		arguments["string"] = string.Empty;
			                               		this.BillPosGifPromoService.AuditQryPromotionManagement(arguments, delegate(IHashObject parm2)
                               {
                               	int result = parm2.GetValue<Int32>("value");
                               	if (result == 0)
                               	{
                               		this.status = 1;
                               		//审核后表格状态锁住为查看状态
                               		this.billCurrentState = BillCurrentState.Sure;
                               		
                               		this.SetReadOnly(true);
                               		this.Form.AuditName.Label = "审核人：";
                               		this.Form.AuditName.Text = UserInfo.UserName;
                               		this.Form.Audit.Text = "反审核";
                               		
                               		this.Form.Grid.DataSource = Form.Grid.SaveData();
                               	}
                               	else
                               	{
                               		AppUtilsClient.ShowFlowMessage(result,parm2.GetValue<string>("@szstring",string.Empty));
                               	}
                               });
			                               	}
			                               });
		}
		/// <summary>
		/// Maps 0..6 to the Sunday..Saturday names, matching the order of weeks. Any other value
		/// gives an empty string.
		/// </summary>
		private string ChangeWord(int day)
		{
			string value = string.Empty;
			switch (day)
			{
				case 0:
					value = "周日";
					break;
				case 1:
					value = "周一";
					break;
				case 2:
					value = "周二";
					break;
				case 3:
					value = "周三";
					break;
				case 4:
					value = "周四";
					break;
				case 5:
					value = "周五";
					break;
				case 6:
					value = "周六";
					break;
			}
			return value;
		}
		///<summary>
		///周期判断
		///</summary> 
		/// <param name="lsweeks"></param>
		/// <param name="lsPromoCyc"></param>
		private bool period(string[] lsweeks, ref string lsPromoCyc)
		{
			//计算循环期间
			bool falg = true;
			// Returns true only when no flag is 1. Each checked weekday is appended, with 、 before
			// every one after the first, so 0101000 appends 周一、周三 to the current text.
			for (int n = 0; n < lsweeks.Length; n++)
			{
				if (lsweeks[n] == "1")
				{
					if (falg)
					{
						lsPromoCyc = lsPromoCyc + ChangeWord(n);
					}
					else
					{
						lsPromoCyc = lsPromoCyc + "、" + ChangeWord(n);
					}
					falg = false;
				}
			}
			return falg;
		}
		///<summary>
		///保存数据判断效验
		///</summary>
		///<returns></returns>
		private bool CheckBill()
		{
			//保存时再获得一次当前表格数据
			this.CheckRoleData();
			// Checks run in order and stop at the first failure, focusing the field concerned;
			// CheckRoleData runs before all of them. In EditCheck mode, a bill whose products are
			// already used in bills cannot be changed.
			if(this.billOpenState == BillOpenState.EditCheck)
			{
				UIUtils.CheckError(BillPosGifPromoService.IsExistPromoPtypeInBill(vchcode), "促销商品已被使用，不能修改该促销单！");
			}
			if (string.IsNullOrEmpty(this.Form.PromoName.Text))
			{
				this.Form.PromoName.Focus(true);
				UIUtils.CheckError(true, "促销单名称不能为空，请修改！");
				return false;
			}
			string str1 = this.Form.PromoNumber.Text;
			// The number must be unique among PromoNDX bills other than this one; the extra clause
			// leaves out the current code. An empty number that repeats is also rejected, with its
			// own message.
			Boolean repeatErr = this.BillPosGifPromoService.IsRepeatRec("PromoNDX", "number", str1, "c", ("and vchcode <> " + this.vchcode));
			if (repeatErr)
			{
				this.Form.PromoNumber.Focus(true);
				UIUtils.CheckError(string.IsNullOrEmpty(str1), "促销单编号为空的单据已经存在，请修改！");
				UIUtils.CheckError(!string.IsNullOrEmpty(str1), string.Format("促销单编号为【{0}】单据已经存在，请修改！",str1)); 
				return false;
			}
			// The start date must not be after the end date, the span may be at most 365 days, and
			// the start time must not be after the end time.
			if (this.Form.StartDate.Date > this.Form.EndDate.Date)
			{
				this.Form.StartDate.Focus(true);
				
				UIUtils.CheckError(true, "开始日期不能大于结束日期");
				return false;
			}
			if ((this.Form.EndDate.Date - this.Form.StartDate.Date) > TimeSpan.FromDays(365))
			{
				this.Form.StartDate.Focus(true);
				UIUtils.CheckError(true, "促销单的结束日期和开始日期之差不能超过365天");
				return false;
			}
			if (Convert.ToDateTime(this.Form.StartTime.Value) > Convert.ToDateTime(this.Form.EndTime.Value))
			{
				this.Form.StartTime.Focus(true);
				UIUtils.CheckError(true, "开始时间不能大于结束时间");
				return false;
			}
			//判断经手人是否分类或者被删除
			if (this.Form.Etype.Text != "" && this.GoodsService.Ischeckcalss("E", this.Form.Etype.Value.ToString()))
			{
				// A selected handler that has been classified, or deleted, cannot be saved.
				this.Form.Etype.Focus(true);
				UIUtils.CheckError(true, "经手人已经被分类，请重新选择！");
				return false;
			}
			//判断经手人是否被删除
			if (this.Form.Etype.Text != "" && this.GoodsService.Ischeckdel("E", this.Form.Etype.Value.ToString()))
			{
				if(this.GoodsService.Ischeckdel("E", this.Form.Etype.Value.ToString()))
				{
					this.Form.Etype.Focus(true);
					UIUtils.CheckError(true, "经手人已经被删除，请重新选择！");
				}
				return false;
			}
			
			//检查组合商品，组合促销价不能为零，组合商品名称不能为空
			IList listup = this.Form.GridUp.SaveData();
			if (listup.Count == 0)
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的名称不能为空！");
				return false;
			}
			//这个表头实际上只有一行
			IHashObject rowup = listup[0] as IHashObject;
			string comname = rowup.GetValue<string>("combptypename", string.Empty);
			if(string.IsNullOrEmpty(comname))
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的名称不能为空！");
				return false;
			}
			string comcode = rowup.GetValue<string>("combpusercode", string.Empty);
			if (string.IsNullOrEmpty(comcode))
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的编号不能为空！");
				return false;
			}
			if(this.Service.IsExistBasePtype(BaseInfoStrType.ptype,"pusercode",comcode))
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的编号不能与商品基本信息中编号重复！");
				return false;
			}
			if(this.Service.IsExistBasePtype(BaseInfoStrType.itemSale,"isusercode",comcode))
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的编号不能与组合套件信息中编号重复！");
				return false;
			}
			string combarcode = rowup.GetValue<string>("combpbarcode", string.Empty);
			if (string.IsNullOrEmpty(combarcode)) 
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的条码不能为空！");
				return false;
			}
			
			if(this.Service.IsExistBasePtype(BaseInfoStrType.itemSale,"Barcode",combarcode))
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的条码不能与组合套件信息中条码重复！");
				return false;
			}
			if(this.Service.IsExistBasePtype("xw_PtypeBarCode","BarCode",combarcode))
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品的条码不能与商品基本信息中条码重复！");
				return false;
			}
			
			IHashObject ptypeResult = this.Service.GetOneCombPtype("barcode",combarcode);
			if (ptypeResult != null)
			{
				string ptypename = ptypeResult.GetValue<string>("billname", string.Empty);
				string ptypevchcode = ptypeResult.GetValue<string>("vchcode", string.Empty);
				
				bool daoptyperes = false;
				// GetOneCombPtype finds a bill already using the barcode. It conflicts only when
				// that bill's code differs from this one, so saving the same bill again passes.
				if (!string.IsNullOrEmpty(ptypevchcode) && Convert.ToInt32(ptypevchcode) != vchcode )
				{
					daoptyperes = true;
				}
				if (daoptyperes == true)
				{
					this.Form.Grid.Focus();
					UIUtils.CheckError(true, string.Format("组合商品的条码不能重复！该组合商品条码已经在促销单【{0}】中存在，请重新输入！", ptypename));
					return false;
				}
			}
			IHashObject ptypeCodeResult = this.Service.GetOneCombPtype("pusercode",comcode);
			if (ptypeCodeResult != null)
			{
				string ptypename = ptypeCodeResult.GetValue<string>("billname", string.Empty);
				string ptypevchcode = ptypeCodeResult.GetValue<string>("vchcode", string.Empty);

				bool daoptyperes = false;
				if (!string.IsNullOrEmpty(ptypevchcode) && Convert.ToInt32(ptypevchcode) != vchcode )
				{
					daoptyperes = true;
				}
				if (daoptyperes == true)
				{
					this.Form.Grid.Focus();
					UIUtils.CheckError(true, string.Format("组合商品的编号不能重复！该组合商品编号已经在促销单【{0}】中存在，请重新输入！", ptypename));
					return false;
				}
			}
			// The combination promotion price must be nonzero and the combined discount within
			// 0..10. Both come from Calculation's totals.
			if(rowup.GetValue<decimal>("combdiscountprice") == 0)
			{
				this.Form.Grid.Focus();
				UIUtils.CheckError(true, "组合商品的促销价不能为零！");
				return false;
			}
			
			decimal disc = rowup.GetValue<decimal>("combdiscount");
			if (disc > 10 || disc < 0)
			{
				this.Form.Grid.Focus();
				UIUtils.CheckError(true,"组合商品折扣异常，折扣值应该在 0..10之间。请检查下表网格中各商品折扣或促销价的输入是否正确！");
				return false;
			}
			IHashObject targetRow = this.Form.GridUp.SelectedRowData;
			// Totals of 1E12 or more are reported as errors. Both values are read from GridUp's
			// selected row.
			if(targetRow.GetValue<Double>("combretailprice", 0) >= 1E12)
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品组合零售价异常，组合零售价应小于1000000000000！");
			}
			if(targetRow.GetValue<Double>("combdiscountprice", 0) >= 1E12)
			{
				this.Form.GridUp.Focus();
				UIUtils.CheckError(true, "组合商品组合促销价异常，组合促销价应小于1000000000000！");
			}
			//检查商品，判断必须录入，不能为空

			IList list = this.Form.Grid.SaveData();
			foreach (IHashObject row in list)
			{
				if (row != null)
				{
					// Messages number rows as __rowIndex + 1. Each product row must be
					// unclassified, not deleted and not stopped, with quantity and promotion price
					// above zero, an existing unit, and a positive base quantity from qty and
					// urate. When SysData.TraDevVersion is 4 and kwmancode is 1, it also needs a
					// kw id.
					Int32 rowid = row.GetValue<Int32>("__rowIndex") + 1;
					if (!string.IsNullOrEmpty(row.GetValue<string>("ptypeid",string.Empty)))
					{
						if (BillPromoService.Ischeckcalss("P", row.GetValue<string>("ptypeid",string.Empty)))
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行的商品已经被分类，不能保存！",rowid));
							return false;
						}
						else if (BillPromoService.Ischeckdel("P", row.GetValue<string>("ptypeid",string.Empty)))
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行的商品已经被删除，不能保存！", rowid));
							return false;
						}
						else if (BillPromoService.Ischeckisstop("P", row.GetValue<string>("ptypeid",string.Empty)))
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行的商品已经被停用，不能保存！", rowid));
							return false;
						}
						if(row.GetValue<Decimal>("qty") <= 0)
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行商品的数量必须大于零！", rowid));
							return false;
						}
						if(row.GetValue<Decimal>("discountprice") <= 0)
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行商品的促销价必须大于零！", rowid));
							return false;
						}
						if (!BillPromoService.IsExistPtypeUnit(row.GetValue<string>("ptypeid", string.Empty), row.GetValue<string>("ucode", string.Empty)))
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行商品的辅助单位已经被删除！", rowid));
							return false;
						}
						decimal qty = row.GetValue<decimal>("qty");
						decimal urate = row.GetValue<decimal>("urate");
						decimal baseQty = CalcRunner.CalcBaseQty(qty, urate);
						if (baseQty <= 0)
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行录入错误,数量或换算出来的基本单位数量为0！", rowid));
							return false;
						}
						if (SysData.TraDevVersion == 4 && row.GetValue<int>("kwmancode") == 1 && CustomString.Empty(row.GetValue<string>("kwtypeid", string.Empty)))
						{
							this.Form.Grid.Focus();
							UIUtils.CheckError(true, string.Format("第{0}行{1}录入错误！", rowid, SysData.KwTypeName));
							return false;
						}
						// Two rows with the same product and unit are rejected. When
						// SysData.TraDevVersion is 4, they are allowed if their kw ids differ. The
						// first duplicate found ends the check.
						for (int i = 0; i <= list.Count - 1; i++)//判断表格中是否存在重复的商品和其商品单位
						{
							IHashObject rw = list[i] as IHashObject;
							if (!string.IsNullOrEmpty(rw.GetValue<string>("ptypeid",string.Empty))
							    && rw.GetValue<string>("ptypeid",string.Empty) == row.GetValue<string>("ptypeid",string.Empty) 
							    && rw.GetValue<string>("ucode",string.Empty) == row.GetValue<string>("ucode",string.Empty) 
							    && rw.GetValue<string>("__rowIndex",string.Empty) != row.GetValue<string>("__rowIndex",string.Empty))
							{
								if (SysData.TraDevVersion == 4) 
								{
									if(rw.GetValue<string>("kwtypeid", string.Empty) != row.GetValue<string>("kwtypeid", string.Empty))
									{
										continue;
									}
									else
									{
										this.Form.Grid.Focus();
										UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品，商品单位，{2}都相同，不能保存！",rw.GetValue<int>("__rowIndex",0)+1,rowid,SysData.KwTypeName));
										return false;
									}
								}
								this.Form.Grid.Focus();
								UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品，商品单位都相同，不能保存！",rw.GetValue<int>("__rowIndex",0)+1,rowid));
								return false;
							}
						}
					}
				}
			}
			//判断表格里面的是否有非移动加权平均算法、明细管理、序列管理商品
			if (!this.CheckPtypeType(list))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Validates the role grid of each scope set to index 1. On an error it switches to that
		/// grid's tab: the member tab is index 2 when the product tab is also shown, else 1.
		/// </summary>
		internal void CheckRoleData()
		{
			string errormess = string.Empty;
			if (this.Form.Ktype.SelectedIndex == 1)
			{
				errormess = SalesCommon.GetRoleErrMsg(this.Form.Grid_KT, this.Form.TabKT.Caption);
				if (!string.IsNullOrEmpty(errormess))
				{
					this.Form.pageControl.SelectedTabIndex = 1;
					this.Form.Grid_KT.Focus();
					UIUtils.CheckError(true, errormess);
				}
			}
			if (this.Form.VType.SelectedIndex == 1)
			{
				errormess = SalesCommon.GetRoleErrMsg(this.Form.Grid_VT, this.Form.TabVT.Caption);
				if (!string.IsNullOrEmpty(errormess))
				{
					this.Form.pageControl.SelectedTabIndex = this.Form.Ktype.SelectedIndex == 1 ? 2 : 1;
					this.Form.Grid_VT.Focus();
					UIUtils.CheckError(true, errormess);
				}
			}
		}
		/// <summary>
		/// 不符合条件的商品不能保存
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		private bool CheckPtypeType(IList list)
		{
			// Rejects any product whose cached base record has a cost mode other than 0,
			// detail-code management, or serial-number management. Rows without a product id or
			// without cached data are skipped.
			int index = 1;
			foreach (IHashObject row in list)
			{
				int costmode = -1;
				if (row == null)
				{
					continue;
				}
				index = row.GetValue<Int32>("__rowIndex") + 1;
				string ptypeid = row.GetValue<string>("ptypeid",string.Empty);
				if (string.IsNullOrEmpty(ptypeid))
				{
					continue;
				}
				IHashObject ptypeinfo = AppUtilsClient.GetbaseInfoCach(BaseInfoStrType.ptype, ptypeid);
				if (ptypeinfo == null)
				{
					continue;
				}
				costmode = ptypeinfo.GetValue<int>("costmode", 0);
				if (costmode != 0)
				{
					this.Form.Grid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品是非移动加权平均成本算法的商品！不能保存！", index));
					return false;
				}
				costmode = ptypeinfo.GetValue<int>("pgmancode", 0);
				if (costmode != 0)
				{
					this.Form.Grid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品是明细码商品！不能保存！", index));
					return false;
				}
				costmode = ptypeinfo.GetValue<int>("snmancode", 0);
				if (costmode == 1)
				{
					this.Form.Grid.Focus();
					UIUtils.CheckError(true, string.Format("第{0}行的商品是序列号商品！不能保存！", index));
					return false;
				}
			}
			return true;
		}
		///<summary>
		///通过编辑状态进行数据的获取
		///</summary>
		///<param name="edit"></param>
		///<param name="data"></param>
		private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
		{
			// Enter in a selector edit. The typed row goes through AfterPTypeSelector as a one-row
			// list and the selector mode is refreshed. Focus then moves to the kw column when the
			// product uses kw management (SysData.TraDevVersion 4), or otherwise to qty through
			// the dispatcher.
			XWGrid grid = (XWGrid)edit.Grid;
			IHashObjectList list = new HashObjectList();
			list.Add(data);
			this.AfterPTypeSelector(list, grid);
			this.ChangeSelectMult();
			this.saveTag = true;

			if (SysData.TraDevVersion == 4) 
			{
				IHashObject row = this.Form.Grid.SelectedRowData;
				if (row != null && ClientBillUtils.IsKwManCode(row.GetValue<string>("ptypeid", string.Empty)))
				{
					this.Form.Grid.FocusSelectedRowColumn("kwusercode");
				}
				else
				{
					this.Form.Grid.Dispatcher.BeginInvoke(() => this.Form.Grid.FocusSelectedRowColumn("qty"));
				}
			}
			else
			{
				this.Form.Grid.Dispatcher.BeginInvoke(()=>this.Form.Grid.FocusSelectedRowColumn("qty"));
			}
		}
		///<summary>
		///表格的商品发生变化
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void ptype_Change(object sender, ColumnChangeEventArgs e)
		{
			this.saveTag = true;
		}
		///<summary>
		///通过编辑状态进行数据的获取
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
		{
			// Rows returned by the selector dialog are reduced to leaf entries before they are
			// added. Focus then moves as in TcSearch, but without going through the dispatcher.
			XWGrid grid = (XWGrid)(e.Edit as GraspXWSelectorEdit).Grid;
			IHashObjectList list = (e.Form.Action as TcBasePageAction).ReturnRowDataList;
			//过滤掉有子节点的行
			list = SalesCommon.GetOnlyChiled(list);
			this.AfterPTypeSelector(list, grid);

			if (SysData.TraDevVersion == 4)
			{
				IHashObject row = this.Form.Grid.SelectedRowData;
				if (row != null && ClientBillUtils.IsKwManCode(row.GetValue<string>("ptypeid", string.Empty)))
				{
					this.Form.Grid.FocusSelectedRowColumn("kwusercode");
				}
				else
				{
					this.Form.Grid.FocusSelectedRowColumn("qty");
				}
			}
			else
			{
				this.Form.Grid.FocusSelectedRowColumn("qty");
			}
			this.ChangeSelectMult();
			this.saveTag = true;
		}
		
		///<summary>
		///对返回的商品数据进行处理
		///</summary>
		///<param name="data"></param>
		///<param name="grid"></param>
		internal void AfterPTypeSelector(System.Collections.IList data, XWGrid grid)
		{
			//-------------返回选择档案时传回来的商品列表--重复放入商品
			if (data == null || data.Count == 0)
			{
				return;
			}
			// In multi-select mode every row with sonnum 0 is converted and added from the
			// selected row downward via AddGridData. Otherwise only the first row is converted,
			// checked and written into the selected row.
			if (this.multFlag)
			{ //选择商品档案--的多行
				HashObjectList oldData = new HashObjectList();
				foreach (IHashObject row in data)
				{
					if (row.GetValue<Int32>("sonnum") == 0)
					{
						IHashObject row1 = this.ToNewRow(row);
						oldData.Add(row1);
					}
				}
				this.AddGridData(oldData, grid);
			}
			else
			{
				//选择商品档案--的单行
				IHashObject newRow = this.ToNewRow(data[0] as HashObject);
				// The single-row path refuses products with a nonzero cost mode, detail codes or
				// serial numbers. It shows a message and leaves the row unchanged.
				if (newRow.GetValue<int>("costmode") != 0)
				{
					UIUtils.CheckAlert(true, string.Format("商品【{0}】是非移动加权平均成本算法的商品！\nPOS促销单不支持非移动加权平均成本算法的商品！",
					                                       newRow.GetValue<string>("pfullname", string.Empty)));
					return;
				}
			
				int pgmancode = newRow.GetValue<Int32>("pgmancode", 0);
				int snmancode = newRow.GetValue<Int32>("snmancode", 0);
				string pname = newRow.GetValue<string>("pfullname","");
				if (pgmancode != 0)
				{
					string message1 = string.Format("商品【{0}】是明细码商品！", pname) + "\r\nPOS促销单不支持录入明细码商品！";
					GraspMessageBox.Show(message1);
					return;
				}
				else
				{
					if (snmancode != 0)
					{
						string message2 = string.Format("商品【{0}】是序列号商品！", pname) + "\r\nPOS促销单不支持录入序列号商品！";
						GraspMessageBox.Show(message2);
						return;
					}
				}
				grid.ModifySelectedRowData(newRow);
			}
		}
		/// <summary>
		/// Shows one message per list entry from rowCount on, opening the next when the current box
		/// closes. It stops once rowCount passes the last entry.
		/// </summary>
		private void ShowError(Carpa.Collections.IHashObjectList errorList, int rowCount)
		{
			if (errorList.Count - 1 >= rowCount)
			{
				string message = string.Format("商品【{0}】是非移动加权平均成本算法的商品！\nPOS促销单不支持非移动加权平均成本算法的商品！",
				                               errorList[rowCount].GetValue<string>("pfullname", string.Empty));
				Galbenia.Windows.Common.MessageBox.Show(message, () => this.ShowError(errorList, rowCount + 1));
			}
		}
		///<summary>
		///将数据转化后的行
		///</summary>
		///<param name="row"></param>
		///<returns></returns>
		private IHashObject ToNewRow(IHashObject row)
		{
			// Copies the fields the grid needs from a selector row; without a product id the
			// result is empty. A new row starts with quantity 1, retail price from preprice4, the
			// unit name looked up from ptypeid and ucode, and costmode from ptypeid_costmode.
			string ptypeId = row.GetValue<string>("ptypeid", string.Empty);
			
			IHashObject row1 = new HashObject();
			
			if (string.IsNullOrEmpty(ptypeId))
			{
				return row1;
			}
			row1["ptypeid"] = ptypeId;
			row1["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
			row1["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
			row1["ucode"] = row.GetValue<Int32>("ucode");
			row1["urate"] = row.GetValue<Int32>("urate"); ;
			row1["pgmancode"] = row.GetValue<string>("pgmancode");
			row1["snmancode"] = row.GetValue<string>("snmancode");
			row1["kwmancode"] = row.GetValue<string>("kwmancode");
			
			row1["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
			row1["kwfullname"] = row.GetValue<string>("kwfullname", string.Empty);
			row1["kwusercode"] = row.GetValue<string>("kwusercode", string.Empty);
			row1["uname"] = ClientBillUtils.GetUnitBaseInfo("name", row1.GetValue<String>("ptypeid"), row1.GetValue<Int32>("ucode"));
			row1["qty"] = 1;
			
			row1["retailprice"] = row.GetValue<Decimal>("preprice4", 0);
			row1["costmode"] = row.GetValue<int>("ptypeid_costmode");
			
			return row1;
		}
		
		
		///<summary>
		///表格里面判断只行的情况
		///</summary>
		///<param name="list"></param>
		///<param name="grid"></param>
		internal void AddGridData(IList list, XWGrid grid)
		{
			if (list.Count == 0)
			{
				return;
			}
			
			// IsTemporaryDisabled is set around PtypeDataLoop; the loop's catch also clears it
			// when a row cannot be appended. Rows are placed starting at the currently selected
			// row.
			this.Form.IsTemporaryDisabled = true;
			
			//新增的数据的位置位于当前表格的位置
			int currIndex = grid.SelectedRowIndex;
			//将新增的数据添加到表格里面
			this.PtypeDataLoop(list, grid, 0, currIndex);
			
			this.Form.IsTemporaryDisabled = false;
		}
		
		
		///<summary>
		///将商品加入到档案表格里面
		///</summary>
		///<param name="list">当前数据</param>
		///<param name="grid">需要添加数据的表格</param>
		///<param name="listIndex">原数据的行数</param>
		///<param name="rowIndex">表格选中行的位置</param>
		public void PtypeDataLoop(IList list, XWGrid grid, Int32 listIndex, Int32 rowIndex = 0)
		{
			// Handles one list entry per call and recurses for the next. Products with detail
			// codes, serial numbers or a nonzero cost mode are skipped after a message, and the
			// loop resumes from the message box callback with the same target row, so rejected
			// entries take no grid row.
			if (listIndex >= list.Count)
			{
				return;
			}
			
			IHashObject rowdata = list[listIndex] as IHashObject;
			
			if (rowdata == null || listIndex == list.Count)
			{
				return;
			}
			
			try
			{
				grid.CheckCanAppend();//判断该行是否能加入到当前表格
			}
			catch (Exception)
			{
				this.Form.IsTemporaryDisabled = false;
				throw;
			}
			
			// pusercodeempty records that the product arrived without a code.
			// DoSelectionBeforeChanged reads it to keep a row that has only a name.
			rowdata["pusercodeempty"] = (rowdata["pusercode"].ToString() == string.Empty);
			
			int pgmancode = rowdata.GetValue<Int32>("pgmancode", 0);
			int snmancode = rowdata.GetValue<Int32>("snmancode", 0);
			int costmode = rowdata.GetValue<Int32>("costmode", 0);
			string pname = rowdata.GetValue<string>("pfullname", "");
			if(pgmancode != 0)
			{
				string message1 = string.Format("商品【{0}】是明细码商品！", pname) + "\r\nPOS促销单不支持录入明细码商品！";
				GraspMessageBox.Show(message1,
				                     delegate {
				                     	listIndex++;
				                     	this.PtypeDataLoop(list, grid, listIndex, rowIndex);
				                     });
				return;
			}
			if (snmancode != 0) 
			{
				string message2 = string.Format("商品【{0}】是序列号商品！", pname) + "\r\nPOS促销单不支持录入序列号商品！";
				GraspMessageBox.Show(message2,delegate {
				                     	listIndex++;
				                     	this.PtypeDataLoop(list, grid, listIndex, rowIndex);
				                     });
				return;
			}
			if (costmode != 0) 
			{
				string message3 = string.Format("商品【{0}】是非移动加权平均成本算法的商品！", pname) + "\r\nPOS促销单不支持非移动加权平均成本算法的商品！";
				GraspMessageBox.Show(message3,delegate {
				                     	listIndex++;
				                     	this.PtypeDataLoop(list, grid, listIndex, rowIndex);
				                     });
				return;
			}
			// At most 500 rows. An entry is written while rowIndex is below RowCount - 1, or at
			// index 499 when that is the last row. Starting at row 3 with three accepted entries
			// fills rows 3, 4 and 5.
			int rowMaxNum = 500;
			//当前表格的行数大于规定的位置退出
			if (rowIndex >= rowMaxNum)
			{
				return;
			}

			if (rowIndex < rowMaxNum && rowIndex < grid.RowCount - 1)
			{
				grid.ModifyRowData(rowIndex, rowdata);
			}
			else
				if (rowIndex == rowMaxNum - 1 && rowIndex == grid.RowCount - 1)
				{
					grid.ModifyRowData(rowIndex, rowdata);
				}
			rowIndex++;
			listIndex++;
			this.saveTag = true;
			this.PtypeDataLoop(list, grid, listIndex, rowIndex);
		}
		
		///<summary>
		///表格选中行改变时转变选择模式
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
		internal void DoSelectionChanged(object sender, EventArgs e)
		{
			this.ChangeSelectMult();
		}
		
		/// <summary>
		/// 转变TC的选择模式
		/// </summary>
		private void ChangeSelectMult()
		{
			// An empty selected row enables multi-select, so picking several products fills rows
			// from there. A filled row switches multi-select off, so a pick replaces only that
			// product. With no selected row, both multi-select and ChooseAc are added.
			if (this.Form.Grid.SelectedRowData != null)
			{
				if (string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<String>("pfullname"))
				    && string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<String>("pusercode")))
				{
					this.ptypeMode.Units.Add(SelectorUnit.MultiSelected);
					this.multFlag = true;
				}
				else
				{
					bool flag = true;
					bool a = true;
					bool flag3 = true;
					this.multFlag = false;
					// Both removals repeat until neither unit is found, so every copy left by
					// earlier Add calls is removed.
					while (flag)
					{
						 a = this.ptypeMode.Units.Remove(SelectorUnit.ChooseAc);
						 flag3 = this.ptypeMode.Units.Remove(SelectorUnit.MultiSelected);
						 //连续删除，两项都为假的时候将变量置为假
						 flag = ((a ? true : flag3) ? true : false);
					
					}
				}
			}
			else
			{
				this.ptypeMode.Units.Add(SelectorUnit.MultiSelected);
				this.ptypeMode.Units.Add(SelectorUnit.ChooseAc);
				this.multFlag = true;
			}
		}
		
		protected void UpdateTcMode(GraspXWSelectorColumn column,bool isEnterPrice)
		{
			// Called from the selector callback. On an empty product row the code and name columns
			// allow column choice, multi-select and ChooseAc; on a filled row those units are
			// removed. When isEnterPrice is set, the code column gets search type 10 with base
			// unit 2 and the name column gets 20.
			Boolean isnull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
			if (column.DataField == "pfullname" || column.DataField == "pusercode")
			{
				column.SearchType = 0;
				if (isnull)
				{
					column.Mode.Units.Add(SelectorUnit.SelCol);
					column.Mode.Units.Add(SelectorUnit.MultiSelected);
					column.Mode.Units.Add(SelectorUnit.ChooseAc);
				}
				else
				{
					column.Mode.Units.Remove(SelectorUnit.SelCol);
					column.Mode.Units.Remove(SelectorUnit.MultiSelected);
					column.Mode.Units.Remove(SelectorUnit.ChooseAc);
				}
				
				if (isEnterPrice)
				{
					if (column.DataField == "pusercode")
					{
						column.SearchType = 10;
						column.BaseUnit = 2;
					}
					else
						column.SearchType = 20;
				}
			}
			if (SysData.TraDevVersion == 4) 
			{
				if (column.DataField == "kwfullname" || column.DataField == "kwusercode") 
				{
					// Kw selectors are filtered by the row's product id and the Ktype value, with
					// smode KW. With no row the product id is empty.
					IHashObject row = ClientBillUtils.GetRowFoTcMode(column);
					string pTypeId = (row == null) ? string.Empty : row.GetValue<String>("ptypeid", string.Empty);
					column.Mode.Param["ptypeid"] = pTypeId;
					column.Mode.Param["ktypeid"] = FormatData.ObjToString(this.Form.Ktype.Value);
					column.Mode.Param["smode"] = "KW";
				}
			}
		}
		
		/// <summary>
		/// 插入新行 无权限下点击插入不插入一行
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void DoKeyInsert(object sender, EventArgs e)
		{
			// Insert is ignored when viewing or when status is 1. Focus moves to the close button
			// first, and the insertion is queued on the dispatcher, so the empty row goes in at
			// the selected index, which stays selected.
			if (this.billOpenState == BillOpenState.OpenCheck || this.status == 1)
			{
				return;
			}
			this.Form.Close.Focus();
			
			this.Form.Dispatcher.BeginInvoke(() =>
			                                 {
			                                 	int index = this.Form.Grid.SelectedRowIndex;
			                                 	this.Form.Grid.InsertRowData(index, new HashObject());
			                                 	this.Form.Grid.SelectedRowIndex = index;
			                                 	this.Form.Grid.Focus();
			                                 });
		}
		/// <summary>
		/// When SysData.TraDevVersion is 4, kw cells can be edited only on rows whose product has
		/// kwmancode 1.
		/// </summary>
		internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			if (SysData.TraDevVersion == 4)
			{
				IHashObject row = this.Form.Grid.SelectedRowData;
				if (row == null || row.Count == 0)
				{
					return;
				}
				if (e.Column.DataField == "kwusercode" ||
				    e.Column.DataField == "kwfullname") 
				{
					if (row.GetValue<int>("kwmancode") != 1)
					{
						e.Cancel = true;
						return;
					}
				}
			}
		}
		#endregion
	}
}
