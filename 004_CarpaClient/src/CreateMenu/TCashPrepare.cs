/*
 * Shows the CachSelAction selection form. On Ok it opens the cash-prepare page with the selection
 * result, plus fixed vchcode and operator entries.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report.finance;
    using CarpaClient;

    internal class TCashPrepare : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CachSelAction action = new CachSelAction();
            action.Form.Ok += (sender1, e1) => 
            {
                Carpa.Collections.IHashObject objTmp = action.result;
                uCashPrepareAction pageAction = new uCashPrepareAction();
                pageAction.PageParams = objTmp;
                // vchcode is set to 0 on top of whatever the selection result holds; operator is
                // the current user id.
                pageAction.PageParams["vchcode"] = 0;
                pageAction.PageParams["operator"] = UserInfo.UserID;
                pageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
