/*
 * Runs a modal choose-mode dialog that has a single business-unit input and labels for collect
 * date and business unit. On Ok, the current user ID and cmode "N" are added to the dialog's
 * result. That result is handed to a new Report.BtypeSaleSKStatistics page, which opens as an MDI
 * child.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class TBtypeSaleSKStatistics : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode tempInputMode = new CarpaClientScheme.Input.InputMode();
            tempInputMode.DataMode = CarpaClientScheme.Input.InputDataMode.Choose;
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.BType);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.CollectDate);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.BType);

            action.PageParams["mode"] = tempInputMode;
            action.Form.Ok += (sender1, e1) =>
            {
                var queryParam = action.result;
                Report.BtypeSaleSKStatistics page = new Report.BtypeSaleSKStatistics();
                // Both keys are set on queryParam before it is assigned, so the page receives them
                // together with the user's selections.
                queryParam["operator"] = CarpaClient.UserInfo.UserID;
                queryParam["cmode"] = "N";
                page.PageParams = queryParam;
                page.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
