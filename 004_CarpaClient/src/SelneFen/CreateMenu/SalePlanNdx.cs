/*
 * Menu entry for the sale plan page. It upper-cases the mode letter from the menu parameters and
 * checks the operator's query right for that letter. P, B, R, D and E each have their own limit
 * id. It then opens SalePlan as an MDI window with no intermediate dialog.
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
    internal class SalePlanNdx : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            string mode = ExecuteParam.GetValue<string>("mode").ToUpper();
            switch (mode)
            {
                case "P":
                    UIUtils.CheckError(!LimitUtils.Limit(772, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "B":
                    UIUtils.CheckError(!LimitUtils.Limit(773, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "R":
                    UIUtils.CheckError(!LimitUtils.Limit(774, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "D":
                    UIUtils.CheckError(!LimitUtils.Limit(775, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                case "E":
                    UIUtils.CheckError(!LimitUtils.Limit(776, CarpaServer.Common.Proxy.OperatorLimit.Query, 1));
                    break;
                // Letters outside the five cases open the page without any rights check.
                default:
                    break;
            }
            SalePlan form = new SalePlan();
            // The same upper-cased letter is stored under both "mode" and "saletype", so "P"
            // yields mode "P" and saletype "P".
            form.PageParams["mode"] = mode;
            form.PageParams["saletype"] = mode;
            form.ExecuteMDI();
        }
    }
}
