/*
 * Binds a combination sale order screen's controls to fields and routes grid and button events to
 * a CombinationSaleOrderBillAction. InitializeAction looks up each control by name, keeps one
 * extra button only as a local, casts the form's Action once and attaches its handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Carpa.Silverlight.Framework;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Vch.Combination
{
    /// <summary>
    /// Each field stays null until InitializeAction assigns it.
    /// </summary>
    public class CombinationSaleOrderBillForm : Form
    {
        /// <summary>
        /// The labels, text label, print controls and spacer get no handler in this class.
        /// </summary>
        internal Label hintLabel;
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal RFGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction printGrid;
        internal HSpacer printPannel;
        internal Button loadOrderBill;
        protected override void InitializeAction()
        {
            this.hintLabel = base.GetControl<Label>("hintLabel");
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.stype = base.GetControl<TextLabel>("stype");
            this.grid = base.GetControl<RFGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printGrid = base.GetControl<ReportAction>("printGrid");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // Button kept only as a local; its click goes to doInput.
            Button button = base.GetControl<Button>("__button1");
            this.loadOrderBill = base.GetControl<Button>("loadOrderBill");
            // The explicit cast throws InvalidCastException if Action is any other type.
            CombinationSaleOrderBillAction action = (CombinationSaleOrderBillAction) this.Action;
            // Subscribes to Loading rather than Loaded, so doFormLoading is tied to the form's
            // loading event.
            base.Loading += new EventHandler(action.doFormLoading);
            // A grid row double-click and the loadOrderBill button both call doLoadOrderBill, so
            // either one takes the same path.
            this.grid.RowDoubleClick += new EventHandler(action.doLoadOrderBill);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(action.doRowRendering);
            this.grid.SummaryLoaded += new EventHandler(action.doSummaryLoaded);
            button.Click += new EventHandler(action.doInput);
            this.loadOrderBill.Click += new EventHandler(action.doLoadOrderBill);
        }
    }
}
