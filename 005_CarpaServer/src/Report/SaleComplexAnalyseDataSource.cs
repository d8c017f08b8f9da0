/*
 * Builds a paged sales analysis report. Each page query first rebuilds the dimension, quantity,
 * total, sort and subtotal field lists from the request parameters. It then runs a record-range
 * query and rewrites the xslbz and jshjbz columns into percentages of their overall summary
 * totals. A "GridDisplayMode" session value decides whether each row's own value is used, or the
 * sum over its product-and-colour or product group. That session value is consumed once and
 * removed on each read. GetSummary adds up only those of six fixed total fields that the caller
 * asked for.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaClient.SysUtils;
using System.Data;
using Galbenia.Common;
using CarpaServer.SysUtils;
using CarpaServer.DbPage;


namespace CarpaServer.Report
{
    /// <summary>
    /// 销售综合分析
    /// </summary>
    [Serializable]
    [DelayQuery()]
    public class SaleComplexAnalyseDataSource : SpDrpDbPagerDataSource,IReportTemplate
    {

        /// <summary>
        /// Starts with ptypeid, colorid and sizeid as dimensions. It clears any leftover
        /// "GridDisplayMode" so a new instance falls back to mode 3 unless the value is set again.
        /// </summary>
        public SaleComplexAnalyseDataSource() : base(AppUtils.UserInfo.ConnectionString) 
        {
            AddDimensionField("ptypeid");
            AddDimensionField("colorid");
            AddDimensionField("sizeid");
            if (SessionCacheManager.Get("GridDisplayMode") != null) SessionCacheManager.Remove("GridDisplayMode");
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // InitField must run before the wrapper is taken, because the wrapper is built from
            // the field lists it resets.
            IHashObject param = QueryParams(queryParams);
            InitField(param);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rw = GetReportQueryWrapper(true);
                // The range is 1-based and inclusive. For example, first 20 and count 10 request
                // records 21 to 30.
                rw.AddDataRecodeRange(first + 1, first + count);
                return initSource(rw.ExecuteDataProc(db));
            }
        }

        /// <summary>
        /// Counts through a wrapper built from whatever field configuration is current. It does not
        /// call InitField itself.
        /// </summary>
        protected override int GetItemsCount()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rw = GetReportQueryWrapper(true);
                return rw.ExecuteDataCountProc(db);
            }
        }

        protected override System.Data.DataTable GetSummary()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rw = GetReportQueryWrapper(true);
                IHashObject param = QueryParams(queryParams);
                string sumFields = "";
                // Wrapping the list in commas makes the test below match whole names only. For
                // example, "saleqty,taxtotal" becomes ",saleqty,taxtotal,", which contains
                // ",taxtotal," but not ",total,".
                string fields = "," + param.GetValue("ddistdetailfield", "") + ",";
                string[] totalFields = { "saleqty","saletotal","taxtotal","cctotal","tax_total","reftotal" };
                foreach (string tfield in totalFields)
                {
                    if (fields.Contains("," + tfield + ","))
                    { 
                        sumFields = sumFields + "," + tfield;
                    }
                }
                // Drops the leading comma added by the loop. For example, ",saleqty,taxtotal"
                // becomes "saleqty,taxtotal".
                if(sumFields.Length>0)sumFields=sumFields.Substring(1, sumFields.Length - 1);

                // When none of the six totals were requested, an empty table is returned and no
                // summary query runs.
                if (string.IsNullOrEmpty(sumFields)) return new System.Data.DataTable();
                rw.AddSummaryParam(sumFields.Split(','));
                return rw.ExecuteDataSummaryProc(db);
            }
        }

        /// <summary>
        /// Replaces xslbz and jshjbz in dt with percentages of grand totals that come from a
        /// separate summary query, not from summing dt. Each result is rounded to 2 places, and a
        /// zero total gives 0 instead of dividing. Any other columns are returned unchanged. A
        /// table that has neither column is returned as is.
        /// </summary>
        protected System.Data.DataTable initSource(System.Data.DataTable dt)
        {
            decimal totalSale = 0;
            decimal totalTaxSale = 0;
            // Reads the mode and then removes it, so only this call sees the value; later calls
            // fall back to 3.
            int gridDisplayMode = SessionCacheManager.Get("GridDisplayMode") != null ? Convert.ToInt32(SessionCacheManager.Get("GridDisplayMode")) : 3;
            if (SessionCacheManager.Get("GridDisplayMode") != null) SessionCacheManager.Remove("GridDisplayMode");

            string sumFields = "";
            if (dt.Columns.Contains("xslbz")) sumFields += ",xslbz";
            if (dt.Columns.Contains("jshjbz")) sumFields += ",jshjbz";

            if (string.IsNullOrEmpty(sumFields)) return dt;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper rw = GetReportQueryWrapper(true);
                rw.AddSummaryParam(sumFields.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                DataTable dtTotal = rw.ExecuteDataSummaryProc(db);
                // Each total stays 0 when the summary has no rows or holds DBNull. Every
                // percentage below then becomes 0.
                if(dtTotal.Rows.Count>0 && dt.Columns.Contains("xslbz")&&dtTotal.Rows[0]["xslbz"]!=DBNull.Value)totalSale = Convert.ToDecimal(dtTotal.Rows[0]["xslbz"]);
                if (dtTotal.Rows.Count > 0 && dt.Columns.Contains("jshjbz") && dtTotal.Rows[0]["jshjbz"] != DBNull.Value) totalTaxSale = Convert.ToDecimal(dtTotal.Rows[0]["jshjbz"]);
            }


            // Mode 3 handles each row on its own. For example, a row xslbz of 30 against a total
            // of 200 becomes 15.
            if (gridDisplayMode == 3)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if(dt.Columns.Contains("xslbz"))dr["xslbz"] = totalSale == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(dr["xslbz"]) / totalSale * 100, 2);
                    if(dt.Columns.Contains("jshjbz"))dr["jshjbz"]= totalTaxSale == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(dr["jshjbz"]) / totalTaxSale * 100, 2);
                }

            }
            else if (gridDisplayMode == 2)
            {
                // Sorting by ptypeid and colorid needs both columns in dt. The sums are keyed in
                // ht, so rows count toward their group wherever they fall.
                DataView dv = dt.DefaultView;
                dv.Sort = "ptypeid,colorid";
                DataTable dt2 = dv.ToTable();

                IHashObject ht = new HashObject();
                foreach (DataRow dr in dt2.Rows)
                {
                    // Keys look like "<ptypeid>$$$<colorid>", with "$$$xslbz" or "$$$jshjbz"
                    // appended, so one table holds both sums for every product-colour pair in dt.
                    string key = string.Format("{0}$$${1}", dr["ptypeid"].ToString(), dr["colorid"].ToString());
                    if (dt.Columns.Contains("xslbz"))
                    {
                        decimal xslbz = Convert.ToDecimal(dr["xslbz"]);
                        string keyStr = key + "$$$xslbz";
                        if (ht.ContainsKey(keyStr))
                        {
                            ht[keyStr] = xslbz + ht.GetValue<decimal>(keyStr, 0);
                        }
                        else
                        {
                            ht.Add(keyStr, xslbz);
                        }
                    }
                    if (dt.Columns.Contains("jshjbz"))
                    {
                        decimal jshjbz = Convert.ToDecimal(dr["jshjbz"]);
                        string keyStr = key + "$$$jshjbz";
                        if (ht.ContainsKey(keyStr))
                        {
                            ht[keyStr] = jshjbz + ht.GetValue<decimal>(keyStr, 0);
                        }
                        else
                        {
                            ht.Add(keyStr, jshjbz);
                        }
                    }
                }

                // Every row of a group receives the group's share, not its own. For example, rows
                // of 30 and 20 for the same pair against a total of 200 both become 25.
                foreach (DataRow dr in dt.Rows)
                {
                    string key = string.Format("{0}$$${1}", dr["ptypeid"].ToString(), dr["colorid"].ToString());
                    if (dt.Columns.Contains("xslbz"))
                    {
                        dr["xslbz"] = totalSale == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(ht.GetValue<decimal>(key + "$$$xslbz", 0)) / totalSale * 100, 2);
                    }
                    if (dt.Columns.Contains("jshjbz"))
                    {
                        dr["jshjbz"] = totalTaxSale == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(ht.GetValue<decimal>(key + "$$$jshjbz", 0)) / totalTaxSale * 100, 2);
                    }
                }
            }
            else
            {
                // Any mode other than 2 or 3 groups by ptypeid alone, in the same way as mode 2.
                DataView dv = dt.DefaultView;
                dv.Sort = "ptypeid";
                DataTable dt2 = dv.ToTable();

                IHashObject ht = new HashObject();
                foreach (DataRow dr in dt2.Rows)
                {
                    string key = dr["ptypeid"].ToString();
                    if (dt.Columns.Contains("xslbz"))
                    {
                        decimal xslbz = Convert.ToDecimal(dr["xslbz"]);
                        string keyStr = key + "$$$xslbz";
                        if (ht.ContainsKey(keyStr))
                        {
                            ht[keyStr] = xslbz + ht.GetValue<decimal>(keyStr, 0);
                        }
                        else
                        {
                            ht.Add(keyStr, xslbz);
                        }
                    }

                    if (dt.Columns.Contains("jshjbz"))
                    {
                        decimal jshjbz = Convert.ToDecimal(dr["jshjbz"]);
                        string keyStr = key + "$$$jshjbz";
                        if (ht.ContainsKey(keyStr))
                        {
                            ht[keyStr] = jshjbz + ht.GetValue<decimal>(keyStr, 0);
                        }
                        else
                        {
                            ht.Add(keyStr, jshjbz);
                        }
                    }
                }

                foreach (DataRow dr in dt.Rows)
                {
                    string key = dr["ptypeid"].ToString();
                    if (dt.Columns.Contains("xslbz"))
                    {
                        dr["xslbz"] = totalSale == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(ht.GetValue<decimal>(key + "$$$xslbz", 0)) / totalSale * 100, 2);
                    }

                    if (dt.Columns.Contains("jshjbz"))
                    {
                        dr["jshjbz"] = totalTaxSale == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(ht.GetValue<decimal>(key + "$$$jshjbz", 0)) / totalTaxSale * 100, 2);
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Rebuilds every field list from the query parameters. The layout is a matrix only when
        /// the combined field list starts with ptypeid, names colorid and sizeid somewhere, and
        /// ddistdetailfield asks for saleqty. A default subtotal is set only when the current
        /// SubtotalField does not match a requested field.
        /// </summary>
        private void InitField(IHashObject queryData)
        {

            ClearDimensionField();

            ClearAssistantKeyFields();

            ClearOtherFields();

            ClearQtyFields();
            ClearTotalFields();
            ClearMasterSortField();


            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            // Counts the non-empty comma entries. For example, "a,,b" counts 2 and builds
            // "ptypeid1,ptypeid2,".
            int categoryCount = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;


            //建立ptypeid1++数组
            StringBuilder ptypeids = new StringBuilder();
            for (int i = 1; i <= categoryCount; i++)
                ptypeids.Append("ptypeid" + i + ",");

            //重定义表体
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            // The result is dlistfield, then ddistdetailfield, then either the ptypeidN list or a
            // single "ptypeid1" when dlistfield mentions ptypecategory. For example,
            // "ptypecategory,btypeid" with "saleqty" and two categories becomes
            // "ptypecategory,btypeid,saleqty,ptypeid1,ptypeid2,".
            dlistfield = string.Format("{0},{1},{2}", dlistfield, queryData.GetValue<string>("ddistdetailfield", ""),
                dlistfield.IndexOf("ptypecategory") != -1 ? (string.IsNullOrEmpty(ptypeids.ToString()) ? "ptypeid1" : ptypeids.ToString()) : "");

            //控制矩阵
            bool matrix = false;
            // Only the first token is compared exactly. colorid, sizeid and saleqty are found as
            // substrings anywhere.
            matrix = dlistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)[0].Equals("ptypeid")
                && dlistfield.IndexOf("colorid") != -1 && dlistfield.IndexOf("sizeid") != -1
                && queryData.GetValue<string>("ddistdetailfield", "").IndexOf("saleqty") != -1;
                
            int gridDisplayMode = 3;
            if (matrix)
            {
                gridDisplayMode = SessionCacheManager.Get("GridDisplayMode") != null ? Convert.ToInt32(SessionCacheManager.Get("GridDisplayMode")) : 3;
                AddDimensionField("ptypeid");
                AddDimensionField("colorid");
                AddDimensionField("sizeid");
            }
            else
            {
                // Outside the matrix layout, the display dimension is set to 3 and no dimension
                // fields are added.
                SetDisplayDimendion(3);
            }

            // Removes the ptypecategory token so that it is not classified as a field. The
            // ptypeidN names added above take its place.
            dlistfield = dlistfield.Replace("ptypecategory,", "");


            string[] fields = dlistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);


            foreach (string field in fields)
            {
                // The checks run in order, so a name containing both "saleqty" and "total" becomes
                // a quantity field with a companion named field + "Expand".
                if (field.ToLower().IndexOf("saleqty") != -1)
                    AddQtyField(field, field + "Expand");
                else if (field.ToLower().IndexOf("total") != -1)
                    AddTotalField(field);
                else
                {
                    if (!matrix)
                    {
                        // A substring test against the raw dlistfield. Fields listed there become
                        // master sort fields; fields only in ddistdetailfield become other fields.
                        if (queryData.GetValue<string>("dlistfield", "").IndexOf(field) != -1)
                            AddMasterSortField(field);
                        else
                            AddOtherField(field);
                    }
                    else if (!field.Equals("ptypeid") && !field.Equals("colorid") && !field.Equals("sizeid"))
                        AddAssistantKeyField(field);
                }
            }

            // Builds a lower-cased, comma-joined list of every requested field, with ptypecategory
            // expanded to ptypeid1..N.
            string subMethod = CheckFieldExists(queryData, "", "");

            // The current subtotal is kept when either its prefix before '_' or its full name is a
            // requested field. For example, "ptypeid_pusercode" survives when ptypeid is
            // requested.
            bool subtotalExists = !string.IsNullOrEmpty(SubtotalField)
                && (("," + subMethod + ",").Contains("," + SubtotalField.Split(new[] { '_' })[0] + ",")
                    || ("," + subMethod + ",").Contains("," + SubtotalField + ","));

            if (!subtotalExists)
            {
                string fd = null;
                // The default follows the first requested field. For example, "btypeid,saleqty"
                // gives "btypeid_busercode". A first field not listed leaves fd null, and null is
                // then passed on.
                switch (subMethod.Split(new[] { ',' })[0])
                {
                    case "btypeid":
                        fd = "btypeid_busercode";
                        break;
                    case "branchid":
                        fd = "branchid_bcusercode";
                        break;
                    case "ptypeid1":
                        fd = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                        fd = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        fd = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        fd = "sizeid_psusercode";
                        break;
                    case "assist1":
                        fd = "assist1";
                        break;
                    case "assist2":
                        fd = "assist2";
                        break;
                    case "assist3":
                        fd = "assist3";
                        break;
                    case "assist4":
                        fd = "assist4";
                        break;
                    case "assist5":
                        fd = "assist5";
                        break;
                    case "assist6":
                        fd = "assist6";
                        break;
                    case "assist7":
                        fd = "assist7";
                        break;
                    case "assist8":
                        fd = "assist8";
                        break;
                    default:
                        break;
                }
                SetDefaultSubTotalField(fd);
            }
        }



        /// <summary>
        /// 检查字段值是否存在
        /// </summary>
        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
            // Builds the full requested-field list. ptypecategory is replaced by one ptypeidN per
            // comma entry, and the two extra lists are merged in. Empty entries are collapsed, the
            // outer commas trimmed, and everything lower-cased.
            string sf = "";
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            // The default "1" gives one category, so ptypecategory expands to "ptypeid1,".
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            string ddistdetailfield = queryData.GetValue<string>("ddistdetailfield", "");

            string[] categoryFields = ptypecategory.Split(',');
            ptypecategory = "";
            // The name is appended in the increment step, so the empty loop body still builds
            // "ptypeid1,...,ptypeidN," for N entries. Empty entries are counted too.
            for (int i = 0; i < categoryFields.Length; ptypecategory = ptypecategory + "ptypeid" + (i + 1) + ",", i++) ;
            if (dlistfield.Contains("ptypecategory")) dlistfield = dlistfield.Replace("ptypecategory", ptypecategory);else ptypecategory="";

            // For example, dlistfield "ptypecategory,btypeid" with two categories and
            // ddistdetailfield "saleqty" first gives ",,ptypeid1,ptypeid2,,btypeid,saleqty,,".
            // Collapsing and trimming then yields "ptypeid1,ptypeid2,btypeid,saleqty".
            sf = string.Format(",{0},{1},{2},{3},", dlistfieldEx, dlistfield, ddistdetailfield, ddistdetailfieldEx);
            while (sf.Contains(",,")) sf = sf.Replace(",,", ",");


            return sf.Trim(',').ToLower();

        }
          
    
        #region 报表菜单权限控制

        /// <summary>
        /// 报表打印按钮是否可用
        /// </summary>
        public IHashObject ReportPowerList
        {
            // A new table is built on each read, holding the print permission under
            // "ReportPrintEnable".
            get
            {
                IHashObject result = new HashObject();
                result.Add("ReportPrintEnable", UserLimit.XSZHFX_DY);
                return result;
            }
        }
        #endregion 报表菜单权限控制
    }
}
