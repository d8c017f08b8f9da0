namespace CarpaClient.Base
{
    /// <summary>
    /// Condition screen for change reasons; TID and FullName are hidden fields stored next to the
    /// stypeid selector.
    /// </summary>
    public class ReasonsForChangeConditionForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField TID;
        internal Galbenia.Windows.Controls.HiddenField FullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeid;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// The confirm button is the only wired control.
        /// </summary>
        protected override void InitializeAction()
        {
            this.TID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("TID");
            this.FullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("FullName");
            this.stypeid = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeid");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            var action = (ReasonsForChangeConditionAction)this.Action;
            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
