/*
 * Creates PayReduceBillAction through ObjectFactory and opens it as an MDI page through its own
 * ExecuteMDI call.
 */
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaClient.Vch;

namespace CarpaClient.CreateMenu
{
	/// <summary>
	/// 付款单
	/// </summary>
	public class LIMIT_PAY_REDUCE_VCHTYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PayReduceBillAction)).ExecuteMDI();

        }
    }
}
