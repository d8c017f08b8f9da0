/*
 * Wires a price-name grid form to PriceNameSetListAction: edits in one text column call dochange,
 * and the unnamed button calls doSave. The print button and report action are looked up but get no
 * handlers here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class PriceNameSetListForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;

        public PriceNameSetListForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            // This text column is the only grid column to which this form attaches a handler; it
            // is held as a local.
            TextColumn textColumn1 = this.GetControl<TextColumn>("__卍grid卍textColumn1");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<ReportAction>("acReport");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            EventHandler<ColumnChangeEventArgs> action = ((PriceNameSetListAction)this.Action).dochange;
            textColumn1.Change += action;

            // The save button is reached only through this local, so the form exposes no field for
            // it.
            EventHandler action2 = ((PriceNameSetListAction)this.Action).doSave;
            button1.Click += action2;
        }


    }
}
