/*
 * Collects an employee and an end date in a list-mode input action, with Ptypeid among the labels.
 * On Ok it opens ProductionPlane with those conditions, the current user id and a fixed cmode.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient;
    using CarpaClientScheme.Input;

    internal class TfrmProductionPlane : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            // The Etype field's label is changed to 经手人 ("handled by") for this form only.
            action.Form.Etype.Label = "经手人";
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.List;
            mode.Units.Add(InputUnit.Etype);
            mode.Units.Add(InputUnit.Dtlenddate);
            mode.Lable.Add(InputUnit.Ptypeid);
            mode.Lable.Add(InputUnit.Etype);
            mode.Lable.Add(InputUnit.Dtlenddate);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) => 
            {
                Carpa.Collections.IHashObject objTmp = action.result;
                ProductionPlane pageAction = new ProductionPlane();
                pageAction.PageParams = objTmp;
                pageAction.PageParams["operator"] = UserInfo.UserID;
                // cmode is always "S" from this menu, whatever the input form returned.
                pageAction.PageParams["cmode"] = "S";
                pageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
