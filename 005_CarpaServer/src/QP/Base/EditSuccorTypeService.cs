/*
 * Page service whose DoSave passes otype, succorid, fullname and pycode from the posted data to
 * the stored procedure Qp_Gp_SaveSuccorTpe.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// EditSuccorType 的摘要说明
    /// </summary>
    [NeedLogin]
    public class EditSuccorTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public void DoSave(IHashObject data)
        {
            // The using block disposes the helper once the procedure returns, and also when it
            // throws.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@otype", data["otype"]);
                dbHelper.AddParameter("@succorid", data["succorid"]);
                dbHelper.AddParameter("@fullname", data["fullname"]);
                dbHelper.AddParameter("@pycode", data["pycode"]);

                dbHelper.ExecuteNonQueryProcedure("Qp_Gp_SaveSuccorTpe");
            }
        }
    }

}
