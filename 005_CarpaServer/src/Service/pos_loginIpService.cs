/*
 * Manages the allowed login IP ranges for operators. Initialize shows the IP list and display name
 * of the operator given by etypeid, plus a pager of other non-POS operators within the current
 * user's permission range. Save copies that operator's LoginIP rows onto every operator picked in
 * the grid, replacing their existing rows. IPRetun joins one operator's ranges into a single
 * display string, and IPPagerSource supplies the candidate operators.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.Web.Ajax;
using System.Data;


namespace CarpaServer.Service
{
    [NeedLogin]
	public class AddIpAllAddrBaseService : PageService
	{

        public override void Initialize()
        {
            base.Initialize();
            string etypeid = PageParams["etypeid"].ToString();
            string iplistByedit = IPRetun(etypeid);
            IHashObject datas = new HashObject();
            datas["etypeid"] = etypeid;
            datas["iplist"] = iplistByedit;
            this.Context["datas"] = datas;
            // These keys are written into PageParams before that same object is handed to
            // IPPagerSource.
            this.PageParams["currentUserID"] = AppUtils.UserInfo.UserID;
            this.PageParams["containSelf"] = false;
            this.Context["dataSource"] = new Service.IPPagerSource(base.PageParams);
            string m_EtypeIDName=AppUtils.GetBaseFullName("employee",etypeid);
            // When GetBaseFullName returns 全部经手人, the name is shown as 管理员.
            if (m_EtypeIDName == "全部经手人") m_EtypeIDName = "管理员";
            this.Context["efullname"] = m_EtypeIDName;
        }

        [WebMethod]
        public void Save(IList list,string etypeid)
        {
            // Builds a comma-separated list of the selected operators' etypeids, for example
            // "E1,E2,E3" from three rows; an empty list returns before any database work.
            string SaveIDs="";
            foreach (HashObject ho in list)
            {
                if (SaveIDs == "")
                {
                    SaveIDs = ho["etypeid"].ToString();
                }
                else
                { 
                    SaveIDs=SaveIDs+","+ho["etypeid"].ToString(); 
                }
            }
            if (SaveIDs == "")
                return;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@SaveIDs", SaveIDs);
                dbHelper.AddParameter("@etypeid", etypeid);
                // In one batch, this first deletes every LoginIP row of the selected operators,
                // then inserts a copy of each of etypeid's rows for every selected id. The full
                // join on a.EtypeID <> b.a pairs each source row with every selected id other than
                // etypeid, and the ipmax is not null test discards the null-padded rows the full
                // join adds. If etypeid is itself in the list, its rows are deleted first, so
                // nothing is copied.
                dbHelper.ExecuteNonQuerySQL("delete from loginIP where etypeid in (select a from Fn_split(@SaveIDs,','))"+
 " insert into loginIP(etypeid,ipaddr,ipmax) "+
 " select x.a,x.ipaddr,x.ipmax from "+ 
 " (select b.a ,a.IpAddr,a.IpMax from "+
 " (select * from LoginIP where EtypeID=@etypeid)"+
 " a full join (select * from Fn_split(@SaveIDs,',')) b on a.EtypeID <>b.a)"+
 " x where x.ipmax is not null");
            }
        }

        private string IPRetun(string etypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@etypeid", etypeid);
                IHashObject hash = dbHelper.SelectFirstRow
 (@"SELECT DISTINCT ipaddr=
	                      (select IpAddr+'~'+REVERSE(rtrim(ltrim(ipmax))+substring(REVERSE(IpAddr),charindex('.',REVERSE(IpAddr)),len(IpAddr)))+'    ' FROM LoginIP where etypeid=@etypeid FOR XML PATH(''))
	                      FROM LoginIP where etypeid=@etypeid");
                if (hash == null)
                    return "";
                return hash["ipaddr"].ToString();
            
            }
        }
	}

    [Serializable]
    public class IPPagerSource : XWDbPagerDataSource
    {
        public IPPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
           
            dbHelper.CommandTimeout = 2000;
            string etypeid = queryParams.GetValue<string>("etypeid", "");
            dbHelper.AddParameter("@UserID", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@etypeid", etypeid);
            // Lists LoginUser rows joined to the employees that FN_GetPowerRangeEList returns for
            // the current user. It keeps only employees not stopped, leaves out the operator being
            // edited and POS logins (ispos must be 0), and orders by UserCode.
            DataTable dt = dbHelper.ExecuteSQL
 ("SELECT L.*,E.UserCode,E.FullName FROM LoginUser L,dbo.FN_GetPowerRangeEList(@UserID, '')" +
    " E WHERE e.stop=0 and L.etypeid = E.typeId and l.etypeid<>@etypeid and l.ispos=0 ORDER BY E.UserCode");
            return dt;
        }

    }
}
