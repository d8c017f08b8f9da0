/*
 * Serves the bill copy page. Initialize turns the user's permissions and the page type into ten
 * visibility flags. Two web methods copy a bill through stored procedures, and each returns the
 * procedure's return value.
 */
using System;
using System.Data.SqlClient;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Sale;

namespace CarpaServer.LendBorrow{
	#region 借还出入库逻辑
	[NeedLogin]
	public class CopyBillService : PageService{
		public override void Initialize(){
			base.Initialize();
			var billType = this.PageParams["type"].ToString();
			//借还出入库
			this.Context["v0"] = Limit.LIMIT_LEND && billType == "0";
			this.Context["v1"] = Limit.LIMIT_BORROW && billType == "0";
			this.Context["v2"] = Limit.LIMIT_LENDBACK && billType == "0";
			this.Context["v3"] = Limit.LIMIT_BORROWBACK && billType == "0";
			//销售进货
			this.Context["v4"] = Limit.LIMIT_SALEORDER && billType == "1";
			this.Context["v5"] = Limit.LIMIT_SALE_VCHTYPE && billType == "1";
			this.Context["v6"] = Limit.LIMIT_SALE_BACK_VCHTYPE && billType == "1";
			this.Context["v7"] = Limit.LIMIT_BUYORDER && billType == "1";
			this.Context["v8"] = Limit.LIMIT_BUY_VCHTYPE && billType == "1";
			this.Context["v9"] = Limit.LIMIT_BUY_BACK_VCHTYPE && billType == "1";
		}

		/// <summary>
		/// 复制单据
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[WebMethod]
		public Int32 CopyLendBill(IHashObject data)
		{
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // The source bill id and type and the target type come from the client data,
                    // and the current user is passed as ETypeId.
                    dbHelper.AddParameter("@BillNumberId", data["billID"]);
                    dbHelper.AddParameter("@sBillType", data["billType"]);
                    dbHelper.AddParameter("@newBillType", data["targetBillType"]);
                    dbHelper.AddParameter("@ETypeId", UserInfo.UserID);
                    return dbHelper.ExecuteReturnValueProcedure("Gp_CopyLendBill");
                }
            }
            catch
            {
                // Any failure, including a bad key in data, is replaced by one generic message, so
                // the original error is not passed on.
                throw new Exception("复制单据失败");
            }
		}

        /// <summary>
        /// Takes the same parameters as CopyLendBill but runs Gp_CopyLendToOtherBill.
        /// </summary>
        [WebMethod]
		public Int32 CopyOtherBill(IHashObject data)
		{
            int flag = 1;
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@BillNumberId", data["billID"]);
                    dbHelper.AddParameter("@sBillType", data["billType"]);
                    dbHelper.AddParameter("@newBillType", data["targetBillType"]);
                    dbHelper.AddParameter("@ETypeId", UserInfo.UserID);
                    flag = dbHelper.ExecuteReturnValueProcedure("Gp_CopyLendToOtherBill");
                }
            }
            catch
            {
                // A failure throws, so the method returns only a value set by the procedure.
                throw new Exception("复制单据失败");
            }
            return flag;
		}
	}
	#endregion

}
