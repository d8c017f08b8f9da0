namespace CarpaClient.Nvip
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Card type settings. Add, modify and delete are bound to "__button1" to "__button3" by
    /// position in the layout.
    /// </summary>
    public class VipCardLxSetForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            Button _RButton1 = this.GetControl<Button>("__button1");
            Button _RButton2 = this.GetControl<Button>("__button2");
            Button _RButton3 = this.GetControl<Button>("__button3");
            VipCardLxSetAction a = (VipCardLxSetAction)(this.Action);
            this.grid.RowDoubleClick += new System.EventHandler(a.doRowDoubleClick);
            _RButton1.Click += new System.EventHandler(a.doAdd);
            _RButton2.Click += new System.EventHandler(a.doMod);
            _RButton3.Click += new System.EventHandler(a.doDel);
        }
    }
}
