/*
 * Serves a balance report page with one column group per currency. DataBind copies display labels
 * from the request parameters into the context and hands those parameters to a pager data source.
 * When the grid asks for data, DoQuery turns the filters into parameters for the
 * WEB_AcAssistBalanceQuery procedure. Unless the selected currency name is "综合本位币" or "人民币", it
 * then pivots the result with DataDeal. CnameHash is filled at the start of DoQuery and supplies
 * the column groups that DataDeal and AddCidColumn use. DataBind and GetCname resolve the currency
 * name the same way, by looking up the cid text in the cidsource hash.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Windows.Forms;
using System.Collections.Generic;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class AcBalanceAssistService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            DataBind();
        }

        /// <summary>
        /// This only sets display values; the data source keeps the same PageParams object and runs
        /// the query later, when the grid asks for rows.
        /// </summary>
        public void DataBind()
        {
            Context["AcBalanceDataSource"] = new AcBalanceDataSource(PageParams);

            Context["stype"] = PageParams.ContainsKey("stypename") ? PageParams["stypename"].ToString() : string.Empty;
            Context["ascidname"] = PageParams.ContainsKey("ascidname") ? PageParams["ascidname"].ToString() : string.Empty;
            string fpstart; string fpend;
            // A period label is set only when both keys are present. Equal values show one number;
            // for example, 3 and 3 give "3", while 3 and 5 give "3 - 5 期".
            if (PageParams.ContainsKey("fpstart") && PageParams.ContainsKey("fpend"))
            {
                fpstart = PageParams["fpstart"] != null ? PageParams["fpstart"].ToString() : string.Empty;
                fpend = PageParams["fpend"] != null ? PageParams["fpend"].ToString() : string.Empty;
                if (fpstart == fpend) Context["fperiod"] = fpstart;
                else Context["fperiod"] = fpstart + " - " + fpend + " 期";
            }
            else Context["fperiod"] = string.Empty;



            // The as-cast gives null when cidsource is missing or is not a HashObject; the foreach
            // below then reads CidHash only when cname is "所有币种", which this request must have
            // set.
            HashObject CidHash = PageParams["cidsource"] as HashObject;
            string cid;
            string cname = string.Empty;
            if (PageParams.ContainsKey("cidsource") && PageParams["cidsource"] != null)
            {
                PageParams.CheckSetValue("cid", "");
                cid = PageParams["cid"].ToString();
                cname = CidHash.ContainsKey(cid) ? CidHash[cid].ToString() : string.Empty;
            }
            // A request without cidsource gets an empty name.
            Context["cname"] = cname;

            IHashObject Currency = new HashObject();
            // For "所有币种", the currency map gets every name in cidsource, with each name as both
            // key and value; otherwise it holds only the selected name, which may be empty.
            if (cname == "所有币种")
            {
                foreach (KeyValuePair<string, object> kv in CidHash)
                {
                    Currency.Add(kv.Value.ToString(), kv.Value.ToString());
                }
            }
            else
                Currency.Add(cname, cname);
            Context["currency"] = Currency;
        }

        /// <summary>
        /// CnameHash is NonSerialized, so serialization does not carry it, and DoQuery refills it
        /// on every call before DataDeal reads it.
        /// </summary>
        [Serializable]
        public class AcBalanceDataSource : XWDbPagerDataSource
        {
            [NonSerialized]
            public DataTable CnameHash;

            public AcBalanceDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                CnameHash = dbHelper.ExecuteSQL("SELECT FullName FROM Ac_Currency WHERE Deleted=0 UNION SELECT '综合本位币'");
                DataTable DTSet = new DataTable();
                queryParams.CheckSetValue("stypeid", "");
                queryParams.CheckSetValue("atypeid", "");
                queryParams.CheckSetValue("ascids", "");
                queryParams.CheckSetValue("ascidsnid", "");
                queryParams.CheckSetValue("cid", "");
                queryParams.CheckSetValue("leveal", "");
                queryParams.CheckSetValue("levealcheck", "False");
                queryParams.CheckSetValue("fyear", "");
                queryParams.CheckSetValue("fpstart", "");
                queryParams.CheckSetValue("fpend", "");
                queryParams.CheckSetValue("isshowfnull", "");
                queryParams.CheckSetValue("isbalancenull", "");
                queryParams.CheckSetValue("isshowfynull", "");
                queryParams.CheckSetValue("isshowsubtotal", "");

                dbHelper.AddParameter("@STypeId", queryParams["stypeid"]);
                dbHelper.AddParameter("@ATypeId", queryParams["atypeid"]);
                dbHelper.AddParameter("@Ascids", queryParams["ascids"]);
                dbHelper.AddParameter("@Ascidsnid", queryParams["ascidsnid"]);
                dbHelper.AddParameter("@Cid", queryParams["cid"]);
                // When levealcheck is true, the level parameter is fixed at 10 and the leveal
                // value is not used.
                dbHelper.AddParameter("@Leveal", queryParams.GetValue<bool>("levealcheck") ? 10 : queryParams["leveal"]);
                dbHelper.AddParameter("@FYear", queryParams["fyear"]);
                dbHelper.AddParameter("@FPeriodStart", queryParams["fpstart"]);
                dbHelper.AddParameter("@FPeriodEnd", queryParams["fpend"]);
                // shownotpost gets no default and maps true to 1. The four flags after it are
                // inverted: true sends 0 and false sends 1.
                dbHelper.AddParameter("@IsShowNoAccount", queryParams.GetValue<bool>("shownotpost") ? 1 : 0);
                dbHelper.AddParameter("@IsShowFNull", queryParams.GetValue<bool>("isshowfnull") ? 0 : 1);
                dbHelper.AddParameter("@IsBalanceNull", queryParams.GetValue<bool>("isbalancenull") ? 0 : 1);
                dbHelper.AddParameter("@IsShowFYNull", queryParams.GetValue<bool>("isshowfynull") ? 0 : 1);
                dbHelper.AddParameter("@IsShowSubTotal", queryParams.GetValue<bool>("isshowsubtotal") ? 0 : 1);
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);

                DataTable DT = dbHelper.ExecuteProcedure("WEB_AcAssistBalanceQuery");
                // The pivot choice rests on the currency name, not on the cid. An unknown cid
                // gives an empty name, which is not one of the two excluded names, so its rows are
                // pivoted.
                string cname = GetCname();
                if (cname != "综合本位币" && cname != "人民币")
                    DT = DataDeal(DT);
                // A null table from the procedure or from DataDeal becomes an empty DataTable with
                // no columns.
                return DT == null ? DTSet : DT;
            }

            /// <summary>
            /// Returns an empty string when cidsource is missing, is not a HashObject, or has no
            /// key equal to the cid text.
            /// </summary>
            private string GetCname()
            {
                HashObject cidHash = queryParams["cidsource"] as HashObject;
                if (cidHash == null) return string.Empty;
                string cid = queryParams["cid"] != null ? queryParams["cid"].ToString() : string.Empty;
                return cidHash.ContainsKey(cid) ? cidHash[cid].ToString() : string.Empty;
            }


            /// <summary>
            /// Merges source rows that share fieldvaluename and usercode into one output row,
            /// writing each currency's amounts into the columns prefixed with its name. For
            /// example, source rows for the same key with cname "A" and "B" fill "Afdebit" and
            /// "Bfdebit" on one row. Each cname must match a FullName in CnameHash, because columns
            /// are addressed by that name.
            /// </summary>
            public DataTable DataDeal(DataTable dt)
            {
                if (dt == null) return null;
                DataTable NewTable = AddCidColumn(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow row = dt.Rows[i];
                    string cname = row["cname"].ToString();
                    // Rows with cname "综合本位币" are left out of the pivot, even though CnameHash
                    // holds a column group for that name.
                    if (cname == "综合本位币") continue;
                    int j = CheckRow(NewTable, row);
                    DataRow NewRow;
                    if (j == -1)
                        NewRow = NewTable.NewRow();
                    else
                        NewRow = NewTable.Rows[j];
                    NewRow["fieldvaluename"] = row["fieldvaluename"];
                    NewRow["usercode"] = row["usercode"];
                    NewRow["fullname"] = row["fullname"];
                    NewRow[cname + "fbeginbalancedebitfor"] = row["fbeginbalancedebitfor"];
                    NewRow[cname + "fbeginbalancedebit"] = row["fbeginbalancedebit"];
                    NewRow[cname + "fbeginbalancecreditfor"] = row["fbeginbalancecreditfor"];
                    NewRow[cname + "fbeginbalancecredit"] = row["fbeginbalancecredit"];
                    NewRow[cname + "fdebitfor"] = row["fdebitfor"];
                    NewRow[cname + "fdebit"] = row["fdebit"];
                    NewRow[cname + "fcreditfor"] = row["fcreditfor"];
                    NewRow[cname + "fcredit"] = row["fcredit"];
                    NewRow[cname + "fytddebitfor"] = row["fytddebitfor"];
                    NewRow[cname + "fytddebit"] = row["fytddebit"];
                    NewRow[cname + "fytdcreditfor"] = row["fytdcreditfor"];
                    NewRow[cname + "fytdcredit"] = row["fytdcredit"];
                    NewRow[cname + "fendbalancedebitfor"] = row["fendbalancedebitfor"];
                    NewRow[cname + "fendbalancedebit"] = row["fendbalancedebit"];
                    NewRow[cname + "fendbalancecreditfor"] = row["fendbalancecreditfor"];
                    NewRow[cname + "fendbalancecredit"] = row["fendbalancecredit"];
                    // A new row is placed at index i, its position in the source table. When
                    // earlier rows were merged, the output table has fewer rows than i, and
                    // InsertAt then appends the row at the end.
                    if (j == -1)
                        NewTable.Rows.InsertAt(NewRow, i);
                }
                // Cells from column 3 onward that are still empty belong to a currency with no
                // source row for that key, and they become 0. The three key columns are left as
                // they are.
                foreach (DataRow row in NewTable.Rows)
                {
                    for (int j = 3; j < NewTable.Columns.Count; j++)
                    {
                        if (row[j].ToString() == string.Empty) row[j] = 0;
                    }
                }
                return NewTable;
            }

            /// <summary>
            /// Linear search for the first output row whose fieldvaluename and usercode text both
            /// equal the input row's; it returns -1 when there is none. The cname test only looks
            /// at the input row, which DataDeal has already filtered, so only the two key columns
            /// decide the match.
            /// </summary>
            public int CheckRow(DataTable NewTable, DataRow row)
            {
                int n = -1;
                for (int i = 0; i < NewTable.Rows.Count; i++)
                {
                    DataRow Newrow = NewTable.Rows[i];
                    if (row["fieldvaluename"].ToString() == Newrow["fieldvaluename"].ToString()
                     && row["usercode"].ToString() == Newrow["usercode"].ToString()
                     && (row["cname"].ToString() != "综合本位币"))
                    {
                        n = i;
                        break;
                    }
                }
                return n;
            }
            /// <summary>
            /// Three key columns, then 16 decimal columns per currency in CnameHash order. Example: 3
            /// currencies give 3 + 48 = 51 columns. A duplicate FullName would throw on Add.
            /// </summary>
            public DataTable AddCidColumn(DataTable dt)
            {
                DataTable NewTable = new DataTable();
                NewTable.Columns.Add("fieldvaluename", typeof(string));
                NewTable.Columns.Add("usercode", typeof(string));
                NewTable.Columns.Add("fullname", typeof(string));
                // Currency column groups follow the row order of CnameHash, and that order sets
                // the column order of the pivoted grid.
                foreach (DataRow row in CnameHash.Rows)
                {
                    NewTable.Columns.Add(row["FullName"].ToString() + "fbeginbalancedebitfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fbeginbalancedebit", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fbeginbalancecreditfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fbeginbalancecredit", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fdebitfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fdebit", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fcreditfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fcredit", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fytddebitfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fytddebit", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fytdcreditfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fytdcredit", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fendbalancedebitfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fendbalancedebit", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fendbalancecreditfor", typeof(decimal));
                    NewTable.Columns.Add(row["FullName"].ToString() + "fendbalancecredit", typeof(decimal));
                }

                return NewTable;
            }
        }


    }
}
