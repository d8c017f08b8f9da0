/*
 * Binds an edit form made of two hidden fields (typeid and type), a DisplayTitle label, an stype
 * selector inside sTypeHPanel, a NumberEdit named total and btnOk. The single handler sends btnOk
 * clicks to AtypeStartEditAction.doOk. The other controls are only looked up.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Service;


namespace CarpaClient.Service
{
    public class AtypeStartEditForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Hidden fields hold values on the form without displaying them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.Label DisplayTitle;
        internal Galbenia.Windows.Controls.HPanel sTypeHPanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.NumberEdit total;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.typeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.DisplayTitle = this.GetControl<Galbenia.Windows.Controls.Label>("DisplayTitle");
            this.sTypeHPanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("sTypeHPanel");
            this.stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
            this.total = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("total");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // The cast throws InvalidCastException when Action is another type, so btnOk is never
            // wired in that case.
            AtypeStartEditAction action = ((AtypeStartEditAction)(this.Action));
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }
    }
}
