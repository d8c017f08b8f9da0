/*
 * Backs the account-opening page that records opening balances per period and currency. Initialize
 * puts period settings read from Ac_Period and MonthProc into the context, using fixed values when
 * the Ac_Period read throws. It then sets the museacflag system value and binds currency data.
 * AccountingPeriodPageHelper does the database work: it lists balances, loads currency and
 * exchange rows, reads fyear and fmonth, and saves edited rows as one table to Gp_UpdateAcPeriod.
 * BindData reads the per-thread obj that GetAllCurrencyList refills, so their order matters, and
 * GetFirstPeriod returns a flag that only GetPeriodTime sets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Carpa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    public class AdminStartUsingTopService : PageService
    {
        /// <summary>
        /// One per thread, so a request does not see another's. GetAllCurrencyList replaces it,
        /// writes the sysrow=1 currency and its row index here, and BindData reads it afterwards.
        /// </summary>
        [ThreadStatic]
        private static IHashObject obj = new HashObject();
        /// <summary>
        /// Static and shared by every session. Only GetPeriodTime sets it: true when fmonth is 1,
        /// otherwise false.
        /// </summary>
        private static bool isFirstPeriod = false;
        public override void Initialize()
        {
            base.Initialize();
            // tb1list pages through the non-deleted Ac_Period rows in fperiod order.
            Context["tb1list"] = new AdminStartUsingTop(base.PageParams);

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append(" SELECT TOP 1 * FROM Ac_Period ");

                IHashObject o = new HashObject();
                // A successful read replaces o with the returned row; if the query throws, o keeps
                // the fixed values set in the catch block.
                try
                {
                    o = dbHelper.SelectSingleRow(sql.ToString());
                }
                catch (Exception)
                {
                    o["isnature"] = 1;
                    o["naturecount"] = 12;
                    o["isdynamic"] = "";
                }
                // A null fyear or fmonth is filled from the current date, and the catch path never
                // sets them; for example, a null fmonth becomes DateTime.Now.Month, a value from 1
                // to 12.
                o["fyear"] = (o["fyear"] == null) ? DateTime.Now.Year : o["fyear"];
                o["fmonth"] = (o["fmonth"] == null) ? DateTime.Now.Month : o["fmonth"];
                o["database"] = UserInfo.Database;
                // period is read from the MonthProc row whose MonthNo is '本期', and minperiod is
                // the smallest period in MonthProc.
                o["period"] = dbHelper.ExecuteIntSQL("SELECT period FROM MonthProc WHERE MonthNo='本期'");
                o["minperiod"] = dbHelper.ExecuteIntSQL("SELECT min(period) FROM MonthProc ");
                Context["data"] = o;
            }
            Context["tb2list"] = new StypeListPagerSource(base.PageParams);
            // parid defaults to 00000 when absent and is resolved to its parent path for the Stype
            // base type.
            Context["typeIdPath"] = BaseUtils.GetParentPath(base.PageParams.GetValue<string>("parid", "00000"), BaseTypeOfDeleteBaseInfo.Stype);
            // Runs on every page load, before the currency data is bound.
            upMiddleUseAcSystem();
            BindData();
        }

        private void upMiddleUseAcSystem()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // subcomment is stamped with the load time in invariant yyyy-MM-dd hh:mm:ss; hh is
                // a 12-hour clock, so 14:05 is written as 02:05.
                string sql = "update sysdata set subvalue = 1,subcomment = @comment where subname = 'museacflag'";
                dbHelper.AddParameter("@comment", DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo));
                int result = dbHelper.ExecuteNonQuerySQL(sql);
                // The cache is cleared only when exactly one sysdata row changed; zero or several
                // matched rows leave it alone.
                if (result == 1)
                    SysData.InvalidateAllCache();
            }
        }
        //绑定数据
        private void BindData()
        {
            // GetAllCurrencyList must run first, because it replaces obj, which the next two lines
            // read.
            Context["currency"] = AccountingPeriodPageHelper.GetAllCurrencyList();
            // When no currency has sysrow 1, obj holds no index key.
            Context["defaultIndex"] = obj.GetValue<int>("index");
            Context["selfcid"] = obj;
            Context["isselfverify"] = IsSelfVerify(UserInfo.StypeID);
        }

        /// <summary>
        /// 获取开账期间
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetPeriodTime()
        {
            // Also updates the shared isFirstPeriod flag that GetFirstPeriod returns, so clients
            // call this first.
            return AccountingPeriodPageHelper.GetPeriodTime();
        }

        [WebMethod, NeedSyncProxy]
        public bool GetFirstPeriod()
        {
            // Returns whatever the latest GetPeriodTime call from any session left; it is false
            // before any such call.
            return isFirstPeriod;
        }

        [WebMethod, NeedSyncProxy]
        public DataTable GetGrid(int cid, string stypeid)
        {
            IHashObject queryParams = new HashObject();
            queryParams["cid"] = cid;
            queryParams["stypeid"] = stypeid;
            queryParams["chvOperatorID"] = UserInfo.UserID;
            // List may replace stypeid with 11111 before the procedure runs.
            return AccountingPeriodPageHelper.List(queryParams);
        }

        [WebMethod]
        public bool Save(HashObjectList param, int cid)
        {
            // Returns true only when the update procedure returns 1.
            return AccountingPeriodPageHelper.Save(param, cid);
        }

        [WebMethod]
        public IHashObject GetExchange(int cId)
        {
            return AccountingPeriodPageHelper.GetExchange(cId);
        }

        /// <summary>
        /// 判断按科目期初控制
        /// </summary>
        [WebMethod, NeedSyncProxyAttribute]
        public bool IsStypeModify(string stypeid)
        {
            // Delegates to ServiceUtils.GetIniSflag rather than to the helper's IsStypeModify.
            return ServiceUtils.GetIniSflag(stypeid);
        }

        [WebMethod]
        public bool IsSelfVerify(string stypeid)
        {
            return AccountingPeriodPageHelper.IsSelfVerify(stypeid);
        }

        /// <summary>
        /// 开账期间操作帮助类
        /// </summary>
        public class AccountingPeriodPageHelper
        {
            public static DataTable List(IHashObject queryParams)
            {
                // A self-verify stype or an empty stypeid is replaced with 11111; for example, a
                // null stypeid becomes 11111. IsSelfVerify runs first, binding null as an empty
                // string.
                if (IsSelfVerify(queryParams.GetValue<string>("stypeid")) ||
                    string.IsNullOrEmpty(queryParams.GetValue<string>("stypeid")))
                    queryParams["stypeid"] = "11111";

                return AppUtilsFunction.ExecuteProcedure("WEB_QueryAccountingPeriod", queryParams);
            }

            /// <summary>
            /// Copies Ac_Currency in its original order and appends a composite row with cid -1
            /// last. The copy keeps order so the recorded index matches the row's position in the
            /// returned table. With several sysrow=1 rows the last one wins. With none, obj is left
            /// empty.
            /// </summary>
            public static DataTable GetAllCurrencyList()
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    DataTable dt = dbHelper.ExecuteSQL("select * from Ac_Currency");
                    // Clone copies only the schema, so newdt starts empty with the same columns.
                    DataTable newdt = dt.Clone();
                    obj = new HashObject();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        if (dr["sysrow"].ToString().Equals("1"))
                        {
                            obj["usercode"] = dr["usercode"];
                            obj["fullname"] = dr["fullname"];
                            obj["cid"] = dr["cid"];
                            obj["sysrow"] = dr["sysrow"];
                            obj["index"] = i;
                        }
                        DataRow newdr = newdt.NewRow();
                        // ItemArray copies every column value of the source row into the new row.
                        newdr.ItemArray = dr.ItemArray;
                        newdt.Rows.Add(newdr);
                    }
                    // The composite row sets only fullname and cid and leaves the other columns
                    // null; with three currencies it lands at index 3.
                    DataRow k = newdt.NewRow();
                    k["fullname"] = "综合本位币";
                    k["cid"] = "-1";
                    newdt.Rows.Add(k);
                    return newdt;
                }
            }

            public static IHashObject GetExchange(int cId)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    IHashObject o = new HashObject();
                    DataRow dr =
                       dbHelper.ExecuteFirstRowSQL(string.Format("SELECT * FROM AC_CURRENCY WHERE CID={0}", cId.ToString()));
                    o["rate"] = dr["rate"];
                    o["basistype"] = dr["basistype"];
                    o["usercode"] = dr["usercode"];
                    o["fullname"] = dr["fullname"];
                    o["cid"] = dr["cid"];
                    o["sysrow"] = dr["sysrow"];
                    return o;
                }
            }

            public static IHashObject GetPeriodTime()
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    DataTable dt =
                       dbHelper.ExecuteSQL("SELECT SUBNAME,SUBVALUE FROM SYSDATA WHERE SUBNAME='fyear' OR SUBNAME='fmonth'");
                    IHashObject o = new HashObject();
                    // Each row is matched by subname, so the order in which the two rows arrive
                    // does not matter.
                    foreach (DataRow dr in dt.Rows)
                    {
                        // If sysdata has no fyear or fmonth row, year or month is absent from the
                        // result.
                        if(dr["subname"].ToString().Equals("fyear"))
                            o["year"] = dr["subvalue"].ToString();
                        if(dr["subname"].ToString().Equals("fmonth"))
                        {
                            o["month"] = dr["subvalue"].ToString();
                            // int.Parse throws on a non-numeric value; fmonth 1 sets the flag
                            // true, and fmonth 7 sets it false.
                            isFirstPeriod = (int.Parse(dr["subvalue"].ToString()) == 1);
                        }
                    }
                    return o;
                }
            }

            /// <summary>
            /// 判断按科目期初控制
            /// </summary>
            public static bool IsStypeModify(string stypeid)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // A null stypeid is bound as an empty string.
                    dbHelper.AddParameter("@stypeid", stypeid ?? "");
                    object obj =
                       dbHelper.ExecuteScalerSQL(@"SELECT U.Value FROM SType_Config C,SType_UserConfig U WHERE C.ConfigNo = U.ConfigNo AND C.ConfigName = 'stypeinicanmodify' AND U.STypeId = @stypeid");
                    // Returns true only when the config value is the text 1; a null result or any
                    // other value gives false.
                    if (obj != null && obj.ToString().Equals("1")) return true;
                    return false;
                }
            }

            public static bool IsSelfVerify(string stypeid)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@stypeid", stypeid ?? "");
                    object obj = dbHelper.ExecuteScalerSQL("SELECT ISSELFVERIFY FROM STYPE WHERE TYPEID = @stypeid");
                    // Returns true when ISSELFVERIFY reads 0, and false for any other value or
                    // when no row matches.
                    if (obj != null && obj.ToString().Equals("0")) return true;
                    return false;
                }
            }

            /// <summary>
            /// 更新开账期间
            /// </summary>
            /// <param name="list">保存新开账期间数据</param>
            /// <param name="cid">币种</param>
            public static bool Save(HashObjectList list, int cid)
            {
                // The first entry supplies stypeid and cid for the procedure parameters; an empty
                // list throws at index 0.
                IHashObject stype = (list as List<IHashObject>)[0];
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("stypeid", stype.GetValue<string>("stypeid"));
                    dbHelper.AddParameter("cid", stype.GetValue<int>("cid"));
                    // All rows go to the procedure as one table-valued parameter named
                    // AccountingPeriod.
                    dbHelper.AddParameter("AccountingPeriod", CreateTable(list));
                    int result = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateAcPeriod");
                    bool rs = (result == 1);
                    return rs;
                }
            }

            private static DataTable CreateTable(HashObjectList list)
            {
                DataTable dt = new DataTable();
                dt = CreateAcPeriodTable();
                // One row is added per list entry, in list order.
                foreach (HashObject r in list)
                {
                    AddNewRow(dt, r);
                }
                return dt;
            }

            // 创建开账期间数据表
            private static DataTable CreateAcPeriodTable()
            {
                // Gp_UpdateAcPeriod receives exactly these columns and types as AccountingPeriod.
                DataTable tb = new DataTable()
                {
                    Columns = { 
                        { "stypeid", typeof(string) },
                        { "atypeid", typeof(string) },   
                        { "iniytotal", typeof(decimal) },
                        { "iniytotalfor", typeof(decimal) },
                        { "fdebit", typeof(decimal) },
                        { "fdebitfor", typeof(decimal) },
                        { "fcredit", typeof(decimal) },
                        { "fcreditfor", typeof(decimal) },
                        { "initotal", typeof(decimal) },
                        { "initotalfor", typeof(decimal) },
                        { "fytotal", typeof(decimal) },
                        { "fytotalfor", typeof(decimal) },
                        { "cid",typeof(int) }
                    }
                };

                return tb;
            }

            //添加新行
            private static void AddNewRow(DataTable dt, HashObject o)
            {
                DataRow newdr = dt.NewRow();
                newdr["stypeid"] = o.GetValue<string>("stypeid");
                // The entry's typeid is stored as atypeid.
                newdr["atypeid"] = o.GetValue<string>("typeid");
                newdr["cid"] = o.GetValue<int>("cid");
                // With isSelf true, each base column and its paired *for column get the same
                // value; for example, nianchu 500 fills both iniytotal and iniytotalfor with 500.
                if (o.GetValue<bool>("isSelf"))
                {
                    newdr["iniytotal"] = o.GetValue<decimal>("nianchu");
                    newdr["fdebit"] = o.GetValue<decimal>("borrow");
                    newdr["fcredit"] = o.GetValue<decimal>("lend");
                    newdr["initotal"] = o.GetValue<decimal>("qichu");
                    newdr["iniytotalfor"] = o.GetValue<decimal>("nianchu");
                    newdr["fdebitfor"] = o.GetValue<decimal>("borrow");
                    newdr["fcreditfor"] = o.GetValue<decimal>("lend");
                    newdr["initotalfor"] = o.GetValue<decimal>("qichu");
                    newdr["fytotal"] = o.GetValue<decimal>("sunyi");
                    newdr["fytotalfor"] = o.GetValue<decimal>("sunyi");
                }
                else
                {
                    // Otherwise, base columns come from the self* keys and *for columns from the
                    // ori* keys.
                    newdr["iniytotal"] = o.GetValue<decimal>("selfnianchu");
                    newdr["fdebit"] = o.GetValue<decimal>("selfborrow");
                    newdr["fcredit"] = o.GetValue<decimal>("selflend");
                    newdr["initotal"] = o.GetValue<decimal>("selfqichu");
                    newdr["iniytotalfor"] = o.GetValue<decimal>("orinianchu");
                    newdr["fdebitfor"] = o.GetValue<decimal>("oriborrow");
                    newdr["fcreditfor"] = o.GetValue<decimal>("orilend");
                    newdr["initotalfor"] = o.GetValue<decimal>("oriqichu");
                    newdr["fytotal"] = o.GetValue<decimal>("selfsunyi");
                    newdr["fytotalfor"] = o.GetValue<decimal>("orisunyi");
                }
                dt.Rows.Add(newdr);
            }
        }

        [Serializable]
        public class AdminStartUsingTop : XWDbPagerDataSource
        {
            public AdminStartUsingTop(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // The query is fixed and ignores queryParams; it lists the non-deleted periods in
                // fperiod order.
                return dbHelper.ExecuteSQL("SELECT fperiod,fbegin,fend FROM Ac_Period WHERE Deleted=0 ORDER BY fperiod");
            }
        }
    }
}
