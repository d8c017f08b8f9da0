/*
 * Delivery bill list form. InitializeAction fetches each layout control by name, then attaches the
 * grid and button events to DeliveryCheckListAction handlers. Every cast expects the form's action
 * to be a DeliveryCheckListAction, so any other action type fails at the first cast. The fields
 * are null until InitializeAction runs.
 */
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Diagnostics;

namespace CarpaClient.Stock {
	/// <summary>
	/// 配送单查询
	/// </summary>
	public class DeliveryCheckListForm : Form {
	
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction printGrid;
        internal HSpacer printPannel;
        internal Button btnHiddenZero;
        internal Button btnShowZero;
        internal Button DeliveryCheck;
        internal Button DeliveryBack;

		public DeliveryCheckListForm() {
		}

		#region Protected Methods
		[DebuggerNonUserCode]
		protected override void InitializeAction() { 
			startdate = GetControl<Label>("startdate");
			enddate = GetControl<Label>("enddate");
			grid = GetControl<XWGrid>("grid");
			btnPrint = GetControl<XWPrintButton>("btnPrint");
			printGrid = GetControl<ReportAction>("printGrid");
			printPannel = GetControl<HSpacer>("printPannel");
			
			// __Button1
			var __Button1 = GetControl<Button>("__button1");
			btnHiddenZero = GetControl<Button>("btnHiddenZero");
			btnShowZero = GetControl<Button>("btnShowZero");
			
			// __Button2
			var __Button2 = GetControl<Button>("__button2");
			DeliveryCheck = GetControl<Button>("DeliveryCheck");
			DeliveryBack = GetControl<Button>("DeliveryBack");
            // Handlers are attached only after every control is fetched. doOnSelectionChanged and
            // the zero-quantity toggles use DeliveryCheck, DeliveryBack, btnHiddenZero and
            // btnShowZero.
            grid.SelectionChanged+=((DeliveryCheckListAction)base.Action).doOnSelectionChanged;
            grid.RowDoubleClick+=((DeliveryCheckListAction)base.Action).doShowBill;
            __Button1.Click += ((DeliveryCheckListAction)base.Action).doInput;
            btnHiddenZero.Click +=((DeliveryCheckListAction)base.Action).doHiddenZeroQty;
            btnShowZero.Click += ((DeliveryCheckListAction)base.Action).doShowZeroQty;
            __Button2.Click += ((DeliveryCheckListAction)base.Action).doShowBill;
            DeliveryCheck.Click+=((DeliveryCheckListAction)base.Action).doDeliveryCheck;
            DeliveryBack.Click+=((DeliveryCheckListAction)base.Action).doDeliveryBack;
			 //End Protected Methods
		}

		#endregion
	}
}
