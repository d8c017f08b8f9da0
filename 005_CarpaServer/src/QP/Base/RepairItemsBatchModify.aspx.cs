/*
 * Backs the batch edit of repair item base data. SaveBatchPrice passes the selection and value
 * fields from the client's hash to a stored procedure and returns that procedure's return value
 * unchanged. Initialize adds nothing beyond the base setup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 维修项目基础资料的批量修改
    /// </summary>
    [NeedLogin]
    public class RepairItemsBatchModifyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public int SaveBatchPrice(IHashObject data)
        {
            Int32 ret = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // typeid is passed as the raw value, while every other field is converted to a
                // string first.
                dbHelper.AddParameter("@TypeId", data["typeid"]);
                dbHelper.AddParameter("@usercode", data["usercode"].ToString());
                dbHelper.AddParameter("@fullname", data["fullname"].ToString());
                dbHelper.AddParameter("@xmlx", data["xmlx"].ToString());
                dbHelper.AddParameter("@cx", data["cx"].ToString());
                dbHelper.AddParameter("@xz", data["xz"].ToString());
                dbHelper.AddParameter("@yz", data["yz"].ToString());
                dbHelper.AddParameter("@cz", data["ysf"].ToString());
                dbHelper.AddParameter("@ysz", data["ysz"].ToString());
                dbHelper.ExecuteProcedureAndReturnValue("QP_BatchModifyRepairItems",
                    ref  ret);
            }
            // The client gets the procedure's return value as the result and must interpret it
            // itself.
            return ret;
        }
    }
}
