/*
 * Opens BalanceInterfaceListAction as an MDI page through ActionFormEvent, with the form's
 * "btnCancel" button disabled.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 电子秤接口设置
	/// </summary>
	public class LIMIT_NPOS_RELECTRONWEIGH_INTERFACESET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction ac = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(
                typeof(BalanceInterfaceListAction));
            // The button is switched off on the action's Form before doExecuteMDI, so the page
            // already appears with it disabled.
            ac.Form.FindControl<Galbenia.Windows.Controls.Button>("btnCancel").IsEnabled = false;
            new ActionFormEvent().doExecuteMDI(ac, _Form);
        }
    }
}
