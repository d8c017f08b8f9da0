/*
 * Supplies a paged lookup grid of custom-item values for a bill, and the grid's columns are
 * decided at query time. DoQuery branches on customitemfrom. "1" reads CustomReferenceValue rows
 * and splits each multi-part name into one column per referenced xw_SelfDataType. "0" lists
 * xw_SelfData rows in a single column named by customitemname. For sale lookups,
 * AddValidByMoreCustom or AddValidByBaseCustom limits the results to ids with positive
 * GOODSSTOCKS_QTY for the product. ExpandColumn reports the column names to the grid, and for "1"
 * it uses BillCustomItemHelper.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
	[Serializable]
    public class BillCustomItemData : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// No parameter gets a default, so DoQuery and ExpandColumn produce nothing when the
        /// dictionary is empty or has no customitemfrom.
        /// </summary>
        public BillCustomItemData(IHashObject param)
			: base(UserInfo.ConnectionString)
		{
            queryParams = param;

		}

        /// <summary>
        /// Internal so that BillCustomItemHelper can reuse it; null becomes an empty string and
        /// single quotes are doubled.
        /// </summary>
        internal static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 增加自定义项验证
        /// </summary>
        /// <returns></returns>
        string AddValidByMoreCustom(string sql)
        {
            // The stock filter applies only when all three hold: alldata is not "1", issale is
            // "1", and no fullnamevalue search text was given. Otherwise sql comes back unchanged,
            // so a text search never applies the stock filter.
            if (queryParams.GetValue<string>("alldata", "") != "1" && queryParams.GetValue<string>("issale", "") == "1" && queryParams.GetValue<string>("fullnamevalue") == null)
            {
                // Opens an "and id in (" subquery over stock rows with qty above zero for the
                // product in typeid; the closing parenthesis is added with the Iscombined test, so
                // every branch in between may only append "and" conditions.
                sql += " and id in (select gq.ItemID from GOODSSTOCKS_QTY gq where gq.qty > 0 and gq.ptypeid= '" + SqlText(queryParams["typeid"]) + "'";
                if (SysData.Costing == 3)//先进先出的判断
                {
                    // When Costing is 3 and goodsnumberprice is 0, -1 or absent (read as 0), only
                    // warehouse and cargo are filtered. Any other price also pins producedate,
                    // validdate, goodsnumber and cost price, and a blank one matches an empty
                    // string; for example, price 12.5 with no producedate adds "and
                    // gq.producedate= ''".
                    if (queryParams.GetValue<decimal>("goodsnumberprice", 0) == 0 || queryParams.GetValue<decimal>("goodsnumberprice", 0) == -1)
                    {
                        // ktypeid and cargoid only narrow the subquery when they are non-empty.
                        if (queryParams.GetValue<string>("ktypeid", "") != "" && queryParams.GetValue<string>("ktypeid", "") != null)
                            sql += " and gq.ktypeid= '" + SqlText(queryParams["ktypeid"]) + "'";
                        if (queryParams.GetValue<string>("cargoid", "") != "" && queryParams.GetValue<string>("cargoid", "") != null)
                            sql += " and gq.cargoid= '" + SqlText(queryParams["cargoid"]) + "'";
                    }
                    else
                    {
                        if (queryParams.GetValue<string>("ktypeid", "") != "" && queryParams.GetValue<string>("ktypeid", "") != null)
                            sql += " and gq.ktypeid= '" + SqlText(queryParams["ktypeid"]) + "'";
                        if (queryParams.GetValue<string>("cargoid", "") != "" && queryParams.GetValue<string>("cargoid", "") != null)
                            sql += " and gq.cargoid= '" + SqlText(queryParams["cargoid"]) + "'";
                        if (queryParams.GetValue<string>("producedate", "") == "" || queryParams.GetValue<string>("producedate", "") == null)
                            sql += " and gq.producedate= '' ";
                        else
                            sql += " and gq.producedate= '" + SqlText(queryParams["producedate"]) + "'";
                        if (queryParams.GetValue<string>("validdate", "") == "" || queryParams.GetValue<string>("validdate", "") == null)
                            sql += " and gq.validdate= ''";
                        else
                            sql += " and gq.validdate= '" + SqlText(queryParams["validdate"]) + "'";
                        if (queryParams.GetValue<string>("goodsnumber", "") == "" || queryParams.GetValue<string>("goodsnumber", "") == null)
                            sql += " and gq.goodsnumber= ''";
                        else
                            sql += " and gq.goodsnumber= '" + SqlText(queryParams["goodsnumber"]) + "'";
                        if (queryParams.GetValue<string>("goodsnumberprice", "") == "" || queryParams.GetValue<string>("goodsnumberprice", "") == null)
                            sql += " and gq.goodscostprice= '' ";
                        else
                            sql += " and gq.goodscostprice= '" + SqlText(queryParams["goodsnumberprice"]) + "'";
                    }
                }
                else
                {
                    // In other costing modes, warehouse, cargo and batch number filter only when
                    // given, and dates and price are never checked.
                    if (queryParams.GetValue<string>("ktypeid", "") != "" && queryParams.GetValue<string>("ktypeid", "") != null)
                        sql += " and gq.ktypeid= '" + SqlText(queryParams["ktypeid"]) + "'";
                    if (queryParams.GetValue<string>("cargoid", "") != "" && queryParams.GetValue<string>("cargoid", "") != null)
                        sql += " and gq.cargoid= '" + SqlText(queryParams["cargoid"]) + "'";
                    if (queryParams.GetValue<string>("goodsnumber", "") != "" && queryParams.GetValue<string>("goodsnumber", "") != null)
                        sql += " and gq.goodsnumber= '" + SqlText(queryParams["goodsnumber"]) + "'";
                }
                // Limits the subquery to stock rows with Iscombined 1 and closes the parenthesis
                // opened above; the base-data version uses 0.
                sql += " and Iscombined = 1 )";
            }
            return sql;

        }
        /// <summary>
        /// Builds the same stock filter as AddValidByMoreCustom, but matches the xw_SelfData column
        /// _id and requires Iscombined 0.
        /// </summary>
        string AddValidByBaseCustom(string sql)
        {
            if (queryParams.GetValue<string>("alldata", "") != "1" && queryParams.GetValue<string>("issale", "") == "1" && queryParams.GetValue<string>("fullnamevalue") == null)
            {
                sql += " and _id in (select gq.ItemID from GOODSSTOCKS_QTY gq where gq.qty > 0 and gq.ptypeid= '" + SqlText(queryParams["typeid"]) + "'";
                if (SysData.Costing == 3)//先进先出的判断
                {
                    if (queryParams.GetValue<decimal>("goodsnumberprice", 0) == 0 || queryParams.GetValue<decimal>("goodsnumberprice", 0) == -1)
                    {
                        if (queryParams.GetValue<string>("ktypeid", "") != "" && queryParams.GetValue<string>("ktypeid", "") != null)
                            sql += " and gq.ktypeid= '" + SqlText(queryParams["ktypeid"]) + "'";
                        if (queryParams.GetValue<string>("cargoid", "") != "" && queryParams.GetValue<string>("cargoid", "") != null)
                            sql += " and gq.cargoid= '" + SqlText(queryParams["cargoid"]) + "'";
                    }
                    else
                    {
                        if (queryParams.GetValue<string>("ktypeid", "") != "" && queryParams.GetValue<string>("ktypeid", "") != null)
                            sql += " and gq.ktypeid= '" + SqlText(queryParams["ktypeid"]) + "'";
                        if (queryParams.GetValue<string>("cargoid", "") != "" && queryParams.GetValue<string>("cargoid", "") != null)
                            sql += " and gq.cargoid= '" + SqlText(queryParams["cargoid"]) + "'";
                        if (queryParams.GetValue<string>("producedate", "") == "" || queryParams.GetValue<string>("producedate", "") == null)
                            sql += " and gq.producedate= '' ";
                        else
                            sql += " and gq.producedate= '" + SqlText(queryParams["producedate"]) + "'";
                        if (queryParams.GetValue<string>("validdate", "") == "" || queryParams.GetValue<string>("validdate", "") == null)
                            sql += " and gq.validdate= ''";
                        else
                            sql += " and gq.validdate= '" + SqlText(queryParams["validdate"]) + "'";
                        if (queryParams.GetValue<string>("goodsnumber", "") == "" || queryParams.GetValue<string>("goodsnumber", "") == null)
                            sql += " and gq.goodsnumber= ''";
                        else
                            sql += " and gq.goodsnumber= '" + SqlText(queryParams["goodsnumber"]) + "'";
                        if (queryParams.GetValue<string>("goodsnumberprice", "") == "" || queryParams.GetValue<string>("goodsnumberprice", "") == null)
                            sql += " and gq.goodscostprice= '' ";
                        else
                            sql += " and gq.goodscostprice= '" + SqlText(queryParams["goodsnumberprice"]) + "'";
                    }
                }
                else
                {
                    if (queryParams.GetValue<string>("ktypeid", "") != "" && queryParams.GetValue<string>("ktypeid", "") != null)
                        sql += " and gq.ktypeid= '" + SqlText(queryParams["ktypeid"]) + "'";
                    if (queryParams.GetValue<string>("cargoid", "") != "" && queryParams.GetValue<string>("cargoid", "") != null)
                        sql += " and gq.cargoid= '" + SqlText(queryParams["cargoid"]) + "'";
                    // Unlike the custom-item version, the batch number is skipped here when
                    // goodsnumberprice is "-1".
                    if (queryParams.GetValue<string>("goodsnumber", "") != "" && queryParams.GetValue<string>("goodsnumber", "") != null && queryParams.GetValue<string>("goodsnumberprice", "") != "-1")
                        sql += " and gq.goodsnumber= '" + SqlText(queryParams["goodsnumber"]) + "'";
                }
                sql += " and Iscombined = 0 )";
            }
            return sql;
        }
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
            // Empty parameters or a missing customitemfrom yield a table with no columns. A
            // customitemfrom other than "1" or "0" matches no case, so it also returns an empty
            // table.
            if (queryParams.Count == 0)
                return new DataTable();
            else if(queryParams["customitemfrom"] == null)
                return new DataTable();
            else
            {
                DataTable dt = new DataTable();
                switch (queryParams["customitemfrom"].ToString())
                {
                    case "1": //自定义项
                        #region 自定义项
                        // customitemid picks the CustomReferenceValue rows.
                        string strSQL = "select ReferenId,Fullname,id from CustomReferenceValue where itemsid='" + SqlText(queryParams["customitemid"]) + "'";
                        if (queryParams.GetValue<string>("fullnamevalue") != null)
                        {
                            string strFullname = SqlText(queryParams.GetValue<string>("fullnamevalue").Replace('/', 'я'));
                            strSQL = "select ReferenId,Fullname,id from CustomReferenceValue where itemsid='" + SqlText(queryParams["customitemid"]) + "' and Fullname like '%" + strFullname + "%' ";
                        }

                        strSQL = AddValidByMoreCustom(strSQL);
                        DataTable objResults;
                        objResults = dbHelper.ExecuteSQL(strSQL);
                        //数据行片断解析
                        if (objResults.Rows.Count > 0)
                        {
                            // Columns come from the first result row's ReferenId only: its
                            // 'я'-separated ids become a comma list for IN, so "3я7" becomes "3,7"
                            // and gives one column per type, named by xw_SelfDataType.name. Later
                            // rows are laid out against these same columns.
                            strSQL = "select a._id as [id] ,a.name as colname  from xw_SelfDataType a where a._Id in (" + objResults.Rows[0]["ReferenId"].ToString().Replace('я', ',') + ")";
                            DataTable objReultsColumns;
                            objReultsColumns = dbHelper.ExecuteSQL(strSQL);
                            // Column 0 is id and column 1 is datafrom, so the data columns start
                            // at index 2, which is why j starts at 2.
                            dt.Columns.Add("id");
                            dt.Columns.Add("datafrom");
                            foreach (DataRow dr in objReultsColumns.Rows)
                            {
                                dt.Columns.Add(dr["colname"].ToString());
                            }
                            //数据行片断解析
                            for (int i = 0; i < objResults.Rows.Count; i++)
                            {
                                string strrefeids = objResults.Rows[i]["ReferenId"].ToString().Replace('я', ',');
                                string strFullname = objResults.Rows[i]["Fullname"].ToString();
                                // One Fullname can hold several value rows separated by commas,
                                // and each becomes its own grid row. For example, "Redя L,Blueя M"
                                // with two columns gives the rows (Red, L) and (Blue, M), both
                                // carrying the same CustomReferenceValue id.
                                string[] strSubFullname1 = strFullname.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                //行拆分
                                foreach (string strSubFullname in strSubFullname1)
                                {
                                    string[] strfullname = strSubFullname.Split(new char[] { 'я' }, StringSplitOptions.RemoveEmptyEntries);
                                    int j = 2;
                                    DataRow dr1 = dt.NewRow();
                                    // A segment with more parts than there are data columns makes
                                    // dr1[j] throw IndexOutOfRangeException; a segment with fewer
                                    // parts leaves the remaining columns empty.
                                    foreach (string strname in strfullname)
                                    {
                                        dr1[0] = objResults.Rows[i]["id"].ToString();
                                        dr1[1] = queryParams["customitemfrom"].ToString();
                                        dr1[j] = strname;
                                        j = j + 1;
                                    }
                                    dt.Rows.Add(dr1);
                                }
                            }

                        }
                        else
                        {
                            // When no values match, the columns are still built from
                            // customPtypeItems.referenceidlist, so the grid gets its headers with
                            // no rows.
                            strSQL = "select  * from customPtypeItems where id='" + SqlText(queryParams["customitemid"]) + "'";
                            DataTable objResults1;
                            objResults1 = dbHelper.ExecuteSQL(strSQL);
                            if (objResults1.Rows.Count > 0)
                            {
                                strSQL = "select a._id as [id] ,a.name as colname  from xw_SelfDataType a where a._Id in (" + objResults1.Rows[0]["referenceidlist"].ToString().Replace('я', ',') + ")";
                                DataTable objReultsColumns;
                                objReultsColumns = dbHelper.ExecuteSQL(strSQL);
                                dt.Columns.Add("id");
                                dt.Columns.Add("datafrom");
                                foreach (DataRow dr in objReultsColumns.Rows)
                                {
                                    dt.Columns.Add(dr["colname"].ToString());
                                }
                            }
                        }
                        #endregion 
                        break;
                    case "0": //基础资料 
                        // Lists non-deleted xw_SelfData rows of type customitemid and skips rows
                        // whose ParTypeId is 'root'; fullnamevalue narrows them by substring, here
                        // without the '/' swap.
                        string strsql = "select _id,FullName from xw_SelfData where Deleted=0 and ParTypeId <> 'root' and DataTypeId='" + SqlText(queryParams["customitemid"]) + "'";
                        if (queryParams.GetValue<string>("fullnamevalue") != null)
                        {
                            strsql = "select _id,FullName from xw_SelfData where Deleted=0 and ParTypeId <> 'root' and DataTypeId='" + SqlText(queryParams["customitemid"]) + "' and FullName like '%" + SqlText(queryParams["fullnamevalue"]) + "%'";
                        }

                        strsql = AddValidByBaseCustom(strsql);
                        DataTable objResults2;
                        objResults2 = dbHelper.ExecuteSQL(strsql);
                        if (objResults2.Rows.Count > 0)
                        {
                            dt.Columns.Add("id");
                            dt.Columns.Add("datafrom");
                            // customitemname must be present, or ToString throws; ExpandColumn
                            // uses the same name, so the grid field binds to this column.
                            dt.Columns.Add(queryParams["customitemname"].ToString());
                            //数据行片断解析
                            for (int i = 0; i < objResults2.Rows.Count; i++)
                            {
                                DataRow dr = dt.NewRow();
                                dr["id"] = objResults2.Rows[i]["_id"];
                                dr["datafrom"] = queryParams["customitemfrom"].ToString();
                                dr[queryParams["customitemname"].ToString()] = objResults2.Rows[i]["FullName"];
                                dt.Rows.Add(dr);
                            }

                        }
                        else
                        {
                            // An empty result still gets the named column, but without the id and
                            // datafrom columns.
                            dt.Columns.Add(queryParams["customitemname"].ToString());
                        }
                        break;
                }
                return dt;
            }
		}

        #region IPagerDataColumnExpand 成员
        /// <summary>
        /// Declares the "customitem" column group with one caption and one data field per value
        /// column. It leaves info untouched under the same empty-parameter conditions that DoQuery
        /// checks, and it opens its own DbHelper because it runs outside DoQuery.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            if (queryParams.Count == 0)
                return;
            if (queryParams["customitemfrom"] == null)
                return;
            info.Name = "customitem";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                switch (queryParams["customitemfrom"].ToString())
                {
                    case "1":
                        #region 自定义项
                        // Captions come from customPtypeItems.referenceidlist, but when values
                        // exist DoQuery builds its columns from the first value row's ReferenId.
                        // The grid binds by name, so both lists must yield the same column names.
                        BillCustomItemHelper helper1 = new BillCustomItemHelper(dbHelper);
                        DataTable dt1 = helper1.GetGridDataByID(queryParams["customitemid"].ToString());
                        foreach (DataRow dr in dt1.Rows)
                        {
                            info.Captions.Add(dr["colname"].ToString());
                            info.DataFields.Add(dr["colname"].ToString());
                        }
                        #endregion
                        break;
                    case "0":
                        info.Captions.Add(queryParams["customitemname"].ToString());
                        info.DataFields.Add(queryParams["customitemname"].ToString());
                        break;
                }
            }
        }

        #endregion
	}

    /// <summary>
    /// Runs its queries on a DbHelper owned by the caller and never disposes it.
    /// </summary>
    public class BillCustomItemHelper
    {
        public BillCustomItemHelper(DbHelper obj)
        {
            objDbHelper = obj;
        }
        private DbHelper objDbHelper;
        public DataTable GetGridDataByID(string parms)
        {
            string strSQL = "select * from customPtypeItems where id='" + BillCustomItemData.SqlText(parms) + "'";
            DataTable objResults;
            objResults = objDbHelper.ExecuteSQL(strSQL);
            // An unknown id returns a table with no columns, so ExpandColumn adds no captions.
            if (objResults.Rows.Count == 0)
                return new DataTable();
            // Turns the 'я'-separated referenceidlist into a comma list for IN and returns one id
            // and colname row per referenced type.
            strSQL = "select a._id as [id] ,a.name as colname  from xw_SelfDataType a where a._Id in (" + objResults.Rows[0]["referenceidlist"].ToString().Replace('я', ',') + ")";
            DataTable objReultsColumns;
            objReultsColumns = objDbHelper.ExecuteSQL(strSQL);
            return objReultsColumns;
        }
    }
}
