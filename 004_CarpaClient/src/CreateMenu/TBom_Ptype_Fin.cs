/*
 * Collects a begin date, end date and detail category for a product, with the product selector
 * widened by Finance_Ptype. On Ok it opens BomPtype with exactly the entered conditions, and no
 * user id is added.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme.Input;

    internal class TBom_Ptype_Fin : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            // The unit is added to the same selector object that FindSelector returned and was
            // just assigned to the field.
            action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Finance_Ptype);
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.List;
            mode.Units.Add(InputUnit.Dtlbegindate);
            mode.Units.Add(InputUnit.Dtlenddate);
            mode.Units.Add(InputUnit.Dtlpcatid);
            mode.Lable.Add(InputUnit.Ptypeid);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) => 
            {
                Carpa.Collections.IHashObject objTmp = action.result;
                BomPtype pageAction = new BomPtype();
                // PageParams is the condition result as is; no "operator" key is added, unlike
                // BomPtypeCollect and Bom_PtypeStat.
                pageAction.PageParams = objTmp;
                pageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
