namespace CarpaClient.Common
{
    using System;
    using Galbenia.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Range filter input. Only the confirm button is wired, and the two text fields are read by
    /// the action.
    /// </summary>
    public class BaseFilterRangePtypeForm : Form
    {
        internal TextEdit userCode;
        internal TextEdit fullName;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.userCode = this.GetControl<TextEdit>("userCode");
            this.fullName = this.GetControl<TextEdit>("fullName");
            Button _RButton1 = this.GetControl<Button>("__button1");
            BaseFilterRangePtypeAction a = (BaseFilterRangePtypeAction)(this.Action);
            _RButton1.Click += new System.EventHandler(a.doConfirm);
        }
    }
}
