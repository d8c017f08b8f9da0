/*
 * Opens the distribution centre report. The input dialog's Rtype selector is given a selector mode
 * extended with a Remark unit. A Second-mode InputMode with BTYPE, DEP1, PTYPE and DEP4 units is
 * passed as mode, and Ok opens DistCenter with action.result.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using CarpaClientScheme.Input;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmDistCenter : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            // The selector is looked up by the Rtype control's own TypeName and ModeName. Remark
            // is added to the Clone, which then becomes the control's Mode.
            var selectorMode = GraspSelectorManager.FindSelector(action.Form.Rtype.TypeName, action.Form.Rtype.ModeName).Clone();
            selectorMode.Units.Add(GraspControls.Tc.SelectorUnit.Remark);
            action.Form.Rtype.Mode = selectorMode;
            InputMode mode = new InputMode {
                DataMode = InputDataMode.Second
            };
            mode.Units.Add(InputUnit.BTYPE);
            mode.Units.Add(InputUnit.DEP1);
            mode.Units.Add(InputUnit.PTYPE);
            mode.Units.Add(InputUnit.DEP4);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                new DistCenter { PageParams = action.result }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
