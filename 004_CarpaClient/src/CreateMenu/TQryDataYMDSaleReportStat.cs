/*
 * Runs two condition forms in sequence before showing the year/month/day sales statistic. The
 * first is QryDataYMDCondAction with mode "Y" and bnull true. Its Ok handler creates the report
 * and opens a second input for category, employee and detail category. The report opens only from
 * the second form's Ok, after both sets of conditions have been merged.
 */
namespace CarpaClient.CreateMenu
{
    using CarpaClient.Report;
    using CarpaClient.Report.ReportPage;
    using CarpaClientScheme.Input;
    using System;

    internal class TQryDataYMDSaleReportStat : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            QryDataYMDCondAction Action = new QryDataYMDCondAction();
            Action.PageParams["mode"] = "Y";
            Action.PageParams["bnull"] = true;
            Action.Form.Ok += (sender1, e1) => 
            {
                QryDataYMDSaleReportStat stat = new QryDataYMDSaleReportStat();
                // The report starts from the first action's own PageParams rather than a result
                // property, so mode, bnull and anything the first form stored there are carried
                // forward.
                stat.PageParams = Action.PageParams;
                InputBasePageAction action = new InputBasePageAction();
                // No DataMode is set on this input mode, unlike the other menus, which set
                // InputDataMode.List.
                InputMode mode = new InputMode();
                mode.Units.Add(InputUnit.Pcatid);
                mode.Units.Add(InputUnit.Etype);
                mode.Units.Add(InputUnit.Dtlpcatid);
                mode.Lable.Add(InputUnit.Dtlbegindate);
                mode.Lable.Add(InputUnit.Pcatid);
                mode.Lable.Add(InputUnit.Etype);
                mode.Lable.Add(InputUnit.Dtlpcatid);
                action.PageParams["mode"] = mode;
                action.Form.Ok += (sender2, e2) => 
                {
                    Carpa.Collections.IHashObject strInput = action.result;
                    // The second form's result is copied into stat.PageParams, adding its
                    // conditions to those from the first stage before the report opens.
                    strInput.CopyTo(stat.PageParams);
                    stat.ExecuteMDI();
                };
                action.ExecuteModal();
            };
            Action.ExecuteModal();
        }
    }
}
