/*
 * Puts the default date range for a page into Context under pds. The start date comes from
 * AppUtils.CheckMonthProcDate and the end date from AppUtils.GetCruDate.
 */
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.SysUtils;
using CarpaServer;
namespace CarpaServer.Common
{
    [NeedLogin]
    public class GetDateRangeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject pds = new HashObject();
            pds["startdate"] = AppUtils.CheckMonthProcDate();
            pds["enddate"] = AppUtils.GetCruDate();

            base.Context["pds"] = pds;
        }
    }
}
