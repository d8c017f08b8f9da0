/*
 * Shows the AcParamsAction page modally. ObjectFactory creates the page, and
 * ActionFormEvent.doExecuteModal displays it against the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Account;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 系统设置(账款往来)
	/// </summary>
	public class LIMIT_AC_PARAMS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(AcParamsAction)), _Form);
   
        }
    }
}
