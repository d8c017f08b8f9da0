/*
 * Reads and saves one per-operator settings record of employee, stype and department ids. The
 * configtype parameter chooses the record: "cz" uses nVipConfiscateConfig and any other value uses
 * nVipWashCarTimesConfig. Initialize loads the chosen record with display names for the page, and
 * Save writes it back through the matching procedure. BillQueryBaseInfo serves base-info lookups
 * for the selectors.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using System.Data;
using CarpaServer.Vch;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public partial class nVipConfiscateConfigService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();
            // Any configtype other than "cz" loads the wash-car settings.
            Context["data"]= PageParams["configtype"].ToString().Equals("cz")?GetCzData():GetnVipWashCarData();
        }

        IHashObject GetCzData()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Left joins keep the settings row even if a referenced employee, stype or
                // department no longer exists; that name is then empty.
                string sql = "select a.etypeid,a.stypeid,a.dtypeid,e.fullname as efullname,s.fullname as sfullname,d.fullname as dfullname from nVipConfiscateConfig a left join employee e on a.etypeid=e.typeid left join stype s on a.stypeid=s.typeid left join department d on a.dtypeid=d.typeid where operatorid=@userid";
                dbHelper.AddParameter("@userid",UserInfo.UserID);
                IHashObjectList list=dbHelper.Select(sql);
                // With no saved settings for this operator, Context["data"] is null, and the page
                // must handle that.
                if(list.Count==0) return null;
                return list[0];
            }
        }
        IHashObject GetnVipWashCarData()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select a.etypeid,a.stypeid,a.dtypeid,e.fullname as efullname,s.fullname as sfullname,d.fullname as dfullname from nVipWashCarTimesConfig a left join employee e on a.etypeid=e.typeid left join stype s on a.stypeid=s.typeid left join department d on a.dtypeid=d.typeid where operatorid=@userid";
                dbHelper.AddParameter("@userid",UserInfo.UserID);
                IHashObjectList list=dbHelper.Select(sql);
                if(list.Count==0) return null;
                return list[0];
            }
        }

        [WebMethod]
        public int Save(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The operator id is set here on the server, so the record is always saved for the
                // logged-in user.
                data["operatorid"]=UserInfo.UserID;
                // The same "cz" test as in Initialize picks the save procedure, so reading and
                // saving use the same table.
                string procedure=data["configtype"].ToString().Equals("cz")?"QP_Gp_SaveVipConfiscateConfig":"QP_Gp_SaveNVipWashCarTimesConfig";
                int msgid = dbHelper.ExecuteReturnValueProcedure(procedure, data);
                return msgid;
            }
        }
        
        

        [WebMethod,NeedSyncProxy]
        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The lookup is delegated to BillUtils with the base type and the typed query
                // code.
                return BillUtils.QueryBaseInfo(dbtype,queryCode);         
            }
        }
    }
}
