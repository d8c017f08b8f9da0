/*
 * Connects a search form for order bills to its action object. InitializeAction looks up each
 * named control from the form's layout and stores most of them in internal fields. It then casts
 * the inherited Action property to J_SearchOrderBillBaseAction and subscribes form, grid and
 * button events to that action's methods. The form holds no logic of its own: loading, grid
 * rendering and the behaviour of every button live in the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
	public class J_SearchOrderBillBaseForm : Form
	{
		/// <summary>
		/// Internal fields let other code in the same assembly reach these controls. They stay null
		/// until InitializeAction has run.
		/// </summary>
		internal HiddenField type;
		internal Galbenia.Windows.Controls.Label lblReport;
		internal RFGrid grid;
		internal XWPrintButton btnPrint;
		internal ReportAction tReport;
		internal HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnConfig;
		internal Galbenia.Windows.Controls.Button load;
		internal Galbenia.Windows.Controls.Button loadconditon;
		internal Galbenia.Windows.Controls.Button btnDel;
		internal Galbenia.Windows.Controls.Button btnStop;
		internal Galbenia.Windows.Controls.Button btnFreeStop;
		internal Galbenia.Windows.Controls.Button btnStopDetails;
		internal Galbenia.Windows.Controls.Button btnCopy;
		internal Galbenia.Windows.Controls.Button btnEdit;
		internal Galbenia.Windows.Controls.Button btnLock;
		internal Galbenia.Windows.Controls.Button btnEditcomment;
		internal Galbenia.Windows.Controls.Button btnOrderImport;

		/// <summary>
		/// Left empty; all control lookup and event wiring happens in InitializeAction.
		/// </summary>
		public J_SearchOrderBillBaseForm()
		{
		}

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this method, so breakpoints belong in
		/// the action handlers it wires up.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			type = GetControl<HiddenField>("type");
			lblReport = GetControl<Galbenia.Windows.Controls.Label>("lblReport");
			grid = GetControl<RFGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			tReport = GetControl<ReportAction>("tReport");
			printPannel = GetControl<HSpacer>("printPannel");
			btnConfig = GetControl<Galbenia.Windows.Controls.Button>("btnConfig");
			load = GetControl<Galbenia.Windows.Controls.Button>("load");
			loadconditon = GetControl<Galbenia.Windows.Controls.Button>("loadconditon");
			// These four buttons have generated names and are kept only as locals, so after this
			// method returns the class reaches them only through the click handlers wired below.
			Galbenia.Windows.Controls.Button orderButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button historyButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			Galbenia.Windows.Controls.Button showBillButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");
			Galbenia.Windows.Controls.Button orderStateButton = GetControl<Galbenia.Windows.Controls.Button>("__button4");
			btnDel = GetControl<Galbenia.Windows.Controls.Button>("btnDel");
			btnStop = GetControl<Galbenia.Windows.Controls.Button>("btnStop");
			btnFreeStop = GetControl<Galbenia.Windows.Controls.Button>("btnFreeStop");
			btnStopDetails = GetControl<Galbenia.Windows.Controls.Button>("btnStopDetails");
			btnCopy = GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
			btnEdit = GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			btnLock = GetControl<Galbenia.Windows.Controls.Button>("btnLock");
			btnEditcomment = GetControl<Galbenia.Windows.Controls.Button>("btnEditcomment");
			btnOrderImport = GetControl<Galbenia.Windows.Controls.Button>("btnOrderImport");

			// The cast throws InvalidCastException if Action holds any other type, so this form
			// only works with J_SearchOrderBillBaseAction or a subclass. Every subscription below
			// uses a control fetched above, so the lookups must come first.
			J_SearchOrderBillBaseAction action = (J_SearchOrderBillBaseAction)Action;
			Loading += action.doFormLoading;

			// Double-clicking a grid row and clicking showBillButton both run doShowBill, so that
			// handler is reached from two different senders.
			grid.NonNextLayerDoubleClick += action.doShowBill;
			grid.CellRendering += action.doCellRendering;
			grid.AfterDataBind += action.doAfterDataBind;
			grid.RowMouseEnter += action.doRowMouseEnter;

			// Each button gets exactly one handler here. Because += adds a handler rather than
			// replacing one, running InitializeAction twice would make each click run its handler
			// twice.
			btnConfig.Click += action.doInput;
			load.Click += action.doDownLoadBill;
			loadconditon.Click += action.doDownLoadBillWithCondition;
			orderButton.Click += action.doOrder;
			historyButton.Click += action.doShowHistory;
			showBillButton.Click += action.doShowBill;
			orderStateButton.Click += action.doOrderState;
			btnDel.Click += action.doDel;
			btnStop.Click += action.doStop;
			btnFreeStop.Click += action.doFreeStop;
			btnStopDetails.Click += action.doStopDetails;
			btnCopy.Click += action.doCopy;
			btnEdit.Click += action.doEdit;
			btnLock.Click += action.doLock;
			btnEditcomment.Click += action.doEditcomment;
			btnOrderImport.Click += action.DoImport;
		}
	}
}
