/*
 * Builds a list-mode condition form with begin date, detail category and end date inputs, and adds
 * Finance_Ptype to its product selector. On Ok it shows BomPtypeCollect with the entered
 * conditions and the user id under "operator".
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme.Input;

    internal class TBomPtypeCollect : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            // The Ptype field gets the selector mode that FindSelector returns for its TypeName
            // and ModeName. The next line adds Finance_Ptype to that same returned object, not to
            // a Clone as TBom_PtypeStat does.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Finance_Ptype);
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.List;
            mode.Units.Add(InputUnit.Dtlbegindate);
            mode.Units.Add(InputUnit.Dtlpcatid);
            mode.Units.Add(InputUnit.Dtlenddate);
            mode.Lable.Add(InputUnit.Ptypeid);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) => 
            {
                // The whole condition result becomes BomPtypeCollect's page parameters before
                // "operator" is set on them.
                Carpa.Collections.IHashObject objTmp = action.result;
                BomPtypeCollect pageAction = new BomPtypeCollect();
                pageAction.PageParams = objTmp;
                pageAction.PageParams["operator"] = UserInfo.UserID;
                pageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
