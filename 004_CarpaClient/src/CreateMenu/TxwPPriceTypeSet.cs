/*
 * Menu entry that runs the activation check and then opens XwPPriceTypeSetAction as a modal
 * dialog.
 */
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    public class TxwPPriceTypeSet : BaseMenu
    {
        
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            XwPPriceTypeSetAction action = new XwPPriceTypeSetAction();
            action.ExecuteModal();
        }
    }
}
