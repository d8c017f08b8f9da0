/*
 * Exposes one web method, marked NeedLogin, that changes a VIP card's code: it takes the old code,
 * card id and new code from the posted hash object and passes them as they are to the
 * Qp_GP_ChangeVipcardcode procedure.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin()]
    public class QPVipCardCodeModifyService : PageService
    {
        public override void Initialize()
        {

            base.Initialize();
        }

        [WebMethod]
        public void ChangeVipCardCode(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@oldcardcode",data["oldcardcode"]);
                db.AddParameter("@vipcardid", data["vipcardid"]);
                db.AddParameter("@newcardcode", data["newcardcode"]);
                db.ExecuteNonQueryProcedure("Qp_GP_ChangeVipcardcode");
            }
        }
    }
}
