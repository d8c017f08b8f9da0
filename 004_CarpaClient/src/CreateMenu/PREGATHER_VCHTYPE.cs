/*
 * Opens PreSettleBillAction as an MDI page by calling ExecuteMDI on the action created by
 * ObjectFactory. PREPAY_VCHTYPE follows the same pattern with PreSettlePayBillAction.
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
	/// 预收申请单
	/// </summary>
	public class PREGATHER_VCHTYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction ac =
                 ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PreSettleBillAction));
               
            ac.ExecuteMDI();

        }
    }
}
