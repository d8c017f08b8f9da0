/*
 * Fills the context of a sales statistics input page, monthly when the ntype page parameter is "m"
 * and daily otherwise: year choices from 1980 to 2100, month choices from 1 to 12, a default range
 * from the month's first day to today, and the matching title and department label.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    [NeedLogin]
    public class StatSaleInfoFxInputService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject years = new HashObject();
            for (int i = 1980; i <= 2100; i++)
            {
                years[i.ToString()] = i.ToString() + " 年";
            }
            IHashObject months = new HashObject();
            for (int i = 1; i <= 12; i++)
            {
                months[i.ToString()] = i.ToString() + " 月";
            }
           
            string repname = PageParams["ntype"].ToString() == "m" ? "销售经营情况月统计" : "销售经营情况日统计";
            Context["repName"] = repname;
            Context["startdate"] = SysData.MothFirstDay;
            Context["enddate"] = AppUtils.GetCruDate();
            Context["showMonth"] = PageParams["ntype"].ToString() == "m";
            // Any ntype other than "m" or "d" leaves both showMonth and showDay false.
            Context["showDay"] = PageParams["ntype"].ToString() == "d";
            Context["years"] = years;
            Context["months"] = months;
            // This is the offset of the current year from 1980, the first year key; for example,
            // 2024 gives 44.
            Context["selectYear"] = Convert.ToInt32(DateTime.Today.Year) - 1980;
            Context["selectMonth"] = 0;
            Context["selectMonth1"] = 11;
            Context["dname"] = PageParams["ntype"].ToString() == "m" ? "部\u3000  \u3000\u3000门：" : "部\u3000   门：";
            Context["ntype"] = PageParams["ntype"].ToString();
        }
    }
}
