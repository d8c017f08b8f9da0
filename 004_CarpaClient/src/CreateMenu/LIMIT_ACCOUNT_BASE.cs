/*
 * Opens AccountTableAction as an MDI page rather than a modal one. ObjectFactory creates it as a
 * PageAction, and ActionFormEvent.doExecuteMDI hosts it with the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.Bill;
using CarpaClient.Plug;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 核算品牌基础数据
	/// </summary>
	public class LIMIT_ACCOUNT_BASE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(AccountTableAction)),_Form);
        }
    }
}
