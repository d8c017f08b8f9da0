/*
 * Opens the bill distribution query. A Second-mode InputMode is passed as mode, with DATE, BTYPE
 * and DEP2 in Lable and BTYPE and DEP2 in Units. The Etype field's label is replaced, and Ok opens
 * FrmQueryBillDist with action.result.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using CarpaClientScheme.Input;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmQueryBillDist : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode {
                Lable = {
                    InputUnit.DATE,
                    InputUnit.BTYPE,
                    InputUnit.DEP2
                },
                DataMode = InputDataMode.Second
            };
            mode.Units.Add(InputUnit.BTYPE);
            mode.Units.Add(InputUnit.DEP2);
            // The new caption is set on this action's own Form, before the dialog is shown.
            action.Form.Etype.Label = "配货人全名";
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                new CarpaClient.Report.FrmQueryBillDist { PageParams = action.result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
