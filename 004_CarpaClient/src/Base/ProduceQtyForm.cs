/*
 * Form with one number field whose edits and OK click both go to a ProduceQtyAction. DoQtyChanged
 * runs on each Change of Qty, and DoOk runs on the OK button, which is looked up by its generated
 * name.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class ProduceQtyForm : Form
    {
        internal NumberEdit Qty;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Qty = GetControl<NumberEdit>("Qty");
            OkButton okButton = GetControl<OkButton>("__okButton1");

            ProduceQtyAction action = (ProduceQtyAction)Action;
            Qty.Change += action.DoQtyChanged;
            okButton.Click += action.DoOk;
        }

        public ProduceQtyForm()
        {
        }
    }
}
