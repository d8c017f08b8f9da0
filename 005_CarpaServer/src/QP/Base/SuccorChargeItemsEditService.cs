/*
 * Login-protected edit page for charge items: Initialize hands all page parameters to the view as
 * itemsInfo, and SaveData forwards five fields of the posted object to
 * Qp_Gp_EditSuccorChargeItems.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// SuccorChargeItemsEditService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class SuccorChargeItemsEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["itemsInfo"] = PageParams;
        }

        [WebMethod]
        public void SaveData(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@succorchargeid", data["succorchargeid"]);
                dbHelper.AddParameter("@fullname", data["fullname"]);
                dbHelper.AddParameter("@total", data["total"]);
                dbHelper.AddParameter("@optype", data["optype"]);
                dbHelper.AddParameter("@pycode", data["pycode"]);
                // The procedure's return value is not used; SaveData returns nothing, and only
                // exceptions reach the caller.
                dbHelper.ExecuteReturnValueProcedure("Qp_Gp_EditSuccorChargeItems");
            }
        }
    }
}
