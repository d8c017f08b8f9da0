/*
 * Binds the repair-type form's single confirm button, looked up by name, to doConfirm on the
 * form's action cast to WxRepairModeAction.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Repair
{
    
    
    /// <summary>
    /// 维修类型
    /// </summary>
    public class WxRepairModeForm : Form
    {
        internal Galbenia.Windows.Controls.Button confirm;

        protected override void InitializeAction()
        {
			this.confirm = base.GetControl<Galbenia.Windows.Controls.Button>("confirm");

            WxRepairModeAction action = ((WxRepairModeAction)(this.Action));
            this.confirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
