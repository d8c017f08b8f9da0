/*
 * Shows a modal input page for choosing Btype and Term conditions, and on Ok opens an
 * AccountWLFXBtype report in MDI with those conditions.
 */
namespace CarpaClient.CreateMenu
{
    class TAccountWLFX_Btype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var actionInput = new CarpaClientScheme.Input.InputBasePageAction();
            var modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Btype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Btype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            actionInput.PageParams["mode"] = modeInput;
            actionInput.Form.Ok += (sender1, e1) =>
            {
                var action = new CarpaClient.Report.AccountWLFXBtype();
                var param = actionInput.result;
                // Values are copied into the report's own PageParams rather than replacing them;
                // filter and operator are set after the copy, so they override any same-named keys
                // from the input.
                param.CopyTo(action.PageParams);
                action.PageParams["filter"] = 0;
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();
            };
            actionInput.ExecuteModal();
        }
    }
}
