/*
 * Creates SalePriceOrderInfoAction through ObjectFactory as a Galbenia PageAction and shows it
 * modally through ActionFormEvent with the inherited _Form.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.PriceInfo;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 内购价格政策查询
	/// </summary>
	public class LIMIT_BUYPRICETACTICS_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SalePriceOrderInfoAction)), _Form);
        }
    }
}
