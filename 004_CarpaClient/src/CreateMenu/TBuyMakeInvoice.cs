/*
 * Runs the buy/make invoice condition action in the mode given by the menu's "mode" parameter. On
 * Ok it opens BuyMakeInvoice with the condition result and the current user id under "operator".
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient;
    using CarpaClientScheme.Input;
    using System;

    internal class TBuyMakeInvoice : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            BuyMakeInvoiceCondAction InputAction = new BuyMakeInvoiceCondAction();
            string str = base.ExecuteParam.GetValue<string>("mode");
            new InputMode();
            // The mode is upper-cased before it is passed as cmode, so a menu value of "a" or "A"
            // reaches the condition action as "A".
            InputAction.PageParams["cmode"] = str.ToUpper();
            InputAction.Form.Ok += (sender1, e1) => 
            {
                Carpa.Collections.IHashObject objTmp = InputAction.result;
                BuyMakeInvoice pageAction = new BuyMakeInvoice();
                pageAction.PageParams = objTmp;
                pageAction.PageParams["operator"] = UserInfo.UserID;
                pageAction.ExecuteMDI();
            };
            InputAction.ExecuteModal();
        }
    }
}
