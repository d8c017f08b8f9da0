/*
 * Sets up a detail view. Date labels, TextLabels for stype, posname and QueryType, a grid and the
 * print controls are fetched by name. PosFlowReceiptDetailAction then handles a grid double-click
 * through doShowDetail, plus two unnamed buttons wired to doSearchRefresh and doShowRetailBill.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;           
using Carpa.Silverlight.Framework;    
using System.Windows.Controls;
using System.Windows.Browser;
using Label = Galbenia.Windows.Controls.Label;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.QP.Pose
{
    public class PosFlowReceiptDetailForm :Form
    {        
        internal  Label startdate;
        internal  Label enddate;
        internal  TextLabel stype;
        internal  TextLabel posname;
        internal  TextLabel QueryType;
        internal  XWGrid grid;
        internal  XWPrintButton btnPrint;
        internal  HSpacer printPannel;
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<Label>("startdate");
            this.enddate = base.GetControl<Label>("enddate");
            this.stype = base.GetControl<TextLabel>("stype");
            this.posname = base.GetControl<TextLabel>("posname");
            this.QueryType = base.GetControl<TextLabel>("QueryType");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            // Both buttons are kept only as locals, named here after the handlers they get below.
            Button refreshButton = base.GetControl<Button>("__button1");
            Button retailBillButton = base.GetControl<Button>("__button2");
            // No form lifecycle event is subscribed, and btnPrint and printPannel get no handlers
            // in this method.
            PosFlowReceiptDetailAction action=(PosFlowReceiptDetailAction)this.Action;
            // Only NonNextLayerDoubleClick is handled on the grid; no row-rendering or mouse
            // events are wired.
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            refreshButton.Click += new EventHandler(action.doSearchRefresh);
            retailBillButton.Click += new EventHandler(action.doShowRetailBill);
        }
    }
}
