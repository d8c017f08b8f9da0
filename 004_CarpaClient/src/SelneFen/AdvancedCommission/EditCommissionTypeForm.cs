namespace SelneFen.AdvancedCommission
{
    using Galbenia;
    using Galbenia.Core;
    using Galbenia.Compatible;
    using Galbenia.VData;
    using Galbenia.VData.Schema;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Data;
    using Galbenia.Windows.Drawing;
    using Galbenia.Windows.Input;
    using Galbenia.Windows.Mvc;
    using Galbenia.Windows.Mvc.Events;

    /// <summary>
    /// Commission type editor with a single name field.
    /// </summary>
    public class EditCommissionTypeForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit efullname;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.efullname = this.GetControl<Galbenia.Windows.Controls.TextEdit>("efullname");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            EditCommissionTypeAction __action = (EditCommissionTypeAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(__action.doConfirm);
        }
    }
}
