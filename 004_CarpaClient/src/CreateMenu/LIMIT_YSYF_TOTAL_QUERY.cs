/*
 * Creates YsYfCxInputAction through ObjectFactory as a PageAction and shows it modally via
 * ActionFormEvent.doExecuteModal, passing the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Account;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Sale;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 往来统计(原-应收明细表)
	/// </summary>
	public class LIMIT_YSYF_TOTAL_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(YsYfCxInputAction)), _Form);
        }
    }
}
