/*
 * Serves a paged, searchable selector list for two kinds of entry, chosen by the "typeflag" query
 * parameter: "B" and "P". Every query is a stored procedure whose name and arguments are built
 * from the same parameter bag given to the pager's constructor. GetItemCount asks a separate count
 * procedure for the total. DoQuery, through DoQueryEx, fetches one page and keeps the procedure's
 * "itemCount" output in a field that DoSum hands back later. Each kind runs either a list search,
 * when a filter is given or only a list is asked for, or a tree walk under one parent id, and
 * fetched tables pass through DisposeDataTable, which can add an extra leading row.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data;
using Carpa;
using CarpaServer.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Aspose.Excel;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;
namespace CarpaServer.Selector {
    /// <summary>
    /// Adds no members of its own; construction only runs the SelectorVService base constructor.
    /// </summary>
    public class ReportSelectorVService : SelectorVService {
        public ReportSelectorVService() : base() {
        }
    }

    [Serializable]
    public class ReportSelectorDS_pager : Galbenia.XiWa.Script.XWSpPagerDataSource {
        /// <summary>
        /// Holds the "itemCount" output of the last DoQueryEx call; it stays 0 until a page has
        /// been fetched, so DoSum reports 0 if it is called first.
        /// </summary>
        private int _itemCount;

        /// <summary>
        /// The connection string is read from the current user's info at construction time.
        /// </summary>
        public ReportSelectorDS_pager(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) {
            // Every query below reads only this bag, so its keys must be set before any query
            // runs.
            this.queryParams = pageParams;
        }

        /// <summary>
        /// The paging arithmetic and the choice of procedure are all in DoQueryEx.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count) {
            return DoQueryEx(dbHelper, first, count);
        }


        /// <summary>
        /// Returns no sums (null) and only the row total, taken from _itemCount rather than from
        /// the database, so it depends on DoQueryEx having already run with the same parameters.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount) {
            itemCount = _itemCount;
            return null;
        }

        /// <summary>
        /// 获取查询总数
        /// </summary>
        public override int GetItemCount() {
            // Builds the same arguments as DoQueryEx but calls the "...Count" procedures with no
            // PageNo, PageSize or itemCount output, and takes the total from the procedure's
            // return value; it opens and disposes its own DbHelper, and any typeflag other than
            // "B" or "P" leaves count at 0.
            string sql = "";
            string sParId = "";
            string sParIdField = "";
            string sSqlForWhere = " 1=1 ";
            string OperatorID = "";
            string BranchId="";
            int count = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {

                // Queries run for the operator named in "operatorid" when it is non-empty,
                // otherwise for the current user's ID.
                if (queryParams.ContainsKey("operatorid") && !string.IsNullOrEmpty((string)queryParams["operatorid"]))
                    OperatorID = queryParams.GetValue<string>("operatorid");
                else
                    OperatorID = AppUtils.UserInfo.UserID;
                // " 1=1 " keeps the where text valid when no extra condition is given; the
                // caller's text is appended with no separator, so the result is " 1=1 " followed
                // by that text verbatim.
                if (queryParams.ContainsKey("sqlforwhere") && !string.IsNullOrEmpty((string)queryParams["sqlforwhere"]))
                    sSqlForWhere += queryParams["sqlforwhere"].ToString();
                // 1 is used whenever neither spelling of the key is present.
                int bDisplayStop = 1;

                switch (queryParams["typeflag"].ToString()) {
                    case "B":
                        //如果获取的是往来单位树
                        BranchId = queryParams.ContainsKey("parentcontrolid") && !string.IsNullOrEmpty((string)queryParams["parentcontrolid"])
                                           ? queryParams["parentcontrolid"].ToString() : "00001";
                        // Only "00000", "00001" and ids starting with "00004" are kept; e.g.
                        // "000040012" stays, while "00002" becomes "00001", as does a missing or
                        // empty parentcontrolid.
                        if ((BranchId != "00000") && (BranchId != "00001") && (BranchId.Substring(0, 5) != "00004")) BranchId = "00001";
                        // The mixed-case key wins over the lower-case one when both are present.
                        if (queryParams.ContainsKey("bDisplayStop"))
                            bDisplayStop = queryParams.GetValue<int>("bDisplayStop");
                        else if (queryParams.ContainsKey("bdisplaystop"))
                            bDisplayStop = queryParams.GetValue<int>("bdisplaystop");
                        // List mode is chosen when a non-empty filter is given or isonlylist is
                        // "1"; otherwise the tree under one parent is counted.
                        if ((queryParams.ContainsKey("filter") && !string.IsNullOrEmpty((string)queryParams["filter"]))
                            || (queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")) {

                            dbHelper.AddParameter("nSearchType", 0);
                            // selecttype must be numeric text, since Convert.ToInt32 is applied to
                            // it.
                            dbHelper.AddParameter("custom1", Convert.ToInt32(queryParams["selecttype"].ToString()));
                            // The filter is wrapped in percent signs, e.g. "abc" becomes "%abc%",
                            // the SQL LIKE wildcard form for matching anywhere in a value.
                            dbHelper.AddParameter("custom2", "%" + queryParams["filter"].ToString() + "%");
                            dbHelper.AddParameter("OperatorID", OperatorID);
                            dbHelper.AddParameter("Branchid", BranchId);
                            dbHelper.AddParameter("bDisplayStop", bDisplayStop);
                            dbHelper.AddParameter("where", sSqlForWhere);
                            sql = "FN_TCGetBtypeListCount";
                        }
                        else {
                            dbHelper.AddParameter("usertype", Convert.ToInt32(queryParams["selecttype"].ToString()));
                            // paridfield holds the name of another key in queryParams whose value
                            // is the parent id; e.g. paridfield "parid" with parid "00012" gives
                            // szparid "00012", and a missing or empty value gives the root
                            // "00000".
                            sParIdField = queryParams["paridfield"].ToString();
                            sParId = queryParams.ContainsKey(sParIdField) && !string.IsNullOrEmpty((string)queryParams[sParIdField])
                                         ? queryParams[sParIdField].ToString() : "00000";
                            dbHelper.AddParameter("szparid", sParId);
                            dbHelper.AddParameter("OperatorID", OperatorID);
                            dbHelper.AddParameter("Branchid", BranchId);
                            dbHelper.AddParameter("bDisplayStop", bDisplayStop);
                            dbHelper.AddParameter("where", sSqlForWhere);
                            sql = "FN_TCGetBtypeTreeCount";
                        }
                        // The count comes back as the procedure's return value, not as a result
                        // set.
                        count = dbHelper.ExecuteReturnValueProcedure(sql);
                        break;
                    case "P":
                        if (queryParams.ContainsKey("bDisplayStop"))
                            bDisplayStop = queryParams.GetValue<int>("bDisplayStop");
                        else if (queryParams.ContainsKey("bdisplaystop"))
                            bDisplayStop = queryParams.GetValue<int>("bdisplaystop");
                        // The product list count passes only the filter, stop flag, operator and
                        // where text, without the QtyShow and ktypeid arguments the page query
                        // adds.
                        if ((queryParams.ContainsKey("filter") && !string.IsNullOrEmpty((string)queryParams["filter"]))
                            || (queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")) {
                            dbHelper.AddParameter("nSearchType", 0);
                            dbHelper.AddParameter("custom1", "%" + queryParams["filter"].ToString() + "%");
                            dbHelper.AddParameter("custom3", bDisplayStop);
                            dbHelper.AddParameter("OperatorID", OperatorID);
                            dbHelper.AddParameter("where", sSqlForWhere);
                            sql = "FN_TCGetPtypeListCount";
                        }
                        else {
                            sParIdField = queryParams["paridfield"].ToString();
                            sParId = queryParams.ContainsKey(sParIdField) && !string.IsNullOrEmpty((string)queryParams[sParIdField])
                                         ? queryParams[sParIdField].ToString() : "00000";
                            dbHelper.AddParameter("szparid", sParId);
                            dbHelper.AddParameter("bDisplayStop", bDisplayStop);
                            dbHelper.AddParameter("OperatorID", OperatorID);
                            dbHelper.AddParameter("where", sSqlForWhere);
                            sql = "FN_TCGetPtypeTreeCount";
                        }
                        // Same return-value call as the "B" branch, so both kinds share one count
                        // path.
                        count = dbHelper.ExecuteReturnValueProcedure(sql);
                        break;
                }

            }

            return count;
        }

        /// <summary>
        /// Runs one page and returns it after DisposeDataTable; any typeflag other than "B" or "P"
        /// leaves resultDt null, so null is returned.
        /// </summary>
        protected DataTable DoQueryEx(DbHelper dbHelper, int first, int count) {
            string sql = "";
            string sParId = "";
            string sParIdField = "";
            string sSqlForWhere = " 1=1 ";
            string OperatorID = "";
            string BranchId = "";
            // Set before the procedure runs, so it applies to the table that call returns.
            dbHelper.FieldNameToLower = true;
            if (queryParams.ContainsKey("operatorid") && !string.IsNullOrEmpty((string)queryParams["operatorid"]))
                OperatorID = queryParams.GetValue<string>("operatorid");
            else
                OperatorID = AppUtils.UserInfo.UserID;
            if (queryParams.ContainsKey("sqlforwhere") && !string.IsNullOrEmpty((string)queryParams["sqlforwhere"]))
                sSqlForWhere += queryParams["sqlforwhere"].ToString();
            DataTable resultDt = null;
            // Page numbers are 1-based: first=0, count=20 gives 1; first=40 gives 3; a first not
            // on a page boundary truncates, e.g. first=45 also gives 3. count must not be 0.
            int pageNo = first / count + 1;
            IHashObject hasObj;
            int bDisplayStop = 1;
            switch (queryParams["typeflag"].ToString()) {
                case "B":
                    //如果获取的是往来单位树
                    BranchId = queryParams.ContainsKey("parentcontrolid") && !string.IsNullOrEmpty((string)queryParams["parentcontrolid"])
                                       ? queryParams["parentcontrolid"].ToString() : "00001";
                    if ((BranchId != "00000") && (BranchId != "00001") && (BranchId.Substring(0, 5) != "00004")) BranchId = "00001";
                    if (queryParams.ContainsKey("bDisplayStop"))
                        bDisplayStop = queryParams.GetValue<int>("bDisplayStop");
                    else if (queryParams.ContainsKey("bdisplaystop"))
                        bDisplayStop = queryParams.GetValue<int>("bdisplaystop");
                    if ((queryParams.ContainsKey("filter") && !string.IsNullOrEmpty((string)queryParams["filter"]))
                        || (queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")) {

                        dbHelper.AddParameter("nSearchType", 0);
                        // selecttype must be numeric text here too.
                        dbHelper.AddParameter("custom1", Convert.ToInt32(queryParams["selecttype"].ToString()));
                        dbHelper.AddParameter("custom2", "%" + queryParams["filter"].ToString() + "%");
                        dbHelper.AddParameter("OperatorID", OperatorID);
                        dbHelper.AddParameter("Branchid", BranchId);
                        dbHelper.AddParameter("bDisplayStop", bDisplayStop);
                        dbHelper.AddParameter("where", sSqlForWhere);
                        dbHelper.AddParameter("PageNo", pageNo);
                        dbHelper.AddParameter("PageSize", count);
                        // The procedure fills itemCount with the total matching rows, which is
                        // read back after execution.
                        dbHelper.AddOutputParameter("itemCount", 0);
                        sql = "FN_TCGetBtypeList";
                    } else {
                        // Tree mode for "B" also passes bHaveTotal as 0, an argument the list mode
                        // does not take.
                        dbHelper.AddParameter("usertype", Convert.ToInt32(queryParams["selecttype"].ToString()));
                        sParIdField = queryParams["paridfield"].ToString();
                        sParId = queryParams.ContainsKey(sParIdField) && !string.IsNullOrEmpty((string)queryParams[sParIdField])
                                     ? queryParams[sParIdField].ToString() : "00000";
                        dbHelper.AddParameter("szparid", sParId);
                        dbHelper.AddParameter("bHaveTotal", 0);
                        dbHelper.AddParameter("OperatorID", OperatorID);
                        dbHelper.AddParameter("Branchid", BranchId);
                        dbHelper.AddParameter("bDisplayStop", bDisplayStop);
                        dbHelper.AddParameter("where", sSqlForWhere);
                        dbHelper.AddParameter("PageNo", pageNo);
                        dbHelper.AddParameter("PageSize", count);
                        dbHelper.AddOutputParameter("itemCount", 0);
                        sql = "FN_TCGetBtypeTree";
                    }
                    hasObj = new HashObject();
                    // The call returns the page as a table and the output parameters in hasObj,
                    // replacing the object created above.
                    resultDt = dbHelper.ExecuteProcedureAndOutputParameter(sql, out hasObj);
                    // Kept so DoSum can report the total without a second query; each page fetch
                    // overwrites the value from the previous one.
                    _itemCount = hasObj.GetValue<int>("itemCount");
                    break;
                case "P":
                    if (queryParams.ContainsKey("bDisplayStop"))
                        bDisplayStop = queryParams.GetValue<int>("bDisplayStop");
                    else if (queryParams.ContainsKey("bdisplaystop"))
                        bDisplayStop = queryParams.GetValue<int>("bdisplaystop");
                    if ((queryParams.ContainsKey("filter") && !string.IsNullOrEmpty((string)queryParams["filter"]))
                        || (queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")) {
                        dbHelper.AddParameter("nSearchType", 0);
                        dbHelper.AddParameter("custom1", "%" + queryParams["filter"].ToString() + "%");
                        // QtyShow true gives 1, anything else or a missing key gives 0; a missing
                        // ktypeid becomes empty text.
                        dbHelper.AddParameter("custom2", (queryParams.ContainsKey("QtyShow") && queryParams.GetValue<bool>("QtyShow")) ? 1 : 0);
                        dbHelper.AddParameter("custom3", bDisplayStop);
                        dbHelper.AddParameter("szKtypeid", queryParams.ContainsKey("ktypeid") ? queryParams.GetValue<string>("ktypeid", "") : "");
                        dbHelper.AddParameter("OperatorID", OperatorID);
                        dbHelper.AddParameter("where", sSqlForWhere);
                        dbHelper.AddParameter("PageNo", pageNo);
                        dbHelper.AddParameter("PageSize", count);
                        dbHelper.AddOutputParameter("itemCount", 0);
                        sql = "FN_TCGetPtypeList";
                    }
                    else {
                        sParIdField = queryParams["paridfield"].ToString();
                        sParId = queryParams.ContainsKey(sParIdField) && !string.IsNullOrEmpty((string)queryParams[sParIdField])
                                     ? queryParams[sParIdField].ToString() : "00000";
                        dbHelper.AddParameter("szparid", sParId);
                        // The tree procedure takes the same two values as the list one, under the
                        // names szktypeid and bHaveQty.
                        dbHelper.AddParameter("szktypeid", queryParams.ContainsKey("ktypeid") ? queryParams.GetValue<string>("ktypeid", "") : "");
                        dbHelper.AddParameter("bHaveQty", (queryParams.ContainsKey("QtyShow") && queryParams.GetValue<bool>("QtyShow")) ? 1 : 0);
                        dbHelper.AddParameter("bDisplayStop", bDisplayStop);
                        dbHelper.AddParameter("OperatorID", OperatorID);
                        dbHelper.AddParameter("where", sSqlForWhere);
                        dbHelper.AddParameter("PageNo", pageNo);
                        dbHelper.AddParameter("PageSize", count);
                        dbHelper.AddOutputParameter("itemCount", 0);
                        sql = "FN_TCGetPtypeTree";
                    }
                    hasObj = new HashObject();
                    resultDt = dbHelper.ExecuteProcedureAndOutputParameter(sql, out hasObj);
                    _itemCount = hasObj.GetValue<int>("itemCount");
                    break;
            }

            // Only a fetched table goes through DisposeDataTable; a null result skips it.
            if (resultDt != null)
                return DisposeDataTable(queryParams, resultDt);
            else
                return null;
        }

		/// <summary>
		/// Reshapes a fetched table by typeflag; whenever the working table ends up with no
		/// columns, the input table is returned unchanged.
		/// </summary>
		private DataTable DisposeDataTable(IHashObject Params , DataTable dtOld )
		{
			DataTable dtResult = new DataTable();
			switch (Params.GetValue<string>("typeflag",""))
			{
                // These flags leave dtResult as a new table with no columns, so dtOld is returned
                // at the end.
                case "A":
                case "B":
                case "C":
                case "D":
                case "E":
                case "I":
                case "K":
                    break;
                case "O":
					// Only selecttype "5" changes the data; any other value keeps the column-less
					// table and falls back to dtOld.
					if(Params.GetValue<string>("selecttype") == "5"){
                        // Clone copies the columns but no rows, so the extra row is added first
                        // and stays at index 0.
                        dtResult = dtOld.Clone();
                        DataRow dr = dtResult.NewRow();
                        foreach (DataColumn dc in dtResult.Columns) {
							// Int32 columns get 1000000 and string columns empty text, while other
							// column types keep whatever NewRow gives them; e.g. columns (id
							// Int32, name String) give a first row of (1000000, "").
							if(dc.DataType == System.Type.GetType("System.Int32"))
								dr[dc] = 1000000;
							if (dc.DataType == System.Type.GetType("System.String"))
								dr[dc] = "";
						}
                        dtResult.Rows.Add(dr);
						foreach(DataRow row in dtOld.Rows){
							// ImportRow copies each original row after the added one, keeping
							// their order.
							dtResult.ImportRow(row);
						}
					}
					break;
                case "P":
                // These flags return the fetched table itself rather than a copy.
                case "V":
                case "N":
					dtResult = dtOld;
					break;
				case "W":
				default:
				break;
			}

			// Also covers the null case, so the caller always gets dtOld back when no reshaped
			// table was built.
			if(dtResult == null || dtResult.Columns.Count==0)
				return dtOld;
			else
				return dtResult;
		}

        /// <summary>
        /// first 0 and count 14 give page 1 with 14 rows; like any DoQuery call it also updates
        /// _itemCount, and the caller's DbHelper is left open for the caller to dispose.
        /// </summary>
        public DataTable QueryBaseInfo(DbHelper dbHelper) {
            DataTable baseInfo = DoQuery(dbHelper, 0, 14);
            return baseInfo;
        }
    }
}
