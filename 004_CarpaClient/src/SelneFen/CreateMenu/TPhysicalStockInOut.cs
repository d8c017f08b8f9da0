/*
 * Menu entry for PhysicalStockInOut. It builds a single-record input dialog for ptype, ktype and
 * etype, with the "pnoserver" Ptype mode. On Ok it opens the report with the dialog result plus
 * the current user under "operator" and a flag of 0.
 */
using CarpaClient;
using CarpaClient.Report;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report;
using CarpaClientScheme.Input;
using SelneFen;
using CarpaClient.CreateMenu;
namespace SelneFen.CreateMenu
{
    internal class TPhysicalStockInOut : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode model = new InputMode();
            model.DataMode = InputDataMode.Single;
            model.Units.Add(InputUnit.Unit_Ptype);
            model.Units.Add(InputUnit.Unit_Ktype);
            // Etype follows ktype in Units. Lable repeats the same three entries with Cptype
            // placed first.
            model.Units.Add(InputUnit.Unit_Etype);
            model.Lable.Add(InputUnit.Unit_Cptype);
            model.Lable.Add(InputUnit.Unit_Ptype);
            model.Lable.Add(InputUnit.Unit_Ktype);
            model.Lable.Add(InputUnit.Unit_Etype);
            // This is the same Ptype mode name as the physical detail entry, so both dialogs use
            // the same Ptype selector mode.
            model.ModeName["Ptype"] = "pnoserver";  
            action.PageParams["mode"] = model;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = action.result;
                result["operator"] = UserInfo.UserID;
                result["flag"] = 0;//作为区分，库存汇总表进来的时候才能查看在途成本
                new PhysicalStockInOut() { PageParams = result }.ExecuteMDI();
            }); 
            action.ExecuteModal();
        }
    }
}
