/*
 * Fills the month-condition form with year choices 1980 to 2100, month choices 1 to 12, default
 * start and end dates, and preselected positions.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class CarRepairCountInMonthConditionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject years = new HashObject();
            for (int i = 1980;i<=2100;++i)
            {
                years[i.ToString()] = i + " 年";
            }
            IHashObject months = new HashObject();
            for (int i = 1; i <= 12; ++i)
            {
                months[i.ToString()] = i + " 月";
            }
            Context["startDate"] = AppUtils.CheckMonthProcDate();
            Context["endDate"] = AppUtils.GetCruDate();
            Context["years"] = years;
            Context["months"] = months;
            // The year selection is an offset from 1980, the first key; a current year of 1990
            // gives 10, the eleventh entry.
            Context["selectYear"] = Convert.ToInt32(DateTime.Today.Year) - 1980;
            // Under the same counting, positions 0 and 11 are the first and last months of the
            // list.
            Context["selectMonth"] = 0;
            Context["selectMonth1"] = 11;
       }
    }
}
