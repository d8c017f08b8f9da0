using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient.Tc;
using SelneFen.Report;
using SelneFen.Common;
using CarpaClientScheme.Input;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// Menu entry for product stockout analysis. It opens the special input page with a product
    /// selector that includes delivery.
    /// </summary>
    internal class TPtypeStockoutAnalysis : BaseMenu
    {
        public override void ExecuteCreatPage()
        {             
            InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
            // This adds the delivery unit to the selector instance returned by FindSelector. It is
            // not cloned.
            action.Form.Ptype.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Unit_Ptype_Deliver);
            InputMode model = new InputMode();
            model.DataMode = InputDataMode.Single;
            model.BillMode = InputBillMode.NoBill;
            model.Units.Add(InputUnit.Unit_Ptype);
            model.Units.Add(InputUnit.Unit_Ktype);
            action.PageParams["mode"] = model;
            action.PageParams["type"] = AlayouTypes.PtypeStockoutAnalysis;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject pageParams = action.result;
                PtypeStockoutAnalysis report = new PtypeStockoutAnalysis();
                pageParams["cmode"] = "N";
                // The report opens in list view.
                pageParams["treeOrList"] = TreeOrList.List;
                // The result is copied into the report's own PageParams, so the report keeps any
                // defaults it already holds.
                pageParams.CopyTo(report.PageParams);
                report.ExecuteMDI();
            });
            action.ExecuteModal();
        }
    }
}
