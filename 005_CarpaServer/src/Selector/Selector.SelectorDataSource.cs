/*
 * Backs a selector widget that looks up many kinds of base records through one data source. The
 * request's typeflag picks a branch, and each branch binds its own parameter set and calls a list
 * or tree stored procedure; one case runs plain SQL instead. Most branches use the list procedure
 * when a filter is given or isonlylist is "1". Otherwise they use the tree procedure, reading the
 * parent id from the request key named by paridfield. DisposeDataTable then post-processes the
 * result, and QueryBaseInfo runs the same path with a caller-supplied DbHelper.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Selector
{
    /// <summary>
    /// 选择小工具的数据源。
    /// </summary>
    [Serializable]
    public class ReportSelectorDS : XWDbPagerDataSource
    {

        /// <summary>
        /// Keeps the request bag; every value DoQueryEx reads comes from it.
        /// </summary>
        public ReportSelectorDS(IHashObject pageParams) :
            base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// Both the pager path and QueryBaseInfo arrive here, so they share DoQueryEx's logic.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            return DoQueryEx(dbHelper);
        }

        /// <summary>
        /// 执行在选择小工具中要执行的查询操作。
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected DataTable DoQueryEx(DbHelper dbHelper)
        {
            string strProcName = "";
            string szParId = "";
            string ParidField = "";
            string strSql = "";
            string sWhere = (" 1=1 ");
            string cBranchType = "";
            string operatorid = "";
            // Set before any branch runs, so it applies to whichever query executes below.
            dbHelper.FieldNameToLower = true;

            // The request's operatorid wins only when it is a non-empty string; a non-string value
            // fails the as cast and falls back to the logged-in user.
            if (queryParams.ContainsKey("operatorid") && !String.IsNullOrEmpty(queryParams["operatorid"] as string))
            {
                operatorid = queryParams.GetValue<String>("operatorid");
            }
            else
            {
                operatorid = AppUtils.UserInfo.UserID;
            }
            // sqlforwhere is appended directly to " 1=1 " with no separator, so it must carry its
            // own connector. For example, " and a=1" gives " 1=1  and a=1". When the value is
            // absent, the text still matches every row.
            if (queryParams.ContainsKey("sqlforwhere") && !String.IsNullOrEmpty(queryParams["sqlforwhere"] as string))
            {
                sWhere += queryParams["sqlforwhere"].ToString();
            }
            DataTable dataTable = null;

            // typeflag must be present; a flag with no matching case leaves dataTable null and the
            // method returns null.
            switch (queryParams["typeflag"].ToString())
            {
                // For this case the branch is parentcontrolid when given and an empty string
                // otherwise.
                case "A":
                    cBranchType = "";
                    if (queryParams.ContainsKey("parentcontrolid") && !String.IsNullOrEmpty(queryParams["parentcontrolid"] as string))
                    {
                        cBranchType = (queryParams["parentcontrolid"]).ToString();
                    }
                    // Chooses the list procedure when a filter is typed or isonlylist is "1"; the
                    // filter is wrapped in % on both sides, so "abc" is searched as "%abc%".
                    if (queryParams.ContainsKey("filter") && !String.IsNullOrEmpty(queryParams["filter"] as string) || ((queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")))
                    {
                        dbHelper.AddParameter("nSearchType", 0);
                        dbHelper.AddParameter("custom1", ("%" + queryParams["filter"].ToString() + "%"));
                        // selecttype must be numeric text: "12" binds 12, while non-numeric text
                        // makes Convert.ToInt32 throw a FormatException.
                        dbHelper.AddParameter("custom2", ((Convert.ToInt32(queryParams["selecttype"].ToString()))));
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("Branchid", cBranchType);
                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetAtypeListForWhere";
                    }
                    else
                    {
                        // paridfield names another request key that holds the parent id. For
                        // example, paridfield "parid" with parid "00012" binds "00012". A missing
                        // or empty parent falls back to "00000".
                        ParidField = (queryParams["paridfield"]).ToString();
                        szParId = ((queryParams.ContainsKey(ParidField) && !String.IsNullOrEmpty(queryParams[ParidField] as string)) ? queryParams[ParidField].ToString() : "00000");
                        dbHelper.AddParameter("szparid", szParId);
                        dbHelper.AddParameter("subjecttype", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("Branchid", cBranchType);
                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetAtypeTreeForWhere";
                    }
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                #region 客户类型
                // Same list/tree choice as case A, but no branch value is bound and selecttype
                // goes in as usertype.
                case "C":
                    if (queryParams.ContainsKey("filter") && !String.IsNullOrEmpty(queryParams["filter"] as string) || ((queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")))
                    {
                        dbHelper.AddParameter("nSearchType", (0));
                        dbHelper.AddParameter("searStr", ("%" + queryParams["filter"].ToString() + "%"));
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("usertype", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetBCtypeList";
                    }
                    else
                    {
                        ParidField = (queryParams["paridfield"]).ToString();
                        szParId = ((queryParams.ContainsKey(ParidField) && !String.IsNullOrEmpty(queryParams[ParidField] as string)) ? queryParams[ParidField].ToString() : "00000");
                        dbHelper.AddParameter("szparid", szParId);
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("usertype", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetBCtypeTree";
                    }
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                #endregion
                // Always uses the list procedure and binds no operator or branch.
                case "I":
                    dbHelper.AddParameter("nSearchType", (0));
                    dbHelper.AddParameter("sSearStr", ("%" + queryParams["filter"].ToString() + "%"));
                    dbHelper.AddParameter("CardState", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                    dbHelper.AddParameter("where", sWhere);
                    strProcName = "FN_TCGetVCtypeListForWhere";
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                // Branch starts at "00001" and is then replaced by parentcontrolid when one is
                // given.
                case "D":
                    cBranchType = "00001";
                    if (queryParams.ContainsKey("parentcontrolid") && !String.IsNullOrEmpty(queryParams["parentcontrolid"] as string)) { cBranchType = (queryParams["parentcontrolid"]).ToString(); };
                    // A non-empty value of five characters or fewer is kept as is. A longer value
                    // is kept only if it starts with "00000", "00001" or "00004". So "0000100003"
                    // stays, while "0000200001" is reset to "00001".
                    if (String.IsNullOrEmpty(cBranchType) || (cBranchType.Length > 5 && cBranchType.Substring(0, 5) != "00000" && cBranchType.Substring(0, 5) != "00001" && cBranchType.Substring(0, 5) != "00004")) cBranchType = "00001";
                    if (queryParams.ContainsKey("filter") && !String.IsNullOrEmpty(queryParams["filter"] as string) || ((queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")))
                    {
                        dbHelper.AddParameter("nSearchType", (0));
                        dbHelper.AddParameter("custom1", ("%" + queryParams["filter"].ToString() + "%"));
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("BranchId", cBranchType);

                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetDeptList";
                    }
                    else
                    {
                        ParidField = (queryParams["paridfield"]).ToString();
                        szParId = ((queryParams.ContainsKey(ParidField) && !String.IsNullOrEmpty(queryParams[ParidField] as string)) ? queryParams[ParidField].ToString() : "00000");
                        dbHelper.AddParameter("szparid", szParId);
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("BranchId", cBranchType);

                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetDeptTree";
                    }
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                case "O":
                    // selecttype "101" skips the stored procedures and queries ptypebartype
                    // directly.
                    if (queryParams["selecttype"].ToString() == "101")
                    {
                        string strBarcodetype = @"select BarTypeID,BarName,DisplayBarName,BarCheckDigit,PRI,PrintFirst from ptypebartype {0} order by printfirst desc,pri";
                        string strWhereBarcodetype;
                        // An empty filter puts nothing into {0}, so all rows come back in the
                        // fixed order. Otherwise one @barfilter parameter feeds both LIKE
                        // conditions.
                        if (string.IsNullOrEmpty(queryParams["filter"].ToString()))
                        {
                            strWhereBarcodetype = "";
                        }
                        else
                        {
                            strWhereBarcodetype = " where barname like @barfilter or displaybarname like @barfilter";
                            dbHelper.AddParameter("barfilter", "%" + queryParams["filter"].ToString() + "%");
                        };
                        // Only the fixed where text is placed into {0}; the filter value travels
                        // as a parameter.
                        strBarcodetype = string.Format(strBarcodetype, strWhereBarcodetype);
                        dataTable = dbHelper.ExecuteSQL(strBarcodetype);
                    }
                    else
                    {

                        dbHelper.AddParameter("seaStr", ("%" + queryParams["filter"].ToString() + "%"));
                        dbHelper.AddParameter("OtherType", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                        // This branch needs parentcontrolid in the request, since it is read
                        // without a ContainsKey check.
                        dbHelper.AddParameter("AssistType", queryParams["parentcontrolid"].ToString());
                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetOtypeListForWhere";
                        dataTable = dbHelper.ExecuteProcedure(strProcName);
                    }
                    break;
                // selecttype carries two comma-separated parts: "P1,2" binds ptypeid "P1" and
                // priceMode "2". A value with no comma has no second part, and the Split index
                // throws.
                case "R":
                    string priceTypeId = queryParams["selecttype"].ToString().Split(',')[0].ToString();
                    string priceMode = queryParams["selecttype"].ToString().Split(',')[1].ToString();
                    dbHelper.AddParameter("ptypeid", priceTypeId);
                    dbHelper.AddParameter("priceMode", priceMode);
                    dbHelper.AddParameter("OperatorID", operatorid);
                    strProcName = "FN_FZGetPriceAndDiscount";
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                case "N":
                    dbHelper.AddParameter("nSearchType", (0));
                    dbHelper.AddParameter("sSearStr", ("%" + queryParams["filter"].ToString() + "%"));
                    dbHelper.AddParameter("szid", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                    // ktypeid and ptypeid are always empty here, with commtype fixed at 9 and
                    // bHaveQty at 0.
                    dbHelper.AddParameter("ktypeid", ("")); dbHelper.AddParameter("ptypeid", ("")); dbHelper.AddParameter("commtype", 9);
                    dbHelper.AddParameter("bHaveQty", 0);
                    strProcName = "FN_TCGetPCtypeList";


                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                case "E":
                    cBranchType = "00001";
                    if (queryParams.ContainsKey("parentcontrolid") && !String.IsNullOrEmpty(queryParams["parentcontrolid"] as string)) { cBranchType = (queryParams["parentcontrolid"]).ToString(); };

                    // Same branch rule as case D: a short non-empty value is kept, a long one only
                    // with one of the three listed prefixes.
                    if (String.IsNullOrEmpty(cBranchType) || (cBranchType.Length > 5 && cBranchType.Substring(0, 5) != "00000" && cBranchType.Substring(0, 5) != "00001" && cBranchType.Substring(0, 5) != "00004")) cBranchType = "00001";
                    int bDisplayStop = 1;
                    // Defaults to 1. The camel-case key is checked before the all-lower-case one,
                    // so it wins when both are present.
                    if (queryParams.ContainsKey("bDisplayStop")) { bDisplayStop = queryParams.GetValue<int>("bDisplayStop"); } else if (queryParams.ContainsKey("bdisplaystop")) { bDisplayStop = queryParams.GetValue<int>("bdisplaystop"); }
                    if (queryParams.ContainsKey("filter") && !String.IsNullOrEmpty(queryParams["filter"] as string) || ((queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")))
                    {
                        dbHelper.AddParameter("nSearchType", (0));
                        dbHelper.AddParameter("SearchStr", ("%" + queryParams["filter"].ToString() + "%"));
                        dbHelper.AddParameter("BranchId", (cBranchType));
                        dbHelper.AddParameter("bDisplayStop", (bDisplayStop));
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("UserType", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetEtypeList";
                    }
                    else
                    {
                        ParidField = (queryParams["paridfield"]).ToString();
                        // Unlike the other tree branches, a missing parent id falls back to an
                        // empty string rather than "00000".
                        szParId = ((queryParams.ContainsKey(ParidField) && !String.IsNullOrEmpty(queryParams[ParidField] as string)) ? queryParams[ParidField].ToString() : "");

                        dbHelper.AddParameter("szparid", szParId);
                        dbHelper.AddParameter("BranchId", (cBranchType));
                        dbHelper.AddParameter("bDisplayStop", (bDisplayStop));
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("UserType", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                        dbHelper.AddParameter("where", sWhere);
                        strProcName = "FN_TCGetEtypeTree";
                    }
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                #region 仓库
                case "K":
                    cBranchType = "";
                    if (queryParams.ContainsKey("parentcontrolid") && !String.IsNullOrEmpty(queryParams["parentcontrolid"] as string)) { cBranchType = (queryParams["parentcontrolid"]).ToString(); };
                    // The test is inverted compared with the other cases. A typed filter always
                    // goes to the list procedure. Without one, the list is still used when
                    // parentcontrolid has a comma after its first character or isonlylist is "1";
                    // otherwise the tree is used.
                    if (!queryParams.ContainsKey("filter") || String.IsNullOrEmpty(queryParams["filter"] as string))
                    {
                        // For example, "00001,00002" gives IndexOf 5 and selects the list. A
                        // leading comma gives 0 and does not count.
                        if (cBranchType.IndexOf(",") > 0 || ((queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")))
                        {
                            dbHelper.AddParameter("nSearchType", (0));
                            // Here custom1 carries selecttype and custom2 the filter, the reverse
                            // of case A.
                            dbHelper.AddParameter("custom1", ((Convert.ToInt32(queryParams["selecttype"].ToString()))));
                            dbHelper.AddParameter("custom2", ("%" + queryParams["filter"].ToString() + "%"));
                            dbHelper.AddParameter("OperatorID", operatorid);
                            dbHelper.AddParameter("BranchId", cBranchType);
                            dbHelper.AddParameter("where", sWhere);
                            // hastransferstock defaults to 0 when the request omits it.
                            dbHelper.AddParameter("hastransferstock", queryParams.GetValue<Int32>("hastransferstock", 0));
                            strProcName = "FN_TCGetKtypeListForWhere";
                        }
                        else
                        {
                            dbHelper.AddParameter("usertype", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                            ParidField = (queryParams["paridfield"]).ToString();
                            szParId = ((queryParams.ContainsKey(ParidField) && !String.IsNullOrEmpty(queryParams[ParidField] as string)) ? queryParams[ParidField].ToString() : "00000");
                            dbHelper.AddParameter("szparid", szParId);

                            dbHelper.AddParameter("OperatorID", operatorid);
                            dbHelper.AddParameter("BranchId", cBranchType);

                            dbHelper.AddParameter("where", sWhere);
                            dbHelper.AddParameter("hastransferstock", queryParams.GetValue<Int32>("hastransferstock", 0));
                            strProcName = "FN_TCGetKtypeTreeForWhere";
                        }
                    }
                    else
                    {
                        dbHelper.AddParameter("nSearchType", (0));
                        dbHelper.AddParameter("custom1", ((Convert.ToInt32(queryParams["selecttype"].ToString()))));
                        dbHelper.AddParameter("custom2", ("%" + queryParams["filter"].ToString() + "%"));
                        dbHelper.AddParameter("OperatorID", operatorid);
                        dbHelper.AddParameter("BranchId", cBranchType);
                        dbHelper.AddParameter("where", sWhere);
                        dbHelper.AddParameter("hastransferstock", queryParams.GetValue<Int32>("hastransferstock", 0));
                        strProcName = "FN_TCGetKtypeListForWhere";
                    }
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                #endregion
                case "V":
                    string selType;
                    // selecttype is optional only in this branch; missing means no extra
                    // condition.
                    if (!queryParams.ContainsKey("selecttype"))
                    {
                        selType = "";
                    }
                    else
                    {
                        selType = (queryParams["selecttype"]).ToString();
                    }
                    switch (selType)
                    {
                        // Only "1" adds a condition, appended after any sqlforwhere text. It gives
                        // " 1=1 ... And vchtype in (" followed by the
                        // Selector_VchType.VchType_Order list and ") ".
                        case "1": sWhere += " And vchtype in (" + Selector_VchType.VchType_Order + ") "; break;
                    }
                    if (queryParams.ContainsKey("filter") && !String.IsNullOrEmpty(queryParams["filter"] as string) || ((queryParams.ContainsKey("isonlylist") && queryParams["isonlylist"].ToString() == "1")))
                    {
                        dbHelper.AddParameter("nSearchType", (0));
                        dbHelper.AddParameter("custom1", ("%" + queryParams["filter"].ToString() + "%"));

                        dbHelper.AddParameter("custom2", (""));
                        dbHelper.AddParameter("Where", sWhere);
                        // BranchType is fixed at 1 in both the list and tree calls.
                        dbHelper.AddParameter("BranchType", 1);
                        strProcName = "FN_TCGetVchtypeListForWhere";
                    }
                    else
                    {
                        ParidField = (queryParams["paridfield"]).ToString();
                        szParId = ((queryParams.ContainsKey(ParidField) && !String.IsNullOrEmpty(queryParams[ParidField] as string)) ? queryParams[ParidField].ToString() : "00000");

                        dbHelper.AddParameter("szparid", szParId);
                        dbHelper.AddParameter("ListType", "");
                        dbHelper.AddParameter("Where", sWhere);
                        dbHelper.AddParameter("BranchType", 1);
                        strProcName = "FN_TCGetVchtypeTreeForWhere";
                    }
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
                case "W":
                    dbHelper.AddParameter("nSearchType", (0));
                    dbHelper.AddParameter("sSearStr", ("%" + queryParams["filter"].ToString() + "%"));
                    // ptypeid is always empty; selecttype must be numeric and goes in as szid.
                    dbHelper.AddParameter("ptypeid", ("")); dbHelper.AddParameter("szid", (Convert.ToInt32(queryParams["selecttype"].ToString())));
                    strProcName = "FN_TCGetPStypeList";
                    dataTable = dbHelper.ExecuteProcedure(strProcName);
                    break;
            }
            // A null table, from an unmatched typeflag, is returned without post-processing.
            if (dataTable != null) return DisposeDataTable(queryParams, dataTable); else return null;
        }
        /// <summary>
        /// Only case O with selecttype "5" reshapes the result. Every other flag leaves
        /// dtSearchResult as a table with no columns, so dtOld is returned unchanged.
        /// </summary>
        DataTable DisposeDataTable(IHashObject Params, DataTable dtOld)
        {
            DataTable dtSearchResult = new DataTable();
            DataRow newrow;
            switch (Params.GetValue<string>("typeflag", ""))
            {
                case "A":
                case "B":
                case "C":
                case "D":
                case "E":
                case "I":
                case "K":
                    break;
                case "O":
                    if (Params.GetValue<string>("selecttype") == "5")
                    {
                        // Clone copies the schema without rows. The new first row gets 1000000 in
                        // Int32 columns and "" in string columns, leaves other types at their
                        // defaults, and is followed by every original row.
                        dtSearchResult = dtOld.Clone();
                        newrow = dtSearchResult.NewRow();
                        foreach (DataColumn c in dtSearchResult.Columns)
                        {
                            if (c.DataType == System.Type.GetType("System.Int32")) newrow[c] = 1000000;
                            if (c.DataType == System.Type.GetType("System.String")) newrow[c] = "";
                        };
                        dtSearchResult.Rows.Add(newrow);
                        foreach (DataRow r in dtOld.Rows) dtSearchResult.ImportRow(r);
                    }
                    break;
                case "P":
                case "V":
                case "N":
                case "W":
                default:
                    break;
            }
            // dtSearchResult is never null here, so the column count is what tells an untouched
            // result from a rebuilt one.
            if (dtSearchResult == null || dtSearchResult.Columns.Count == 0) return dtOld; else return dtSearchResult;
        }

        /// <summary>
        /// Public entry that runs the full selector query with a DbHelper from the caller instead
        /// of the pager's.
        /// </summary>
        public DataTable QueryBaseInfo(DbHelper dbHelper)
        {
            return DoQuery(dbHelper);
        }

    }

    /// <summary>
    /// Holds the comma-separated vchtype list that case V puts into its IN clause. The field is
    /// public, static and not readonly, so an assignment anywhere changes the filter for all later
    /// queries.
    /// </summary>
    public static class Selector_VchType
    {
        public static string VchType_Order = "7,8,210,211,214,220,221,223";
    }
}
