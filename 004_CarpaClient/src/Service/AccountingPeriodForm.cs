/*
 * Binds a large form to AccountingPeriodAction by looking up controls by name into fields: nine
 * hidden fields, a label, three filter inputs, a grid, print and report controls, and eight
 * command buttons. The three filter inputs send their Change events to one handler. The grid sends
 * edit start, row rendering and data change to three separate handlers, and the form's own Loaded
 * event is subscribed too. Three import buttons share a single handler, while btnImport goes to a
 * different one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Service
{
	public class AccountingPeriodForm : Galbenia.Windows.Controls.Form
	{
		/// <summary>
		/// Hidden fields hold values on the form without showing them; none of the nine gets a
		/// handler in this method.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField selfcid;
		internal Galbenia.Windows.Controls.HiddenField selfcidfullname;
		internal Galbenia.Windows.Controls.HiddenField SFyear;
		internal Galbenia.Windows.Controls.HiddenField SFPeriod;
		internal Galbenia.Windows.Controls.HiddenField isFirstPeriod;
		internal Galbenia.Windows.Controls.HiddenField IsSelfvVerify;
		internal Galbenia.Windows.Controls.HiddenField Initialled;
		internal Galbenia.Windows.Controls.HiddenField hdStypeID;
		internal Galbenia.Windows.Controls.HiddenField hdStypeFullName;
		/// <summary>
		/// accountperiodtime is a label used only for display, with no event wired.
		/// </summary>
		internal Galbenia.Windows.Controls.TextLabel accountperiodtime;
		internal Galbenia.Windows.Controls.XWSelectorEdit stype;
		internal Galbenia.Windows.Controls.DropDownEdit currency;
		internal Galbenia.Windows.Controls.DropDownEdit isShowType;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.HPanel BtnPannel;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		/// <summary>
		/// The report action, print button and spacers are captured but not subscribed to anything
		/// here.
		/// </summary>
		internal Galbenia.Windows.Controls.ReportAction btnreportAction;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnbalance;
		internal Galbenia.Windows.Controls.Button btnSave;
		internal Galbenia.Windows.Controls.Button btnCGImport;
		internal Galbenia.Windows.Controls.Button btnStockImport;
		internal Galbenia.Windows.Controls.Button btnAssetsImport;
		internal Galbenia.Windows.Controls.Button btnBatchInsert;
		internal Galbenia.Windows.Controls.Button btnUseTop;
		internal Galbenia.Windows.Controls.Button btnImport;

		protected override void InitializeAction()
		{
			selfcid = GetControl<Galbenia.Windows.Controls.HiddenField>("selfcid");
			selfcidfullname = GetControl<Galbenia.Windows.Controls.HiddenField>("selfcidfullname");
			SFyear = GetControl<Galbenia.Windows.Controls.HiddenField>("SFyear");
			SFPeriod = GetControl<Galbenia.Windows.Controls.HiddenField>("SFPeriod");
			isFirstPeriod = GetControl<Galbenia.Windows.Controls.HiddenField>("isFirstPeriod");
			IsSelfvVerify = GetControl<Galbenia.Windows.Controls.HiddenField>("IsSelfvVerify");
			Initialled = GetControl<Galbenia.Windows.Controls.HiddenField>("Initialled");
			hdStypeID = GetControl<Galbenia.Windows.Controls.HiddenField>("hdStypeID");
			hdStypeFullName = GetControl<Galbenia.Windows.Controls.HiddenField>("hdStypeFullName");
			accountperiodtime = GetControl<Galbenia.Windows.Controls.TextLabel>("accountperiodtime");
			stype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			// Because stype, currency and isShowType share doSelectedChange, that handler can tell
			// them apart only through the sender or the arguments the event hands it.
			currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("currency");
			isShowType = GetControl<Galbenia.Windows.Controls.DropDownEdit>("isShowType");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			BtnPannel = GetControl<Galbenia.Windows.Controls.HPanel>("BtnPannel");
			btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			btnreportAction = GetControl<Galbenia.Windows.Controls.ReportAction>("btnreportAction");
			printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			btnbalance = GetControl<Galbenia.Windows.Controls.Button>("btnbalance");
			btnSave = GetControl<Galbenia.Windows.Controls.Button>("btnSave");
			btnCGImport = GetControl<Galbenia.Windows.Controls.Button>("btnCGImport");
			btnStockImport = GetControl<Galbenia.Windows.Controls.Button>("btnStockImport");
			btnAssetsImport = GetControl<Galbenia.Windows.Controls.Button>("btnAssetsImport");
			btnBatchInsert = GetControl<Galbenia.Windows.Controls.Button>("btnBatchInsert");
			btnUseTop = GetControl<Galbenia.Windows.Controls.Button>("btnUseTop");
			btnImport = GetControl<Galbenia.Windows.Controls.Button>("btnImport");
			AccountingPeriodAction action = (AccountingPeriodAction)Action;
			// Loaded belongs to the form itself, not to a control, so this handler is tied to the
			// form entering the visual tree rather than to user input.
			Loaded += action.OnLoaded;
			stype.Change += action.doSelectedChange;
			currency.Change += action.doSelectedChange;
			isShowType.Change += action.doSelectedChange;
			// CellBeginEdit and Change go to separate handlers, so the start of a cell edit and
			// the resulting data change reach the action as two distinct calls.
			grid.CellBeginEdit += action.doGetOldIHashObject;
			grid.RowRendering += action.doRendering;
			grid.Change += action.doDataChange;
			btnbalance.Click += action.doBalance;
			btnSave.Click += action.doSaveData;
			// btnCGImport, btnStockImport and btnAssetsImport all call doImportBalance. Any
			// difference in what they do can only come from the sender or the arguments the
			// handler receives.
			btnCGImport.Click += action.doImportBalance;
			btnStockImport.Click += action.doImportBalance;
			btnAssetsImport.Click += action.doImportBalance;
			btnBatchInsert.Click += action.doBatchInsert;
			btnUseTop.Click += action.doUseTop;
			// btnImport uses ImportData, which is a separate handler from the three balance
			// imports above.
			btnImport.Click += action.ImportData;
		}
	}
}
