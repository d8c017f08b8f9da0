/*
 * Menu entry for the sale plan finish query. It reads a mode letter from the menu parameters and
 * checks the operator's query right for that letter. It then shows a modal
 * SalePlanFinishConditionAction dialog. The SalePlanFinishQuery page is created only inside the
 * dialog's Ok handler, from the dialog's PageParams, so a dialog that is not confirmed opens
 * nothing.
 */
using CarpaClient.Report.SalePeriod;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report.SalePeriod;
using SelneFen.Common;
using SelneFen;
using CarpaClient.CreateMenu;
using CarpaClient.Common;

namespace SelneFen.CreateMenu
{
    internal class SalePlanFinish : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // ToUpper makes the letter match the switch whatever its case, so "b" takes the "B"
            // branch.
            string mode = ExecuteParam.GetValue<string>("mode").ToUpper();
            switch (mode)
            {
                case "P":
                    // Each letter has its own limit id. CheckError gets the negated result of
                    // Limit, so it sees true exactly when the query right is not granted.
                    UIUtils.CheckError(!LimitUtils.Limit(801, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "B":
                    UIUtils.CheckError(!LimitUtils.Limit(802, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "R":
                    UIUtils.CheckError(!LimitUtils.Limit(803, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "D":
                    UIUtils.CheckError(!LimitUtils.Limit(804, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "E":
                    UIUtils.CheckError(!LimitUtils.Limit(805, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                // Any other letter skips the rights check but still opens the dialog.
                default:
                    break;
            }
            SalePlanFinishConditionAction action = new SalePlanFinishConditionAction();
            // The upper-cased letter goes into the dialog's PageParams, which the Ok handler later
            // hands on whole to the query page.
            action.PageParams["mode"] = mode;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = action.PageParams;
                new SalePlanFinishQuery() { PageParams = result }.ExecuteMDI();
            });
            action.ExecuteModal();
        }
    }
}
