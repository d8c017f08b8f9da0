/*
 * Opens GatherAddBillAction as an MDI page by calling ExecuteMDI on the PageAction created by
 * ObjectFactory, with no ActionFormEvent or _Form involved.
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
	/// 收款单(追帐)
	/// </summary>
	public class LIMIT_GATHERING_ADD_VCHTYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(GatherAddBillAction)).ExecuteMDI();
        }
    }
}
