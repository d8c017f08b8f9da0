/*
 * Menu entry for BtypeBuyAndSaleAnalysis. It sets up a generic single-record input dialog whose
 * Ptype selector uses a clone of the "palltypemode" selector with costmode "3". The dialog's
 * inputs are ptype, date, etype and ktype. On Ok the report opens with the dialog result and a
 * fixed cmode.
 */
using CarpaClient.Report;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Report;
using SelneFen.Common;
using CarpaClientScheme.Input;
using CarpaClient.CreateMenu;

namespace SelneFen.CreateMenu
{
    internal class TBtypeBuyAndSaleAnalysis : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            action.Form.Ptype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            action.Form.Ptype.Mode.Param["costmode"] = "3";
            // Units picks which inputs the dialog shows. Lable lists the labelled entries and also
            // includes Cptype, which is not an input unit here.
            InputMode model = new InputMode();
            model.DataMode = InputDataMode.Single;
            model.Units.Add(InputUnit.Unit_Ptype);
            model.Units.Add(InputUnit.Unit_Date);
            model.Units.Add(InputUnit.Unit_Etype);
            model.Units.Add(InputUnit.Unit_Ktype);
            model.Lable.Add(InputUnit.Unit_Cptype);
            model.Lable.Add(InputUnit.Unit_Ptype);
            model.Lable.Add(InputUnit.Unit_Date);
            model.Lable.Add(InputUnit.Unit_Etype);
            model.Lable.Add(InputUnit.Unit_Ktype);
            action.PageParams["mode"] = model;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                BtypeBuyAndSaleAnalysis report = new BtypeBuyAndSaleAnalysis();
                report.PageParams = action.result;
                // cmode is set after the result is assigned, so "N" replaces any cmode the dialog
                // returned.
                report.PageParams["cmode"] = "N";
                report.ExecuteMDI();
            });
            action.ExecuteModal();
        }
    }
}
