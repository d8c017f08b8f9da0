/*
 * Asks for a store and a region in choose mode, with the store selector limited to mentype "1" and
 * a collect-date label. On Ok, the dialog result gets a list display mode, the store name and ID,
 * cmode "N" and the current user's ID. It is then copied into a Report.FranchiserSaleStatistic
 * page, which opens as an MDI child.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using Carpa.Collections;
using GraspControls.Tc;
using CarpaServer.Common.Proxy;

namespace CarpaClient.CreateMenu
{
    class TFranchiserSaleStatistic : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            InputMode tempInputMode = new InputMode();
            tempInputMode.DataMode = CarpaClientScheme.Input.InputDataMode.Choose;
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.MDType);
            tempInputMode.Units.Add(CarpaClientScheme.Input.InputUnit.RType);

            tempInputMode.Lable.Add(CarpaClientScheme.Input.InputUnit.CollectDate);         
            action.Form.Mdtype.Label = "加 盟 店";
            action.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            action.Form.Mdtype.Mode.Param["mentype"] = "1";
            action.PageParams["mode"] = tempInputMode;
            action.PageParams["type"] = 11;
            action.Form.Ok += (sender1, e1) =>
            {
                var queryParam = action.result;
                CarpaClient.Report.FranchiserSaleStatistic page = new Report.FranchiserSaleStatistic();
                queryParam["treeOrList"] = TreeOrList.List;         
                // An mdtypeid of "" or "00000" is treated as no store chosen, so menname and menid
                // both become empty. Any other ID passes through its full name and the ID itself;
                // for example, mdtypeid "00012" yields menid "00012".
                queryParam["menname"] = (queryParam.GetValue<string>("mdtypeid") == "" || queryParam.GetValue<string>("mdtypeid") == "00000") ? "" : queryParam.GetValue<string>("mdfullname");
                queryParam["menid"] = (queryParam.GetValue<string>("mdtypeid") == "" || queryParam.GetValue<string>("mdtypeid") == "00000") ? "" : queryParam.GetValue<string>("mdtypeid");
                queryParam["cmode"] = "N";
                queryParam["operator"] = CarpaClient.UserInfo.UserID;
                // All keys are added before CopyTo, so the page receives them alongside the user's
                // choices.
                queryParam.CopyTo(page.PageParams);
                page.ExecuteMDI();
            };
            action.ExecuteModal();
        }
    }
}
