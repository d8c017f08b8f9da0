/*
 * Opens PreSettlePayBillAction as an MDI page by calling ExecuteMDI on the action created by
 * ObjectFactory. It mirrors PREGATHER_VCHTYPE, which uses PreSettleBillAction.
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
	/// 预付申请单
	/// </summary>
	public class PREPAY_VCHTYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            Galbenia.Windows.Controls.PageAction ac =
                 ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(PreSettlePayBillAction));
               
            ac.ExecuteMDI();

        }
    }
}
