/*
 * Binds a spin editor, a check box and a confirm button for AcItemLevealAction. It wires the check
 * box's change and the button's click.
 */
using System.Windows;
using System.Windows.Ink;
using Carpa.Silverlight;
using CarpaClient;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class AcItemLevealForm : Form
    {
        internal SpinEdit Leveal;
        internal CheckBox LevealCheck;
        internal Button btnEnsure;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Leveal = base.GetControl<SpinEdit>("Leveal");
            this.LevealCheck = base.GetControl<CheckBox>("LevealCheck");
            this.btnEnsure = base.GetControl<Button>("btnEnsure");
            AcItemLevealAction action = (AcItemLevealAction)base.Action;
            // Each change of LevealCheck calls CheckAll. Leveal itself has no handler.
            this.LevealCheck.Change += new System.EventHandler(action.CheckAll);
            // btnEnsure submits through doConfirm.
            this.btnEnsure.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
