/*
 * Opens BalanceConnectionInterFaceListAction as an MDI page. ObjectFactory creates the action, and
 * ActionFormEvent.doExecuteMDI hosts it with the inherited _Form.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 电子秤连接设置
	/// </summary>
	public class LIMIT_NPOS_ERECTCONNECTION_INTERFACESET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BalanceConnectionInterFaceListAction)), _Form);
        }
    }
}
