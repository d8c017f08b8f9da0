/*
 * Wires the product sale analysis form: its named controls are fetched into typed fields, and the
 * btnPre click is handed to the paired PtypeSaleAnalysisAction. No other control gets a handler
 * here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.PtypeSaleAnalysis
{
    public class PtypeSaleAnalysisForm:Form
    {
        internal HiddenField ifcostlimit;
        internal TextLabel ptypefullname;
        internal TextLabel pttypefullname;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button btnPre;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.ifcostlimit = this.GetControl<HiddenField>("ifcostlimit");
            this.ptypefullname = this.GetControl<TextLabel>("ptypefullname");
            this.pttypefullname = this.GetControl<TextLabel>("pttypefullname");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnPre = this.GetControl<Button>("btnPre");
            // The cast throws InvalidCastException if the form's Action is any other type, so this
            // form and PtypeSaleAnalysisAction must stay paired.
            PtypeSaleAnalysisAction action = (PtypeSaleAnalysisAction)this.Action;
           
            // This is the only event hookup; the hidden field, labels, grid and print controls are
            // stored in internal fields that code in the same assembly can read.
            this.btnPre.Click += new EventHandler(action.doSelPType);
        }
    }
}
