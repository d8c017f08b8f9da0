/*
 * Creates BuyPriceOrderInfoAction through ObjectFactory as a Galbenia PageAction and shows it
 * modally through ActionFormEvent with the _Form inherited from BaseMenu.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.PriceInfo;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 零售价格政策单查询
	/// </summary>
	public class LIMIT_SALEPRICETACTICS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BuyPriceOrderInfoAction)), _Form);
        }
    }
}
