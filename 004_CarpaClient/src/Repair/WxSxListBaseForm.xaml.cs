/*
 * Binds a list form's markup controls to fields and routes grid and button events to its
 * WxSxListBaseAction. InitializeAction first looks up each control by its markup name, then casts
 * the form's Action to that action type, then attaches handlers. Both a grid double-click and a
 * btnMx click therefore reach the same doShowDetail method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using Galbenia.Windows.Controls;

namespace CarpaClient.Repair
{
    public class WxSxListBaseForm : Form
    {
        
		#region GetControl
		internal HiddenField startdate;
        internal HiddenField enddate1;
        internal HiddenField ifall;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button btnMx;
        internal Button btnLine;
        internal Button btnSerial;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            startdate = this.GetControl<HiddenField>("startdate");
            enddate1 = this.GetControl<HiddenField>("enddate1");
            ifall = this.GetControl<HiddenField>("ifall");
            grid = this.GetControl<XWGrid>("grid");
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            // __button1 is held only as a local, because its one use is wiring the pager refresh
            // below.
            Button button1 = this.GetControl<Button>("__button1");
            btnMx = this.GetControl<Button>("btnMx");
            btnLine = this.GetControl<Button>("btnLine");
            btnSerial = this.GetControl<Button>("btnSerial");
            // If Action is of another type, this cast throws InvalidCastException; the fields
            // assigned above stay set, but no handler is attached.
            WxSxListBaseAction action = (WxSxListBaseAction)this.Action;
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.RowMouseEnter);
            button1.Click += new EventHandler(action.doGridPagerRefresh);
            this.btnMx.Click += new EventHandler(action.doShowDetail);
            this.btnLine.Click += new EventHandler(action.doShowLine);
            this.btnSerial.Click += new EventHandler(action.doSerial);
		}
		#endregion
    }
}
