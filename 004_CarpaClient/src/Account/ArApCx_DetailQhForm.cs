/*
 * Binds a detail report form's named controls to typed fields and routes their events to the
 * paired ArApCx_DetailQhAction. InitializeAction looks up each control by its string name, then
 * casts the form's Action and subscribes the action's handlers. Every behaviour (load, query,
 * showing bills, zero-quantity toggles, team-number edits, sorting and doDz) therefore lives in
 * the action, and the form only holds references. The fields are internal, so other types in the
 * assembly can reach the labels and grid.
 */
using System;    
using System.Windows;    
using System.Windows.Controls;  
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;       
using Button = Galbenia.Windows.Controls.Button;
using Label = Galbenia.Windows.Controls.Label;
namespace CarpaClient.Account
{
    public class ArApCx_DetailQhForm :Form
    {        
        internal  Label lblTitle;
        internal  Label startdate;
        internal  Label enddate;
        internal  Label pretext;
        internal  Label pretotal;
        internal  Label npretext;
        internal  Label npretotal;
        internal  Label cfullname;
        internal  XWGrid grid;
        internal  XWPrintButton btnPrint;
        internal  ReportAction report;
        internal  Button btnHiddenZero;
        internal  Button btnShowZero;
        internal  Button btnNext;
        internal  Button btnDelNo;
        internal  Button btnSetNo;
        internal  Button btnSort;
        internal  Button btnDz;
  
        /// <summary>
        /// Marked as non-user code, so the debugger treats it as such and, with Just My Code on,
        /// steps over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            // Each string must match a control name in the form's layout. The lookups run before
            // any subscription, because attaching a handler to a field that still holds null
            // throws NullReferenceException.
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.pretext = base.GetControl<Label>("pretext");
            this.pretotal = base.GetControl<Label>("pretotal");
            this.npretext = base.GetControl<Label>("npretext");
            this.npretotal = base.GetControl<Label>("npretotal");
            this.cfullname = base.GetControl<Label>("cfullname");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.report = base.GetControl<ReportAction>("report");
            // The query button is kept only as a local; its Click subscription below is its only
            // use.
            Button queryButton = base.GetControl<Button>("__button1");
            this.btnHiddenZero = base.GetControl<Button>("btnHiddenZero");
            this.btnShowZero = base.GetControl<Button>("btnShowZero");
            this.btnNext = base.GetControl<Button>("btnNext");
            this.btnDelNo = base.GetControl<Button>("btnDelNo");
            this.btnSetNo = base.GetControl<Button>("btnSetNo");
            this.btnSort = base.GetControl<Button>("btnSort");
            this.btnDz = base.GetControl<Button>("btnDz");
            // The cast throws InvalidCastException if Action is any other type, so this form works
            // only with ArApCx_DetailQhAction.
            ArApCx_DetailQhAction action=(ArApCx_DetailQhAction)this.Action;
            base.Loading+=new EventHandler(action.doFormLoading);
            // Double-clicking a row and clicking btnNext both run doShowBill, so any change to
            // that handler affects both paths.
            this.grid.RowDoubleClick += new EventHandler(action.doShowBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            queryButton.Click += new EventHandler(action.doQuery);
            this.btnHiddenZero.Click += new EventHandler(action.doHiddenZeroQty);
            this.btnShowZero.Click += new EventHandler(action.doShowZeroQty);
            this.btnNext.Click += new EventHandler(action.doShowBill);
            this.btnDelNo.Click += new EventHandler(action.doDelTeamNo);
            this.btnSetNo.Click += new EventHandler(action.doSetTeamNo);
            this.btnSort.Click += new EventHandler(action.doSortTeamNo);
            this.btnDz.Click += new EventHandler(action.doDz);
        }
    }
}
