namespace CarpaClient.Nvip
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Picker form where a row double-click and the button both confirm through doConfirm.
    /// </summary>
    public class VipCzKhForm : Form
    {
        internal HiddenField typeid;
        internal HiddenField fullname;
        internal XWGrid grid;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.typeid = this.GetControl<HiddenField>("typeid");
            this.fullname = this.GetControl<HiddenField>("fullname");
            this.grid = this.GetControl<XWGrid>("grid");
            Button _RButton1 = this.GetControl<Button>("__button1");
            VipCzKhAction a = (VipCzKhAction)(this.Action);
            this.grid.RowDoubleClick += new System.EventHandler(a.doConfirm);
            _RButton1.Click += new System.EventHandler(a.doConfirm);
        }
    }
}
