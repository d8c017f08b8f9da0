/*
 * Shows and edits a per-unit note stored in the btype table. Initialize copies billnumberid and
 * btypeid into the page context. It then builds a caption from the btype full name and loads the
 * btype row. UpdateDz writes the arapExplain column back for one typeid. The edit button and the
 * read-only flag both come from LIMIT_CANMODIFYWLDZ, so exactly one of them is set true.
 */
using System;

using System.Data;
using System.Data.SqlClient;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;



namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountDzsmService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            #region 参数
            string billnumberid = this.PageParams.ContainsKey("billnumberid") ? this.PageParams.GetValue<string>("billnumberid", string.Empty) : "";

            string btypeid = this.PageParams.GetValue<string>("btypeid", string.Empty);

            this.Context["billnumberid"] = billnumberid;

            this.Context["btypeid"] = btypeid;

            this.Context["vpcaption"] = "【" + AppUtils.GetBaseFullName("btype", btypeid) + "】往来对账说明";

            DataRow dr = AccountUtils.GetBaseInfoRow("btype", btypeid);
            if (dr != null) this.Context["explain"] = dr["arapExplain"].ToString();
            else this.Context["arapExplain"] = "";

            // showbtn and showreadonly are always opposites, driven by the same permission flag.
            this.Context["showbtn"] = Limit.LIMIT_CANMODIFYWLDZ ? true : false; ;
            this.Context["showreadonly"] = !Limit.LIMIT_CANMODIFYWLDZ ? true : false; ;

            #endregion
        }


        [WebMethod]
        public void UpdateDz(string btypeid, string explain)
        {
            // The permission is checked again here, before any database work, regardless of the
            // page flags set in Initialize.
            if (!Limit.LIMIT_CANMODIFYWLDZ) throw new Exception("没有修改往来对账说明的权限！");
            string strSql = "update btype set arapExplain = @explain where typeid = @btypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Both values go in as parameters, never spliced into the SQL text.
                    dbHelper.AddParameter("@explain", explain);
                    dbHelper.AddParameter("@btypeid", btypeid);
                    dbHelper.ExecuteNonQuerySQL(strSql);
                }
                catch (Exception ex)
                {
                    // Any failure during the update reaches the caller as this one fixed message,
                    // with the original exception not attached.
                    throw new Exception("执行修改算法出错！");
                }
            }
        }
    }

}
