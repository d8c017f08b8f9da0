/*
 * Fetches two drop-downs, five selectors and an OK button by name, and wires only the button,
 * whose Click runs doOk on the action. None of the drop-downs or selectors gets a handler in this
 * method.
 */
namespace CarpaClient.Base {
    public class PosBankCardSetForm : Galbenia.Windows.Controls.Form {
        /// <summary>
        /// The fields are internal, so code in the same assembly can reach these controls.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit SetType;
        internal Galbenia.Windows.Controls.XWSelectorEdit BankCard;
        internal Galbenia.Windows.Controls.XWSelectorEdit Cash;
        internal Galbenia.Windows.Controls.XWSelectorEdit Alipay;
        internal Galbenia.Windows.Controls.XWSelectorEdit WxPay;
        internal Galbenia.Windows.Controls.XWSelectorEdit gbtype;
        internal Galbenia.Windows.Controls.DropDownEdit PassType;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.SetType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SetType");
            this.BankCard = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("BankCard");
            this.Cash = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Cash");
            this.Alipay = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Alipay");
            this.WxPay = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("WxPay");
            this.gbtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("gbtype");
            this.PassType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PassType");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast fixes the action type. A non-null action of another type throws
            // InvalidCastException before doOk is attached.
            PosBankCardSetAction action = (PosBankCardSetAction)base.Action;
            btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
