/*
 * Reads flag and mode from the menu's ExecuteParam and shows a modal input page for multiple Btype
 * selection with Term and Btype labels. When that page raises Ok, it opens an
 * AdditionReCommJSPtype report in MDI. The report's parameters are the input result with flag,
 * mode, a cmode, a ktypeid and the operator written over it.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 新增进销情况表
    /// </summary>
    class TAdditionReCommJS_Ptype : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var flag = ExecuteParam.GetValue<int>("flag");
            var mode = ExecuteParam.GetValue<int>("mode");

            var action = new CarpaClientScheme.Input.InputBasePageAction();

            var modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Btype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Btype);

            action.PageParams["mode"] = modeInput;
            action.Form.Ok += (sender1, e1) =>
            {
                var param = action.result;
                param["flag"] = flag;
                param["mode"] = mode;
                param["cmode"] = mode == 0 ? "S" : "C";
                // Both cmode and ktypeid follow the same test: mode 0 selects the first constant
                // of each pair, and any other mode selects the second.
                param["ktypeid"] = mode == 0 ? "9999900003" : "9999900002";
                param["operator"] = CarpaClient.UserInfo.UserID;
                var page = new CarpaClient.Report.AdditionReCommJSPtype();
                page.PageParams = param;
                page.ExecuteMDI();

            };

            action.ExecuteModal();
        }
    }
}
