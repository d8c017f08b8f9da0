/*
 * Opens the physical compare report through the input dialog, with ETYPE and PTYPE as both units
 * and labels, in the default data mode. The Ptype selector gets a BarCode unit. Ok writes the
 * current user as operator into action.result before opening PhysicalCompare with it.
 */
namespace CarpaClient.CreateMenu
{
    using Galbenia.Windows.Controls;
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme.Input;
    using GraspControls.Tc;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    internal class TfrmPhysicalCompare : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.Units.Add(InputUnit.ETYPE);
            mode.Units.Add(InputUnit.PTYPE);
            mode.Lable.Add(InputUnit.ETYPE);
            mode.Lable.Add(InputUnit.PTYPE);
            // BarCode is added to the selector that FindSelector returns, without a Clone.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.BarCode);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                Carpa.Collections.IHashObject pageParams = action.result;
                pageParams["operator"] = UserInfo.UserID;
                new PhysicalCompare { PageParams = pageParams }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
