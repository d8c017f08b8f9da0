/*
 * Page service that can be reached without logging in. Initialize fills the page context with a
 * default date range from SysData, the names of the type tables for the area, staff, contact and
 * store-supplier selectors, a caption and a flag that starts empty. SaveareaData inserts one Area
 * row with fixed literal values.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;

namespace CarpaServer.Test
{
    [NoNeedLogin]
    public class findCarpaPage1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            String flag = String.Empty;
            // The start date defaults to SysData.MonthProcDate and the end date to
            // SysData.CruDate.
            this.Context["startdate"] = SysData.MonthProcDate;
            this.Context["enddate"] = SysData.CruDate;
            this.Context["areatypename"] = "rsareatype";   //md地区类别
            this.Context["etypename"] = "rmetype";           //me职员类别
            this.Context["btypename"] = "rmbtype";         //往来类
            this.Context["ktypename"] = "rmktype";           //门店供应商类
            this.Context["caption"] = "增加地区查询";
            this.Context["flag"] = flag;

        }
        [WebMethod]
        public void SaveareaData()
        {
            Int32 result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The values are literals, so every call tries to insert the same FullName and
                // UserCode pair.
                string sql = @"insert Into Area(FullName,UserCode) values('fulldq003','d003')";
                 result = dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
