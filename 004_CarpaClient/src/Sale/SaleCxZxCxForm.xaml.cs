/*
 * Binds a query form's markup controls to fields and hooks form, dropdown, grid and button events
 * to a SaleCxZxCxAction. Lookups happen first, then the Action is cast, then handlers are
 * attached. This order means every event source exists before it is subscribed.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class SaleCxZxCxForm : Form
    {
        
		#region GetControl
		internal HiddenField startdate;
        internal HiddenField enddate;
        internal HPanel HPanel;
        internal Label datehint;
        internal TextLabel ktype;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
            startdate = this.GetControl<HiddenField>("startdate");
            enddate = this.GetControl<HiddenField>("enddate");
            HPanel = this.GetControl<HPanel>("HPanel");
            datehint = this.GetControl<Label>("datehint");
            ktype = this.GetControl<TextLabel>("ktype");
            unit = this.GetControl<DropDownEdit>("unit");
            grid = this.GetControl<XWGrid>("grid");
            btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            printPannel = this.GetControl<HSpacer>("printPannel");
            // The five unnamed buttons are resolved by their generated names and held only as
            // locals. Each is used once, to route its Click to a distinct action method.
            Button button1 = this.GetControl<Button>("__button1");
            Button button2 = this.GetControl<Button>("__button2");
            Button button3 = this.GetControl<Button>("__button3");
            Button button4 = this.GetControl<Button>("__button4");
            Button button5 = this.GetControl<Button>("__button5");
            // If Action is not a SaleCxZxCxAction, this cast throws InvalidCastException and none
            // of the handlers below are attached.
            SaleCxZxCxAction action = (SaleCxZxCxAction)this.Action;
            // Loading is subscribed inside InitializeAction, so doLoading runs only for Loading
            // events raised after this method has finished.
            this.Loading += new EventHandler(action.doLoading);
            this.unit.Change += new EventHandler(action.doonchange);
            this.grid.SummaryLoaded += new EventHandler(action.doSummaryChanged);
            button1.Click += new EventHandler(action.doGridPagerRefresh);
            button2.Click += new EventHandler(action.doConfig);
            button3.Click += new EventHandler(action.doFilterTwoPtype);
            button4.Click += new EventHandler(action.doSelDate);
            button5.Click += new EventHandler(action.doSort);
		}
		#endregion
    }
}
