/*
 * Shows a modal input page for multiple Ptype and Btype selection, with a Ptype selector whose
 * mode depends on the menu's mode value. When that page raises Ok, it opens a QueryReCommBtype
 * report in MDI. The report receives the input result plus mode, a cmode derived from it, and the
 * current user.
 */
using Galbenia.Windows.Controls;

using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TQueryReComm_Btype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var mode = ExecuteParam.GetValue<int>("mode");
            var action = new CarpaClientScheme.Input.InputBasePageAction();
            // Every mode other than 0 keeps this Ptype selector: a clone of the "palltypemode"
            // selector with RptPtypePlatTypeMode added to its units.
            action.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.RptPtypePlatTypeMode);
            var modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Ptype);

            if (mode == 0)
            {
                // For mode 0 the selector is replaced by the one registered under the form's own
                // type and mode names, and mentype "1" is added when SysData.MenType is 1.
                action.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
                if (CarpaClient.SysData.MenType == 1)
                {
                    action.Form.Ptype.Mode.Param["mentype"] = "1";
                }
            }

            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Btype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Btype);
            action.PageParams["mode"] = modeInput;
            action.Form.Ok += (sender1, e1) =>
                {
                    var param = action.result;
                    param["mode"] = mode;
                    param["cmode"] = mode == 0 ? "B" : "S";
                    param["operator"] = CarpaClient.UserInfo.UserID;
                    var page = new CarpaClient.Report.QueryReCommBtype();
                    page.PageParams = param;
                    page.ExecuteMDI();
                };
            action.ExecuteModal();
        }

    }
}
