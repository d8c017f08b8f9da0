namespace CarpaClient.BillCodeSet {
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class BillPrintSetForm : Form {
        internal Label vchtype;
        internal Label billname;
        internal CheckBox control;
        internal NumberEdit printnum;
        internal PasswordEdit pwd;
        internal PasswordEdit surepwd;

        [DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.vchtype = this.GetControl<Label>("vchtype");
            this.billname = this.GetControl<Label>("billname");
            this.control = this.GetControl<CheckBox>("control");
            this.printnum = this.GetControl<NumberEdit>("printnum");
            this.pwd = this.GetControl<PasswordEdit>("pwd");
            this.surepwd = this.GetControl<PasswordEdit>("surepwd");
            Button item = this.GetControl<Button>("__button1");
            BillPrintSetAction action = (BillPrintSetAction) this.Action;
            this.control.Change += new EventHandler(action.docontrol);
            item.Click += new EventHandler(action.doOK);
        }
    }
}
