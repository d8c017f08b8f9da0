#region File metadata

// Generated from: DeliveryTreeListForm
// Namespace:      CarpaClient.Pos
// File name:      DeliveryTreeListForm.cs

#endregion

namespace CarpaClient.Pos
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Class DeliveryTreeListForm.
    /// </summary>
    public class DeliveryTreeListForm : Form
    {
        /// <summary>
        /// startdate and enddate are Labels with no handlers here. Any text they show is set by
        /// code outside InitializeAction.
        /// </summary>
        internal Label startdate;

        internal Label enddate;

        /// <summary>
        /// ktypeid1 and ktypeid are labels with no events attached in this form.
        /// </summary>
        internal TextLabel ktypeid1;

        internal TextLabel ktypeid;

        internal XWGrid grid;

        internal XWPrintButton btnPrint;

        /// <summary>
        /// printGrid is a ReportAction kept as a field. No handler is subscribed to it in this
        /// method.
        /// </summary>
        internal ReportAction printGrid;

        internal HSpacer printPannel;

        /// <summary>
        /// btnPre and btnNext have no handlers attached here.
        /// </summary>
        internal XWPrevLayerButton btnPre;

        internal XWNextLayerButton btnNext;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each string must match a control name in the form layout.
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.ktypeid1 = base.GetControl<TextLabel>("ktypeid1");
            this.ktypeid = base.GetControl<TextLabel>("ktypeid");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printGrid = base.GetControl<ReportAction>("printGrid");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");

            // Control click handlers
            // Carpa.Windows.Controls.Button
            Button _button1 = base.GetControl<Button>("__button1");
            // Carpa.Windows.Controls.Button
            Button _button2 = base.GetControl<Button>("__button2");
            // Carpa.Windows.Controls.Button
            Button _button3 = base.GetControl<Button>("__button3");

            // Actions
            DeliveryTreeListAction _action1 = ((DeliveryTreeListAction)(this.Action));

            // The cast above throws InvalidCastException if Action is not a
            // DeliveryTreeListAction. NonNextLayerDoubleClick is the only grid event routed to the
            // action, and the three buttons held in locals each get one Click handler.
            this.grid.NonNextLayerDoubleClick += new EventHandler(_action1.doShowBill);
            _button1.Click += new EventHandler(_action1.doInput);
            _button2.Click += new EventHandler(_action1.doShowDetail);
            _button3.Click += new EventHandler(_action1.doShowLine);
        }
    }
}
