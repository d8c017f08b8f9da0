/*
 * Opens NotCompeletJsArApInputAction modally. ExecuteCreatPage asks ObjectFactory for that type as
 * a PageAction, then passes it with the _Form inherited from BaseMenu to a new ActionFormEvent's
 * doExecuteModal.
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
	/// 未核销挂帐往来
	/// </summary>
	public class LIIMIT_NOTCOMPLETE_ARAP : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.NotCompeletJsArApInputAction)), _Form);
   
        }
    }
}
