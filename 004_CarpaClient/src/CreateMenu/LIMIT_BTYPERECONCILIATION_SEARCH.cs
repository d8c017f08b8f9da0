/*
 * Opens ArApAuditAccountInputAction modally. ObjectFactory creates the fully qualified type as a
 * PageAction, and a new ActionFormEvent shows it via doExecuteModal, handing over the _Form
 * inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Account;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.CreateMenu;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 客户往来对账
	/// </summary>
	public class LIMIT_BTYPERECONCILIATION_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.ArApAuditAccountInputAction)), _Form);
   
        }
    }
}
