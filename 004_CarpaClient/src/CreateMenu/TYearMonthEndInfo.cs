/*
 * Menu entry that opens the YearMonthEndInfo report as an MDI page, passing on the menu's
 * parameters.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using CarpaClient;

namespace CarpaClient.CreateMenu
{
    public class TYearMonthEndInfo : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            YearMonthEndInfo action = new YearMonthEndInfo();

            // The parameters are copied before ExecuteMDI so the page already has them when it
            // starts.
            this.ExecuteParam.CopyTo(action.PageParams);

            action.ExecuteMDI();
        }
    }
}
