/*
 * Menu entry that runs the activation check and then opens XwPPriceOrderSetFrmAction as a modal
 * dialog.
 */
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    public class TxwPPriceOrderSetFrm : BaseMenu
    {
        
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            XwPPriceOrderSetFrmAction action = new XwPPriceOrderSetFrmAction();
            action.ExecuteModal();
        }
    }
}
