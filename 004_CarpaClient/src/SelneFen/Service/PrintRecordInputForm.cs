/*
 * Wires its single button, 按钮1, to doConfirm on PrintRecordInputAction; the form keeps no control
 * fields of its own.
 */
using CarpaClient.Service;
namespace SelneFen.Service
{

    public class PrintRecordInputForm : Galbenia.Windows.Controls.Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			var 按钮1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var 动作=(PrintRecordInputAction)this.Action;
			按钮1.Click += new System.EventHandler(动作.doConfirm);
		}
    }
}
