/*
 * Finds three check boxes and an OK button by name and sends the button's click to
 * StockDistributingFormatAction.doConfirm. The check boxes are only stored in internal fields, so
 * any reading of their states happens outside this method.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Stock
{
    public class StockDistributingFormatForm : Form
    {
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.fzsl = base.GetControl<CheckBox>("fzsl");
            this.cbjj = base.GetControl<CheckBox>("cbjj");
            this.cbje = base.GetControl<CheckBox>("cbje");
            this.btnOk = base.GetControl<Button>("btnOk");

            StockDistributingFormatAction action = (StockDistributingFormatAction) base.Action;

            btnOk.Click += new EventHandler(action.doConfirm);
        }
        
        internal CheckBox fzsl;

        internal CheckBox cbjj;

        internal CheckBox cbje;
        
        internal Button btnOk;
    }
}
