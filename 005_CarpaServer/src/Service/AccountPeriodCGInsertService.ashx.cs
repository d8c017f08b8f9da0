/*
 * Serves a page that lists the bills for one account. Initialization loads them through one of two
 * stored procedures and publishes them with their totals. Web methods recompute totals, save an
 * AC_INIACCOUNT row, read an AC_CURRENCY row, check for existing data and save check-item details.
 * GetAllBills and GetBillData write their totals into the shared tempToal field, which Initialize
 * publishes and GetBillData returns. Several methods build literal SQL and pass string values
 * through SqlText. Save turns a list of client rows into a DataTable, through GetTable and three
 * lookup loaders, and sends it as a table parameter to Gp_UpdateAssistInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.Service
{
    [NeedLogin]
    public class AccountPeriodCGInsertService : PageService
    {
        /// <summary>
        /// 初始化函数
        /// </summary>
        public override void Initialize()
        {
            // GetAllBills fills tempToal as a side effect, and that same object is then stored
            // under total; pagetype must be present, since Equals is called on it directly.
            base.Initialize();
            base.Context["list"] = GetAllBills();
            base.Context["total"] = tempToal;
            // Dynamic column names are loaded only for the stock page when flag is 1; any other
            // flag or page type leaves dyncol unset.
            if (base.PageParams.GetValue<string>("pagetype").Equals("stock"))
            {
                if (base.PageParams.GetValue<int>("flag") == 1)
                    base.Context["dyncol"] = GetDynCol(base.PageParams);
            }
        }

        /// <summary>
        /// 获取单据表格中的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllBills()
        {
            // A pagetype of cg runs Web_GetBillsByAccount and any other value runs
            // Web_GetStockBillsByAccount; both return bill rows in result set 0 and totals in
            // result set 1.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable[] dataSet;
                if (base.PageParams.GetValue<string>("pagetype").Equals("cg"))
                {
                    dataSet = dbHelper.ExecuteProcedureEx("Web_GetBillsByAccount", base.PageParams);
                    if (dataSet[1] != null)
                    {
                        // Each row overwrites the previous values, so only the last totals row is
                        // kept; an empty second table leaves tempToal unchanged.
                        foreach (DataRow row in dataSet[1].Rows)
                        {
                            tempToal["total"] = row["total"];
                            tempToal["totalfor"] = row["totalfor"];
                        }
                    }
                    else
                    {
                        // A missing totals table yields zero totals instead of leaving the keys
                        // unset.
                        tempToal["total"] = 0;
                        tempToal["totalfor"] = 0;
                    }
                    return dataSet[0];
                }
                else
                {
                    dataSet = dbHelper.ExecuteProcedureEx("Web_GetStockBillsByAccount", base.PageParams);
                    if (dataSet[1] != null)
                    {
                        // For stock bills totalfor is also read from the total column, so a row
                        // with total 250 stores 250 under both keys.
                        foreach (DataRow row in dataSet[1].Rows)
                        {
                            tempToal["total"] = row["total"];
                            tempToal["totalfor"] = row["total"];
                        }
                    }
                    else
                    {
                        tempToal["total"] = 0;
                        tempToal["totalfor"] = 0;
                    }
                    return dataSet[0];
                }
            }
        }

        /// <summary>
        /// Returns the full names of the check items linked to one account, keyed by their
        /// zero-based position as strings, so two rows give keys "0" and "1"; obj's typeid key
        /// supplies ATypeId and cid is formatted as a number.
        /// </summary>
        public IHashObject GetDynCol(IHashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL(string.Format("SELECT FULLNAME FROM Ac_Account_Assist_CheckItems a JOIN Ac_Assist_CheckItems b ON a.ASCIDS=b.ASCIDS WHERE a.STYPEID='{0}' AND a.ATypeId='{1}' AND a.Cid={2}", SqlText(obj.GetValue<string>("stypeid")), SqlText(obj.GetValue<string>("typeid")), obj.GetValue<int>("cid")));
                IHashObject o = new HashObject();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    o[i.ToString()] = dt.Rows[i]["fullname"].ToString();
                }
                return o;
            }
        }

        [WebMethod]
        public IHashObject GetBillData(HashObjectList list)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The first element supplies stypeid, atypeid and cid for the whole call, so the
                // list must hold at least one item; the full list is sent as the alldata table.
                IHashObject o = list[0];
                dbHelper.AddParameter("stypeid", o.GetValue<string>("stypeid"));
                dbHelper.AddParameter("atypeid", o.GetValue<string>("atypeid"));
                dbHelper.AddParameter("cid", o.GetValue<int>("cid"));
                dbHelper.AddParameter("alldata", GetCGTable(list));
                // Result set 0 holds the grid rows, set 1 the totals (the last row wins) and set 2
                // the check-item names, which become dyncols keyed "0", "1" and so on.
                var result = dbHelper.ExecuteProcedureEx("Web_GetBillsTotalByAccount");
                foreach (DataRow row in result[1].Rows)
                {
                    tempToal["total"] = row["total"];
                    tempToal["totalfor"] = row["totalfor"];
                }
                IHashObject hash = new HashObject();
                for (var i = 0; i < result[2].Rows.Count; i++)
                {
                    hash[i.ToString()] = result[2].Rows[i]["fullname"].ToString();
                }
                tempToal["dyncols"] = hash;
                tempToal["datasource"] = result[0];
                // Returns the field itself, so later writes to tempToal on this instance also
                // change the returned object.
                return tempToal;
            }
        }

        /// <summary>
        /// Builds one row per client item. totalfor comes from the item's own totalfor only when
        /// isSelf is the text false in any letter case; otherwise it repeats total, so isSelf
        /// "True" with total 80 stores 80 twice. isSelf must be present, since ToLower is called on
        /// it.
        /// </summary>
        private DataTable GetCGTable(HashObjectList list)
        {
            DataTable dt = CreateTable();
            DataRow row;
            foreach (HashObject o in list)
            {
                row = dt.NewRow();
                row["stypename"] = o["stypename"];
                row["employeename"] = o["employeename"];
                row["btypename"] = o["btypename"];
                row["departname"] = o["departname"];
                row["total"] = o["total"];
                if (o.GetValue<string>("isSelf").ToLower().Equals("false"))
                    row["totalfor"] = o["totalfor"];
                else row["totalfor"] = o["total"];
                dt.Rows.Add(row);
            }
            return dt;
        }

        private DataTable CreateTable()
        {
            // Four untyped name columns plus decimal total and totalfor, matching what GetCGTable
            // fills and what the alldata parameter carries.
            DataTable dt = new DataTable
            {
                Columns = { { "stypename" }, { "employeename" }, { "btypename" }, { "departname" }, { "total", typeof(decimal) }, { "totalfor", typeof(decimal) } }
            };
            return dt;
        }

        [WebMethod]
        public bool SaveStock(IHashObject o)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A hasdata of "1" replaces the existing row inside a transaction; any other value
                // takes the path below, which has no transaction.
                if (o.GetValue<string>("hasdata").Equals("1"))
                {
                    dbHelper.BeginTransaction();
                    //先删除原有table表数据
                    int result1 = dbHelper.ExecuteNonQuerySQL(string.Format("DELETE FROM AC_INIACCOUNT WHERE STYPEID='{0}' AND ATYPEID='{1}' AND  CID={2} AND FYEAR='{3}' AND FPERIOD={4} ", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("fyear")), o.GetValue<int>("fperiod")));
                    //添加新的数据
                    StringBuilder builder = new StringBuilder();
                    builder.Append("INSERT INTO AC_INIACCOUNT(STYPEID,ATYPEID,INIYTOTAL,INIYTOTALFOR,FDEBIT,FDEBITFOR,FCREDIT,FCREDITFOR,INITOTAL,INITOTALFOR,FYTOTAL,FYTOTALFOR,CID,FYEAR,FPERIOD)");
                    // The single total value fills INIYTOTAL, INIYTOTALFOR, INITOTAL and
                    // INITOTALFOR, the debit, credit and FYTOTAL fields are written as 0, and
                    // typeid becomes ATYPEID.
                    builder.AppendFormat("SELECT '{0}','{1}',{2},{3},0,0,0,0,{4},{5},0,0,{6},'{7}',{8}", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<decimal>("total"), o.GetValue<decimal>("total"), o.GetValue<decimal>("total"), o.GetValue<decimal>("total"), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("fyear")), o.GetValue<int>("fperiod"));
                    int result2 = dbHelper.ExecuteNonQuerySQL(builder.ToString());
                    // Commit needs both statements to touch rows: if no row existed to delete,
                    // result1 is 0, the insert is rolled back and the method returns false.
                    if (result1 > 0 && result2 > 0)
                    {
                        dbHelper.CommitTransaction();
                        return true;
                    }
                    else
                    {
                        dbHelper.RollbackTransaction();
                        return false;
                    }
                }
                else
                {
                    //查询数据库是否有数据
                    string sql = string.Format("SELECT ABS(FDebit)+ABS(FCredit)+ABS(INITOTAL) FROM Ac_IniAccount WHERE STYPEID='{0}' AND ATYPEID='{1}' AND CID={2} AND FYEAR='{3}' AND FPERIOD={4}", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("fyear")), o.GetValue<int>("fperiod"));
                    // The scalar is the sum of the absolute FDebit, FCredit and INITOTAL values;
                    // the existing row is deleted only when that sum is 0, and a null result skips
                    // the delete.
                    object result = dbHelper.ExecuteScalerSQL(sql);
                    //删除数据库中金额为0的数据
                    if (result != null && decimal.Parse(result.ToString()) == 0)
                    {
                        dbHelper.ExecuteNonQuerySQL(string.Format("DELETE FROM AC_INIACCOUNT WHERE STYPEID='{0}' AND ATYPEID='{1}' AND  CID={2} AND FYEAR='{3}' AND FPERIOD={4} ", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("fyear")), o.GetValue<int>("fperiod")));
                    }
                    //执行插入操作
                    string sql1 = string.Format("INSERT INTO AC_INIACCOUNT(STYPEID,ATYPEID,INIYTOTAL,INIYTOTALFOR,FDEBIT,FDEBITFOR,FCREDIT,FCREDITFOR,INITOTAL,INITOTALFOR,FYTOTAL,FYTOTALFOR,CID,FYEAR,FPERIOD) SELECT '{0}','{1}',{2},{3},0,0,0,0,{4},{5},0,0,{6},'{7}',{8}", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<decimal>("total"), o.GetValue<decimal>("total"), o.GetValue<decimal>("total"), o.GetValue<decimal>("total"), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("fyear")), o.GetValue<int>("fperiod"));
                    // Succeeds when the insert affects at least one row.
                    int resultTotal = dbHelper.ExecuteNonQuerySQL(sql1);
                    return resultTotal > 0 ? true : false;
                }
            }
        }

        /// <summary>
        /// 获取汇率
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetExchange(int cid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject obj = new HashObject();
                // Takes the first AC_CURRENCY row for the id and copies six of its columns into a
                // new hash.
                DataRow row = dbHelper.ExecuteFirstRowSQL(string.Format("SELECT * FROM AC_CURRENCY WHERE CID={0}", cid.ToString()));
                obj["rate"] = row["rate"];
                obj["basistype"] = row["basistype"];
                obj["usercode"] = row["usercode"];
                obj["fullname"] = row["fullname"];
                obj["cid"] = row["cid"];
                obj["sysrow"] = row["sysrow"];
                return obj;
            }
        }

        [WebMethod]
        public bool IsHasData(IHashObject o)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Counts detail rows for the account, currency and period; this check reads the
                // period from the year and month keys, not fyear and fperiod as SaveStock does.
                // Any count above zero returns true.
                string sql = string.Format("SELECT COUNT(1) FROM Ac_IniAccount_Assist_CheckItems_Detail WHERE STYPEID='{0}' AND ATYPEID='{1}' AND CID={2} AND FYEAR='{3}' AND FPERIOD={4}", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("year")), o.GetValue<int>("month"));
                object result = db.ExecuteScalerSQL(sql);
                return int.Parse(result.ToString()) > 0 ? true : false;
            }
        }

        [WebMethod]
        public bool IsHasStockData(IHashObject o)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // True only when a matching row exists and its FDebit, FCredit and INITOTAL
                // absolutes sum to more than 0, so a row of zeros or no row returns false.
                string sql = string.Format("SELECT ABS(FDebit)+ABS(FCredit)+ABS(INITOTAL) FROM Ac_IniAccount WHERE STYPEID='{0}' AND ATYPEID='{1}' AND CID={2} AND FYEAR='{3}' AND FPERIOD={4}", SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("year")), o.GetValue<int>("month"));
                object result = db.ExecuteScalerSQL(sql);
                return (result != null && decimal.Parse(result.ToString()) > 0) ? true : false;
            }
        }

        [WebMethod]
        public bool Save(HashObjectList list)
        {
            // The first element supplies the stypeid, typeid and cid parameters, so the list must
            // not be empty; Gp_UpdateAssistInfo must return exactly 1 for success.
            IHashObject obj = list[0];
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("stypeid", obj.GetValue<string>("stypeid"));
                db.AddParameter("typeid", obj.GetValue<string>("typeid"));
                db.AddParameter("cid", obj.GetValue<int>("cid"));
                db.AddParameter("alldata", GetTable(list));
                var result = db.ExecuteReturnValueProcedure("Gp_UpdateAssistInfo");
                return result == 1 ? true : false;
            }
        }

        private DataTable GetTable(HashObjectList list)
        {
            // Loads every check-item name, a name-to-ASCIDS map and a per-name map from value full
            // name to typeid, each through its own database helper.
            string[] allCols = this.GetAllType();
            Dictionary<string, int> cols = this.GetColName();
            Dictionary<string, Dictionary<string, string>> colValues = this.GetColValue(allCols);
            DataTable dt = new DataTable();
            dt = CreateNewTable();
            // groupid numbers the client items from 1, so all rows built from one item share a
            // group: two items with three check-item keys each give groups 1,1,1,2,2,2.
            int groupid = 1;
            foreach (IHashObject obj in list)
            {
                for (int i = 0; i < allCols.Length; i++)
                {
                    var temp = allCols[i];
                    // Only check items present as keys on the item produce a row. An empty value
                    // gives an empty fieldvalue, and a non-empty value not found among that item's
                    // names throws KeyNotFoundException from the dictionary indexer.
                    if (obj.ContainsKey(temp))
                    {
                        int ascids = cols[temp];
                        string fieldValue = string.Empty;
                        if (colValues.ContainsKey(temp))
                        {
                            Dictionary<string, string> values = colValues[temp];
                            if (!String.IsNullOrEmpty(obj.GetValue<string>(temp)))
                                fieldValue = values[obj.GetValue<string>(temp)];
                        }
                        AddNewRow(dt, obj, ascids, fieldValue, groupid);
                    }
                }
                groupid++;
            }

            return dt;
        }

        /// <summary>
        /// Returns the FULLNAME of every check item in query order; GetTable uses this array to
        /// decide which item keys to read.
        /// </summary>
        public string[] GetAllType()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                DataTable dt = db.ExecuteSQL("SELECT FULLNAME FROM Ac_Assist_CheckItems");
                string[] temp = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    temp[i] = dt.Rows[i]["fullname"].ToString();
                }
                return temp;
            }
        }

        private Dictionary<string, int> GetColName()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                DataTable dt = db.ExecuteSQL("SELECT FULLNAME,ASCIDS FROM Ac_Assist_CheckItems");
                Dictionary<string, int> temp = new Dictionary<string, int>();
                foreach (DataRow r in dt.Rows)
                {
                    // Add throws ArgumentException if two check items share a full name, so names
                    // must be unique.
                    temp.Add(r["fullname"].ToString(), int.Parse(r["ascids"].ToString()));
                }
                return temp;
            }
        }

        /// <summary>
        /// 获取辅助核算项的取值
        /// </summary>
        /// <param name="allCols"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetColValue(string[] allCols)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // One procedure call fetches all values, then DataTable.Select filters them by
                // check-item name on the assistName column; each inner map goes from value full
                // name to typeid and throws on a duplicate full name.
                DataTable dt = db.ExecuteProcedure("Web_QueryAssistAllValues");
                Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();
                foreach (string s in allCols)
                {
                    Dictionary<string, string> temp = new Dictionary<string, string>();
                    DataRow[] rows = dt.Select("assistName='" + s + "'");
                    foreach (DataRow r in rows)
                    {
                        temp.Add(r["fullname"].ToString(), r["typeid"].ToString());
                    }
                    dic.Add(s, temp);
                }
                return dic;
            }
        }

        /// <summary>
        /// 创建辅助核算数据集存储临时数据信息
        /// </summary>
        /// <returns></returns>
        private DataTable CreateNewTable()
        {
            // Column set for the alldata table parameter of Gp_UpdateAssistInfo: the ids, ASCIDS,
            // the amount columns, groupid and, in fieldvalue, the typeid found by GetTable.
            return new DataTable
            {
                Columns = { 
                            { "stypeid",typeof(string) }, 
                            { "atypeid",typeof(string) }, 
                            { "cid",typeof(int) }, 
                            { "ascids",typeof(int) },
                            { "iniytotal",typeof(decimal) }, 
                            { "debit",typeof(decimal) },
                            { "credit",typeof(decimal) },
                            { "initotal",typeof(decimal) },
                            { "iniytotalfor",typeof(decimal) },
                            { "debitfor",typeof(decimal) },
                            { "creditfor",typeof(decimal) },
                            { "initotalfor",typeof(decimal) },
                            { "fytotal",typeof(decimal) },
                            { "fytotalfor",typeof(decimal) },
                            { "groupid",typeof(int) },
                            {"fieldvalue",typeof(string)}
                        }
            };
        }

        /// <summary>
        /// 添加新的数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="o"></param>
        /// <param name="ascids"></param>
        private void AddNewRow(DataTable dt, IHashObject o, int ascids, string fieldValue, int groupid)
        {
            DataRow row = dt.NewRow();
            row["stypeid"] = o.GetValue<string>("stypeid");
            row["atypeid"] = o.GetValue<string>("typeid");
            row["cid"] = o.GetValue<int>("cid");
            row["ascids"] = ascids;
            row["fieldvalue"] = fieldValue;
            row["groupid"] = groupid;
            // Debit, credit and FYTOTAL amounts start at 0; only the INI columns take the client's
            // bill totals.
            row["debit"] = 0;
            row["credit"] = 0;
            row["debitfor"] = 0;
            row["creditfor"] = 0;
            row["fytotal"] = 0;
            row["fytotalfor"] = 0;
            // If isSelf is true, billtotal goes into all four INI columns; otherwise the for
            // columns take billtotalfor, so billtotal 100 and billtotalfor 15 give 100 in
            // iniytotal and initotal and 15 in iniytotalfor and initotalfor.
            if (o.GetValue<bool>("isSelf"))
            {
                row["iniytotal"] = o.GetValue<decimal>("billtotal", 0);
                row["iniytotalfor"] = o.GetValue<decimal>("billtotal", 0);
                row["initotal"] = o.GetValue<decimal>("billtotal", 0);
                row["initotalfor"] = o.GetValue<decimal>("billtotal", 0);
            }
            else
            {
                row["iniytotal"] = o.GetValue<decimal>("billtotal", 0);
                row["iniytotalfor"] = o.GetValue<decimal>("billtotalfor", 0);
                row["initotal"] = o.GetValue<decimal>("billtotal", 0);
                row["initotalfor"] = o.GetValue<decimal>("billtotalfor", 0);
            }
            dt.Rows.Add(row);
        }

        private static string SqlText(string value)
        {
            // Doubles every single quote so a value can sit inside a quoted SQL literal, turning
            // a'b into a''b; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Shared per instance: GetAllBills and GetBillData write total and totalfor into it,
        /// GetBillData also adds dyncols and datasource, and Initialize publishes and GetBillData
        /// returns this same object.
        /// </summary>
        private IHashObject tempToal = new HashObject();



    }
}
