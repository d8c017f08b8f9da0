/*
 * Backs a print-password prompt. checkPwd looks up the password set in BillPrintControl for the
 * given voucher type at the current user's branch, using only rows with Control=1. It then
 * compares that password with the one the user entered.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.vch.Retail
{
	public class BillPrintPwdService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();

		}
        /// <summary>
        /// 验证用户输入的密码
        /// </summary>
        [WebMethod]
        public string checkPwd(IHashObject obj)
        {
            string pwd = obj.GetValue<string>("pwd");
            string vchtype = obj.GetValue<string>("vchtype");
            string bctypeid = AppUtils.UserInfo.BranchID;
            string strSql = "SELECT Pwd FROM BillPrintControl WHERE Vchtype=@vchtype AND BranchID=@branchid AND Control=1";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@vchtype", vchtype ?? "");
                dbHelper.AddParameter("@branchid", bctypeid ?? "");
                IHashObject hashObj = dbHelper.SelectFirstRow(strSql);
                // Returns "error" when no such row exists, "failed" on a mismatch under an
                // ordinal, case-sensitive comparison, and "success" otherwise.
                if (hashObj == null) return "error";
                string rightPwd = hashObj.GetValue<string>("pwd");
                if (!pwd.Equals(rightPwd)) return "failed";
                return "success";
            }
        }
	}
}
