/*
 * Saves an operation-sort record for a logged-in user. SaveData copies four fields from the
 * client's data object into parameters of the QP_DealOperationSort stored procedure and hands back
 * the procedure's return value.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.XiWa;
using CarpaServer.Utils;


namespace CarpaServer.QP.Base
{
     [NeedLogin]
    public class OperationSortEditService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            
        }
   
        [WebMethod]
        public int SaveData(IHashObject data)
        {
            int result = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {

                 db.AddParameter("@id", data["id"].ToString());
                 db.AddParameter("@fullname", data["fullname"].ToString());
                 db.AddParameter("@ntype", data["ntype"].ToString());
                 db.AddParameter("@pycode", data["pycode"].ToString());

                 db.ExecuteProcedureAndReturnValue("QP_DealOperationSort", ref result);
            }
            return result;
        }
        
    }
}
