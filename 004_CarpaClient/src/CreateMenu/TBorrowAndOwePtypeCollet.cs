/*
 * Opens a modal query dialog in choose mode with business-unit and operator inputs and labels for
 * collect date, business unit and operator. When the user confirms, the dialog's result receives
 * cmode "A" and the current user's ID. It then becomes the parameter set of a new
 * Report.BorrowAndOwePtypeCollet page, which opens as an MDI child.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.CreateMenu
{
    internal class TBorrowAndOwePtypeCollet : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode tempInputMode = new CarpaClientScheme.Input.InputMode();
            tempInputMode.DataMode = CarpaClientScheme.Input.InputDataMode.Choose;
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.BType);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.Operater);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.CollectDate);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.BType);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.Operater);

            action.PageParams["mode"] = tempInputMode;
            // The handler is subscribed before ExecuteModal, so it is already attached whenever
            // the dialog raises Ok; the page is built only from inputs the user confirmed.
            action.Form.Ok += (sender1, e1) =>
            {
                var queryParam = action.result;
                CarpaClient.Report.BorrowAndOwePtypeCollet page = new Report.BorrowAndOwePtypeCollet();
                queryParam["cmode"] = "A";
                queryParam["operator"] = CarpaClient.UserInfo.UserID;
                page.PageParams = queryParam;
                page.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
