/*
 * Prepares the dialog for choosing an order type to create or convert to, and checks an order
 * before conversion. Initialize derives the title and visibility from Mode, stores each type's
 * limit flag under its type code and offers a shorter list to Jm operators. CheckBillStatus
 * returns -100 when the order row is gone, otherwise the FZCopyConvertOrder return value.
 */
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.BillCenter
{
    public class SelectVchTypeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string mode = PageParams["Mode"].ToString();	//默认为New(新增调)，另一个值为Copy(复制调)

            Context["Mode"] = mode;
            // Any Mode other than New is handled as conversion: the conversion title is used and
            // display is true.
            Context["title"] = mode == "New" ? "请选择要新增的订单类型" : "请选择要转换的订单类型";
            Context["display"] = mode != "New";
            string BillNumber = PageParams.GetValue<string>("BillNumber");
            Context["BillNumber"] = BillNumber == "" ? "订单转换光标所在行的订单" : "所选订单号：" + BillNumber;

            // The keys 7, 8, 211, 221 and 223 match the codes in ListItemsDataSource, pairing each
            // listed type with its limit flag; the Jm operator list leaves out 7 and 211.
            Context["7"] = UserLimit.CGDD;
            Context["8"] = UserLimit.XSDD;
            Context["211"] = UserLimit.PHSQD;
            Context["221"] = UserLimit.JMSPHDD;
            Context["223"] = UserLimit.JMSTHSQD;
            if (AppUtils.UserInfo.IsJmOperator)
            {
                Context["ListItemsDataSource"] = "8=销售订单,221=加盟商配货订单,223=加盟商退货申请单";
            }
            else
            {
                Context["ListItemsDataSource"] = "7=采购订单,8=销售订单,211=配货申请单,221=加盟商配货订单,223=加盟商退货申请单";
            }
        }

        [WebMethod]
        public int CheckBillStatus(int VchCode, string vchtype)
        {
            int flag = 0;
            DataTable dt;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    //判断订单是否删除
                    dt = dbHelper.ExecuteSQL("SELECT 1 FROM dlyndxorder WHERE vchcode= " + VchCode);
                    if (dt.Rows.Count == 0) return -100;
                    // The order id goes to the procedure with a trailing comma, so 123 becomes
                    // "123,".
                    dbHelper.AddParameter("vchcode", VchCode + ",");
                    dbHelper.AddParameter("Vchtypeno", vchtype);
                    dbHelper.AddParameter("currshopid", AppUtils.UserInfo.BranchID);
                    dbHelper.AddParameter("InputNo", AppUtils.UserInfo.UserID.ToString());

                    flag = dbHelper.ExecuteReturnValueProcedure("FZCopyConvertOrder");
                    return flag;
                }
                catch
                {
                    throw;
                }
            }

        }
    }
}
