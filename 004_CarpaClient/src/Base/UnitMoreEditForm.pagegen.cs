/*
 * Fetches a hidden id, a title label and five text edits into fields, then wires the unnamed
 * __button1 to the action's doConfirm.
 */
namespace CarpaClient.Base {
    public class UnitMoreEditForm : Galbenia.Windows.Controls.Form {
        internal Galbenia.Windows.Controls.HiddenField Unitsid;
        internal Galbenia.Windows.Controls.Label title;
        internal Galbenia.Windows.Controls.TextEdit UserCode;
        internal Galbenia.Windows.Controls.TextEdit FullName;
        internal Galbenia.Windows.Controls.TextEdit RateType;
        internal Galbenia.Windows.Controls.TextEdit Rate;
        /// <summary>
        /// DefautUnit keeps this spelling. The lookup string below uses the same spelling, and both
        /// must match the page's control name.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit DefautUnit;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.Unitsid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Unitsid");
            this.title = this.GetControl<Galbenia.Windows.Controls.Label>("title");
            this.UserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode");
            this.FullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
            this.RateType = this.GetControl<Galbenia.Windows.Controls.TextEdit>("RateType");
            this.Rate = this.GetControl<Galbenia.Windows.Controls.TextEdit>("Rate");
            this.DefautUnit = this.GetControl<Galbenia.Windows.Controls.TextEdit>("DefautUnit");
            // __button1 has no field, so after this method it is reachable only through its Click
            // subscription.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The action is cast before the subscription, so a non-null action of another type
            // throws here.
            UnitMoreEditAction action = (UnitMoreEditAction)base.Action;
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
