/*
 * Edit-page service that seeds the form from the usercode and content page parameters and saves
 * through the QP_DealExpAndComment stored procedure.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    #region  Service代码
    [NeedLogin]
    public class ExpAndCommentEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //经手人可以不检查是否存在
            IHashObject pds = new HashObject();
            // The two page parameters are stored in pds as strings under the same keys for the
            // page to bind.
            pds["usercode"] = PageParams["usercode"].ToString();
            pds["content"] = PageParams["content"].ToString();
            Context["pds"] = pds;
        }

        [WebMethod]
        public int SaveData(IHashObject data)
        {
            // All five fields are sent as string parameters, and the procedure's return value is
            // handed back as the save result.
            int iRetValue = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", data["id"].ToString());
                db.AddParameter("@usercode", data["usercode"].ToString());
                db.AddParameter("@content", data["content"].ToString());
                db.AddParameter("@optype", data["optype"].ToString());
                db.AddParameter("@ntype", data["ntype"].ToString());
                db.ExecuteProcedureAndReturnValue("QP_DealExpAndComment", ref iRetValue);
            }
            return iRetValue;
        }
    }
    #endregion
}
