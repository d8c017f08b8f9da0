/*
 * Asks for a single begin date and a product, with Finance_Ptype added to the product selector. On
 * Ok it opens BomPtypeDet with the condition result as its page parameters.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme.Input;

    internal class TBom_Ptype_Det : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            // Finance_Ptype is added to the object FindSelector returns for the Ptype field, not
            // to a copy.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Finance_Ptype);
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.List;
            // Only a begin date is collected here; no end date unit is added, unlike the other BOM
            // product menus.
            mode.Units.Add(InputUnit.Dtlbegindate);
            mode.Lable.Add(InputUnit.Ptypeid);
            mode.Lable.Add(InputUnit.Dtlbegindate);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) => 
            {
                Carpa.Collections.IHashObject objTmp = action.result;
                // No operator entry is added before BomPtypeDet opens, which differs from the
                // sibling menus.
                new CarpaClient.Report.BomPtypeDet { PageParams = objTmp }.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
