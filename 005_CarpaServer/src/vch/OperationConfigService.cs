/*
 * Reads and writes per-branch business settings, print and price-tracking switches in the SysCon
 * table, and per-employee stock settings, all exposed as web methods to the page. Each web method
 * opens its own DbHelper in a using block, so no connection or transaction is shared between
 * calls. SysCon switches are addressed through GetConfigOrder, which turns a business type and a
 * control name into the row's Order value before any read or write. BusinessConfig rows are
 * upserted one column at a time, and SQL text is built by string formatting with SqlText and
 * SqlColumn applied to string inputs.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.vch
{
    public class OperationConfigService : PageService
    {
        /// <summary>
        /// Puts an "info" object into the page context with the default transaction owner: a user
        /// for whom IsJmOperator is true gets their own BranchID and that branch's full name, and
        /// every other user gets the fixed id "00001" and the name "内部机构".
        /// </summary>
        public override void Initialize()
        {
            // 调用基类实现
            base.Initialize();
            IHashObject info = new HashObject(); //事务用户默认信息
            info["ctypeid"] = (AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001");
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["info"] = info;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetBranchParams(string branchID, int businessType)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject hashObject = dbHelper.SelectFirstRow(string.Format("SELECT MoreUnallowedSave,LessUnallowedSave FROM dbo.BusinessConfig WHERE BranchID = '{0}' AND BusinessType ={1}", SqlText(branchID), businessType));
                return hashObject;
            }
        }

        [WebMethod, NeedSyncProxy]
        public int GetSizePrintConfig(int businessType, string controlName)
        {
            string order = GetConfigOrder(businessType, controlName);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject row = dbHelper.SelectFirstRow(string.Format("SELECT Stats FROM dbo.SysCon WHERE [Order] = {0}", order)) ?? new HashObject();
                return row.GetValue("stats", 1);
            }
        }

        [WebMethod, NeedSyncProxy]
        public int GetSYKSDYConfig(int businessType, string controlName)
        {
            string order = GetConfigOrder(businessType, controlName);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject row = dbHelper.SelectFirstRow(string.Format("SELECT Stats FROM dbo.SysCon WHERE [Order] = {0}", order)) ?? new HashObject();
                return row.GetValue("stats", 1);
            }
        }

        [WebMethod, NeedSyncProxy]
        public void changeSysConfig(string stats, int businessType, string controlName)
        {
            string order = GetConfigOrder(businessType, controlName);
            int statsValue;
            AppUtils.CheckError(!int.TryParse(stats, out statsValue), "修改【" + controlName + "】失败！");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The Stats update and the PriceTrace rebuild share one transaction, so a
                    // failed rebuild also undoes the switch change.
                    dbHelper.BeginTransaction();
                    dbHelper.ExecuteNonQuerySQL(string.Format("UPDATE dbo.SysCon SET Stats ={0} WHERE [Order] = {1}", statsValue, order));
                    // Only the branch price-tracking switch rebuilds PriceTrace, and only when
                    // rows whose Btypeid starts with "00002" already exist; otherwise the rows are
                    // left alone.
                    if (controlName == "cboPriceTrackByBranch")
                    {
                        if (dbHelper.ExecuteIntSQL("SELECT COUNT(1) FROM dbo.PriceTrace WHERE Btypeid LIKE '00002%'") >= 1)
                        {
                            dbHelper.ExecuteNonQuerySQL("DELETE dbo.PriceTrace WHERE Btypeid LIKE '00002%'");
                            // The raw string "1" picks the per-branch rebuild, and any other value
                            // picks the rebuild that merges all branches.
                            if (stats == "1")
                            {
                                // Keeps one row per branch, product and Btypeid: ROW_NUMBER
                                // ordered by AccountTime descending makes the latest VchType 11
                                // entry with RedOld and RedWord both 'F' number 1. That entry's
                                // price and discount go in as the sale values, and the cost price,
                                // dates and send fields are fixed.
                                dbHelper.ExecuteNonQuerySQL(@"
                            insert into pricetrace(ptypeid,btypeid,costprice,saleprice,buydiscount,salediscount,buydate,saledate,isprint,sendprice,senddate,branchid,senddiscount)
                            select ptypeid,btypeid,0,price,100,discount,'',date,0,0,'',branchid,100 from (
	                            select A.branchid,A.PtypeId,A.btypeId,A.price,A.Discount,A.date,ROW_NUMBER() over (PARTITION BY A.branchid,A.ptypeid,A.btypeid order by B.AccountTime DESC) as numberorder  
	                            from dbo.DlyData A INNER JOIN dbo.DlyNdx B ON A.Vchcode = B.Vchcode 
	                            where A.VchType =11 and A.RedOld ='F' and A.RedWord ='F' 
	                            group by A.branchid,A.PtypeId,A.btypeId,A.price,A.Discount,A.date,B.AccountTime
                            ) x 
                            where numberorder=1
                            ");
                            }
                            else
                            {
                                // Same rebuild, but partitioned only by product and Btypeid, so
                                // the latest entry across all branches wins and branchid is
                                // written as an empty string.
                                dbHelper.ExecuteNonQuerySQL(@"
                            insert into pricetrace(ptypeid,btypeid,costprice,saleprice,buydiscount,salediscount,buydate,saledate,isprint,sendprice,senddate,branchid,senddiscount)
                            select ptypeid,btypeid,0,price,100,discount,'',date,0,0,'','',100 from (
	                            select A.PtypeId,A.btypeId,A.price,A.Discount,A.date,ROW_NUMBER() over (PARTITION BY A.ptypeid,A.btypeid order by B.AccountTime DESC) as numberorder  
	                            from dbo.DlyData A INNER JOIN dbo.DlyNdx B ON A.Vchcode = B.Vchcode 
	                            where A.VchType =11 and A.RedOld ='F' and A.RedWord ='F' 
	                            group by A.branchid,A.PtypeId,A.btypeId,A.price,A.Discount,A.date,B.AccountTime
                            ) x 
                            where numberorder=1
                            ");
                            }
                        }
                    }
                    dbHelper.CommitTransaction();
                    // Runs only after the commit, so clients reload the SysCon values that were
                    // actually saved.
                    Settings.InvalidateClientCache(SysConClientCacheProvider.CacheName);
                }
                catch
                {
                    // Any failure, including a failed commit, rolls back and is reported under one
                    // message naming the control, without the underlying error.
                    dbHelper.RollbackTransaction();
                    throw new Exception("修改【" + controlName + "】失败！");
                }
            }
        }

        /// <summary>
        /// 取得配置项在系统配置表中的序号
        /// </summary>
        /// <param name="businessType"></param>
        /// <param name="controlName"></param>
        /// <returns></returns>
        private string GetConfigOrder(int businessType, string controlName)
        {
            // "-1" is the marker for "no such setting", both here and as the value stored in the
            // table below.
            string order = "-1";
            if (businessType >= 1 && businessType <= 7)
            {
                // Row N-1 holds the SysCon Order strings for business type N, and each row is
                // keyed by the same nine control names. For example, business type 2 with
                // "cboQuickPrint" reads row index 1 and gives "202". A "-1" cell means that
                // control has no setting for that type.
                IHashObjectList configInfo = new HashObjectList
                {
                    new HashObject(new[] { "rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", "cboCanPrintAfterPost", "cboNullSizePrint", "cboPriceTrackByBranch", "cboCanPrintAfterSave" },
                        new object[] { "135", "201", "206", "211", "216", "221", "130", "-1", "242" }),
                    new HashObject(new[] { "rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", "cboCanPrintAfterPost", "cboNullSizePrint", "cboPriceTrackByBranch", "cboCanPrintAfterSave" },
                        new object[] { "136", "202", "207", "212", "217", "222", "131", "241", "243" }),
                    new HashObject(new[] { "rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", "cboCanPrintAfterPost", "cboNullSizePrint", "cboPriceTrackByBranch", "cboCanPrintAfterSave" },
                        new object[] { "137", "203", "208", "-1", "218", "223", "132", "-1", "245" }),
                    new HashObject(new[] { "rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", "cboCanPrintAfterPost", "cboNullSizePrint", "cboPriceTrackByBranch", "cboCanPrintAfterSave" },
                        new object[] { "138", "204", "209", "214", "219", "224", "133", "-1", "248" }),
                    new HashObject(new[] { "rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", "cboCanPrintAfterPost", "cboNullSizePrint", "cboPriceTrackByBranch", "cboCanPrintAfterSave" },
                        new object[] { "139", "205", "-1", "-1", "220", "225", "134", "-1", "244" }),
                    new HashObject(new[] { "rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", "cboCanPrintAfterPost", "cboNullSizePrint", "cboPriceTrackByBranch", "cboCanPrintAfterSave" },
                        new object[] { "-1", "226", "227", "-1", "229", "228", "-1", "-1", "247" }),
                    new HashObject(new[] { "rdoList", "cboQuickPrint", "cboPrintAfterPost", "cboPriceTrack", "cboGZSDJRQBXYDQRQXT", "cboCanPrintAfterPost", "cboNullSizePrint", "cboPriceTrackByBranch", "cboCanPrintAfterSave" },
                        new object[] { "-1", "230", "231", "-1", "232", "233", "-1", "-1", "246" })
                };

                // An unknown control name also falls back to "-1" through the default argument.
                order = configInfo[businessType - 1].GetValue(controlName, "-1");
            }
            // A business type outside 1 to 7, an unknown control, or a "-1" cell all end here with
            // "此项配置不存在!". Any other order is a numeric string and is put into the SQL unquoted.
            AppUtils.CheckError(order.Equals("-1"), "此项配置不存在!");

            return order;
        }

        [WebMethod, NeedSyncProxy]
        public void ChangeConfig(IHashObject param)
        {
            // The keys are read lower-case; field names the BusinessConfig column to change, and
            // ischecked is the integer written into it.
            string branchID = param.GetValue<string>("branchid");
            int businessType = param.GetValue<int>("businesstype");
            string field = param.GetValue<string>("field");
            int isChecked = param.GetValue<int>("ischecked");

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Upserts one column. Without an existing row it inserts the branch, the type,
                // that column and LastEtypeID, leaving every other column unset. With a row it
                // updates that column, LastEtypeID and LastDate.
                IHashObject exists = dbHelper.SelectFirstRow(string.Format("SELECT 1 FROM dbo.BusinessConfig WHERE BranchID = '{0}' AND BusinessType ={1}", SqlText(branchID), businessType));
                if (exists == null)
                {
                    dbHelper.ExecuteNonQuerySQL(string.Format("INSERT INTO BusinessConfig(BranchID,BusinessType,{0},LastEtypeID) VALUES('{1}',{2},{3},'{4}')", SqlColumn(field), SqlText(branchID), businessType, isChecked, SqlText(AppUtils.UserInfo.UserName)));
                }
                else
                {
                    // LastDate is the server's current time, formatted into the SQL text by
                    // string.Format with the current culture.
                    dbHelper.ExecuteNonQuerySQL(string.Format("UPDATE BusinessConfig SET {0}={1},LastEtypeID = '{2}',LastDate = '{3}' WHERE BranchID = '{4}' AND BusinessType ={5}", SqlColumn(field), isChecked, SqlText(AppUtils.UserInfo.UserName), DateTime.Now, SqlText(branchID), businessType));
                }
            }
        }

        [WebMethod, NeedSyncProxy]
        public void SaveSettings(IHashObject param)
        {
            string branchID = param.GetValue<string>("branchid");
            int businessType = param.GetValue<int>("businesstype");
            string field = param.GetValue<string>("field");
            int isChecked = param.GetValue<int>("ischecked");

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject exists = dbHelper.SelectFirstRow(string.Format("SELECT 1 FROM dbo.BusinessConfig WHERE BranchID = '{0}' AND BusinessType ={1}", SqlText(branchID), businessType));
                if (exists == null)
                {
                    dbHelper.ExecuteNonQuerySQL(string.Format("INSERT INTO BusinessConfig(BranchID,BusinessType,{0},LastEtypeID) VALUES('{1}',{2},{3},'{4}')", SqlColumn(field), SqlText(branchID), businessType, isChecked, SqlText(AppUtils.UserInfo.UserName)));
                }
                else
                {
                    dbHelper.ExecuteNonQuerySQL(string.Format("UPDATE BusinessConfig SET {0}={1},LastEtypeID = '{2}',LastDate = '{3}' WHERE BranchID = '{4}' AND BusinessType ={5}", SqlColumn(field), isChecked, SqlText(AppUtils.UserInfo.UserName), DateTime.Now, SqlText(branchID), businessType));
                }
            }
        }

        /// <summary>
        /// 保存库存控制信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public int SaveStockSettings(HashObject data)
        {
            int result;
            // The parameters are added to the DbHelper before the procedure runs, and the
            // procedure's return value is passed back to the caller unchanged.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@EtypeId", data["etypeid"]);
                // Convert.ToInt32 accepts a number or a numeric string for businesstype; the
                // employee id and the warehouse ids are passed through as given.
                dbHelper.AddParameter("@BusinessType", Convert.ToInt32(data["businesstype"]));
                dbHelper.AddParameter("@KtypeIds", data["ktypeids"]);
                result = dbHelper.ExecuteReturnValueProcedure("FN_BStockConfig_Insert");
            }
            return result;
        }

        /// <summary>
        /// 删除库存配置
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public int DeleteStockSettings(HashObject data)
        {
            // Returns 0 when the delete runs, even if no row matched, and -1 only when executing
            // it throws.
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    string sql = "DELETE dbo.BusinessStockConfig WHERE EtypeId = '" + SqlText(data["etypeid"]) + "' AND BusinessType = " + Convert.ToInt32(data["businesstype"]) + " AND KtypeId = '" + SqlText(data["ktypeid"]) + "'";
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                catch
                {
                    result = -1;
                }
            }
            return result;
        }

        private static string SqlText(object value)
        {
            // Turns null into an empty string and doubles every single quote so the value can sit
            // inside a quoted SQL literal, e.g. O'Neil becomes O''Neil.
            return Convert.ToString(value).Replace("'", "''");
        }

        private static string SqlColumn(string name)
        {
            // Wraps a column name in brackets and doubles any closing bracket, e.g. a]b becomes
            // [a]]b]; a null name gives [].
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }
    }
}
