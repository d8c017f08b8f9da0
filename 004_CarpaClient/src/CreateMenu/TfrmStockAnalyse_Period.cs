/*
 * Shows a modal input page for multiple Ptype and Ktype selection, labelled with Term, Ptype and
 * Ktype, with its Ptype selector set to the "pnoserver" mode name. When the form raises Ok, the
 * input result gets the current user as operator and is handed to a new frmStockAnalysePeriod
 * report opened in MDI.
 */
namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 进销存分析统计表
    /// </summary>
    class TfrmStockAnalyse_Period : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var actionInput = new CarpaClientScheme.Input.InputBasePageAction();
            actionInput.Form.Ptype.ModeName = "pnoserver";
            var modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Ktype);

            actionInput.PageParams["mode"] = modeInput;
            actionInput.Form.Ok += (sender1, e1) =>
            {
                var param = actionInput.result;
                param["operator"] = CarpaClient.UserInfo.UserID;
                var action = new CarpaClient.Report.frmStockAnalysePeriod();
                action.PageParams = param;

                action.ExecuteMDI();

            };

            actionInput.ExecuteModal();
        }
    }
}
