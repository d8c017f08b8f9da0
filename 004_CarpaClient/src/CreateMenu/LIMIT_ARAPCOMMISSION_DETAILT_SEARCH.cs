/*
 * Opens PayRecDetailsInputAction modally. ObjectFactory creates the fully qualified type as a
 * PageAction, and a new ActionFormEvent shows it through doExecuteModal, passing along the _Form
 * that this menu inherits from BaseMenu.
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
	/// 核销往来明细统计
	/// </summary>
	public class LIMIT_ARAPCOMMISSION_DETAILT_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.PayRecDetailsInputAction)), _Form);
   
        }
    }
}
