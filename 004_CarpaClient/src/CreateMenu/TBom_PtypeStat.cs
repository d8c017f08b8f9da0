/*
 * Collects a begin and end date for a product statistic, with the product selector widened by
 * Finance_Ptype. On Ok it opens Bom_PtypeStat with those conditions and the current user id. The
 * date units are placed in both Units and Lable, next to the Ptypeid label.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClientScheme.Input;
    using GraspControls.Tc;
    using System.Runtime.CompilerServices;

    internal class TBom_PtypeStat : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            // Units.Add is applied to the Clone of FindSelector's result, and the Clone is then
            // assigned to the Ptype field. The sibling BOM menus instead add to the object
            // FindSelector returns.
            SelectorMode mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName).Clone();
            mode.Units.Add(GraspControls.Tc.SelectorUnit.Finance_Ptype);
            action.Form.Ptype.Mode = mode;
            InputMode mode2 = new InputMode();
            mode2.DataMode = InputDataMode.List;
            mode2.Units.Add(InputUnit.Dtlbegindate);
            mode2.Units.Add(InputUnit.Dtlenddate);
            mode2.Lable.Add(InputUnit.Ptypeid);
            mode2.Lable.Add(InputUnit.Dtlbegindate);
            mode2.Lable.Add(InputUnit.Dtlenddate);
            // Tag carries this menu's class name as a string on the input mode.
            mode2.Tag = "TBom_PtypeStat";
            action.PageParams["mode"] = mode2;
            action.Form.Ok += (sender1, e1) => 
            {
                Carpa.Collections.IHashObject objTmp = action.result;
                Bom_PtypeStat pageAction = new Bom_PtypeStat();
                pageAction.PageParams = objTmp;
                // "operator" is added after the condition result is assigned as PageParams, so it
                // is set on the parameters the report receives.
                pageAction.PageParams["operator"] = UserInfo.UserID;
                pageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
