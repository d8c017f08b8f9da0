/*
 * Builds the serial-number bill editing form. InitializeAction resolves its named controls: hidden
 * setting fields, header editors, a popup menu, an FXGrid with a dynamic column, two print buttons
 * with report actions, and command buttons. It then subscribes their events to
 * SerialEdiBillAction. Edits from the header editors and the grid flow into change handlers,
 * several of which are shared. The report actions supply print data, and the audit, load and
 * validate buttons reach their own handlers. Each control is fetched before its event is attached,
 * because the subscriptions dereference these fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Serial
{
	public class SerialEdiBillForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// These hidden fields carry per-bill values such as bill type, default quantity and print
		/// options. This class never reads them; internal access makes them reachable from code in
		/// the same assembly.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField BillType;
		internal Galbenia.Windows.Controls.HiddenField DefaultQty;
		internal Galbenia.Windows.Controls.HiddenField BillNumberId;
		internal Galbenia.Windows.Controls.HiddenField CheckIndex;
		internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
		internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
		internal Galbenia.Windows.Controls.HiddenField VipCardNo;
		internal Galbenia.Windows.Controls.HiddenField VipCardKl;
		internal Galbenia.Windows.Controls.HiddenField GridType;
		internal Galbenia.Windows.Controls.HiddenField PriceTrack;
		internal Galbenia.Windows.Controls.HiddenField DoubleUnit;
		internal Galbenia.Windows.Controls.HiddenField Costing;
		internal Galbenia.Windows.Controls.HiddenField IfMultiCode;
		internal Galbenia.Windows.Controls.HiddenField PrintOrder;
		internal Galbenia.Windows.Controls.HiddenField PrintDraft;
		internal Galbenia.Windows.Controls.HiddenField UserConfig;
		/// <summary>
		/// Checke and Checker are two separate labels; both are stored, and neither gets a handler
		/// here.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel Checke;
		internal Galbenia.Windows.Controls.TextLabel Checker;
		internal Galbenia.Windows.Controls.Label VipCardNote;
		/// <summary>
		/// The menu button and popup menu get no handler themselves; only the four menu items below
		/// are wired, each to its own Click handler.
		/// </summary>
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
		internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
		internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
		internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
		internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
		internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
		internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
		internal Galbenia.Windows.Controls.DateEdit BillDate;
		internal Galbenia.Windows.Controls.TextEdit BillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
		internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
		internal Galbenia.Windows.Controls.VPanel pnlList;
		internal Galbenia.Windows.Controls.VPanel customPanel;
		/// <summary>
		/// FXGrid comes from the CarpaClient.Controls namespace, yet its events are subscribed
		/// below through a cast to the library DataGrid.
		/// </summary>
		internal CarpaClient.Controls.FXGrid Grid;
		internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
		/// <summary>
		/// SerialPanelRun is fetched separately from SerialPanel, and no event is hooked on either
		/// of them in this method.
		/// </summary>
		internal Galbenia.Windows.Controls.Run SerialPanelRun;
		internal Galbenia.Windows.Controls.Button auditBill;
		internal Galbenia.Windows.Controls.Button auditBillProcess;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
		internal Galbenia.Windows.Controls.Button LoadAuditBill;
		internal Galbenia.Windows.Controls.Button LoadDraft;
		internal Galbenia.Windows.Controls.Button VaildataDraft;
		internal Galbenia.Windows.Controls.Button VaildataSave;
		internal Galbenia.Windows.Controls.CloseButton btnClose;

		protected override void InitializeAction()
		{
			BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
			DefaultQty = GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
			BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
			CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
			hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
			hdnMngSerial = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
			VipCardNo = GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
			VipCardKl = GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
			GridType = GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
			PriceTrack = GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
			DoubleUnit = GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
			Costing = GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
			IfMultiCode = GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
			PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
			PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
			UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
			Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
			Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
			VipCardNote = GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
			BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
			btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
			btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
			btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
			btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
			FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
			FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
			BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
			BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
			Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
			Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			ExchangeRate = GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
			Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
			Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
			pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
			customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
			Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
			// The dynamic column is a local fetched by its designer name; after this method, its
			// BeforeNotifyConfig subscription is the only reference kept to it.
			Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
			SerialPanel = GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
			SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
			auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
			auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
			btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			// Two ReportAction locals are fetched next to the print buttons. Below, the first
			// supplies master data and the second initialises a detail list.
			Galbenia.Windows.Controls.ReportAction billReportAction = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
			SerialPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
			Galbenia.Windows.Controls.ReportAction serialReportAction = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction2");
			LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
			LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
			VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
			VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
			btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

			// A failed cast throws here, before any event on this form is wired.
			SerialEdiBillAction action = (SerialEdiBillAction)base.Action;
			// Form-level Change goes to doFormChange and Closing to doFormClose; these are
			// separate from the per-control change handlers below.
			base.Change += action.doFormChange;
			base.Closing += action.doFormClose;
			btnPrintRecord.Click += action.dobtnPrintRecord;
			btnAddPrintCount.Click += action.doAddPrintCount;
			btnBillCustom.Click += action.doBillCustom;
			btnSendMessage.Click += action.doSendMessage;
			((Galbenia.Windows.Controls.EditBase)BillDate).Change += action.doDataChange;
			((Galbenia.Windows.Controls.EditBase)BillCode).Change += action.doDataChange;
			((Galbenia.Windows.Controls.EditBase)Employee).Change += action.doEtypeChange;
			((Galbenia.Windows.Controls.EditBase)Subsite).Change += action.doStypeChange;
			((Galbenia.Windows.Controls.EditBase)Department).Change += action.doDataChange;
			((Galbenia.Windows.Controls.EditBase)Currency).Change += action.CurrencyChange;
			((Galbenia.Windows.Controls.EditBase)Explain).Change += action.doExpDataChange;
			((Galbenia.Windows.Controls.TextEditBase)Explain).EnterPress += action.doExpEnterPress;
			((Galbenia.Windows.Controls.EditBase)Comment).Change += action.doComDataChange;
			((Galbenia.Windows.Controls.TextEditBase)Comment).EnterPress += action.doComEnterPress;
			((Galbenia.Windows.Controls.DataGrid)Grid).NewRecord += action.doNewRecord;
			((Galbenia.Windows.Controls.DataGrid)Grid).CellRendering += action.doCellRendering;
			((Galbenia.Windows.Controls.DataGrid)Grid).CellBeginEdit += action.doGridCellBeginEdit;
			((Galbenia.Windows.Controls.DataGrid)Grid).SelectionBeforeChanged += action.doSerialEditBillSelectionBeforeChanged;
			((Galbenia.Windows.Controls.DataGrid)Grid).Change += action.doDataChange;
			// The handler is wrapped in an explicit NotifyConfigEventHandler delegate. This is
			// equivalent to the method-group form used elsewhere, but the handler's signature must
			// match that delegate.
			dynamicColumn.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)auditBill).Click += action.DoChechBill;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)auditBillProcess).Click += action.DoChechBillProcess;
			billReportAction.GetMasterData += action.doGetReportMasterData;
			serialReportAction.InitDetailList += action.doInitSerialReportDetailList;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)LoadAuditBill).Click += action.doLoadAuditBill;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)LoadDraft).Click += action.doLoadDraft;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)VaildataDraft).Click += action.doVaildata;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)VaildataSave).Click += action.doVaildata;
		}

		/// <summary>
		/// Empty; everything is wired in InitializeAction.
		/// </summary>
		public SerialEdiBillForm()
		{
		}
	}
} 
