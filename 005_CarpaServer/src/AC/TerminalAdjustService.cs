/*
 * Backs a page that revalues currency rates by branch type. Initialize puts the currency grid
 * source, a default bill date and voucher group, and the voucher group list into the page context.
 * Adjust checks the operator's rights on every selected type and packs the new rates into one
 * table. It then runs GP_TerminalAdjustRate for each sub-type inside a single transaction and
 * returns the non-empty vouchers it builds. ModifyRate only writes the new rates to Ac_Currency,
 * in its own transaction.
 */
using System;
using System.Text;
using System.Web.UI;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
    [NeedLogin]
    public class TerminalAdjustService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The grid's source gets the page parameters as its query parameters. It lists every
            // currency row not flagged as a system row.
            this.Context["currencydata"] = new TerminalAdjustDataSource(PageParams);
            IHashObject billsave = new HashObject();
            // The new bill starts on the current period date and the default voucher group. The
            // client edits these and sends them back to Adjust as billdate and vgid.
            billsave["billdate"] = AcUtils.CurrentPeriodDate();
            billsave["vgid"] = AcUtils.DefaultVoucherGroup();
            this.Context["bill"] = billsave;
            this.Context["vgidDataSource"] = AcUtils.VoucherGroupData();
        }

        [WebMethod]
        public IHashObjectList Adjust(IHashObject data)
        {
            // The rights check and the date check both run before any connection or transaction is
            // opened.
            CheckSTypeLimit(data);
            AcUtils.CheckBillDate(data.GetValue<string>("billdate",""));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList returnlist = new HashObjectList();
                try
                {
                    var dt = new System.Data.DataTable();
                    // The rate table is built once and passed as @ratetable on every procedure
                    // call, so every sub-type is adjusted with the same rates.
                    CreateTable(dt,data);
                    var stypes = data.GetValue<string>("stypeid","");
                    // stypeid holds comma-separated type ids; each id is checked again here after
                    // CheckSTypeLimit has split the same string.
                    string[] stypearr = stypes.Split(',');
                    // One transaction covers the calls for all types, so a failure on any sub-type
                    // rolls back every earlier call.
                    dbHelper.BeginTransaction();
                    for (int i = 0; i < stypearr.Length; i ++ )
                    {
                        // GetSonStype reads through its own DbHelper, so the sub-type lookup is
                        // not part of this transaction. The procedure runs once for each row the
                        // lookup returns.
                        foreach (IHashObject stypeItem in GetSonStype(stypearr[i]))
                        {
                            dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                            dbHelper.AddParameter("@stypeid", stypeItem["typeid"]);
                            dbHelper.AddParameter("@billdate", data["billdate"]);
                            dbHelper.AddParameter("@vgid", data["vgid"]);
                            dbHelper.AddParameter("@summary", data["summary"]);
                            dbHelper.AddParameter("@choice", data["choice"]);
                            dbHelper.AddParameter("@ratetable", dt);
                            System.Data.DataTable[] tables = dbHelper.ExecuteProcedureEx("GP_TerminalAdjustRate");
                            IHashObject vouchBill = new HashObject();
                            var stypeId = stypeItem.GetValue<string>("typeid");
                            // An empty first result table means there is nothing to post for this
                            // sub-type. The voucher is returned only when ProcessVoucherData
                            // filled at least one detail.
                            if (tables[0].Rows.Count > 0)
                            {
                                AcUtils.ProcessVoucherData(dbHelper, tables, stypeId, "", -1, -1, 1, ref vouchBill);
                                if(((HashObjectList)vouchBill["details"]).Count != 0)
                                returnlist.Add(vouchBill);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The rollback is guarded because an exception thrown before BeginTransaction
                    // leaves no transaction to undo.
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    AppUtils.CheckError(true, ex.Message);
                }
                // The list holds one voucher for each sub-type that produced details; it is empty
                // when none did.
                dbHelper.CommitTransaction();
                return returnlist;
            }
        }

        /// <summary>
        /// The query returns 0 only when the user's loginuser row has MangerSTypeID -99999 and no
        /// SType_L row links the user to the type. The error is raised on 0 unless the user id is
        /// "00001". Example: ids "3,5" with only type 3 linked to such a user fails on 5.
        /// </summary>
        private void CheckSTypeLimit(IHashObject data)
        {
            var stypestr = data.GetValue<string>("stypeid");
            string[] stypearr = stypestr.Split(',');
            for(int i = 0; i <stypearr.Length; i ++ )
            {
                StringBuilder selectsql = new StringBuilder();
                selectsql.Append("IF EXISTS(SELECT TOP 1 1 FROM dbo.loginuser WHERE etypeid = @etypeid AND MangerSTypeID = -99999) ");
                selectsql.Append(" IF EXISTS(SELECT TOP 1 1 FROM SType_L WHERE etypeid = @etypeid AND typeid = @typeid) ");
                selectsql.Append(" SELECT 1 ");
                selectsql.Append("ELSE ");
                selectsql.Append(" SELECT 0 ");
                selectsql.Append("ELSE ");
                selectsql.Append(" SELECT 1 ");
                // Each type id opens its own DbHelper for the check.
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    dbHelper.AddParameter("@typeid", stypearr[i]);
                    AppUtils.CheckError(UserInfo.UserID != "00001" && dbHelper.ExecuteIntSQL(selectsql.ToString()) == 0, "当前操作员不具有此分支机构权限，无法保存！");
                }
            }
        }

        /// <summary>
        /// Builds the cid/newrate table from data["currency"], which must be an object array of
        /// hash objects. An empty array gives a table with both columns and no rows.
        /// </summary>
        private void CreateTable(System.Data.DataTable dt, IHashObject data)
        {
            dt.Columns.Add("cid", typeof(Int32));
            dt.Columns.Add("newrate", typeof(Decimal));
            var currency = (object[])data["currency"];
            foreach (IHashObject hash in currency)
            {
                System.Data.DataRow dr = dt.NewRow();
                dr["cid"] = hash["cid"];
                dr["newrate"] = hash["newrate"];
                dt.Rows.Add(dr);
            }
        }

        private IHashObjectList GetSonStype(string stypeid)
        {
            // F_GetAllManagerBaseTypeId expands the given type into the type ids it returns. The
            // join keeps only ids that exist in SType and adds their FullName.
            string sql = "SELECT a.TypeId,b.FullName FROM  dbo.F_GetAllManagerBaseTypeId(@stypeid,11,'00001') a INNER JOIN dbo.SType b ON a.TypeId = b.TypeId";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid);
                return dbHelper.Select(sql);
            }
        }

        [WebMethod]
        public bool ModifyRate(IHashObject data)
        {
            // Each currency entry runs one UPDATE of Rate by CId. Any exception rolls back all
            // entries and returns false; true is returned only after the commit.
            var currency = (object[])data["currency"];
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    foreach (IHashObject item in currency)
                    {
                        var cid = item.GetValue<int>("cid");
                        var newrate = item.GetValue<decimal>("newrate");

                        var sql = string.Format("UPDATE dbo.Ac_Currency SET Rate = {0} WHERE CId = {1}",newrate,cid);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                }
                catch(Exception)
                {
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    return false;
                }
                dbHelper.CommitTransaction();
                return true;
            }
        }

    }

    [Serializable]
    public class TerminalAdjustDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public TerminalAdjustDataSource(IHashObject pageParams):base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // newrate is aliased from the current rate, so each grid row starts with its existing
            // rate as the editable new value.
            string sql = "SELECT *,rate as newrate FROM dbo.Ac_Currency WHERE Sysrow <> 1";
            return dbHelper.ExecuteSQL(sql);
        }
    }
}
