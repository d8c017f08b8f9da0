/*
 * Runs two selection steps before opening a CashEType report: first a modal special input page for
 * Term conditions (type 3), then a group chooser from MyQueryAction. The input result is captured
 * when the first form raises Ok. It is reused inside the group chooser's Ok handler, where the
 * chosen group id is written both to the page's NewGroupID and to its groupid parameter.
 */
using Galbenia.Windows.Controls;

using CarpaClient.Common;
using CarpaClient.Report.ReportPage;

using GraspControls.Tc;

namespace CarpaClient.CreateMenu
{
    class TCash_EType : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var inputAction = new InputSpecialPageAction();
            var modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            inputAction.PageParams["mode"] = modeInput;
            inputAction.PageParams["type"] = 3;
            inputAction.Form.Ok += (sender1, e1) =>
                {
                    var inputParam = inputAction.result;
                    inputParam["etypeid"] = "";
                    inputParam["product"] = 2;

                    var action = new MyQueryAction();
                    action.Form.Ok += (sender2, e2) =>
                        {
                            // A reflag of -1 ends here without opening the report.
                            if (action.reflag == -1)
                            {
                                return;
                            }
                            else
                            {
                                // A null or empty group id is replaced by "0", so the page
                                // receives a non-empty group value.
                                action.szGroupId = string.IsNullOrEmpty(action.szGroupId) ? "0" : action.szGroupId;
                            }
                            var page = new CarpaClient.Report.CashEType();
                            inputParam.CopyTo(page.PageParams);
                            page.NewGroupID = action.szGroupId;
                            page.PageParams["groupid"] = action.szGroupId;
                            page.ExecuteMDI();
                        };
                    string treecode0 = string.Empty;
                    action.GroupShow(ref treecode0, true, "A", 0);

                };

            inputAction.ExecuteModal();
        }
    }
}
