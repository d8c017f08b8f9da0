/*
 * Opens PayAddBillAction as an MDI page by calling ExecuteMDI on the action from ObjectFactory,
 * with no ActionFormEvent or _Form.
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
	/// 付款单(追帐)
	/// </summary>
	public class LIMIT_PAY_ADD_VCHTYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PayAddBillAction)).ExecuteMDI();
            
        }
    }
}
