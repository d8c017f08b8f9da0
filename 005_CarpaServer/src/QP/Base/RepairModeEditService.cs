/*
 * Edit-page service whose only work is SaveData, which sends id, fullname, ntype and pycode as
 * strings to QP_DealRepairMode and returns the procedure's return value.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    #region  Service代码
    [NeedLogin]
    public class RepairModeEditService : PageService
    {
        public override void Initialize()
        {
            // Adds nothing beyond the base page setup.
            base.Initialize();
        }

        [WebMethod]
        public int SaveData(IHashObject data)
        {
            int iRetValue = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", data["id"].ToString());
                db.AddParameter("@fullname", data["fullname"].ToString());
                db.AddParameter("@ntype", data["ntype"].ToString());
                db.AddParameter("@pycode", data["pycode"].ToString());
                 db.ExecuteProcedureAndReturnValue("QP_DealRepairMode", ref iRetValue);
            }
            return iRetValue;
        }
    }
    #endregion
}
