/*
 * Opens a special input dialog for store and warehouse, labelled with collect date, store and
 * warehouse. The product selector gains an OperatorID unit and the store selector is limited to
 * mentype "1,2". On Ok, store name and ID are derived from the result, and mode "query", the user
 * ID and flag 0 are added. The result then drives a Report.JMDRationQuery page opened as an MDI
 * child. Unlike the ration list, the warehouse caption is fixed and no MenType check is made.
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
    class TJMDRationQuery : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Ktype.Label = "配送仓库";
            action.Form.Mdtype.Label = "要货门店";
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.OperatorID);   
            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1,2";
            CarpaClientScheme.Input.InputMode tempInputMode = new CarpaClientScheme.Input.InputMode();
            tempInputMode.DataMode = CarpaClientScheme.Input.InputDataMode.Choose;
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.MDType);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.CollectDate);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.MDType);
            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            action.PageParams["mode"] = tempInputMode;
            action.PageParams["type"] = 11;
            action.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject queryParam = action.result;
                // A store ID of "" or "00000" clears both menname and menid. Otherwise menname
                // takes mdfullname and menid keeps the chosen ID; for example, "00012" gives menid
                // "00012".
                queryParam["menname"] = (queryParam.GetValue<string>("mdtypeid") == "" || queryParam.GetValue<string>("mdtypeid") == "00000") ? "" : queryParam.GetValue<string>("mdfullname");
                queryParam["menid"] = (queryParam.GetValue<string>("mdtypeid") == "" || queryParam.GetValue<string>("mdtypeid") == "00000") ? "" : queryParam.GetValue<string>("mdtypeid");
               
                CarpaClient.Report.JMDRationQuery jMDRationQuery = new Report.JMDRationQuery();
                jMDRationQuery.PageParams = queryParam;
                // These three keys are written after PageParams is assigned, so they overwrite
                // same-named keys from the dialog result.
                jMDRationQuery.PageParams["mode"] = "query";
                jMDRationQuery.PageParams["operator"] = CarpaClient.UserInfo.UserID;
                jMDRationQuery.PageParams["flag"] = 0;
                jMDRationQuery.ExecuteMDI();
                
            };
            action.ExecuteModal();
        }
    }
}
