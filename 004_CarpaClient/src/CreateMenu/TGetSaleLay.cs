/*
 * Builds the input conditions for a GetSaleLay report from two menu codes, cmode1 and cmode2, then
 * asks for a group through MyQueryAction before opening the report in MDI. cmode2 decides whether
 * the input page offers Ktype or Btype selection, and after "k" is mapped to "G" it is the mode
 * passed to the group chooser; cmode1 decides the bill mode. The report page is created when the
 * input form raises Ok and filled with the input result. Inside the group chooser's Ok handler it
 * is completed with fixed grouping and pricing values and the chosen group.
 */
using Galbenia.Windows.Controls;

using CarpaClient.Common;
using CarpaClient.Report;

namespace CarpaClient.CreateMenu
{
    class TGetSaleLay : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var cmode1 = this.ExecuteParam.GetValue<string>("cmode1");
            var cmode2 = this.ExecuteParam.GetValue<string>("cmode2");
            // Only the exact value "b" turns either flag on; any other value, including null,
            // leaves it false.
            bool isvipinvoice = cmode1 == "b";
            bool issaleinvoice = cmode2 == "b";

            var actionInput = new CarpaClientScheme.Input.InputBasePageAction();

            var modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Time);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Time);
            if (issaleinvoice)
            {
                modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);
                modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            }
            else
            {
                modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Btype);
                modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Btype);
            }
            // cmode1 "b" gives InputBillMode.nosystem, and anything else gives
            // InputBillMode.system.
            modeInput.BillMode = isvipinvoice ? CarpaClientScheme.Input.InputBillMode.nosystem : CarpaClientScheme.Input.InputBillMode.system;
            actionInput.PageParams["mode"] = modeInput;
            actionInput.Form.Ok += (sender1, e1) =>
                {
                    var actionLay = new GetSaleLay();
                    actionInput.result.CopyTo(actionLay.PageParams);

                    var mode = cmode2;
                    // Example: cmode2 "k" becomes "G" for the group chooser, while "b" is passed
                    // on unchanged; the report still receives the unmapped cmode2.
                    mode = mode == "k" ? "G" : mode;
                    var actionQuery = new CarpaClient.Report.ReportPage.MyQueryAction();
                    actionQuery.Form.Ok += (sender2, e2) =>
                    {
                        if (actionQuery.reflag == -1)
                        {
                            return;
                        }
                        else
                        {
                            // Only an empty string is replaced by "0"; the same id then feeds both
                            // NewGroupID and the group parameter.
                            actionQuery.szGroupId = actionQuery.szGroupId == string.Empty ? "0" : actionQuery.szGroupId;
                        }
                        actionLay.NewGroupID = actionQuery.szGroupId;
                        actionLay.PageParams["cmode1"] = cmode1;
                        actionLay.PageParams["cmode2"] = cmode2;
                        actionLay.PageParams["groupmode"] = 1;
                        actionLay.PageParams["parid"] = "";
                        actionLay.PageParams["parenttype"] = "";
                        actionLay.PageParams["pricemode"] = 1;
                        actionLay.PageParams["group"] = actionLay.NewGroupID;
                        actionLay.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                        actionLay.ExecuteMDI();
                    };

                    string treeCode=string.Empty;
                    actionQuery.GroupShow(ref treeCode, true, mode, 0);
                };
            actionInput.ExecuteModal();
        }
    }
}
