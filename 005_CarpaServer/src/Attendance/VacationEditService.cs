/*
 * Login-required vacation editor: Initialize exposes the page parameters to the page as bill, and
 * SaveData sends seven fields of the posted object to the Gp_SaveVacation stored procedure.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
namespace CarpaServer.Attendance
{
    [NeedLogin]
    public class VacationEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["bill"] = this.PageParams;
        }
        [WebMethod]
        public void SaveData(IHashObject data)
        {
            // Each field goes under a matching @ name with no checks here, and the connection is
            // disposed when the using block ends.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@otype", data["otype"]);
                dbHelper.AddParameter("@id",data ["id"]);
                dbHelper.AddParameter("@fullname", data["fullname"]);
                dbHelper.AddParameter("@stypeid", data["stypeid"]);
                dbHelper.AddParameter("@starttime", data["starttime"]);
                dbHelper.AddParameter("@endtime", data["endtime"]);
                dbHelper.AddParameter("@datestring", data["datestring"]);
                dbHelper.ExecuteNonQueryProcedure("Gp_SaveVacation");
            }
        }
    }
}
