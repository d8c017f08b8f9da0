/*
 * Collects Ptype conditions through frmQueryTermAction and, when it raises Ok, asks
 * FrmGetBatchPtypeServiceProxy.CheckRepeatPtype about the result. When bRepeatPtype is false, the
 * flow goes through a FrmGetBatchPtypeAction modal, and a GoodsPCGZQuery page is then opened from
 * that action's PageParams. Otherwise a GoodsPCGZQuery page is opened at once with the input
 * result.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using SelneFen.Report;

using SelneFen.Common;
namespace CarpaClient.CreateMenu
{
    class TGoodsPCGZQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            frmQueryTermAction action = new frmQueryTermAction();

            CarpaClientScheme.Input.InputMode modeInput = new CarpaClientScheme.Input.InputMode();
            modeInput.DataMode = CarpaClientScheme.Input.InputDataMode.Multiple;
            modeInput.Units.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            modeInput.Lable.Add(CarpaClientScheme.Input.InputUnit.Term);
            action.PageParams["mode"] = modeInput;

            action.Form.Ok += (sender1, e1) =>
                {
                    var param = action.result;
                    param["operator"] = CarpaClient.UserInfo.UserID;
                    CarpaServer.Common.Proxy.FrmGetBatchPtypeServiceProxy proxy = new CarpaServer.Common.Proxy.FrmGetBatchPtypeServiceProxy();
                    Carpa.Collections.IHashObject checkResult = proxy.CheckRepeatPtype(action.result);
                    // The check's answer is read from the bRepeatPtype key of the returned hash
                    // object; false selects the batch step.
                    if (!checkResult.GetValue<bool>("bRepeatPtype"))
                    {
                        var batchAction = new FrmGetBatchPtypeAction();
                        batchAction.PageParams = action.result;
                        batchAction.ExecuteModal();
                        batchAction.Form.Ok += (sender2, e2) =>
                            {
                                var batchPage = new GoodsPCGZQuery();
                                batchPage.PageParams = batchAction.PageParams;
                                batchPage.ExecuteMDI();
                            };
                        // The return keeps the direct report below from also opening when the
                        // batch step is taken.
                        return;
                    }
                    var page = new GoodsPCGZQuery();
                    page.PageParams = action.result;
                    page.ExecuteMDI();
                };
            action.ExecuteModal();
        }
    }
}
