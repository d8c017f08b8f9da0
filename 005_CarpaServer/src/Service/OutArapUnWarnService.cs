/*
 * Shows a warning list and lets the page reset its entries. Reset forwards all six arguments to
 * WarnListPageHelper.WarnModify, and OutArapPagerSource fills the grid from FWarnOrderAlarm.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
	public class OutArapUnWarnService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();

            Context["dataSource"] = new OutArapPagerSource(PageParams);
        }
        [WebMethod]
        public bool Reset(int method,int id, int type, string typeid, int mode, string date)
        {
            return WarnListPageHelper.WarnModify(method, id, type, typeid, mode, date); 
        }
	}
}

[Serializable]
public class OutArapPagerSource : XWDbPagerDataSource
{
    public OutArapPagerSource(IHashObject pageParams)
        : base(CarpaServer.AppUtils.UserInfo.ConnectionString) 
    { 
        queryParams = pageParams; 
    }
    protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
    {
        dbHelper.CommandTimeout = 2000;
        // The query uses no page parameters: it passes 6, the server's current date in yyyy-MM-dd
        // form and the current user id.
        System.Data.DataTable dt = dbHelper.ExecuteProcedure("FWarnOrderAlarm",6,DateTime.Today.ToString("yyyy-MM-dd"),CarpaServer.AppUtils.UserInfo.UserID);
        return dt;
    }
}
