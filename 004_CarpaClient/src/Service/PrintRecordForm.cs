/*
 * Binds a record listing to a PrintRecordAction. The grid's row double click and the btnShowBill
 * button both call doShowBill, so the two gestures share one path. RowRendering calls
 * doRowRendering and the Search button calls doQuery.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{	
	public class PrintRecordForm : Form
	{
        internal HiddenField billnumberid;
        internal XWGrid grid;
        internal HPanel hpanel;
        internal Button Search;
        internal Button btnShowBill;
        /// <summary>
        /// btnClose is stored but gets no handler in this method.
        /// </summary>
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            billnumberid = GetControl<HiddenField>("billnumberid");
            grid = GetControl<XWGrid>("grid");
            hpanel = GetControl<HPanel>("hpanel");
            Search = GetControl<Button>("Search");
            btnShowBill = GetControl<Button>("btnShowBill");
            btnClose = GetControl<CloseButton>("btnClose");

            PrintRecordAction action = (PrintRecordAction)this.Action;
            grid.RowDoubleClick += action.doShowBill;
            grid.RowRendering += action.doRowRendering;
            Search.Click += action.doQuery;
            btnShowBill.Click += action.doShowBill;
        }
	}	
}
