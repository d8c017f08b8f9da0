/*
 * A login-gated page with two web methods. Each opens its own DbHelper, binds the bill number as
 * @BillNumberId and returns the table produced by a stored procedure, one for the bill's history
 * and one for the persons on its repair items.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_HisSaleInofService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 获取HisSaleInof
        /// </summary>
        [WebMethod,NeedSyncProxy]
        public System.Data.DataTable FindAllHisSaleInof(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The helper is created and disposed within this call, so the parameter belongs to
                // this one procedure run.
                dbHelper.AddParameter("@BillNumberId", billnumberid);
                return dbHelper.ExecuteProcedure("Qp_Web_HisSaleInof");
            }
        }

        /// <summary>
        /// 获取RepairItemsPerson
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public System.Data.DataTable FindAllRepairItemsPerson(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberId", billnumberid);
                return dbHelper.ExecuteProcedure("Qp_Web_RepairItemsPerson");
            }
        }
    }
}
