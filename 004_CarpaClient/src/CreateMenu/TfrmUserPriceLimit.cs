/*
 * Menu entry that runs the activation check and then opens the user price limit dialog modally.
 */
using CarpaClient.Other;
using CarpaClient;
using CarpaClient.Common;

using SelneFen.Other;
namespace CarpaClient.CreateMenu
{
    public class TfrmUserPriceLimit : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            AppUtilsClient.CheckActiveThrowMessage();

            UserPriceLimitAction action = new UserPriceLimitAction();
            action.ExecuteModal();
        }
    }
}
