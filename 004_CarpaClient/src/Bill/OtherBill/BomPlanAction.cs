/*
 * Runs the production-plan bill page, a BomPlanForm backed by BomPlanServiceProxy. Initialize
 * reads the open state and vchcode from PageParams and wires the form and grid events.
 * LoadBillData then either fills defaults for a new bill or loads the header and detail rows from
 * the service. DoFormLoading builds the grid columns, and the product selector columns pass their
 * picks through AfterPTypeSelector and ToRowData into grid rows. Every save route (the save
 * button, the close prompt, plan-to-product) sets saveState and calls CheckAndSaveData, which
 * validates, resolves number clashes and saves; AfterSave then branches on saveState. The fields
 * vchcode, fsave and saveState carry the state between these steps.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.OtherBill { 
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Controls;
	using System.Windows.Threading;
	using System.Windows;
	using CarpaClient;
	using CarpaClient.BillRunner;
	using CarpaClient.Common;
	using CarpaClient.Base;
	using CarpaClient.Other;
	using CarpaClient.Tc;
	using CarpaClient;
	using CarpaClient.Common;
	using CarpaClient.Bill;
	using CarpaServer.Common.Proxy;
	using CarpaServer.Bill.Proxy;
	using CarpaServer.Bill.OtherBill.Proxy;
	using CarpaServer.Report.Proxy;
	using Carpa.Collections;
	using Carpa.Net;
	using Galbenia.Windows;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using GraspControls;
	using GraspControls.Tc;
	using DataGrid = Galbenia.Windows.Controls.DataGrid;
	using MenuItem = Galbenia.Windows.Controls.MenuItem;
		
	public class BomPlanAction : PageAction<BomPlanForm, BomPlanServiceProxy> {

		#region 变量定义

		/// <summary>
		/// True right after a load or a successful save; header Change and grid CellBeginEdit
		/// handlers reset it to false. CheckAndSaveData reads it to skip re-saving before
		/// plan-to-product.
		/// </summary>
		private bool fsave; //数据保存标志
		/// <summary>
		/// Fixed in Initialize from vchcode == 0 and never updated. After the first save replaces
		/// vchcode, this still marks the bill as new, so SaveBillData can advance the number
		/// counters.
		/// </summary>
		private bool isNewBill; //新单据标志
		/// <summary>
		/// Creator ID. For a new bill it is the current user; for a loaded bill it is the header's
		/// "inputno". SaveBillData may replace it, and the window title shows its name.
		/// </summary>
		private string inputId;//用户ID
		/// <summary>
		/// Chooses which branch of AfterSave runs once saving succeeds (button, close or
		/// plantoproduct).
		/// </summary>
		private SaveState saveState;//保存状态标志
		/// <summary>
		/// Stays 0 until DoFormLoading sets it. SaveBillData, the number calls, GetLastUnit and the
		/// QR content all read it.
		/// </summary>
		private int vchtype = 0;//单据类型
		/// <summary>
		/// 0 means the bill is not stored yet. SaveBillData replaces it with the "retvchcode"
		/// returned by the header insert.
		/// </summary>
		private int vchcode = 0;//单据编号

		/// <summary>
		/// Each access builds a new BillWebServiceProxy; no instance is kept between calls.
		/// </summary>
		public BillWebServiceProxy BillService {
			get {
				return new BillWebServiceProxy();
			}
		}

		public BillSaveState billSaveState;//保存单据状态
		public BillOpenState billOpenState;//该单据打开的最初状态(pageparams传过来的值)
		/// <summary>
		/// Modify maps to New as well, so Old only arises from View or an unknown open state, or
		/// after a save. Old makes DoFormClosing close without asking and blocks the unit edits.
		/// </summary>
		public BillCurrentState billCurrentState;//该单据的现有状态

		private bool readOnlyFlag;//只读标志
		private bool isSaved;//是否已经保存过单据
		/// <summary>
		/// Built in DoFormLoading from a clone of the "ptype"/"ptypemult" selector, with
		/// ShowBarcode added. Both product selector columns are given this same object.
		/// </summary>
		private SelectorMode ptypeMode;//选择器的mode

		/// <summary>
		/// Optional caller page. When set, DoFormClosed refreshes that page's "Grid" once this form
		/// closes.
		/// </summary>
		public PageAction ParentAction { get; set; }

		#endregion

		#region 构造方法

		public BomPlanAction(BomPlanForm form) : base(form) {
		}

		public BomPlanAction() {
		}
		#endregion

		#region 虚方法的实现

		protected override BomPlanForm CreateForm() {
			// Builds the form from its gaml layout instead of taking one through the constructor.
			return GamlReader.LoadForm<BomPlanForm>("Bill/OtherBill/BomPlan.gaml");
		}

		#endregion

		/// Form_Load
		public override void Initialize() {
			// billOpenState must be read before LoadBillData, because LoadBillData picks the
			// read-only mode and the current state from it.
			base.Initialize();

			//清除页面
			billOpenState = (BillOpenState)PageParams.GetValue<int>("billopenstate");
			// A new bill ignores any vchcode in PageParams and starts from cleared header fields
			// and an empty grid.
			if (billOpenState == BillOpenState.New) {
				vchcode = 0;
				FormClearNdx();
				Form.Grid.Clear();
			}
			else {
				// Modify and View take the bill code from PageParams. If it is missing, the
				// default 0 sends LoadBillData down the new-bill branch, but the read-only mode
				// still follows billOpenState.
				vchcode = PageParams.GetValue<int>("vchcode", 0);
			}
			//二维码 
			Form.QRCode.Click += new EventHandler(QRCode_Click);
			Form.QRCode.MouseEnter += new System.Windows.Input.MouseEventHandler(QRCode_MouseEnter);
			Form.QRCode.MouseLeave += new System.Windows.Input.MouseEventHandler(QRCode_MouseLeave);
			//
			Form.ViewDownBill.IsVisible = (billOpenState == BillOpenState.View);

			if ((billOpenState == BillOpenState.View) || (billOpenState == BillOpenState.Modify)) {
				Form.QRCode.IsVisible = true;
			}

			// Must be set before LoadBillData and before any save, since SaveBillData later
			// overwrites vchcode.
			isNewBill = (vchcode == 0);
			// The Change and CellBeginEdit handlers are attached further down, after loading.
			// Values written while loading therefore do not reset fsave, which LoadBillData leaves
			// true.
			LoadBillData();//加载页面数据

			//经手人
			GraspSelector selectorEtype = ((GraspSelector)(Form.Etype.Selector));
			// Picking or entering an employee also fills the department through
			// DoEtypeSelectedOrEnter.
			selectorEtype.bindDataSelf += new GraspSelector.BindDataSelf(DoEtypeSelectedOrEnter);

			//单据编号-刷新
			Form.RefreshButton.Click += new EventHandler(DoRefreshNumber);

			//gird
			Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(GridCellClick);
			Form.limit.Value = 156;
			Form.limittype.Value = OperatorLimit.ViewOrEdit;
			Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(DoPrintReportGetMasterData);
			//注册事件
			RegisterModeEvent();

			//表格择菜单加载
			Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
			// Both selection change and cell click run DoSelectionBeforeChanged, which removes a
			// selected row that has only one of product code and name.
			Form.Grid.SelectionBeforeChanged += new EventHandler(DoSelectionBeforeChanged);
			Form.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(DoSelectionBeforeChanged);
			//表格行被删除时自动增加一行
			Form.Grid.RowDeleted += new EventHandler(GridRowDeleted);
			//数据变化，还允许保存
			Form.Etype.Change += new EventHandler(Etype_Change);

			Form.Dtype.Change += new EventHandler(Etype_Change);

			Form.TaskNumber.Change += new EventHandler(Etype_Change);

			Form.Comment.Change += new EventHandler(Etype_Change);

			Form.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(Grid_CellBeginEdit);
            Form.Closed += new EventHandler(DoFormClosed);
			Form.ViewUpBill.Click += new EventHandler(ViewUpBill_Click);
            Form.ViewDownBill.Click += new EventHandler(ViewDownBill_Click);
		}

    

	    private void Etype_Change(object sender, EventArgs e) {
			fsave = false;
		}

		private void Grid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e) {
			fsave = false;
		}

		#region 通过TC选择或回车以后进入处理流程
		//经手人
		internal void DoEtypeSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected) {
			if (list.Count == 0) {
				return;
			}
			IHashObject e = list[0];
			string etypePtr = e.GetValue<string>("etypeid");
			ReportCommon.SetSelectorEditName(Form.Etype, etypePtr, "e");
			string dtypePtr = BillService.GetAuthorisedDtypeID(UserInfo.UserID, etypePtr);
			if (CustomString.Empty(dtypePtr)) {
				Form.Dtype.Value = "";
				return;
			}
			SetSelectorEdit(Form.Dtype, dtypePtr, FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypePtr, "dfullname")));
			Form.Comment.Focus(true);
		}

		/// <summary>
		/// Does nothing when the edit is null or when its value already matches. The match uses
		/// Convert.ToString, so a null value and "" count as equal. Otherwise it sets Value and
		/// Text and copies them into the form's DataController for any bound DisplayField or
		/// DataField, so the form's data record matches what is shown.
		/// </summary>
		public void SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text) {
			if (edit == null) {
				return;
			}
			if (Convert.ToString(edit.Value) == Convert.ToString(value)) {
				return;
			}
			edit.Value = value;
			edit.Text = text;
			if (edit.DisplayField != null) {
  				  edit.Form.DataController.SetValue(edit.DisplayField, text);
			 }
			if (edit.DataField != null) {
   				 edit.Form.DataController.SetValue(edit.DataField, value);
			 }

		}
		#endregion

		#region 表单清空与最初化
		/// <summary>
		/// Clears only the header inputs; the grid is cleared separately in Initialize.
		/// </summary>
		public void FormClearNdx() {
			Form.TaskNumber.Text = "";
			Form.Etype.Text = "";
			Form.Etype.Value = null;
			Form.Dtype.Text = "";
			Form.Dtype.Value = null;
			Form.Comment.Text = "";
		}
		#endregion
		/// 加载数据到表单

		private void LoadBillData() {
			DistCenterServiceProxy _localService = new DistCenterServiceProxy();
			if (vchcode == 0) {
				inputId = UserInfo.UserID;
				Form.InputDate.Text = UserInfo.LoginDate;
				// User ID "00000" leaves Etype empty. Any other user becomes the default employee,
				// and Dtype is set to that user's authorised department.
				if (UserInfo.UserID == "00000") {
					Form.Etype.Value = null;
					Form.Etype.Text = "";
				}
				else {
					string etypePtr = UserInfo.UserID;
					string efullname = string.IsNullOrEmpty(etypePtr) ?
						string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypePtr, "efullname").ToString();
					ReportCommon.SetSelectorEdit(Form.Etype, etypePtr, efullname);

					string dtypePtr = BillService.GetAuthorisedDtypeID(UserInfo.UserID, etypePtr);
					if (CustomString.Empty(dtypePtr)) {
						Form.Dtype.Value = "";
						Form.Dtype.Text = "";
					}
					SetSelectorEdit(Form.Dtype, dtypePtr, FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypePtr, "dfullname")));
				}
				// The proposed bill number comes from ServerContext["Number"]; DoRefreshNumber can
				// fetch another one later.
				Form.TaskNumber.Text = ServerContext["Number"].ToString();

			}
			else {
				LoadBillNdx();
				LoadBillDetail();
			}
			// New and Modify open as editable with current state New; View and any other value
			// open read-only with current state Old.
			switch (billOpenState) {
				case BillOpenState.New:
					billCurrentState = BillCurrentState.New;
					readOnlyFlag = false;
					break;
				case BillOpenState.Modify:
					billCurrentState = BillCurrentState.New;
					readOnlyFlag = false;
					break;
				case BillOpenState.View:
					billCurrentState = BillCurrentState.Old;
					readOnlyFlag = true;
					break;
				default:
					billCurrentState = BillCurrentState.Old;
					readOnlyFlag = true;
					break;
			}
			Form.Title = string.Format("生产计划单【制单人：{0}】",
				AppUtilsClient.GetBaseInfoCacheKeyValue("etype", inputId, "efullname").ToString());

			// Runs after the switch so the read-only mode matches the open state. Option 41 then
			// locks Etype for users other than "00000", even when the form is editable.
			SetReadOnly(readOnlyFlag);
			if (SysCon.GetSysCon(41) && UserInfo.UserID != "00000") {
				Form.Etype.IsReadOnly = true;
			}
			//写入操作日志
			if (vchcode == 0) {
				BusinessComm.WriteLog(Form.Title, "进入");
			}
			else {
				BusinessComm.WriteLog(Form.Title, "查看", "单据号：" + Form.TaskNumber.Text.Trim(), vchcode);
			}
			// A freshly loaded bill counts as saved until the user edits something.
			fsave = true;
			//光标定在原先位置
			if (this.Form.Etype.CanFocus) {
				this.Form.Etype.Focus();
			}
		}

	    /// <summary>
	    /// Reads the parent grid's selected row and page index before refreshing that page. The
	    /// callback then reselects the old row, so the parent list keeps its position after this
	    /// form closes.
	    /// </summary>
	    internal void DoFormClosed(object sender, EventArgs e) {
	        if (this.ParentAction == null) {
	            return;
	        }

	        int lastIndex = ((DataGrid)(ParentAction.Form.FindControl<XWGrid>("Grid"))).SelectedRowIndex;
	        int index = ((DataGrid)(ParentAction.Form.FindControl<XWGrid>("Grid"))).Pager.PageIndex;
            ((DataGrid)(ParentAction.Form.FindControl<XWGrid>("Grid"))).Pager.RefreshPage(
                ((DataGrid)(ParentAction.Form.FindControl<XWGrid>("Grid"))).Form.PageParams, index, delegate() { ReportCommon.SelectOldIndex(ParentAction.Form.FindControl<XWGrid>("Grid"), lastIndex); });
	    }

	    /// 加载表头到表头表单
		public void LoadBillNdx() {
			// Header query: qrytype BOM_PLAN_INPUT_M with id = vchcode. Parameters this query does
			// not use are sent as empty strings.
			IHashObject parms = new HashObject();
			parms["qrytype"] = "BOM_PLAN_INPUT_M";
			parms["id"] = vchcode;
			parms["mid"] = "";
			parms["parm1"] = "";
			parms["parm2"] = "";
			parms["wheresql"] = "";
			IHashObject o = Service.LoadProdNdx(parms);
			// The stored creator replaces inputId, so the title and later saves use the original
			// creator unless option 90 applies.
			inputId = o.GetValue<string>("inputno");
			Form.InputDate.Text = o.GetValue<string>("date");
			Form.TaskNumber.Text = o.GetValue<string>("number");
			ReportCommon.SetSelectorEditName(Form.Etype, o.GetValue<string>("etypeid"), "e");
			ReportCommon.SetSelectorEditName(Form.Dtype, o.GetValue<string>("dtypeid"), "d");
			Form.Comment.Text = o.GetValue<string>("comment");
			Form.Comment.Value = o.GetValue<string>("comment");
		}

		/// <summary>
		/// Detail query: mid = vchcode, sorted by Dlyorder so rows return in their saved order. The
		/// result arrives asynchronously in LoadBillDetailSucceed.
		/// </summary>
		private void LoadBillDetail() {
			IHashObject parms = new HashObject();
			parms["qrytype"] = "BOM_PLAN_INPUT_D";
			parms["id"] = "";
			parms["mid"] = vchcode;
			parms["parm1"] = "";
			parms["parm2"] = "";
			parms["wheresql"] = " order by d.Dlyorder";
			Service.LoadProdDetail(parms, LoadBillDetailSucceed);
		}


		#region 令表单只读
		private void SetReadOnly(bool read) {
			Form.BtnSave.IsEnabled = !read;
			Form.InputDate.IsEnabled = !read;
			Form.TaskNumber.IsReadOnly = read;
			Form.Comment.IsReadOnly = read;
			Form.Etype.IsReadOnly = read;
			Form.Dtype.IsReadOnly = read;
			Form.Grid.IsReadOnly = read;
			Form.Grid.IsReadOnly = read;

			// A read-only grid shows one default row; an editable grid allows 500 default rows for
			// entry.
			if (read == true) { Form.Grid.DefaultRowCount = 1; } else { Form.Grid.DefaultRowCount = 500; }
			// The number refresh button is hidden only when viewing.
			Form.RefreshButton.IsVisible = !(billOpenState == BillOpenState.View);
		}
		#endregion

		/// 表单加载
		internal void DoFormLoading(object sender, EventArgs e) {
			// Sets the bill type used by the number calls, the saves, the last-unit lookup and the
			// QR content.
			vchtype = 156;//生产计划单
			PageParams["vchtype"] = vchtype;
			PageParams["MacAddress"] = AppUtilsClient.MacAddress;
			//gird部分
			Form.Grid.ConfigID = 952;
			//构造选择器
			ptypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
			ptypeMode.Units.Add(SelectorUnit.ShowBarcode);
			//先构造列
			Form.Grid.Columns.Clear();
			XWBaseInfoColumn ptypeIDColumn = new XWBaseInfoColumn();
			ptypeIDColumn.TypeName = "ptype";
			ptypeIDColumn.DataField = "ptypeid";
			ptypeIDColumn.DisplayFields = "";
			ptypeIDColumn.DisableFields = "pusercode,pfullname";
			ptypeIDColumn.IsReadOnly = true;
			ptypeIDColumn.OnlyExpandVisible = true;
			Form.Grid.Columns.Add(ptypeIDColumn);
			//编号选择器
			GraspXWSelectorColumn Pusercode = new GraspXWSelectorColumn {
				TypeName = "ptype",
				Mode = ptypeMode,
				Caption = "商品编号",
				DataField = "pusercode",
				Width = 120
			};
			Form.Grid.Columns.Add(Pusercode);

			//助记符选择器
			GraspXWSelectorColumn Pfullname = new GraspXWSelectorColumn {
				TypeName = "ptype",
				Mode = ptypeMode,
				Caption = "商品全名",
				DataField = "pfullname",
				Width = 120
			};

			Form.Grid.Columns.Add(Pfullname);

			XWNumberColumn qty = (XWNumberColumn)HHColumn.GraspQtyColumn("数量", "qty", true, true);
			qty.IsReadOnly = false;
			qty.SummaryKind = ColumnSummaryKind.Sum;
			// Precision leaves ten digits before the decimal point; for example, DitQty = 4 gives
			// precision 14 with 4 decimals.
			qty.DecimalPrecision = 10 + DitDefInfo.DitQty;
			qty.DecimalScale = DitDefInfo.DitQty;
			qty.ShowCalculator = false;
			qty.Width = 100;
			Form.Grid.Columns.Add(qty);


			var uname = new TextColumn();
			uname.Caption = "单位";
			uname.DataField = "uname";
			uname.Width = 120;
			uname.MaxLength = 100;
			uname.IsReadOnly = true;
			Form.Grid.Columns.Add(uname);

			//计划开工时间
			DateColumn planstdate = (DateColumn)HHColumn.DateColumn("计划开工时间", "planstdate", true, true);
			planstdate.Width = 130;
			planstdate.IsReadOnly = false;
			// Both plan date columns accept dates up to 9999-12-31; CheckGrid requires both and
			// requires start ≤ end.
			planstdate.MaxValue = Convert.ToDateTime("9999-12-31");
			Form.Grid.Columns.Add(planstdate);

			//计划完工时间
			DateColumn planendate = (DateColumn)HHColumn.DateColumn("计划完工时间", "planendate", true, true);
			planendate.Width = 130;
			planendate.IsReadOnly = false;
			planendate.MaxValue = Convert.ToDateTime("9999-12-31");
			Form.Grid.Columns.Add(planendate);

			//派工数量
			XWNumberColumn bomqty = (XWNumberColumn)HHColumn.BillQtyColumn("派工数量", "bomqty", true, false);
			bomqty.IsReadOnly = true;
			bomqty.MinValue = 0;
			bomqty.MaxValue = 1000000000;
			bomqty.SummaryKind = ColumnSummaryKind.Sum;
			bomqty.DecimalPrecision = 10 + DitDefInfo.DitQty;
			bomqty.DecimalScale = DitDefInfo.DitQty;
			Form.Grid.Columns.Add(bomqty);
			//派工完毕数量
			XWNumberColumn toqty = (XWNumberColumn)HHColumn.BillQtyColumn("完工数量", "toqty", true, false);
			toqty.IsReadOnly = true;
			toqty.MinValue = 0;
			toqty.MaxValue = 1000000000;
			toqty.SummaryKind = ColumnSummaryKind.Sum;
			toqty.DecimalPrecision = 10 + DitDefInfo.DitQty;
			toqty.DecimalScale = DitDefInfo.DitQty;
			Form.Grid.Columns.Add(toqty);


			Form.Grid.Columns.Add(new TextColumn { Caption = "备注", DataField = "comment", Width = 120 });
			// Adds fields such as unit, dlyorder, ptypetype and the bom links as grid columns, so
			// ToRowData, CheckGrid, DoUnameDoubleClick and the save data can read them.
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("unit", false, true));
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("unitrate", false, true));
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("dlyorder", false, true));
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("pgmancode", false, true));
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("snmancode", false, true));
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("ptypetype", false, true));
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("bomvchcode", false, true));
			Form.Grid.Columns.Add(HHColumn.FloatColumnVis("bomdlyorder", false, true));

			ReportCommon.BusinessColumn(Form.Grid);//业务列


		}

		/// 保存单据
		internal void DoSave(object sender, EventArgs e) {
			// Saving is ignored when viewing. Otherwise AfterSave will take the button branch.
			if (billOpenState == BillOpenState.View) { return; }
			saveState = SaveState.button;

			CheckAndSaveData();

		}

		#region 新增修改单据

		/// 新增或者修改表单项
		private void SaveBillData() {
			//参数90:单据制单人是否为操作员
			if (vchcode != 0) {
				// Applies only to a stored bill: when option 90 is on, the current operator
				// becomes the creator on save.
				if (SysCon.GetSysCon(90)) {
					inputId = UserInfo.UserID;
				}
			}

			// 插入数据 BOM_Plan_Ndx
			IHashObject args = new HashObject();
			args["operid"] = UserInfo.UserID;
			args["inputno"] = this.inputId;
			args["vchcode"] = vchcode;
			args["number"] = Form.TaskNumber.Text;
			args["date"] = Form.InputDate.Text;
			args["etypeid"] = Form.Etype.Value.ToString();
			args["dtypeid"] = Form.Dtype.Value.ToString();
			args["comment"] = Form.Comment.Text;
			args["retvchcode"] = 0;
			args["retout"] = 0;
			args["retmsg"] = "";
			IHashObject o = Service.BomPlanNdxInsert(args);
			// A nonzero returnValue reports the server's "retmsg" through UIUtils.CheckError.
			if (o.GetValue<int>("returnValue") != 0) { UIUtils.CheckError(true, o.GetValue<string>("retmsg")); }
			// For a new bill this changes vchcode from 0 to the new header's code, which the
			// detail insert below then uses.
			vchcode = o.GetValue<int>("retvchcode");

			if (isNewBill == true) {
				// Only the first save of a new bill advances both the draft and the real number
				// counters for this bill type and MAC address, when automatic numbering is on.
				if (SysCon.BillAutoNumber) {

					Service.IncVchNumberDraft(vchtype, AppUtilsClient.MacAddress);
					Service.IncVchNumber(vchtype, AppUtilsClient.MacAddress);


				}
			}

			// Without a header code, no detail rows are written and AfterSave does not run.
			if (vchcode == 0) { return; }

			// 插入数据 Bom_Plan_Item
			IHashObject args1 = new HashObject();
			args1["operid"] = UserInfo.UserID;
			args1["vchcode"] = vchcode;
			args1["vchtype"] = vchtype;
			// Sends all grid save rows together with the operator, the bill code and the bill
			// type.
			Service.BomPlanDetailInsert(Form.Grid.SaveData(),args1);
			if (o.GetValue<int>("returnValue") != 0) { UIUtils.CheckError(true, o.GetValue<string>("retmsg")); }

			// Marks the bill as saved before AfterSave, so a later plan-to-product can skip saving
			// again.
			fsave = true;
			AfterSave();
		}

		/// <summary>
		/// Finishes a successful save according to saveState. Button: mark ReturnOk, optionally
		/// print, then either refresh for another new bill or close through DoOk. Plantoproduct:
		/// ask the server to generate dispatch bills. Close: refresh or close the form.
		/// </summary>
		public void AfterSave() {
			if (saveState == SaveState.button) {
				PageParams["ReturnOk"] = "rtOk";
				isSaved = false;
				// Printing runs only when IsPrintPost is "1" and the PrintBeforeSave option is on.
				// The flag is set to 2 before the print click.
				if (Convert.ToString(Form.IsPrintPost.Value) == "1") {
					if (SysCon.PrintBeforeSave) {
						Form.IsPrintPost.Value = 2;
						Form.Print.DoClick();
					}
				}
				// When SameBillContinue is on, a new bill refreshes the form for the next entry;
				// other cases mark the bill Old and confirm with DoOk.
				if (billOpenState == BillOpenState.New && SysCon.SameBillContinue) {
					Form.Refresh();
				}
				else {
					billCurrentState = BillCurrentState.Old;
					Form.DoOk();
				}
			}
			else if (saveState == SaveState.plantoproduct) {
				var args = new HashObject();
				args["operid"] = UserInfo.UserID;
				args["vchcode"] = this.vchcode;
				args["MacAddress"] = AppUtilsClient.MacAddress;
				// The server answers with a negative code on failure: -100 means the plan's
				// quantity is already fully dispatched, -200 means the plan was deleted, and any
				// other negative value gives a general error.
				var returnValue = Service.BomPlanToProductTask(args);
				if (returnValue < 0) {
					UIUtils.CheckError(returnValue == -100, "该生产计划单的数量已完全生成派工单,不能再生成了!");
					UIUtils.CheckError(returnValue == -200, "该生产计划单已经被删除,不能再生成了!");
					UIUtils.CheckError(true, "生成派工单出错!");
				}
				var msg = "生成完毕!";
				// The refresh-or-close step waits for the user to dismiss the "done" message.
				GraspMessageBox.Show(msg, delegate() {
					if (billOpenState == BillOpenState.New && SysCon.SameBillContinue) {
						Form.Refresh();
					}
					else {
						billCurrentState = BillCurrentState.Old;
						Form.DoOk();
					}
				});
			}
			else if (saveState == SaveState.close) {
				// After the close prompt's save, a new bill with SameBillContinue refreshes for
				// the next entry; every other case closes the form.
				if (billOpenState == BillOpenState.New) {
					if (SysCon.SameBillContinue) {
						Form.Refresh();
					}
					else {
						Form.Close(true);
					}
				}
				else {
					Form.Close(true);
				}
			}
		}

		/// 检查编号和数据表格
		public void CheckAndSaveData() {
			//检查存盘前 BOM_TYPE_NDX
			if ((saveState == SaveState.plantoproduct) && fsave == true && vchcode != 0 && Form.Etype.Text != "") {
				AfterSave();
				return;
			}
			BaseBeforeCheck();
			//检查编号重复
			String number = Form.TaskNumber.Text;
			// The duplicate check excludes the bill's own record ("vchcode <> n"); a new bill
			// passes 0 here. An empty number skips the check.
			if ((CustomString.Empty(number) == false) && (Service.IsRepeatRec("BOM_Plan_Ndx", "number", number, "c", "and vchcode <> " + vchcode.ToString()))) {
				// Save continues inside the dialog callback, not after Ask returns. Yes
				// regenerates the number, No saves with the duplicate number, and Cancel or -1
				// only puts focus back on the number.
				GraspMessageBox.Ask(
					// Message
					"编号重复，是否重新产生新编号？",
					// Items
					new string[] { "是(Y)", "否(N)", "取消(C)" },
					// Default
					true,
					// On Closed
					delegate(int action) {
						if (action == 0) {
							String tempnumber = string.Empty;
							string newnumber = string.Empty;
							int i = 0;
							bool b = false;
							// Tries at most 10 generated numbers. tempnumber keeps the first
							// non-empty result and i counts repeats of it. From the sixth repeat
							// on, each round also advances both counters. For example, a generator
							// that keeps returning the same taken number reaches i = 6 on round 6,
							// and the counters move on rounds 6 through 10.
							for (int j = 0; j < 10; j++) {

								newnumber = Service.CreateNewBillNumber(vchtype, number, AppUtilsClient.MacAddress);
								if (string.IsNullOrEmpty(tempnumber)) {
									tempnumber = newnumber;
								}

								if (!string.IsNullOrEmpty(newnumber) && tempnumber == newnumber) {

									i = i + 1;
								}
								if (i > 5) {
									Service.IncVchNumberDraft(vchtype, AppUtilsClient.MacAddress);
									Service.IncVchNumber(vchtype, AppUtilsClient.MacAddress);

								}

								//如果新号不存在，则退出循环
								if (!Service.IsRepeatRec("BOM_Plan_Ndx", "number", newnumber, "c", "and vchcode <> " + vchcode.ToString())) {
									b = true;
									break;
								}

							}
							// b means a number was found that no other bill uses; an empty
							// generated number is still rejected.
							if (b) {
								if (string.IsNullOrEmpty(newnumber)) {
									//光标定位
									Form.TaskNumber.Focus(true);
									UIUtils.CheckError(true, "编号生成错误！");
								}
								Form.TaskNumber.Text = newnumber;
							}
							else {
								//光标定位
								Form.TaskNumber.Focus(true);
								// All 10 attempts were duplicates.
								UIUtils.CheckError(true, "编号重复！");
							}

							CheckGrid();
							BusinessComm.WriteLog(Form.Title, "保存单据", "单据号：" + Form.TaskNumber.Text.Trim(), vchcode);
							SaveBillData();
						}
						else if (action == 1) {
							CheckGrid();
							BusinessComm.WriteLog(Form.Title, "保存单据", "单据号：" + Form.TaskNumber.Text.Trim(), vchcode);
							SaveBillData();
						}
						else if (action == 2 || action == -1) {
							//光标定位
							Form.TaskNumber.Focus(true);
						}
					}
				);
				return;
			}
			// No duplicate: validate the grid, log the save and write the bill directly.
			CheckGrid();
			BusinessComm.WriteLog(Form.Title, "保存单据", "单据号：" + Form.TaskNumber.Text.Trim(), vchcode);
			SaveBillData();
		}

		/// 保存之前的检查
		private void BaseBeforeCheck() {
			//检查存盘前
			if (vchcode != 0) {
				if (!Service.IsExistBomTypeNdx(vchcode)) {
					UIUtils.CheckError(true, "该单据不存在，可能已经被删除！");
				}
			}
			//检查经办人
			if (Form.Etype.Text == "") {
				//光标定位
				Form.Etype.Focus(true);
				UIUtils.CheckError(true, "必须输入经手人！");
			}
			// The Etype and Dtype values are checked with codes "E" and "D": one call rejects
			// deleted records, the other rejects records the server reports as classified.
			if (Service.Ischeckdel("E", Form.Etype.Value.ToString())) {
				//光标定位
				Form.Etype.Focus(true);
				UIUtils.CheckError(true, "【" + Form.Etype.Text + "】已经被删除，不能存盘！");
			}
			if (Service.Ischeckclass("E", Form.Etype.Value.ToString())) {
				//光标定位
				Form.Etype.Focus(true);
				UIUtils.CheckError(true, "经手人所用职员已经被分类，不能存盘！");
			}
			//检查部门
			if (Service.Ischeckdel("D", Form.Dtype.Value.ToString())) {
				//光标定位
				Form.Dtype.Focus(true);
				UIUtils.CheckError(true, "【" + Form.Dtype.Text + "】已经被删除，不能存盘！");
			}
			if (Service.Ischeckclass("D", Form.Dtype.Value.ToString())) {
				//光标定位
				Form.Dtype.Focus(true);
				UIUtils.CheckError(true, "使用的部门已经被分类，不能存盘！");
			}
			//检查录单日期
			BillWebServiceProxy _BillService = new BillWebServiceProxy();
			// An empty LastDate skips the date check.
			System.String LastDate = _BillService.GetLastDate();
			//检查录单日期不为空时
			if (LastDate != "") {
				DateTime date = Convert.ToDateTime(Form.InputDate.Value);
				// Only calendar years are compared. If LastDate falls in year Y, an input date in
				// year Y+2 or later is rejected; earlier years pass this check.
				if (date.Year - Convert.ToDateTime(LastDate).Year >= 2) {
					UIUtils.CheckError(true, "您的录单日期有严重错误，不能保存！");
				}
			}
		}

		/// 保存之前  表格的检查
		private bool CheckGrid() {
			// flag turns false at the first failing row. hasDetail records whether any row named a
			// product.
			bool hasDetail = false, flag = true;
			int rowindex = 0;

			// Rows with no ptypeid are skipped. On a failing row, that row ("__rowIndex") is
			// selected and an error is raised; messages number rows from 1, so __rowIndex 0 shows
			// as row 1.
			foreach (IHashObject o in Form.Grid.SaveData()) {
				rowindex = o.GetValue<int>("__rowIndex", 0);

				string ptypeid = o.GetValue<string>("ptypeid");
				if (!string.IsNullOrEmpty(ptypeid)) {
					hasDetail = true;
					if (Service.Ischeckdel("P", ptypeid)) {
						Form.Grid.Focus();
						Form.Grid.SelectedRowIndex = rowindex;
						UIUtils.CheckError(true, "商品【" + o.GetValue<string>("pfullname", string.Empty) + "】已经被删除，不能存盘！");
						flag = false;
						break;
					}
					else if (Service.Ischeckclass("P", ptypeid)) {
						Form.Grid.Focus();
						Form.Grid.SelectedRowIndex = rowindex;
						UIUtils.CheckError(true, "商品【" + o.GetValue<string>("pfullname", string.Empty) + "】已经被分类，不能存盘！");
						flag = false;
						break;
					}
					// A missing unit defaults to "0", which skips the unit-existence lookup; any
					// other unit must exist for the product.
					string ptypeunit = o.GetValue<string>("unit", "0");
					if (ptypeunit != "0" && !Service.IsExistPtypeUnit(ptypeid, ptypeunit)) {
						Form.Grid.Focus();
						Form.Grid.SelectedRowIndex = rowindex;
						UIUtils.CheckError(true, "商品单位不存在，不能存盘！");
						flag = false;
						break;
					}
					// A blank quantity counts as 0 and fails the positive-quantity rule.
					decimal qty = string.IsNullOrEmpty(o.GetValue<string>("qty", string.Empty)) ? 0 : o.GetValue<decimal>("qty", 0);
					if (qty <= 0) {
						Form.Grid.Focus();
						Form.Grid.SelectedRowIndex = rowindex;
						UIUtils.CheckError(true, "数量不能为零或负数！");
						flag = false;
						break;

					}

					//检查数量计算是否正确
					if (CarpaClient.Common.CalcRunner.CalcBaseQty(o.GetValue<decimal>("qty", 0), o.GetValue<decimal>("urate", 0)) < 0) {
						Form.Grid.Focus();
						Form.Grid.SelectedRowIndex = rowindex;
						UIUtils.CheckError(true, string.Format("第{0}行录入错误，数量或换算出来的基本单位数量为0！", rowindex + 1));
						flag = false;
						break;
					}

					if ((o.GetValue<string>("planstdate") == null) || (o.GetValue<string>("planstdate") == "")) {
						Form.Grid.Focus();
						Form.Grid.SelectedRowIndex = rowindex;
						UIUtils.CheckError(true, string.Format("第{0}行请录入计划开工时间!", rowindex + 1));
						flag = false;
						break;
					}
					if ((o.GetValue<string>("planendate") == null) || (o.GetValue<string>("planendate") == "")) {
						Form.Grid.Focus();
						Form.Grid.SelectedRowIndex = rowindex;
						UIUtils.CheckError(true, string.Format("第{0}行请录入计划完工时间!", rowindex + 1));
						flag = false;
						break;
					}

					// Both dates are present at this point, so only their order is checked: start
					// must not be later than end.
					if ((o.GetValue<string>("planstdate") != null) && (o.GetValue<string>("planstdate") != "") && (o.GetValue<string>("planendate") != null) && (o.GetValue<string>("planendate") != "")) {
						if (o.GetValue<DateTime>("planstdate") > o.GetValue<DateTime>("planendate")) {
							Form.Grid.Focus();
							Form.Grid.SelectedRowIndex = rowindex;
							UIUtils.CheckError(true, string.Format("计划开工时间不能大于计划完工时间。", rowindex + 1));
							flag = false;
							break;
						}
					}


				}
			}
			if (!flag) {
				return flag;
			}
			// A grid whose rows all lack a product fails with "no valid data".
			UIUtils.CheckError(!hasDetail, "表格无有效数据！");

			return true;

		}



		#endregion

		#region BomPtypeNdx相关

		/// 检查BomPtypeNdx
		private bool CanModifyBomPtypeNdx(int vcode) {
			// No check data returns false. A "check_item" of NDX_BOMPTYPEOVER or DETAIL_PTYPE,
			// compared in upper case, raises its error; any other value returns true.
			IHashObject o = Service.GetCheckItemData(vcode);
			if (o == null) { return false; }
			if (o.GetValue<string>("check_item", string.Empty).ToUpper() == "NDX_BOMPTYPEOVER") {
				UIUtils.CheckError(true, "派工单已经完成,不能修改！");
			}
			if (o.GetValue<string>("check_item", string.Empty).ToUpper() == "DETAIL_PTYPE") {
				UIUtils.CheckError(true, "派工单有领料、退料或实用数量,不能修改！");
			}

			return true;
		}
		#endregion

		#region 右键

		//表单右键菜单绑定
		internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e) {

			IHashObject rowData = e.TargetGrid.SelectedRowData;
			// Both entries are enabled only when a non-empty row is selected.
			bool isEnable = rowData != null && rowData.Count != 0;
			IList<IHashObject> menulist = new List<IHashObject>();
			menulist.Add(GridMenu.CreateMenu("商品分布", Shortcut.CtrlH, true, isEnable));
			menulist.Add(GridMenu.CreateMenu("打印", Shortcut.F4, true, isEnable));
			PopupMenu popup = e.PopupMenu;
			foreach (IHashObject menu in menulist) {
				MenuItem menuItem = new MenuItem();
				menuItem.BeginGroup = menu.GetValue<bool>("begingroup");
				menuItem.Text = menu.GetValue<string>("text");
				menuItem.Shortcut = menu.GetValue<Shortcut>("shortcut");
				menuItem.IsEnabled = menu.GetValue<bool>("IsEnabled");
				menuItem.Click += new EventHandler(GridPopopMenuClick);
				// 针对使用通用处理逻辑的做进一步处理
				menuItem.Tag = e.TargetGrid.Name;
				if (!ClientBillUtils.CheckContainsMenuItem(popup, menuItem)) {
					popup.Items.Add(menuItem);
				}
			}

		}
		internal void GridPopopMenuClick(object sender, EventArgs e) {

			MenuItem menuItem = sender as MenuItem;
			// Dispatch is by menu text, so these labels must match the ones used in
			// DoPopopMenuLoaded.
			switch (menuItem.Text) {
				case "商品分布":
					DoPtypeDistribution();
					break;
				case "打印":
					Form.Print.DoClick();
					break;
			}
		}

		private void DoPtypeDistribution() {
			// Requires browse permission 249 and a valid selected row.
			if (!LimitUtils.Limit(249, OperatorLimit.Browser, 1)) {
				return;
			}

			if (Form.FindControl<XWGrid>("Grid").SelectedRowData == null) {
				return;
			}
			if (!AppUtilsClient.CheckGridRow(Form.Grid, -1, 0)) {
				return;
			}
			IHashObject row = Form.Grid.SelectedRowData;

			CarpaClient.Report.ProdFBListAction action = new CarpaClient.Report.ProdFBListAction();
			// Opens the distribution report for the selected product. The report's print right and
			// "norighy" flag come from permissions 248 and 727; the period is empty and the store
			// ID is "00000".
			action.PageParams["ptypeid"] = row["ptypeid"];
			action.PageParams["arightprint"] = ((LimitUtils.Limit(248, OperatorLimit.Print, 0)) ? 1 : 0);
			action.PageParams["period"] = string.Empty;
			action.PageParams["ktypeid"] = "00000";
			action.PageParams["operator"] = UserInfo.UserID;
			if (!LimitUtils.Limit(727, OperatorLimit.Browser, 0)) {
				action.PageParams["norighy"] = 1;
			}
			else {
				action.PageParams["norighy"] = 0;
			}
			action.ExecuteModal();
		}

		#endregion

		protected virtual void DoSelectionBeforeChanged(Object sender, EventArgs e) {
			IHashObject rowData = Form.Grid.SelectedRowData;
			// An empty row is left alone.
			if (rowData == null || rowData.Count == 0) {
				return;
			}
			string pusercode = rowData.GetValue<string>("pusercode", string.Empty);
			string pfullname = rowData.GetValue<string>("pfullname", string.Empty);
			// A row with only one of code and name filled is removed, so half-entered rows do not
			// stay in the grid.
			if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname)) {
				Form.Grid.DeleteSelectedRow();
			}
		}

		/// 表单数据Grid的行被删除时事件
		internal void GridRowDeleted(object sender, EventArgs e) {
			XWGrid gird = sender as XWGrid;
			// ReportCommon adds a blank row after a deletion.
			ReportCommon.GridRowDeletedAddRow(gird);
		}
		#region 表格选择器

		//表格选择器事件注册
		private void RegisterModeEvent() {
			//编号选择器
			if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode")) {


				GraspXWSelectorColumn pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
				GraspSelector pusercodeSelector = (GraspSelector)(pusercode.Selector);
				pusercodeSelector.bindDataSelf += new GraspSelector.BindDataSelf(TcSelectedOrEnter);
				pusercodeSelector.selectorCollForTc += (isEnterPrice) => {
					UpdateTcMode(pusercode, isEnterPrice);
				};
			}
			//名称选择器
			if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname")) {
				GraspXWSelectorColumn pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
				GraspSelector ptypefullnameSelector = (GraspSelector)(pfullname.Selector);
				ptypefullnameSelector.bindDataSelf += new GraspSelector.BindDataSelf(TcSelectedOrEnter);
				ptypefullnameSelector.selectorCollForTc += (isEnterPrice) => {
					UpdateTcMode(pfullname, isEnterPrice);
				};
			}
		}
		internal void TcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected) {
			if (list.Count == 0) {
				return;
			}
			IHashObject tcData = list[0];
		}
		protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice) {
			// Emptiness of the current row is read before the column check. Only the pfullname and
			// pusercode columns are changed.
			bool isRowNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
			if (column.DataField != "pfullname" && column.DataField != "pusercode") {
				return;
			}
			column.SearchType = 0;

			// An empty row gets initial focus and the usage and stock quantity units in the
			// selector; a filled row has them removed.
			if (isRowNull) {
				column.Mode.Units.Add(SelectorUnit.InitFocus);
				column.Mode.Units.Add(SelectorUnit.ShowUsegeQuantity);
				column.Mode.Units.Add(SelectorUnit.ShowStockQuantity);
			}
			else {
				column.Mode.Units.Remove(SelectorUnit.InitFocus);
				column.Mode.Units.Remove(SelectorUnit.ShowUsegeQuantity);
				column.Mode.Units.Remove(SelectorUnit.ShowStockQuantity);
			}
 

			// With isEnterPrice, the code column uses search type 10 and base unit 2, and the name
			// column uses search type 20; otherwise the search type stays 0.
			if (isEnterPrice) {
				if (column.DataField == "pusercode") {
					column.SearchType = 10;
					column.BaseUnit = 2;
				}
				else {
					column.SearchType = 20;
				}
			}
		}
		/// TC选择器回车或回车以后的处理
		/// 当前表行 
		/// tc返回的数据
		/// 是否通过TC选择数据
		internal void TcSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected) {
			// Writes the picked products into the edit's grid. Focus moves to the qty cell later
			// through the dispatcher, after the current selector handling returns.
			XWGrid grid = (XWGrid)edit.Grid;
			AfterPTypeSelector(list, grid);
			base.Form.Grid.Dispatcher.BeginInvoke(() => {
				Form.Grid.FocusSelectedRowColumn("qty");
			});
		}

		#region 共通处理
		internal void AfterPTypeSelector(IList data, XWGrid grid) {

			// GetList removes entries that lack both pusercode and pfullname, changing the passed
			// list; nothing happens if none are left.
			data = GetList(data);
			if (data == null || data.Count == 0) { return; }
			bool isModifyCurRow = false;
			IHashObjectList irList = new Carpa.Collections.HashObjectList();
			foreach (IHashObject o in data) {
				//条码匹配时，数据的单位转换率和单位
				UIUtils.CheckError(o.GetValue<int>("ucode", 0) > 0, "该生产计划单不支持商品信息的多单位操作!");

				IHashObject selectedRowData = grid.SelectedRowData;
				// If the selected row already holds the same product, it is treated as an edit of
				// that row, and ToRowData keeps its dlyorder.
				isModifyCurRow = (selectedRowData != null) && selectedRowData.GetValue<string>("ptypeid", string.Empty) ==
					o.GetValue<string>("ptypeid", string.Empty);
				irList.Add(ToRowData(o, selectedRowData, isModifyCurRow));
			}
			// LoopGoodsNumberRunner writes the built rows into the grid.
			LoopGoodsNumberRunner.Run(Form.Grid, irList, Form);

		}

		private IHashObject ToRowData(
		  IHashObject selectedTcData,
		  IHashObject selectedRowData,
		  bool flag = false
		  ) {
			HashObject returnobj = new HashObject();
			// get_lastunit_flag is forced to 1 for a barcode match; otherwise it keeps the pick's
			// own flag.
			returnobj["get_lastunit_flag"] = selectedTcData.GetValue<int>("barcodematch", 0) == 1 ? 1 : selectedTcData.GetValue<int>("get_lastunit_flag", 0);
			if (selectedRowData != null) {
				// The selected row is copied first, so its existing fields carry into the new row
				// before the product data overwrites them.
				selectedRowData.CopyTo(returnobj);
			}
			//单位转换
			if (!string.IsNullOrEmpty(selectedTcData.GetValue<string>("uname"))) {
				// When a unit name was supplied, its code is looked up and set as the pick's
				// ucode.
				selectedTcData["ucode"] = ClientBillUtils.GetReUnitBaseInfo(selectedTcData.GetValue<string>("ptypeid"), selectedTcData.GetValue<string>("uname"));
			}
			ClientBillUtils.SetPtypeValue(returnobj, selectedTcData.GetValue<string>("ptypeid"), selectedTcData.GetValue<int>("ucode"), true);//修改商品属性
			ClientBillUtils.SetSysDefaultQty(returnobj);
			// Without flag 1, the row takes the unit last used for this product and bill type.
			if (returnobj.GetValue<int>("get_lastunit_flag", 0) != 1) {
				GetLastUnit(returnobj);
			}
			// A different product becomes a new detail line, so dlyorder is reset to 0.
			if (!flag) {
				returnobj["dlyorder"] = 0;
			}
			//补充fields
			returnobj["bomvchcode"] = 0;
			returnobj["bomdlyorder"] = 0;
			returnobj["planstdate"] = UserInfo.LoginDate;
			returnobj["planendate"] = UserInfo.LoginDate;
			return returnobj;
		}

		private void GetLastUnit(IHashObject rowData) {
			IHashObject param = new HashObject();
			// Query mode "R" with the bill type, product and current unit code. The answer is
			// applied only when it is non-empty and its unit is ≥ 0.
			param["cmode"] = "R";
			param["vchtype"] = vchtype;
			param["ptypeid"] = rowData.GetValue<string>("ptypeid");
			param["ucode"] = rowData.GetValue<int>("unit");
			param = BillService.GetLastUnit(param);
			if (param != null && param.Count != 0 && param.GetValue<int>("unit") >= 0) {
				ClientBillUtils.SetUcodeValue(rowData, param.GetValue<int>("unit"), true);
			}
		}
		#endregion
		#endregion

		#region 表单关闭
		internal void DoFormClosing(object sender, CancelEventArgs e) {

			// The default close is always cancelled; the form closes itself through Close(true) on
			// each route.
			e.Cancel = true;
			base.Form.Grid.Focus();
			// Read-only bills and grids with no save rows close without asking.
			if (billCurrentState == BillCurrentState.Old || Form.Grid.SaveData().Count == 0) {
				Form.Close(true);
				return;
			}

			//窗体关闭，单据内容发生变化时给出提示信息
			GraspMessageBox.Ask(
				"请选择对本单据的处理，按《ESC》键放弃本次处理！",
				"单据提示",
				new string[] { "保存单据(S)", "废弃退出(C)" },
				MsgBoxTypeEnum.Warn, 0, true, delegate(int result) {
					// Save sets the close route, so after a successful save AfterSave closes or
					// refreshes the form. Discard marks ReturnOk as rtCancel and closes. Any other
					// answer, such as ESC, moves focus to the Close button.
					if (result == 0) {
						saveState = SaveState.close;
						//连续保存前检查
						CheckAndSaveData();
					}
					else if (result == 1) {
						PageParams["ReturnOk"] = "rtCancel";
						Form.Close(true);
					}
					else {
						Form.Close.Focus(true);
					}



				});


		}

		#endregion

		#region 生产计划生成派工单
		//生产任务单-生产计划
		internal void DoBomPlanToProduct(object sender, EventArgs e) {
			// Requires edit permission 155. The save flow runs first and AfterSave then asks for
			// the dispatch bills, or goes straight there through CheckAndSaveData's skip when
			// nothing changed.
			if (!CarpaClient.Common.LimitUtils.Limit(155, OperatorLimit.Edit, 1)) {
				return;
			}

			saveState = SaveState.plantoproduct;
			CheckAndSaveData();
		}
		#endregion

		#region 修改商品单位

		//修改商品单位
		internal void DoUnameDoubleClick(object sender, EventArgs e) {
			IHashObject rowdata = Form.Grid.SelectedRowData;
			// Needs a row with product data, and the bill must not be Old (read-only).
			if (isNull(rowdata)) { return; }
			if (billCurrentState == BillCurrentState.Old) {
				return;
			}
			rowdata = Form.Grid.SelectedRowData;

			// Only rows whose ptypetype is 0 open the unit picker.
			if (rowdata.GetValue<int>("ptypetype", 0) == 0) {

				BillPtypeUnitAction action = new BillPtypeUnitAction();
				action.PageParams["ptypeid"] = rowdata["ptypeid"];
				action.PageParams["pfullname"] = rowdata["pfullname"];
				action.ExecuteModal();

				// The chosen unit must have a positive "urate". Its name ("unit1") and code
				// ("ucode") are then written back into the row.
				action.Form.Ok += delegate(object sender1, CancelEventArgs e1) {
					IHashObject selectData = action.Form.Grid.SelectedRowData;
					if (selectData.GetValue<decimal>("urate", 0) <= 0) {
						UIUtils.CheckAlert(true, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");
						return;
					}
					int ucode = selectData.GetValue<int>("ucode", 0);

					rowdata["uname"] = selectData["unit1"];
					rowdata["unit"] = ucode;
					Form.Grid.ModifySelectedRowData(rowdata);
				};
			}
		}


		#endregion

		#region 刷新单据编号

		internal void DoRefreshNumber(object sender, EventArgs e) {
			// Asks the server for a number based on the current text; the reply replaces
			// TaskNumber.Text asynchronously.
			Service.GetBillNumber(vchtype, FormatData.ObjToString(Form.TaskNumber.Text), string.Empty,
												  number => {
													  Form.TaskNumber.Text = number;
												  });
		}


		#endregion

		#region 表格单击事件

		internal virtual void GridCellClick(object sender, DataGridCellClickEventArgs e) {
			// Closes any open tooltip first, then shows a tip at the mouse point only for
			// expression text columns.
			if (GraspToolTipService.PopupIsOpen()) {
				GraspToolTipService.DeInitTips();
			}
			GraspGrid gird = sender as GraspGrid;
			Point p = gird.MousePoint;
			if (e.Column is GraspExpressionTextColumn) {

				ClientBillUtils.TipShowGotFocus(gird, e.Column as GraspExpressionTextColumn, p, BillService);

			}

		}

		#endregion

		#region 表格键盘事件

		/// 快捷键处理
		internal void DoGridKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
			// Only the U key is handled; DoKeyCtrlU also requires Ctrl to be held.
			if (e.Key == System.Windows.Input.Key.U) {
				DoKeyCtrlU(sender);
			}
		}

		/// 按键
		internal void DoKeyCtrlU(object sender) {
			// Ignored for read-only bills, when Ctrl is not held, or when the row has no product
			// data.
			if (this.billCurrentState == CarpaServer.Common.Proxy.BillCurrentState.Old) {
				return;
			}

			if (!Galbenia.Windows.Common.KeyboardUtils.IsControlKeyDown) {
				return;
			}
			XWGrid grid = (XWGrid)sender;
			IHashObject rowdata = grid.SelectedRowData;
			if (isNull(rowdata)) { return; }

			BillService.GetUnitInfo(rowdata.GetValue<string>("ptypeid", string.Empty), rowdata.GetValue<string>("uname", string.Empty), "C", delegate(IHashObject selectData) {
				if (selectData == null || selectData.Count == 0) {
					return;
				}
				int ucode = selectData.GetValue<int>("ucode", 0);
				rowdata["uname"] = selectData["uname"];
				rowdata["unit"] = ucode;
				// The barcode field is picked from the unit code: ucode 0 reads "basebarcode", and
				// ucode 2 reads "assbarcode2" from the product cache.
				string ubarcode = ucode == 0 ? "basebarcode" : "assbarcode";
				ubarcode = ubarcode == "assbarcode" ? ubarcode + ucode.ToString() : ubarcode;
				rowdata["ubarcode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", rowdata.GetValue<string>("ptypeid", string.Empty), ubarcode);


				grid.ModifySelectedRowData(rowdata);

			});
		}

		/// 按键Insert
		internal void DoKeyInsert(object sender, EventArgs e) {
			// Ignored when viewing. Focus moves to the Close button, then the dispatcher inserts
			// an empty row at the current index and focus returns to the grid.
			if (billOpenState == BillOpenState.View) { return; }
			Form.Close.Focus();
			Form.Dispatcher.BeginInvoke(() => {
				int row = Form.Grid.SelectedRowIndex;
				Form.Grid.InsertRowData(row, new HashObject());
				Form.Grid.SelectedRowIndex = row;
				Form.Grid.Focus();
			});
		}

		#endregion

		#region 帮助
		internal void DoHelp(object sender, EventArgs e) {
			HelpOcx help = new HelpOcx();
			// Opens help for the page title's text.
			help.UseHelpChm(Form.PageTitle.Text);
		}


		#endregion

		#region 打印

		internal void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e) {
			// Standard master data is filled first, then the product name and operator fields are
			// added. Data is created if it is null so "operatorname" can be set.
			new PrintRunner().DoGetReportMasterData(Form, e);
			//表格
			e.AddMasterField("商品全名", "pfullname", true);
			e.AddMasterField("操作员", "operatorname", true);
			e.Data = e.Data ?? new HashObject();
			e.Data["operatorname"] = UserInfo.UserName;

		}
		#endregion

		#region 快捷键处理
		internal void DoKeyProdFB(object sender, EventArgs e) {
			this.DoPtypeDistribution();
		}
		internal void DoKeyPrint(object sender, EventArgs e) {
			this.Form.Print.DoClick();
		}
		#endregion


		#region 联查上游单据
		private void ViewUpBill_Click(object sender, EventArgs e) {
			ViewUnionQueryBill(0);
		}

		private void ViewDownBill_Click(object sender, EventArgs e) {
			ViewUnionQueryBill(1);//联查下游
		}

		/// <summary>
		/// flag 0 looks up upstream bills and 1 looks up downstream bills. The rights value comes
		/// from browse permission 428.
		/// </summary>
		private void ViewUnionQueryBill(int flag) {
			int rights;
			if (LimitUtils.Limit(428, OperatorLimit.Browser, 0)) {
				rights = 1;
			}
			else {
				rights = 0;
			}

			UnionQuerySelectAction action = new UnionQuerySelectAction(UserInfo.UserID, rights, (CarpaServer.Common.Proxy.VchType)vchtype, vchcode, flag, null);
			action.ShowForm();

		}
		#endregion

		#region QRCode
		internal void QRCode_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e) {
			// Closes the QR popup only if it is open.
			if (QRPopup.PopupIsOpen()) {
				QRPopup.deinit();
			}
		}

		internal void QRCode_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
			if (!QRPopup.PopupIsOpen()) {
				// The QR content is vchcode@vchtype@number; for example, 12@156@A01. It is drawn
				// at 200×200 and placed 21 units below the icon.
				string Content = this.vchcode + "@" + this.vchtype + "@" + Form.TaskNumber.Text.Trim();
				Point p = new Point();
				p.X = Form.QRCode.Position.X;
				p.Y = Form.QRCode.Position.Y + 21;
				System.Windows.Media.ImageSource img = CarpaClient.Utils.QRHandler.GetInstance().makeCode(Content, Convert.ToInt32(200), Convert.ToInt32(200));
				QRPopup.Start(sender as System.Windows.FrameworkElement, p, img);

			}
		}

		internal void QRCode_Click(object sender, EventArgs e) {
			// The click opens a panel with the same vchcode@vchtype@number content.
			QRPanelAction action = new CarpaClient.QRPanelAction();
			string Content = this.vchcode + "@" + this.vchtype + "@" + Form.TaskNumber.Text.Trim();
			action.PageParams["strcontent"] = Content;
			action.ExecuteModal();
		}
		#endregion
		private bool isNull(IHashObject obj) {
			// A row counts as empty when it is null or has neither a "pusercode" nor a "pfullname"
			// key. Either key makes it non-empty, even with an empty value.
			return obj == null || (!obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname"));
		}

		private IList GetList(IList lists) {
			if (lists == null) { return null; }
			// Walks backwards so RemoveAt does not shift the items still to be checked; the input
			// list itself is changed and returned.
			for (int i = lists.Count - 1; i >= 0; i--) {
				if (isNull((IHashObject)lists[i])) {
					lists.RemoveAt(i);
				}
			}
			return lists;
		}

		private void LoadBillDetailSucceed(IList list) {
			// An empty result leaves the grid as it is.
			if (list.Count == 0) { return; }
			foreach (IHashObject o in list) {
				// Product code and name are filled from the ptype cache for each row before the
				// list becomes the grid's data source.
				IHashObject basedata = AppUtilsClient.GetbaseInfoCach("ptype", o.GetValue<string>("ptypeid"));
				o["pfullname"] = basedata.GetValue<string>("pfullname", string.Empty);
				o["pusercode"] = basedata.GetValue<string>("pusercode", string.Empty); ;
			}
			Form.Grid.DataSource = list;
		}
	
	}
}
