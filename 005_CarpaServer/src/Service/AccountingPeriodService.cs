/*
 * Serves the accounting-period opening-balance page. Initialize fills Context with the currency
 * list, the current fiscal year and month, a pager over period rows and several account-set flags;
 * the web methods answer per-account checks and save edited rows. The nested
 * AccountingPeriodPageHelper does the database work through inline SQL and stored procedures. Two
 * thread-static fields link the steps of one page setup. GetAllCurrencyList records the row
 * flagged sysrow 1 in obj, and the pager source reads its cid from there. GetPeriodTime sets
 * isFirstPeriod. For this reason BindData must call both helpers before reading either field.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;



namespace CarpaServer.Service
{
    [NeedLogin]
    public class AccountingPeriodService : PageService
    {
        /// <summary>
        /// Per-thread holder for the currency row flagged sysrow 1. GetAllCurrencyList fills it,
        /// and BindData and AccountingPeriodPagerSource read it.
        /// </summary>
        [ThreadStatic]
        private static IHashObject obj;
        /// <summary>
        /// Per-thread flag that GetPeriodTime sets when the fiscal month is 1.
        /// </summary>
        [ThreadStatic]
        private static bool isFirstPeriod;

        #region 初始化相关
        public override void Initialize()
        {
            base.Initialize();

            BindData();
        }

        private void BindData()
        {
            // Both statics are reset first because they live per thread, not per page, and could
            // otherwise still hold values from an earlier setup on the same thread.
            obj = new HashObject();
            isFirstPeriod = false;
            // Must run before the reads of obj below, because GetAllCurrencyList is what fills obj
            // with the sysrow 1 currency.
            Context["currency"] = AccountingPeriodPageHelper.GetAllCurrencyList();

            // Row position of that currency in the currency list.
            Context["defaultIndex"] = obj.GetValue<int>("index");
            Context["selfcid"] = obj;

            // Also sets isFirstPeriod, which is copied into Context only further down.
            Context["periodtime"] = AccountingPeriodPageHelper.GetPeriodTime();

            // Built after obj is filled because its constructor copies obj's cid.
            Context["list"] = new AccountingPeriodPagerSource(PageParams);

            Context["isFirstPeriod"] = isFirstPeriod;
            Context["isstypemodify"] = IsStypeModify(UserInfo.StypeID);
            Context["isselfverify"] = IsSelfVerify(UserInfo.StypeID);

            Context["usetopvisible"] = GetStartUsingTop();
        }

        #endregion

        /// <summary>
        /// 确认功能对开帐权限的影响
        /// </summary>
        /// <returns></returns>
        public bool GetStartUsingTop()
        {
            using (var api = AppUtils.CreateDbHelper())
            {
                IHashObject obj = new HashObject();
                obj["userid"] = UserInfo.UserID;
                object obj1 = api.ExecuteReturnValueProcedure("Web_GetStartUsingVisible", obj);
                // True only when the procedure's return value is 1; any other number gives false.
                return Int32.Parse(obj1.ToString()) == 1 ? true : false;
            }

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [WebMethod]
        public bool Save(HashObjectList param, int cid)
        {
            // Delegates to the helper, which reports success only when Gp_UpdateAcPeriod returns
            // 1.
            return AccountingPeriodPageHelper.Save(param, cid);
        }

        /// <summary>
        /// 获得指定账簿币别的汇率
        /// </summary>
        /// <param name="cId"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetExchange(int cId)
        {
            // Returns rate, basis type and the identifying fields of the currency row with this
            // cid.
            return AccountingPeriodPageHelper.GetExchange(cId);
        }

        /// <summary>
        /// 判断是否往来款
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool IsCGFunction(IHashObject o)
        {
            return AccountingPeriodPageHelper.IsCGFunction(o);
        }

        /// <summary>
        /// 判断是否启用数量
        /// </summary>
        /// <param name="o"></param>
        /// <param name="cid"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool[] IsStockFunction(IHashObject o, int cid)
        {
            return AccountingPeriodPageHelper.IsStockFunction(o, cid);
        }

        /// <summary>
        /// 判断初期数据是否可修改
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool IsStypeModify(string stypeid)
        {
            // Answered by ServiceUtils.GetIniSflag, not by the helper's own IsStypeModify.
            return ServiceUtils.GetIniSflag(stypeid);
        }

        [WebMethod]
        public bool IsSelfVerify(string stypeid)
        {
            return AccountingPeriodPageHelper.IsSelfVerify(stypeid);
        }

        /// <summary>
        /// Pager source for period rows that fixes cid, account set and operator at construction
        /// and lists rows through the helper.
        /// </summary>
        [Serializable]
        private class AccountingPeriodPagerSource : XWDbPagerDataSource
        {

            public AccountingPeriodPagerSource(IHashObject pageParams) 
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                // Reads the thread-static obj, so this must be constructed on the same thread,
                // right after GetAllCurrencyList has run.
                queryParams["cid"] = AccountingPeriodService.obj.GetValue<string>("cid");
                queryParams["stypeid"] = UserInfo.StypeID;
                queryParams["chvOperatorID"] = UserInfo.UserID;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // Goes through the helper's List, which may rewrite stypeid before querying.
                return AccountingPeriodPageHelper.List(queryParams);
            }
        }

        /// <summary>
        /// Static database helpers for the page: currency and period lookups, account-set and
        /// account checks, and converting edited rows into the table that Gp_UpdateAcPeriod
        /// receives.
        /// </summary>
        public class AccountingPeriodPageHelper
        {
            /// <summary>
            /// 查询列表
            /// </summary>
            /// <returns></returns>
            public static DataTable List(IHashObject queryParams)
            {
                // When IsSelfVerify is true for the account set, or stypeid is empty, stypeid is
                // replaced with the fixed value 11111. The change is written into queryParams
                // itself, so later queries see the replaced value.
                if (IsSelfVerify(queryParams.GetValue<string>("stypeid")) || string.IsNullOrEmpty(queryParams.GetValue<string>("stypeid")))
                    queryParams["stypeid"] = "11111";

                return AppUtilsFunction.ExecuteProcedure("WEB_QueryAccountingPeriod", queryParams);               
            }

            /// <summary>
            /// 查询所有币别
            /// </summary>
            /// <returns></returns>
            public static DataTable GetAllCurrencyList()
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    DataTable dt = db.ExecuteSQL("select * from Ac_Currency");
                    // Clone copies only the schema, so the rows are copied one by one below.
                    DataTable ret = dt.Clone();

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];

                        // If several rows have sysrow 1, the last one wins in obj. With rows A, B
                        // (sysrow 1) and C, obj holds B's fields and index 1.
                        if (row["sysrow"].ToString().Equals("1"))
                        {
                            obj["usercode"] = row["usercode"];
                            obj["fullname"] = row["fullname"];
                            obj["cid"] = row["cid"];
                            obj["sysrow"] = row["sysrow"];
                            obj["index"] = i;
                        }

                        DataRow retRow = ret.NewRow();
                        retRow.ItemArray = row.ItemArray;
                        ret.Rows.Add(retRow);
                    }

                    // A synthetic row with cid -1 and a fixed label is added after the copied
                    // rows, so ret always has one row more than Ac_Currency. Its other columns are
                    // not set.
                    DataRow temp = ret.NewRow();
                    temp["fullname"] = "综合本位币";
                    temp["cid"] = "-1";
                    ret.Rows.Add(temp);

                    return ret;
                }
            }

            /// <summary>
            /// 查询指定币别的汇率
            /// </summary>
            /// <param name="cId"></param>
            /// <returns></returns>
            public static IHashObject GetExchange(int cId)
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    IHashObject ret = new HashObject();
                    // The whole first matching row is read, and six of its fields are copied into
                    // a new hash.
                    DataRow row = db.ExecuteFirstRowSQL(string.Format("SELECT * FROM AC_CURRENCY WHERE CID={0}", cId.ToString()));

                    ret["rate"] = row["rate"];
                    ret["basistype"] = row["basistype"];
                    ret["usercode"] = row["usercode"];
                    ret["fullname"] = row["fullname"];
                    ret["cid"] = row["cid"];
                    ret["sysrow"] = row["sysrow"];

                    return ret;
                }
            }

            /// <summary>
            /// 获得期间
            /// </summary>
            /// <returns></returns>
            public static IHashObject GetPeriodTime()
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // Reads only the fyear and fmonth rows of SYSDATA. If either row is missing,
                    // the matching key is absent from the result.
                    DataTable retDt = db.ExecuteSQL("SELECT SUBNAME,SUBVALUE FROM SYSDATA WHERE SUBNAME='fyear' OR SUBNAME='fmonth'");

                    IHashObject ret = new HashObject();
                    foreach (DataRow row in retDt.Rows)
                    {
                        if (row["subname"].ToString().Equals("fyear"))
                            ret["year"] = row["subvalue"].ToString();

                        if (row["subname"].ToString().Equals("fmonth"))
                        {
                            ret["month"] = row["subvalue"].ToString();
                            // Side effect on the thread-static flag: month 1 sets it to true and,
                            // for example, 12 sets it to false. A non-numeric value makes
                            // int.Parse throw.
                            isFirstPeriod = int.Parse(row["subvalue"].ToString()) == 1;
                        }
                    }

                    return ret;
                }
            }


            /// <summary>
            /// 判断初期数据是否可修改
            /// </summary>
            /// <param name="stypeid"></param>
            /// <returns></returns>
            public static bool IsStypeModify(string stypeid)
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // Looks up the account set's value for the stypeinicanmodify config. It is
                    // true only when that value is 1, and false when no row matches.
                    object o = db.ExecuteScalerSQL(
                    string.Format(
                        "SELECT U.Value FROM SType_Config C,SType_UserConfig U WHERE C.ConfigNo = U.ConfigNo AND C.ConfigName = 'stypeinicanmodify' AND U.STypeId ='{0}'", SqlText(stypeid)));
                    if (o != null && o.ToString().Equals("1"))
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// 判断环境是否是自凭式处理
            /// </summary>
            /// <param name="stypeid"></param>
            /// <returns></returns>
            public static bool IsSelfVerify(string stypeid)
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // True only when ISSELFVERIFY is 0. An unknown account set yields null and
                    // therefore false.
                    object o = db.ExecuteScalerSQL(string.Format("SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID='{0}'", SqlText(stypeid)));
                    if (o != null && o.ToString().Equals("0"))
                        return true;

                    return false;
                }
            }

            /// <summary>
            /// 判断科目是否往来款
            /// </summary>
            /// <param name="o"></param>
            /// <returns></returns>
            public static bool IsCGFunction(IHashObject o)
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    string sql = string.Format("SELECT FCONTACT FROM dbo.Ac_Account WHERE STYPEID='{0}' AND  TYPEID='{1}'", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")));
                    // ToString is called on the scalar directly, so the account is expected to
                    // exist. The result is true only when FCONTACT is 1.
                    string ss = db.ExecuteScalerSQL(sql).ToString();

                    return ss.Equals("1");
                }
            }

            /// <summary>
            /// 判断科目是否启用数量
            /// </summary>
            /// <param name="o"></param>
            /// <param name="cid"></param>
            /// <returns></returns>
            public static bool[] IsStockFunction(IHashObject o, int cid)
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // Returns two flags. The first is set only when typeid equals the account
                    // set's ATYPEID4 and that account's CID equals cid or is 0; the second then
                    // tells whether Ac_Account_Assist_CheckItems has a row for it. For example, a
                    // matching typeid, an account CID of 0, cid 2 and one check-item row give
                    // {true, true}.
                    string sql = string.Format("SELECT ATYPEID4 FROM dbo.STYPE WHERE TYPEID='{0}'", SqlText(o.GetValue<string>("stypeid")));
                    string ss = db.ExecuteScalerSQL(sql).ToString();

                    if (ss.Equals(o.GetValue<string>("typeid")))
                    {
                        int c = int.Parse(db.ExecuteScalerSQL(string.Format("SELECT CID FROM Ac_Account WHERE STYPEID='{0}' AND TYPEID='{1}'", SqlText(o.GetValue<string>("stypeid")), SqlText(ss))).ToString());
                        if (c == cid || c == 0)
                        {
                            object obj1 = db.ExecuteScalerSQL(string.Format("SELECT TOP 1 1 FROM Ac_Account_Assist_CheckItems WHERE STYPEID='{0}' AND ATYPEID='{1}' AND CID={2}", SqlText(o.GetValue<string>("stypeid")), SqlText(ss), cid));
                            if (obj1 != null && obj1.ToString().Equals("1"))
                                return new bool[] { true, true };

                            return new bool[] { true, false };
                        }
                        // new bool[2] holds {false, false}.
                        return new bool[2];
                    }
                    return new bool[2];
                }
            }      

            /// <summary>
            /// 保存
            /// </summary>
            /// <param name="list"></param>
            /// <returns></returns>
            public static bool Save(HashObjectList list, int cid)
            {
                // stypeid and cid for the whole save are taken from the first row, so the list
                // must hold at least one item.
                IHashObject obj = list[0];

                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    db.AddParameter("stypeid", obj.GetValue<string>("stypeid"));
                    db.AddParameter("cid", obj.GetValue<int>("cid"));
                    // The whole list goes to the procedure as one table parameter built by
                    // CreateTable.
                    db.AddParameter("AccountingPeriod", CreateTable(list));
                    int value = db.ExecuteReturnValueProcedure("Gp_UpdateAcPeriod");

                    // The save counts as done only when the procedure returns 1.
                    return value == 1;
                }

            }

            private static DataTable CreateTable(HashObjectList list)
            {
                DataTable dt = new DataTable();
                // The empty DataTable is replaced at once by the fixed period schema, and each
                // list item then becomes one row.
                dt = CreateAcPeriodTable();

                foreach (HashObject o in list)
                {
                    AddNewRow(dt, o);
                }

                return dt;
            }

            /// <summary>
            /// Thirteen columns: the two ids, then each amount as a plain column and a matching for
            /// column, then cid.
            /// </summary>
            private static DataTable CreateAcPeriodTable()
            {
                return new DataTable()
                        {
                            Columns = 
                            {
                                {"stypeid",typeof(string)},
                                {"atypeid",typeof(string)},
                                {"iniytotal", typeof(decimal)},
                                {"iniytotalfor", typeof(decimal)},
                                {"fdebit", typeof(decimal)},
                                {"fdebitfor", typeof(decimal)},
                                {"fcredit", typeof(decimal)},
                                {"fcreditfor", typeof(decimal)},
                                {"initotal", typeof(decimal)},
                                {"initotalfor", typeof(decimal)},
                                {"fytotal", typeof(decimal)},
                                {"fytotalfor", typeof(decimal)},
                                {"cid", typeof(int)},
                            }
                        };
            }

            private static void AddNewRow(DataTable dt, HashObject o)
            {
                DataRow row = dt.NewRow();

                row["stypeid"] = o.GetValue<string>("stypeid");
                // The client's typeid key is stored as atypeid.
                row["atypeid"] = o.GetValue<string>("typeid");
                row["cid"] = o.GetValue<int>("cid");

                // With isSelf set, each for column repeats its plain counterpart; for example,
                // nianchu fills both iniytotal and iniytotalfor. Otherwise plain columns take the
                // self-prefixed keys and for columns the ori-prefixed keys, so selfborrow 100 and
                // oriborrow 15 give fdebit 100 and fdebitfor 15.
                if (o.GetValue<bool>("isSelf"))
                {
                    row["iniytotal"] = o.GetValue<decimal>("nianchu");
                    row["fdebit"] = o.GetValue<decimal>("borrow");
                    row["fcredit"] = o.GetValue<decimal>("lend");
                    row["initotal"] = o.GetValue<decimal>("qichu");

                    row["iniytotalfor"] = o.GetValue<decimal>("nianchu");
                    row["fdebitfor"] = o.GetValue<decimal>("borrow");
                    row["fcreditfor"] = o.GetValue<decimal>("lend");
                    row["initotalfor"] = o.GetValue<decimal>("qichu");

                    row["fytotal"] = o.GetValue<decimal>("sunyi");
                    row["fytotalfor"] = o.GetValue<decimal>("sunyi");
                }
                else
                {
                    row["iniytotal"] = o.GetValue<decimal>("selfnianchu");
                    row["fdebit"] = o.GetValue<decimal>("selfborrow");
                    row["fcredit"] = o.GetValue<decimal>("selflend");
                    row["initotal"] = o.GetValue<decimal>("selfqichu");

                    row["iniytotalfor"] = o.GetValue<decimal>("orinianchu");
                    row["fdebitfor"] = o.GetValue<decimal>("oriborrow");
                    row["fcreditfor"] = o.GetValue<decimal>("orilend");
                    row["initotalfor"] = o.GetValue<decimal>("oriqichu");

                    row["fytotal"] = o.GetValue<decimal>("selfsunyi");
                    row["fytotalfor"] = o.GetValue<decimal>("orisunyi");

                }

                dt.Rows.Add(row);
            }

            private static string SqlText(object value)
            {
                // Doubles single quotes before a value is placed inside quoted SQL text; null
                // stays null.
                return value == null ? null : value.ToString().Replace("'", "''");
            }

        }

    }
}
