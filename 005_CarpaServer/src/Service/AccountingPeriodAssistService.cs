/*
 * Edits opening balances for an account, broken down by assist check items. Initialize loads two
 * result sets, records whether data exists, renames the balance columns to page names that depend
 * on isSelf, and lists which columns are check items. Save turns the page rows into a table,
 * translates check item display names into type IDs, and hands the table to a procedure. DeleteAll
 * removes the stored records for one account and period inside a transaction. The check item names
 * read from Ac_Assist_CheckItems drive both the column list and the save mapping.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class AccountingPeriodAssistService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["rowdata"] = this.PageParams;
            DataTable dt = GetDataSource(this.PageParams);
            this.Context["list"] = dt; //页面绑定列表
            // This runs on the renamed table, because check item columns are found by matching
            // column names against check item names.
            this.Context["colcount"] = GetDynCol(dt);
        }

        /// <summary>
        /// Reads two result sets from the procedure. The first row of the first set carries the
        /// hasdata flag, and the second set is the balance table that gets renamed.
        /// </summary>
        private DataTable GetDataSource(IHashObject queryParams)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable[] dts = dbHelper.ExecuteProcedureEx("WEB_QueryIniAccountAssist", queryParams);
                DataTable dtHasData = dts[0];
                DataTable dt = dts[1];
                // If the first result set has no rows, Rows[0] throws.
                Context["hasdata"]=dtHasData.Rows[0]["hasdata"].ToString();
                return ChangeTableColName(dt, queryParams);
            }
        }
        
        /// <summary>
        /// The renames are the inverse of the mapping in AddNewRow, so the fields the page sends
        /// back land in the same procedure columns. When isSelf is true, one page field covers each
        /// base column and its 'for' twin, so only the base columns are renamed. Otherwise base
        /// columns get a 'self' prefix and 'for' columns an 'ori' prefix. A column that is missing
        /// is skipped.
        /// </summary>
        private DataTable ChangeTableColName(DataTable dt, IHashObject obj)
        {
            if (obj.GetValue<bool>("isSelf"))
            {
                if (dt.Columns.Contains("iniytotal"))
                    dt.Columns["iniytotal"].ColumnName = "nianchu";
                if (dt.Columns.Contains("debit"))
                    dt.Columns["debit"].ColumnName = "borrow";
                if (dt.Columns.Contains("credit"))
                    dt.Columns["credit"].ColumnName = "lend";
                if (dt.Columns.Contains("initotal"))
                    dt.Columns["initotal"].ColumnName = "qichu";
                if (dt.Columns.Contains("fytotal"))
                    dt.Columns["fytotal"].ColumnName = "sunyi";
            }
            else
            {
                if (dt.Columns.Contains("iniytotal"))
                    dt.Columns["iniytotal"].ColumnName = "selfnianchu";
                if (dt.Columns.Contains("debit"))
                    dt.Columns["debit"].ColumnName = "selfborrow";
                if (dt.Columns.Contains("credit"))
                    dt.Columns["credit"].ColumnName = "selflend";
                if (dt.Columns.Contains("initotal"))
                    dt.Columns["initotal"].ColumnName = "selfqichu";

                if (dt.Columns.Contains("iniytotalfor"))
                    dt.Columns["iniytotalfor"].ColumnName = "orinianchu";
                if (dt.Columns.Contains("debitfor"))
                    dt.Columns["debitfor"].ColumnName = "oriborrow";
                if (dt.Columns.Contains("creditfor"))
                    dt.Columns["creditfor"].ColumnName = "orilend";
                if (dt.Columns.Contains("initotalfor"))
                    dt.Columns["initotalfor"].ColumnName = "oriqichu";

                if (dt.Columns.Contains("fytotal"))
                    dt.Columns["fytotal"].ColumnName = "selfsunyi";
                if (dt.Columns.Contains("fytotalfor"))
                    dt.Columns["fytotalfor"].ColumnName = "orisunyi";
            }
            return dt;
        }

        /// <summary>
        /// Keeps, in column order, the table columns whose names equal a check item name, and
        /// returns them keyed '0', '1' and so on. Example: columns stypeid, Dept and Project, with
        /// check items Project and Dept, give {'0':'Dept','1':'Project'}. A column that equals two
        /// identical item names is added twice.
        /// </summary>
        private IHashObject GetDynCol(DataTable dt)
        {
            string[] allcols = GetAllType();
            List<string> list=new List<string>();
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string supdyn = dt.Columns[i].ColumnName;
                for (int j = 0; j < allcols.Length; j++)
                {
                    if (supdyn.Equals(allcols[j]))
                        list.Add(supdyn);
                }
            }
            IHashObject dict = new HashObject();
            for (int i = 0; i < list.Count; i++)
                dict[i.ToString()] = list[i];
            return dict;
        }


        /// <summary>
        /// Returns every check item's full name in the query's row order. Each call opens its own
        /// connection, and both GetDynCol and GetTable call it.
        /// </summary>
        public string[] GetAllType()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL("SELECT FULLNAME FROM Ac_Assist_CheckItems");
                string[] cols = new string[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                        cols[i] = dt.Rows[i]["fullname"].ToString();
                return cols;
            }
        }



        /// <summary>
        /// Copies six fields of the currency row whose CID equals cId into a hash for the page.
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetExchange(int cId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject dict = new HashObject();
                DataRow dr = dbHelper.ExecuteFirstRowSQL("SELECT * FROM AC_CURRENCY WHERE CID=" + cId);
                dict["rate"] = dr["rate"];
                dict["basistype"] = dr["basistype"];
                dict["usercode"] = dr["usercode"];
                dict["fullname"] = dr["fullname"];
                dict["cid"] = dr["cid"];
                dict["sysrow"] = dr["sysrow"];
                return dict;
            }
        }

        [WebMethod]
        public bool Save(HashObjectList list)
        {
            return SaveData(list);
        }

        /// <summary>
        /// Deletes from the detail, account and check item tables in that order. All three
        /// statements filter on the same stypeid, typeid (as atypeid), cid, year and month, inside
        /// one transaction. It commits and returns true only when each statement removed at least
        /// one row. If any removed none, all three deletes are rolled back and false is returned.
        /// </summary>
        [WebMethod]
        public bool DeleteAll(IHashObject o)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                string deleteDetail = @"delete from Ac_IniAccount_Assist_CheckItems_Detail where stypeid='{0}' and atypeid='{1}' and cid={2} and fyear='{3}' and fperiod={4}";
                // String values are passed through SqlText before formatting, while cid and month
                // go in as integers.
                string deleDetailSql = string.Format(deleteDetail, SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("year")), o.GetValue<int>("month"));
                int iDetail = dbHelper.ExecuteNonQuerySQL(deleDetailSql);
                
                string deleteIni = @"delete from AC_INIACCOUNT where stypeid='{0}' and atypeid='{1}' and cid={2} and fyear='{3}' and fperiod={4}";
                string deleIniSql = string.Format(deleteIni, SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("year")), o.GetValue<int>("month"));
                int iIni = dbHelper.ExecuteNonQuerySQL(deleIniSql);

                string deleteDetail2 = @"delete from Ac_IniAccount_Assist_CheckItems where stypeid='{0}' and atypeid='{1}' and cid={2} and fyear='{3}' and fperiod={4}";
                string deleDetailSql2 = string.Format(deleteDetail2, SqlText(o.GetValue<string>("stypeid")), SqlText(o.GetValue<string>("typeid")), o.GetValue<int>("cid"), SqlText(o.GetValue<string>("year")), o.GetValue<int>("month"));
                int iDetail2 = dbHelper.ExecuteNonQuerySQL(deleDetailSql2);
                if(iDetail>0&&iIni>0&&iDetail2>0)
                {
                    dbHelper.CommitTransaction();
                    return true;
                }
                else{
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example,
        /// O'Neil becomes O''Neil. A null passes through, and string.Format then writes it as an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Takes stypeid, typeid and cid for the procedure parameters from the first row, while
        /// each row's own values still go into the table. Returns true only when the procedure
        /// returns 1.
        /// </summary>
        public bool SaveData(HashObjectList list)
        {
            IHashObject dict = list[0];
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("stypeid", dict.GetValue<string>("stypeid"));
                dbHelper.AddParameter("typeid", dict.GetValue<string>("typeid"));
                dbHelper.AddParameter("cid", dict.GetValue<int>("cid"));
                dbHelper.AddParameter("alldata", GetTable(list));
                int iValue = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateAssistInfo");
                return iValue == 1 ? true : false;
            }
        }

        /// <summary>
        /// Builds one table row for each pair of a page row and a check item that row contains. All
        /// rows from one page row share a groupid that counts up from 1. Example: two page rows,
        /// the first holding Dept and Project and the second holding only Dept, give three table
        /// rows with groupids 1, 1 and 2.
        /// </summary>
        private DataTable GetTable(HashObjectList list)
        {
            string[] allCols = GetAllType();
            Dictionary<string, int> dictCol = GetColName();
            Dictionary<string, Dictionary<string, string>> colDict = GetColValue(allCols);
            DataTable dt = new DataTable();
            dt = CreateNewTable();
            int group = 1;
            foreach (IHashObject o in list)
            {
                for (int i = 0; i < allCols.Length; i++)
                {
                    string col = allCols[i];
                    if (o.ContainsKey(col))
                    {
                        // Both lookups are built from Ac_Assist_CheckItems, so every name in
                        // allCols has an ASCIDS entry.
                        int cids = dictCol[col];
                        string fieldValue = string.Empty;
                        if (colDict.ContainsKey(col))
                        {
                            Dictionary<string, string> colValue = colDict[col];
                            // A non-empty page value is translated from its display name to its
                            // typeid. An empty value leaves fieldValue empty. A name that is not
                            // among the item's values throws KeyNotFoundException.
                            if (!string.IsNullOrEmpty(o.GetValue<string>(col)))
                                fieldValue = colValue[o.GetValue<string>(col)];
                        }
                        AddNewRow(dt, o, cids, fieldValue, group);
                    }
                };
                group++;
            }
            return dt;
        }

        /// <summary>
        /// Maps each check item name to its ASCIDS number. Dictionary.Add throws on a repeated
        /// name, and int.Parse throws on a non-numeric value.
        /// </summary>
        private Dictionary<string, int> GetColName()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteSQL("SELECT FULLNAME,ASCIDS FROM Ac_Assist_CheckItems");
                Dictionary<string, int> dict = new Dictionary<string, int>();
                foreach(DataRow dr in dt.Rows)
                {
                    dict.Add(dr["fullname"].ToString(), int.Parse(dr["ascids"].ToString()));
                }
                return dict;
            }
        }

        /// <summary>
        /// For each check item name, collects the assist values whose assistName equals it and maps
        /// each value's full name to its typeid. A name with no values still gets an empty map, so
        /// the ContainsKey check in GetTable passes. A repeated full name within one item makes Add
        /// throw.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetColValue(string[] allCols)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt = dbHelper.ExecuteProcedure("Web_QueryAssistAllValues");
                Dictionary<string, Dictionary<string, string>> dict = new Dictionary<string, Dictionary<string, string>>();
                foreach (string colName in allCols)
                {
                    Dictionary<string, string> dictValue = new Dictionary<string, string>();
                    DataRow[] drs = dt.Select("assistName='" + colName + "'");
                    foreach (DataRow dr in drs)
                    {
                        dictValue.Add(dr["fullname"].ToString(), dr["typeid"].ToString());
                    }
                    dict.Add(colName, dictValue);
                }
                return dict;
            }
        }

        /// <summary>
        /// Defines the table passed to the procedure as alldata. Its amount columns use the names
        /// that ChangeTableColName renames away from and AddNewRow fills back.
        /// </summary>
        private DataTable CreateNewTable()
        {
            DataTable dt = new DataTable(){Columns={
                                                        {"stypeid",typeof(string)},
                                                        {"atypeid",typeof(string)},
                                                        {"cid",typeof(int)},
                                                        {"ascids",typeof(int)},
                                                        {"iniytotal",typeof(decimal)},
                                                        {"debit",typeof(decimal)},
                                                        {"credit",typeof(decimal)},
                                                        {"initotal",typeof(decimal)},
                                                        {"iniytotalfor",typeof(decimal)},
                                                        {"debitfor",typeof(decimal)},
                                                        {"creditfor",typeof(decimal)},
                                                        {"initotalfor",typeof(decimal)},
                                                        {"fytotal",typeof(decimal)},
                                                        {"fytotalfor",typeof(decimal)},
                                                        {"groupid",typeof(int)},
                                                        {"fieldvalue",typeof(string)}}};
            return dt;
        }

        /// <summary>
        /// When isSelf is set, each page field fills both a base column and its 'for' counterpart;
        /// for example, nianchu of 500 goes into iniytotal and iniytotalfor alike. Otherwise 'self'
        /// fields fill the base columns and 'ori' fields fill the 'for' columns. Each amount lookup
        /// passes 0 as its default.
        /// </summary>
        private void AddNewRow(DataTable dt, IHashObject o, int ascids, string fieldValue, int groupid)
        {
            DataRow dr = dt.NewRow();
            dr["stypeid"] = o.GetValue<string>("stypeid");
            dr["atypeid"] = o.GetValue<string>("typeid");
            dr["cid"] = o.GetValue<int>("cid");
            dr["ascids"] = ascids;
            dr["fieldvalue"] = fieldValue;
            dr["groupid"] = groupid;
            if (o.GetValue<bool>("isSelf"))
            {
                dr["iniytotal"] = o.GetValue<decimal>("nianchu",0);
                dr["debit"] = o.GetValue<decimal>("borrow",0);
                dr["credit"] = o.GetValue<decimal>("lend",0);
                dr["initotal"] = o.GetValue<decimal>("qichu",0);

                dr["iniytotalfor"] = o.GetValue<decimal>("nianchu",0);
                dr["debitfor"] = o.GetValue<decimal>("borrow",0);
                dr["creditfor"] = o.GetValue<decimal>("lend",0);
                dr["initotalfor"] = o.GetValue<decimal>("qichu",0);
                dr["fytotal"] = o.GetValue<decimal>("sunyi",0);
                dr["fytotalfor"] = o.GetValue<decimal>("sunyi",0);
            }
            else
            {
                dr["iniytotal"] = o.GetValue<decimal>("selfnianchu",0);
                dr["debit"] = o.GetValue<decimal>("selfborrow",0);
                dr["credit"] = o.GetValue<decimal>("selflend",0);
                dr["initotal"] = o.GetValue<decimal>("selfqichu",0);

                dr["iniytotalfor"] = o.GetValue<decimal>("orinianchu",0);
                dr["debitfor"] = o.GetValue<decimal>("oriborrow",0);
                dr["creditfor"] = o.GetValue<decimal>("orilend",0);
                dr["initotalfor"] = o.GetValue<decimal>("oriqichu",0);
                dr["fytotal"] = o.GetValue<decimal>("selfsunyi",0);
                dr["fytotalfor"] = o.GetValue<decimal>("orisunyi",0);
            }
            dt.Rows.Add(dr);
        }
    }
}
