/*
 * Shows a modal input page with only a Term label. When it raises Ok, it opens a YWTJ report in
 * MDI whose parameters are the input result plus typeid, a cmode chosen from the menu's flag, the
 * flag itself and the current user.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.CreateMenu
{
    class TYWTJ : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var flag=this.ExecuteParam.GetValue<int>("flag");
            var actionInput = new CarpaClientScheme.Input.InputBasePageAction();
            var modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            actionInput.PageParams["mode"] = modeInput;
            actionInput.Form.Ok += (sender1, e1) =>
            {
                var action = new CarpaClient.Report.YWTJ();
                var param = actionInput.result;
                
                param["typeid"] = "";
                // flag values 1 to 4 map to cmode B, E, D and A; any other flag writes no cmode
                // here, so the result keeps whatever cmode it already held, if any.
                switch (flag)
                { 
                    case 1:
                        param["cmode"] = "B";
                        break;
                    case 2:
                        param["cmode"] = "E";
                        break;
                    case 3:
                        param["cmode"] = "D";
                        break;
                    case 4:
                        param["cmode"] = "A";
                        break;
                }
                param["flag"] = flag;
                param.CopyTo(action.PageParams);
                action.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                action.ExecuteMDI();

            };
            actionInput.ExecuteModal();
        }
    }
}
