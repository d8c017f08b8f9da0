/*
 * Runs the purchase summary report as a paged grid. Each DoQuery call rebuilds the field layout
 * from the user's chosen list and detail fields and asks a ReportQueryWrapper for one record
 * range. The row count and the column totals go through their own wrapper calls. Product, color
 * and size are set as dimension fields at construction, and again only when the list starts with
 * ptypeid and also names colorid, sizeid and a qty detail. The "GridDisplayMode" session entry is
 * read in that case and removed at construction and on each rebuild. ReportPowerList exposes two
 * permission flags.
 */
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using Galbenia.Web.Script;
using CarpaClient.SysUtils;
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

namespace CarpaServer.Report
{
    /// <summary>
    /// 采购汇总分析
    /// </summary>
    [Serializable()]
    [DelayQueryAttribute()]
    public class PurchaseTotalAnalyseDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {

        /// <summary>
        /// The connection string comes from the current user's info.
        /// </summary>
        public PurchaseTotalAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            AddDimensionField("ptypeid");
            AddDimensionField("colorid");
            AddDimensionField("sizeid");

            // Clears any leftover GridDisplayMode, so InitField falls back to display mode 3 until
            // the entry is set again.
            if (SessionCacheManager.Get("GridDisplayMode") != null) SessionCacheManager.Remove("GridDisplayMode");
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // The field lists are rebuilt from the nested QueryParams on every page fetch. The
            // dbHelper argument is not used; a new helper is opened and disposed here.
            InitField(queryParams.GetValue<IHashObject>("QueryParams"));
            using (DbHelper dbHelper1 = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true, null);
                // The range is 1-based and inclusive: first=20 and count=10 request records 21 to
                // 30.
                reportQueryWrapper.AddDataRecodeRange(first + 1, first + count);
                return reportQueryWrapper.ExecuteDataProc(dbHelper1);
            }
        }

        protected override int GetItemsCount()
        {
            // Unlike the base count, this adds no traitFields parameter and no extension handler.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true, null);
                return reportQueryWrapper.ExecuteDataCountProc(dbHelper);
            }
        }

        protected override DataTable GetSummary()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //分页前获取合计列
                var constSummaryFields = new string[] { "qty", "cgtotal", "tax_total", "reprice", "taxtotal" };
                // The detail list is lowercased and wrapped in commas, so each summable name
                // matches only as a whole token. For example, "Qty,price,TaxTotal" becomes
                // ",qty,price,taxtotal," and yields "qty,taxtotal,". QueryParams first cuts "|||"
                // values.
                string fields = "," + QueryParams(queryParams).GetValue<string>("ddistdetailfield", "").ToLower() + ",";
                string totalFields = "";
                foreach (var field in constSummaryFields)
                {
                    if (fields.Contains("," + field + ","))
                        totalFields += field + ",";
                }
                // When no summable field is selected, an empty table comes back and the database
                // is not called.
                if (string.IsNullOrEmpty(totalFields))
                    return new DataTable();
                //分页前获取合计列
                ReportQueryWrapper reportQueryWrapper = GetReportQueryWrapper(true, null);
                // The trailing comma leaves an empty entry, which RemoveEmptyEntries drops.
                reportQueryWrapper.AddSummaryParam(totalFields.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                return reportQueryWrapper.ExecuteDataSummaryProc(dbHelper);
            }
        }

        private void InitField(IHashObject queryData)
        {
            // All six field lists are emptied so that fields from the previous query don't carry
            // over.
            this.ClearDimensionField();
            this.ClearMasterSortField();
            this.ClearAssistantKeyFields();
            this.ClearOtherFields();
            this.ClearQtyFields();
            this.ClearTotalFields();
            //获取商品类别对应商品编码的位数
            string category = queryData.GetValue<string>("ptypecategory", "");
            // Counts the category levels: "2,3" gives 2 and the builder "ptypeid1,ptypeid2,".
            int categoryfield = category.Split(@",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder categoryparam = new StringBuilder();
            for (int i = 1; i <= categoryfield; i++)
                categoryparam.Append("ptypeid" + i + @",");


            string queryFields = queryData.GetValue<string>("dlistfield", "");
            //判断商品编码，颜色，尺码是否被选中
            bool contains = false;
            // Dimension mode needs three things. The first list field must be ptypeid. colorid and
            // sizeid must appear anywhere in the list string. The detail string must contain
            // "qty".
            contains = (queryFields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0]).Equals("ptypeid") && queryFields.IndexOf("colorid") != -1 && queryFields.IndexOf("sizeid") != -1
                 && queryData.GetValue<string>("ddistdetailfield", "").IndexOf("qty") != -1;
            int pdm = 3;
            if (contains)
            {
                // pdm is the grid display mode from the session, 3 when absent. Below, it decides
                // whether an existing size or color subtotal may stay.
                pdm = SessionCacheManager.Get("GridDisplayMode") != null ? Convert.ToInt32(SessionCacheManager.Get("GridDisplayMode")) : 3;
                AddDimensionField("ptypeid");
                AddDimensionField("colorid");
                AddDimensionField("sizeid");
            }
            else
            {
                this.SetDisplayDimendion(3);
            }
            //给字段赋值
            if (SessionCacheManager.Get("GridDisplayMode") != null) SessionCacheManager.Remove("GridDisplayMode");
            // Joins list, detail and, when ptypecategory is listed, one ptypeidN per level
            // (ptypeid1 if none). List "ptypecategory,btypeid", detail "qty" and levels "1,2" give
            // "ptypecategory,btypeid,qty,ptypeid1,ptypeid2,".
            queryFields = string.Format(@"{0},{1},{2}", queryFields, queryData.GetValue<string>("ddistdetailfield", ""), queryFields.IndexOf("ptypecategory") != -1
                ? string.IsNullOrEmpty(categoryparam.ToString()) ? "ptypeid1" : categoryparam.ToString() : "");
            // The comma inserted after the list means the placeholder is removed even when
            // ptypecategory was the list's last field.
            queryFields = queryFields.Replace("ptypecategory,", "");
            string[] fieldsLists = queryFields.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (var field in fieldsLists)
            {
                // Fields are sorted by substring, in this order. Any name containing "qty" is a
                // quantity field with a "<name>Expand" companion. Otherwise "total" or "reprice"
                // makes it a total field. Anything else is a key field.
                if (field.ToLower().IndexOf("qty") != -1)
                    AddQtyField(field, string.Format("{0}Expand", field));
                else if (field.ToLower().IndexOf("total") != -1 || field.ToLower().IndexOf("reprice") != -1)
                    AddTotalField(field);
                else
                {
                    // Outside dimension mode, fields found in the list string become master sort
                    // fields. The rest, such as the ptypeidN level columns, become other fields.
                    if (!contains)
                    {
                        if (queryData.GetValue<string>("dlistfield", "").IndexOf(field) != -1)
                            AddMasterSortField(field);
                        else
                            AddOtherField(field);
                    }
                    else
                    {
                        // In dimension mode the three dimensions are already added, so the
                        // remaining key fields become assistant keys.
                        if (!field.Equals("ptypeid") && !field.Equals("colorid") && !field.Equals("sizeid"))
                            AddAssistantKeyField(field);
                    }
                }
            }
            // The existing subtotal stays only when it is set and its field is listed. A size
            // subtotal also needs pdm of 3 or more, and a color subtotal pdm of 2 or more. For
            // example, "colorid_pcusercode" with pdm 1 is replaced by the default.
            if (!(!string.IsNullOrEmpty(this.SubtotalField) && CheckFieldExists(queryData)
                && (pdm >= 3 || !this.SubtotalField.Contains("size")) && (pdm >= 2 || !this.SubtotalField.Contains("color"))))
            {
                //默认行小计
                string subtotalDefaultField = null;
                // The default follows the first list field. Any unlisted name leaves null, which
                // is passed to SetDefaultSubTotalField.
                switch (queryData.GetValue<string>("dlistfield", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0])
                {
                    case "ptypecategory":
                        subtotalDefaultField = "ptypeid1_pusercode";
                        break;
                    case "etypeid":
                        subtotalDefaultField = "etypeid_efullname";
                        break;
                    case "btypeid":
                        subtotalDefaultField = "btypeid_bfullname";
                        break;
                    case "ptypeid":
                        subtotalDefaultField = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        subtotalDefaultField = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        subtotalDefaultField = "sizeid_psusercode";
                        break;
                    case "assist1":
                        subtotalDefaultField = "assist1";
                        break;
                    case "assist2":
                        subtotalDefaultField = "assist2";
                        break;
                    case "assist3":
                        subtotalDefaultField = "assist3";
                        break;
                    case "assist4":
                        subtotalDefaultField = "assist4";
                        break;
                    case "assist5":
                        subtotalDefaultField = "assist5";
                        break;
                    case "assist6":
                        subtotalDefaultField = "assist6";
                        break;
                    case "assist7":
                        subtotalDefaultField = "assist7";
                        break;
                    case "assist8":
                        subtotalDefaultField = "assist8";
                        break;
                }
                SetDefaultSubTotalField(subtotalDefaultField);
            }
        }
        private bool CheckFieldExists(IHashObject queryData){
            // Expands ptypecategory into ",ptypeid1,…" and looks for the subtotal's prefix before
            // '_' followed by a comma. With no ptypecategory key it assumes one level. For
            // example, "ptypecategory,btypeid" with levels "2,3" becomes
            // ",ptypeid1,ptypeid2,btypeid,", which matches "ptypeid1_pusercode".
            string queryFields = queryData.GetValue<string>("dlistfield", "");
            //获取商品类别对应商品编码的位数
            string category = queryData.GetValue<string>("ptypecategory", "1");
            int categoryfield = category.Split(new string[] { @"," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string categoryparam = string.Empty;
            for (int i = 1; i <= categoryfield; i++)
            {
                categoryparam = string.Format("{0}{1}{2}", categoryparam, @",ptypeid", i.ToString());
            }
            queryFields = queryFields.Replace("ptypecategory", categoryparam);
            queryFields += @",";
            return queryFields.IndexOf(this.SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0] + @",", 0) != -1;
        }

        /// <summary>
        /// 初始化加权查询最后得到的数据源
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            // A table without a ptypeid column comes back unchanged. Otherwise columns assist1 to
            // assist8 and the category level columns are added and filled from ptypeid.
            string queryStr = queryParams.GetValue<string>("dlistfield");
            if (!dt.Columns.Contains("ptypeid"))
                return dt;
            for (int i = 1; i < 9; i++)
            {
                dt.Columns.Add("assist" + i);
            }

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 1; i < 9; i++)
                {
                    // Each assistN column holds the full ptypeid value.
                    dr["assist" + i] = dr["ptypeid"];
                }
            }

            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                string[] categoryField =
                    queryParams.GetValue<string>("ptypecategory", "").Split((@",".ToCharArray()),
                                                                            StringSplitOptions.RemoveEmptyEntries);

                if (categoryField.Length > 0)
                {
                    int index1 = 1;
                    foreach (string s in categoryField)
                    {
                        dt.Columns.Add("ptypeid" + index1);
                        index1++;
                    }
                }
                else
                    dt.Columns.Add("ptypeid1");

                foreach (DataRow dr in dt.Rows)
                {
                    if (categoryField.Length > 0)
                    {
                        for (int i = 1; i <= categoryField.Length; i++)
                        {
                            // Each level value times 5 is the length passed to AppUtils.Left, so
                            // levels "1,2" give 5 and 10. A non-numeric level makes
                            // Convert.ToInt32 throw.
                            dr["ptypeid" + i] = AppUtils.Left(dr["ptypeid"].ToString(),
                                                              Convert.ToInt32(categoryField[i - 1])*5);
                        }
                    }
                    else
                        dr["ptypeid1"] = AppUtils.Left(dr["ptypeid"].ToString(), 5);
                }
            }

            return dt;
        }

        /// <summary>打印权限</summary>
        public IHashObject ReportPowerList
        {
            get
            {
                
                // ReportPrintEnable carries UserLimit.CGHZFX_DY; CGHZFX_CBCK is exposed under its
                // own name.
                IHashObject hash = new HashObject();
                hash.Add("ReportPrintEnable", UserLimit.CGHZFX_DY);
                hash.Add("CGHZFX_CBCK", UserLimit.CGHZFX_CBCK);
                return hash;
            }
        }

    }

}
