/*
 * Fetches a hidden id, a selector and an unnamed button by name, and sends the button's Click to
 * the action's doConfirm.
 */
namespace CarpaClient.Common {
    public class BaseFilterRangeBtypeForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField dealbtypeid;
        internal Galbenia.Windows.Controls.XWSelectorEdit fullname;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.dealbtypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("dealbtypeid");
            this.fullname = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("fullname");
            // The button stays local, and its only lasting reference after this method is the
            // Click subscription.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BaseFilterRangeBtypeAction action = (BaseFilterRangeBtypeAction)base.Action;
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
