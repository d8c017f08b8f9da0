/*
 * Binds three controls to fields and sends the Click of the button named __button1 to
 * DraftBillSelectStockAction.doConfirm, the only event this form subscribes.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    ///   选择仓库窗口
    /// </summary>
    public partial class DraftBillSelectStockForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField k;
        internal Galbenia.Windows.Controls.RadioButton ck;
        internal Galbenia.Windows.Controls.RadioButton rk;

        protected override void InitializeAction()
        {
            k = GetControl<Galbenia.Windows.Controls.HiddenField>("k");
            ck = GetControl<Galbenia.Windows.Controls.RadioButton>("ck");
            rk = GetControl<Galbenia.Windows.Controls.RadioButton>("rk");
            // No event of k, ck or rk is subscribed here; they are only assigned, and the button
            // stays a local.
            Galbenia.Windows.Controls.Button confirmButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Throws InvalidCastException if Action is not a DraftBillSelectStockAction.
            DraftBillSelectStockAction action = (DraftBillSelectStockAction)Action;
            confirmButton.Click += action.doConfirm;
        }

        public DraftBillSelectStockForm()
        {
        }
    }
}
