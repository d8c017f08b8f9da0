/*
 * Collects conditions in a list-mode input action that carries Ptypeid as a label. On Ok it opens
 * the MRP operation list with that result, plus the current user's id. The Ok handler is attached
 * before ExecuteModal, so it is in place for any Ok raised during that call.
 */
using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient;
    using CarpaClientScheme.Input;

    internal class TBomMrpList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.List;
            mode.Lable.Add(InputUnit.Ptypeid);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) => 
            {
                Carpa.Collections.IHashObject objTmp = action.result;
                MRPOperationList pageAction = new MRPOperationList();
                pageAction.PageParams = objTmp;
                // The user id goes under "operatorid" here, whereas the other BOM menus write it
                // under "operator".
                pageAction.PageParams["operatorid"] = UserInfo.UserID;
                pageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
