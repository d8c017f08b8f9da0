/*
 * Drives the goods upper/lower limit warning setup page and its save calls. Initialize fills the
 * page context with a data source over the page parameters, permission flags and branch and
 * warehouse defaults. Both web methods write limits through the same stored procedure inside a
 * transaction. They return -1 when the user lacks the setup permission or the write fails.
 * WarnSetupMulti applies one warehouse and one pair of limits to many goods in a single
 * transaction.
 */
namespace CarpaServer.Stock
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    using System.Collections;

    /// <summary>
    /// 商品上下限报警设置
    /// 
    /// Creation Time :2012-02-19  10:30
    /// 
    /// </summary>
    public class UpDownWarnSetupService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "商品上下限报警设置";
            Context["UpDownWarnSetupDataSource"] = new UpDownWarnSetupDataSource(this.PageParams);
            bool IsJm = AppUtils.UserInfo.IsJmOperator;
            string userBranchId = AppUtils.UserInfo.BranchID.ToString();

            //仓库和分公司就默认出出来但是不可以选择
            Context["BranchIsEnabled"] = !IsJm;
            IHashObject ktypeinfo = new HashObject();
            // A non-null page parameter wins. Otherwise a JM operator gets their own branch id and
            // name, and anyone else gets an empty string. For example, a JM operator in branch 12
            // with no ctypeid parameter gets ctypeid "12".
            ktypeinfo["ctypeid"] = (PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null) ? PageParams["ctypeid"].ToString() : (IsJm ? userBranchId : "");
            ktypeinfo["cfullname"] = (PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null) ? PageParams["cfullname"].ToString() : (IsJm ? AppUtils.GetBaseFullName("Branch", userBranchId) : "");
            // The warehouse fields have no operator-based fallback: when a value is absent or
            // null, it becomes an empty string.
            ktypeinfo["ktypeid"] = (PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null) ? PageParams["ktypeid"].ToString() : "";
            ktypeinfo["kfullname"] = (PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null) ? PageParams["kfullname"].ToString() : "";
            Context["Ktypeinfo"] = ktypeinfo;
            Context["enablePrint"] = UserLimit.SPSXXBJSZ_DY;
            Context["enableWarnSetup"] = UserLimit.SPSXXBJSZ_SZ;
        }

        /// <summary>
        /// 商品上下限报警--设置
        /// </summary>
        [WebMethod]
        public int WarnSetup(string Ptypeid, string Ktypeid, string UpLimite, string DownLimite)
        {
            // The permission is checked before any connection is opened, so a user without the
            // setup right gets -1 without a database call.
            if (!UserLimit.SPSXXBJSZ_SZ)
                return -1;
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("Ptypeid", Ptypeid);
                    dbHelper.AddParameter("Ktypeid", Ktypeid);
                    dbHelper.AddParameter("warnup", UpLimite);
                    dbHelper.AddParameter("warndown", DownLimite);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    // The procedure's return value goes straight back to the caller. Any exception
                    // rolls back and yields -1, so -1 covers both a missing permission and a
                    // failed write.
                    result = dbHelper.ExecuteReturnValueProcedure("FZInsertWarn");
                    dbHelper.CommitTransaction();
                    return result;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return -1;
                }
            }
        }

       /// <summary>
       /// 多条记录批量设置
       /// </summary>
        [WebMethod]
        public int WarnSetupMulti(IList PtypeData, string Ktypeid, string UpLimite, string DownLimite)
        {
            if (!UserLimit.SPSXXBJSZ_SZ)
                return -1;
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                try
                {
                    dbHelper.BeginTransaction();
                    // Each item is cast to IHashObject, and its ptypeid is read with ToString. A
                    // wrong item type or a null ptypeid throws, and the catch rolls back the whole
                    // batch.
                    foreach (IHashObject row in PtypeData)
                    {
                        dbHelper.AddParameter("Ptypeid", row["ptypeid"].ToString());
                        dbHelper.AddParameter("Ktypeid", Ktypeid);
                        dbHelper.AddParameter("warnup", UpLimite);
                        dbHelper.AddParameter("warndown", DownLimite);
                        dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                        result = dbHelper.ExecuteReturnValueProcedure("FZInsertWarn");
                        // Any nonzero result rolls back every row written so far and returns -1,
                        // so the batch applies all rows or none. With an empty list, no procedure
                        // runs, the empty transaction commits and 0 is returned.
                        if (result != 0)
                        {
                            dbHelper.RollbackTransaction();
                            return -1;
                        }
                    }
                    dbHelper.CommitTransaction();
                    return result;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return -1;
                }
            }
        }

    }
}
