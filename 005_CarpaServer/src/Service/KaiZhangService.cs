/*
 * Exposes KaiZhangPageHelper to the page, which requires login. Initialize reads the system start
 * date and the system-wide iniover state and uses that state to set enablement and the title. Each
 * web method forwards its call directly to the helper method of the same name. The page's branch
 * list comes from UnderJoinedBranchPagerSource, which runs FZKZGetJMBranch with the parid page
 * value and the current user id.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
	[NeedLogin]
	public class KaiZhangService : PageService
	{

        public override void Initialize()
        {
            base.Initialize();

            Context["startdate"] = CarpaServer.AppUtils.CheckSysStartDate();

            // An empty id makes IsStart read the sysdata flag rather than any branch row.
            bool flag = KaiZhangPageHelper.IsStart("");
            
            // Controls stay enabled only while the flag is not set; once it is set, the title
            // gains the --已开账 suffix.
            Context["isEnabled"] = !flag;
            
            Context["isStart"] = flag;
            Context["title"] = flag ? "--已开账" : "";
            Context["UnderJoinedBrachDataSource"] = new UnderJoinedBranchPagerSource(PageParams);
        }


        [WebMethod]
        public IHashObject CanStart()
        {
            return KaiZhangPageHelper.CanStart();
        }
        [WebMethod]
        [NeedSyncProxy]
        public bool ZbIsStart()
        {
            return KaiZhangPageHelper.ZbIsStart();
        }
        [WebMethod]
        [NeedSyncProxy]
        public bool JmIsSelfiniyear(string branchid)
        {
            return KaiZhangPageHelper.JmIsSelfiniyear(branchid);
        }
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject CanBranchStart(string branchID)
        {
            return KaiZhangPageHelper.CanBranchStart(branchID);
        }
        [WebMethod]
        public int Start(string startdate)
        {
            return KaiZhangPageHelper.Start(startdate);
        }

        [WebMethod]
        [NeedSyncProxy]
        public int StartBranch(string branchID)
        {
            return KaiZhangPageHelper.StartBranch(branchID);
        }

        [WebMethod]
        public int EndStart(string startdate)
        {
            return KaiZhangPageHelper.EndStart(startdate);
        }

        [WebMethod]
        [NeedSyncProxy]
        public int EndBranchStart(string branchID)
        {
            return KaiZhangPageHelper.EndBranchStart(branchID);
        }
    }
}

[Serializable]
public class UnderJoinedBranchPagerSource : XWDbPagerDataSource
{
    public UnderJoinedBranchPagerSource(IHashObject pageParams)
        : base(CarpaServer.AppUtils.UserInfo.ConnectionString) 
    { 
        queryParams = pageParams; 
    }
    protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
    {
        // parid must be present with a non-null value, because calling ToString on null throws
        // before any query runs.
        string parid = queryParams["parid"].ToString();//速成（门店）

        string etypeid = CarpaServer.AppUtils.UserInfo.UserID;//操作员

        // The timeout is set before the procedure call so that it applies to that call.
        dbHelper.CommandTimeout = 2000;

        IHashObject param1 = new HashObject();

        // Parameters are passed by name in a hash instead of through AddParameter.
        param1.Add("parID",parid);

        param1.Add("etypeID", etypeid);
         
        System.Data.DataTable dt2 = dbHelper.ExecuteProcedure("FZKZGetJMBranch", param1);

        return dt2;

    }

}
