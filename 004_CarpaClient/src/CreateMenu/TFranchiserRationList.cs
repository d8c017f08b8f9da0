/*
 * Builds the same kind of special input dialog as the apply list and adds a warehouse input. Its
 * caption depends on SysData.MenType: one caption for 2, another for every other value. The
 * product and store selectors get the same OperatorID unit and mentype filters. On Ok, the result
 * with mode "1" and the current user ID drives a Report.FranchiserManageAction page opened as an
 * MDI child.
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
    class TFranchiserRationList : BaseMenu
    {
        public override void  ExecuteCreatPage()
        {
 	        InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Ktype.Label = (SysData.MenType == 2) ? "配送仓库" : "收货仓库";
            action.Form.Mdtype.Label = "要货门店";
            action.Form.Etype.Label = "经 手 人";
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.OperatorID);   

            // Only MenType 1 narrows the product selector to mentype "2"; any other value leaves
            // its params as found.
            if (SysData.MenType == 1)//加盟店
            {
                action.Form.Ptype.Mode.Param["mentype"] = "2";
            }

            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1,2";
            CarpaClientScheme.Input.InputMode tempInputMode = new CarpaClientScheme.Input.InputMode();
            tempInputMode.DataMode = CarpaClientScheme.Input.InputDataMode.Choose;
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.MDType);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.Operater);
            action.PageParams["mode"] = tempInputMode;
            action.PageParams["type"] = 11;
            action.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject queryParam = action.result;

                CarpaClient.Report.FranchiserManageAction FranchiserManageAction = new Report.FranchiserManageAction ();
                FranchiserManageAction.PageParams = queryParam;
                // mode and operator are written after PageParams is assigned, so they overwrite
                // any same-named keys from the dialog result.
                FranchiserManageAction.PageParams["mode"] = "1";
                FranchiserManageAction.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                FranchiserManageAction.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
