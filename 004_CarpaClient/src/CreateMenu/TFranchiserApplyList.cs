/*
 * Configures a special input dialog for store, operator and product selection. The product
 * selector gets an OperatorID unit and, when SysData.MenType is 1, a mentype filter of "2". The
 * store selector is always filtered to mentype "1,2". On Ok, Report.JMDApplyGoodsAction opens as
 * an MDI child with the dialog result plus mode "0" and the current user's ID.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Tc;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows;
using GraspControls.Tc;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    class TFranchiserApplyList : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
             
            action.Form.Mdtype.Label = "要货门店";
            action.Form.Etype.Label = "经 手 人";
            // The selector is looked up by the control's own type and mode names and assigned
            // back, so the unit and params added below apply to the selector this control uses.
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.OperatorID);

            if (SysData.MenType == 1)//加盟店
            {
                action.Form.Ptype.Mode.Param["mentype"] = "2";
            }
   
            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1,2";
            CarpaClientScheme.Input.InputMode tempInputMode = new CarpaClientScheme.Input.InputMode();
            tempInputMode.DataMode = CarpaClientScheme.Input.InputDataMode.Choose;
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.MDType);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.Operater);
            action.PageParams["mode"] = tempInputMode;
            action.PageParams["type"] = 11;
            action.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject queryParam = action.result;

                CarpaClient.Report.JMDApplyGoodsAction jMDApplyGoodsAction = new Report.JMDApplyGoodsAction();
                jMDApplyGoodsAction.PageParams = queryParam;
                // mode and operator are written after PageParams is assigned, so they overwrite
                // any keys of the same name that came from the dialog result.
                jMDApplyGoodsAction.PageParams["mode"] = "0";
                jMDApplyGoodsAction.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                jMDApplyGoodsAction.ExecuteMDI();
                
            };
            action.ExecuteModal();
        }
    }
}
