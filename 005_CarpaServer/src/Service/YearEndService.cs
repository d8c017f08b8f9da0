/*
 * Runs year-end closing and a check for pending POS drafts as web methods. DoYearEnd creates a
 * DbHelper with a longer command timeout and hands it to a new YearEndHelper. The helper binds
 * four parameters and runs dbo.FZYearClose_BS, and the procedure's return value goes back to the
 * caller unchanged. HavePosDraft and HaveJMPosDraft each look for one Dlyndx row with draft 10 and
 * account COMMONPOSLSJC, either across branches whose selfiniyear is 0 or within a single given
 * branch.
 */
using System.Web;
using System.Web.Services.Protocols;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;
namespace CarpaServer.Service
{
    public class YearEndService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        [NeedSyncProxy]
        public int DoYearEnd(HashObject data)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // This is set on the same helper that YearEndHelper.Save then uses, so the
                // year-end procedure runs with this timeout.
                dbhelper.CommandTimeout = 2000;
                YearEndHelper obj = new YearEndHelper(dbhelper);
                return obj.Save(data);
            }
        }

        [Galbenia.Web.Ajax.WebMethodAttribute]
        public bool HavePosDraft()
        {
            using (Galbenia.Web.Script.DbHelper dbhelper = CarpaServer.AppUtils.CreateDbHelper())
            {
                return YearEndHelper.HavePosDraft(dbhelper);
            }
        }
    }

    /// <summary>
    /// 业务功能－－初始化年结算
    /// </summary>
    public class YearEndHelper
    {
        private DbHelper objDbHelper;

        public YearEndHelper(DbHelper obj)
        {
            this.objDbHelper = obj;
        }

        public int Save(IHashObject data)
        {
            // This locks only this instance; DoYearEnd builds a new YearEndHelper per call, so
            // separate requests do not wait on each other here.
            lock (this)
            {
                objDbHelper.AddParameter("@ifdelptype", data.GetValue<bool>("chkPtype", false));
                objDbHelper.AddParameter("@ifdelvip", data.GetValue<bool>("chkVip", false));
                // This is always false; only the ptype and vip flags and branchid come from data,
                // defaulting to false or an empty string when a key is absent.
                objDbHelper.AddParameter("@ifForeExec", false);
                objDbHelper.AddParameter("@branchid", data.GetValue<string>("branchid", ""));

                return objDbHelper.ExecuteReturnValueProcedure("dbo.FZYearClose_BS");
            }

        }

        /// <summary>
        /// 检查是否有POS草稿单
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool HavePosDraft(DbHelper obj)
        {
            System.Data.DataRow dr = obj.ExecuteFirstRowSQL("select top 1 vchcode FROM Dlyndx WHERE draft=10  and ISNULL(account,'') ='COMMONPOSLSJC' and branchid in (select branchid from branch where selfiniyear=0)");
            return (dr != null);
        }

        public static bool HaveJMPosDraft(DbHelper obj, string branchid)
        {
            obj.AddParameter("@branchid", branchid ?? "");
            System.Data.DataRow dr = obj.ExecuteFirstRowSQL("select top 1 vchcode FROM Dlyndx WHERE draft=10  and ISNULL(account,'') ='COMMONPOSLSJC' and branchid =@branchid");
            return (dr != null);
        }

    }
}
