/*
 * Menu entry for PhysicalDetail. A single-record input dialog asks for ptype and ktype, and its
 * Ptype input uses the "pnoserver" mode name. On Ok the result is tagged with the current user's
 * id under both "operator" and "operatorid". It then opens the report as an MDI window.
 */
using CarpaClient;
using CarpaClient.Report;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report;
using CarpaClientScheme.Input;
using SelneFen.Common;
using SelneFen;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TPhysicalDetail : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode model = new InputMode();
            model.DataMode = InputDataMode.Single;
            model.Units.Add(InputUnit.Unit_Ptype);
            model.Units.Add(InputUnit.Unit_Ktype);
            // Cptype is in Lable but not in Units, so it is labelled without being an input.
            model.Lable.Add(InputUnit.Unit_Cptype);
            model.Lable.Add(InputUnit.Unit_Ptype);
            model.Lable.Add(InputUnit.Unit_Ktype);
            model.ModeName["Ptype"] = "pnoserver";
            action.PageParams["mode"] = model;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = action.result;
                result["operator"] = UserInfo.UserID;
                result["operatorid"] = UserInfo.UserID;
                new PhysicalDetail() { PageParams = result }.ExecuteMDI();
            }); 
            action.ExecuteModal();
        }
    }
}
