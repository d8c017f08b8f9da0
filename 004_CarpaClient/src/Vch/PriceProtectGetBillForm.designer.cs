#pragma warning disable 1591

namespace CarpaClient.Vch
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Carpa.Silverlight;
	using Galbenia.Windows.Controls;
	using CarpaClient;
	using CarpaClient.Controls;
	using CarpaClient.Utils;
	using CarpaServer;

	/// <summary>
	/// 价格保护领料单录入
	/// </summary>
	public class PriceProtectGetBillForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField CheckIndex;
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		internal Galbenia.Windows.Controls.HiddenField MultAtype;
		internal Galbenia.Windows.Controls.HiddenField Costing;
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		internal Galbenia.Windows.Controls.HiddenField isini;
		internal Galbenia.Windows.Controls.TextLabel Checke;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.TextLabel UpdateE;
		internal Galbenia.Windows.Controls.TextLabel Tallyer;
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		internal Galbenia.Windows.Controls.MenuItem ShowBalance;
		internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
		internal Galbenia.Windows.Controls.MenuItem modifyBill;
		internal Galbenia.Windows.Controls.MenuItem RedWord;
		internal Galbenia.Windows.Controls.MenuItem btnBillLog;
		internal Galbenia.Windows.Controls.MenuItem btnUpFile;
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
		internal Galbenia.Windows.Controls.DateLimitEdit AlertDay;
		internal Galbenia.Windows.Controls.NumberEdit CompleteTotal;
		internal Galbenia.Windows.Controls.NumberEdit NCompleteTotal;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
		internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
		internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
		internal Galbenia.Windows.Controls.VPanel pnlList;
		internal Galbenia.Windows.Controls.VPanel customPanel;
		internal CarpaClient.Controls.FXGrid Grid;
		internal Galbenia.Windows.Controls.Button MultAtypeSelect;
		internal Galbenia.Windows.Controls.XWSelectorEdit Atype;
		internal Galbenia.Windows.Controls.NumberEdit TotalInmoney;
		internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
		internal Galbenia.Windows.Controls.TextEdit QueryFilter;
		internal Galbenia.Windows.Controls.Button QueryPtype;
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.ReportAction acReport;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		internal Galbenia.Windows.Controls.Button Import;
		internal Galbenia.Windows.Controls.Button LoadPriceProtect;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.Button btnQueryAtype;
		internal Galbenia.Windows.Controls.CloseButton btnClose;
		
        /// <summary>
		/// 类的构造函数
		/// </summary>
		public PriceProtectGetBillForm() : base()
		{
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			this.CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			this.MultAtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("MultAtype");
			this.Costing = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
			this.PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			this.PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			this.isini = this.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
			this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
			this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
			this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			this.ShowBalance = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowBalance");
			this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
			this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
			this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
			this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
			this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
			this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			this.DeleteIsQtyZero = this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
			this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			this.Denominated = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
			this.AlertDay = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("AlertDay");
			this.CompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("CompleteTotal");
			this.NCompleteTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NCompleteTotal");
			this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			this.Atypeid1CanSelect = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
			this.ChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
			this.NChargeOffTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
			this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
			var __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
			var __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			var __卍Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			var __卍Grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			var __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			this.MultAtypeSelect = this.GetControl<Galbenia.Windows.Controls.Button>("MultAtypeSelect");
			this.Atype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atype");
			this.TotalInmoney = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("TotalInmoney");
			this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
			this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
			this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
			this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
			this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			this.Import = this.GetControl<Galbenia.Windows.Controls.Button>("Import");
			this.LoadPriceProtect = this.GetControl<Galbenia.Windows.Controls.Button>("LoadPriceProtect");
			this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			PriceProtectGetBillAction action = (PriceProtectGetBillAction)this.Action;
			this.Change += new System.EventHandler(action.doFormChange);
			this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			this.ShowBalance.Click += new System.EventHandler(action.doShowBalance);
			this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
			this.modifyBill.Click += new System.EventHandler(action.doModiBill);
			this.RedWord.Click += new System.EventHandler(action.doRedWord);
			this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
			this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
			this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
			this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
			this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
			this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
			this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
			this.BillDate.Change += new System.EventHandler(action.doDataChange);
			this.BillCode.Change += new System.EventHandler(action.doDataChange);
			this.Subsite.Change += new System.EventHandler(action.doStypeChange);
			this.Btype.Change += new System.EventHandler(action.doBtypeChange);
			this.Employee.Change += new System.EventHandler(action.doEtypeChange);
			this.Currency.Change += new System.EventHandler(action.CurrencyChange);
			this.NCompleteTotal.Change += new System.EventHandler(action.doNCompleteTotalChange);
			this.Department.Change += new System.EventHandler(action.doDataChange);
			this.Explain.Change += new System.EventHandler(action.doExpDataChange);
			#pragma warning disable 612
			this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
			#pragma warning restore 612
			this.Comment.Change += new System.EventHandler(action.doComDataChange);
			#pragma warning disable 612
			this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
			#pragma warning restore 612
			this.NChargeOffTotal.Change += new System.EventHandler(action.ChangeChargeOffTotal);
			this.Grid.Change += new System.EventHandler(action.doDataChange);
			this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
			this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
			this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
			this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
			this.Grid.RowDeleted += new System.EventHandler(action.doRowDeleted);
			__卍Grid卍textColumn1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.TextColumnEnterPressEventArgs>(action.doSerialSearchEnterPress);
			__卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doOldPriceChange);
			__卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
			__卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doOldPriceChange);
			__卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			this.MultAtypeSelect.Click += new System.EventHandler(action.doMultAtypeSelect);
			this.Atype.Change += new System.EventHandler(action.doDataChange);
			this.TotalInmoney.Change += new System.EventHandler(action.doDataChange);
			this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
			this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
			this.auditBill.Click += new System.EventHandler(action.DoChechBill);
			this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
			this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
			this.Import.Click += new System.EventHandler(action.ImportData);
			this.LoadPriceProtect.Click += new System.EventHandler(action.doLoadPriceProtect);
			this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
			this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
			this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
			this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
			this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
		}
	}
}

#pragma warning restore 1591
