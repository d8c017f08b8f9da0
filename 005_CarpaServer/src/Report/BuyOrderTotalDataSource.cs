/*
 * Produces a summary report table from a stored procedure. The data source turns the query's list
 * of shown fields into qty, total and other field groups and picks a default subtotal field. It
 * then hands the same query values to BuyOrderTotalDataSourceHelper, which runs the BuyOrderTotal
 * procedure. The procedure does not return the assist and ptypecategory columns; the helper drops
 * them from the field list and rebuilds them afterwards from each row's ptypeid, so ptypeid is
 * forced into the requested fields. DoQuery builds the field groups first, then runs the helper,
 * and passes the finished table to CacheDataTable before returning it.
 */
using System;
using System.Text;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.UI;
using CarpaServer;
using System.Data.SqlClient;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using System.Linq;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class BuyOrderTotalDataSource : DrpDbPagerDataSource, CarpaServer.SysUtils.IReportTemplate 
    {
        public BuyOrderTotalDataSource() : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        /// <summary>
        /// Each query resolves queryParams once through QueryParams, and InitField and the helper
        /// both read that same object, so the field groups and the built columns come from
        /// identical values.
        /// </summary>
        protected  override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryData = this.QueryParams(queryParams);
            InitField(queryData);
            BuyOrderTotalDataSourceHelper helper = new BuyOrderTotalDataSourceHelper(dbHelper);
            DataTable _table =  helper.DoQuery(queryData);
            this.CacheDataTable(_table);
            return _table;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// Clears all four field groups first, so each query starts from only the fields it asks
        /// for.
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            ClearDimensionField();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();

            string ptypecategoryValues = queryData.GetValue<string>("ptypecategory", "");
            // Each comma-separated ptypecategory entry yields one level column, so "1,2" gives a
            // count of 2 and categoryField "ptypeid1,ptypeid2,".
            int ptypecategoryLen = ptypecategoryValues.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            
            StringBuilder categoryField = new StringBuilder();
            for (int i = 1; i <= ptypecategoryLen; i++)
            {
                categoryField.Append("ptypeid" + i + ",");
            }

            string dlistfilds = queryData.GetValue<string>("dlistfield", "");
            // With dlistfield "ptypecategory,etypeid", ddistdetailfield "qty" and categories
            // "1,2", this yields "ptypecategory,etypeid,qty,ptypeid1,ptypeid2,". When categories
            // are requested but none are given, the single column is ptypeid1.
            dlistfilds = string.Format("{0},{1},{2}", dlistfilds, queryData.GetValue<string>("ddistdetailfield", ""),
                dlistfilds.IndexOf("ptypecategory") != -1 ? (string.IsNullOrEmpty(categoryField.ToString()) ? "ptypeid1" : categoryField.ToString()) : "");
            // The format always puts a comma after the dlistfield part, so the placeholder is
            // removed together with its comma even when it was the last entry.
            dlistfilds = dlistfilds.Replace("ptypecategory,", "");
            string[] fieldNames = dlistfilds.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string fieldName in fieldNames)
            {
                // The match is a substring test on the lower-cased name, and qty is checked first,
                // so a name containing both, such as totalqty, lands in the qty group.
                if (fieldName.ToLower().IndexOf("qty") != -1)
                    AddQtyField(fieldName);
                else if (fieldName.ToLower().IndexOf("total") != -1)
                    AddTotalField(fieldName);
                else
                    AddOtherField(fieldName);
            }
            // The || short-circuits, so CheckFieldExists, which splits SubtotalField, only runs
            // when a subtotal field is set. A default is chosen when none is set or when its
            // dimension is no longer listed.
            if (string.IsNullOrEmpty(this.SubtotalField) || !CheckFieldExists(queryData))
            {
                string expandField = null;
                // Only the first dlistfield entry picks the default. An entry outside these cases
                // leaves expandField null, and that null is still passed on. The category case
                // points at ptypeid1, the first level column added in initSource.
                switch (queryData.GetValue<string>("dlistfield", "").Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries)[0])
                {
                    case "ptypecategory":
                        expandField = "ptypeid1_pusercode";
                        break;
                    case "etypeid":
                        expandField = "etypeid_eusercode";
                        break;
                    case "btypeid":
                        expandField = "btypeid_busercode";
                        break;
                    case "ptypeid":
                        expandField = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        expandField = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        expandField = "sizeid_psusercode";
                        break;
                    case "assist1":
                        expandField = "assist1_assist1";
                        break;
                    case "assist2":
                        expandField = "assist2_assist2";
                        break;
                    case "assist3":
                        expandField = "assist3_assist3";
                        break;
                    case "assist4":
                        expandField = "assist4_assist4";
                        break;
                    case "assist5":
                        expandField = "assist5_assist5";
                        break;
                    case "assist6":
                        expandField = "assist6_assist6";
                        break;
                    case "assist7":
                        expandField = "assist7_assist7";
                        break;
                    case "assist8":
                        expandField = "assist8_assist8";
                        break;
                }
                this.SetDefaultSubTotalField(expandField);
            }
        }

        /// <summary>
        /// Tests whether the part of SubtotalField before its first underscore still occurs in
        /// dlistfield, once ptypecategory has been expanded into its level columns.
        /// </summary>
        private bool CheckFieldExists(IHashObject queryData)
        {
            string dlistfilds = queryData.GetValue<string>("dlistfield", "");
            // Unlike InitField, a missing key defaults to "1" here, so at least ptypeid1 is
            // counted.
            string ptypecategoryValues = queryData.GetValue<string>("ptypecategory","1");
            int ptypecategorylen = ptypecategoryValues.Split(new string[] { "," },StringSplitOptions.RemoveEmptyEntries).Length;
            string categoryField = string.Empty;
            for (int i = 1; i <= ptypecategorylen; i++)
            {
                categoryField += ",ptypeid" + i.ToString();
            }
            // With categories "1,2", "ptypecategory,etypeid" becomes ",ptypeid1,ptypeid2,etypeid".
            // A subtotal of "ptypeid2_pusercode" then finds "ptypeid2".
            dlistfilds = dlistfilds.Replace("ptypecategory", categoryField);
            // This is a plain substring search on the whole list, not a comparison against
            // individual entries.
            return dlistfilds.IndexOf(this.SubtotalField.Split(new char[]{ '_'}, StringSplitOptions.RemoveEmptyEntries)[0], 0) == -1 ? false : true;
        }
    #region IReportTemplate 成员

        public  IHashObject ReportPowerList
        {
            // Builds a new one-entry HashObject on every read.
            get { IHashObject data = new HashObject(); data.Add("ReportPrintEnable",UserLimit.CGDDHZFX_DY); return data; }
        }
        #endregion
    }

    public class BuyOrderTotalDataSourceHelper
    {
        private DbHelper dbHelper = null;
        public BuyOrderTotalDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Returns an empty DataTable without calling the procedure when no fields remain after
        /// RemoveFields. Otherwise each filter is passed as a named parameter, and the result is
        /// post-processed by initSource.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            string dlistfilds = queryParams.GetValue<string>("dlistfield", "");
            // The comma is added only after a non-empty dlistfield, so a detail field alone does
            // not start with a separator.
            string separator = string.IsNullOrEmpty(dlistfilds) ? "" : ",";
            dlistfilds = string.Format("{0}{1}{2}", dlistfilds, separator, queryParams.GetValue<string>("ddistdetailfield", ""));
            dlistfilds = RemoveFields(dlistfilds);
            if (string.IsNullOrEmpty(dlistfilds))
                return new DataTable();

            // 调用sp
            this.dbHelper.AddParameter("ReferencePrice", queryParams.GetValue<string>("salepriceid", ""));
            this.dbHelper.AddParameter("ShowFields", dlistfilds);
            this.dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            this.dbHelper.AddParameter("BCtypeid", queryParams.GetValue<string>("ctypeid", ""));
            this.dbHelper.AddParameter("Ktypeid", queryParams.GetValue<string>("ktypeid", ""));

            this.dbHelper.AddParameter("Etypeid", queryParams.GetValue<string>("etypeid", ""));
            this.dbHelper.AddParameter("Btypeid", queryParams.GetValue<string>("btypeid", ""));

            // Dates go to the procedure as yyyy-MM-dd text, so any time-of-day part is dropped.
            this.dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            this.dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));

            this.dbHelper.AddParameter("ToDate_s", queryParams.GetValue<DateTime>("checktime_s").ToString("yyyy-MM-dd"));
            this.dbHelper.AddParameter("ToDate_e", queryParams.GetValue<DateTime>("checktime_e").ToString("yyyy-MM-dd"));

            // The bool becomes the text "1" or "0". A missing opid or ifaudit defaults to "z".
            this.dbHelper.AddParameter("IsContainStop", queryParams.GetValue<bool>("containsstop")?"1":"0");
            this.dbHelper.AddParameter("SHType", queryParams.GetValue<string>("opid","z"));
            this.dbHelper.AddParameter("AuditState", queryParams.GetValue<string>("ifaudit", "z"));

            this.dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));

            // The eight assist filters are read from the query keys "1" through "8".
            this.dbHelper.AddParameter("Assist1",  queryParams.GetValue<string>("1", ""));
            this.dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            this.dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            this.dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            this.dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            this.dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            this.dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            this.dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
                this.dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            DataTable _table = initSource(this.dbHelper.ExecuteProcedure("BuyOrderTotal"), queryParams);
             
       

            return _table;
        }

        /// <summary>
        /// For "assist2,qty", there is no ptypeid, so the list becomes "ptypeid,assist2,qty" and
        /// then "ptypeid,qty". The ptypeid column is needed because initSource derives the assist
        /// and category columns from it.
        /// </summary>
        private string RemoveFields(string fieldlists)
        {
            ///当选择辅助属性时，要返回ptypeid
            if (fieldlists.IndexOf("ptypeid") == -1 && (fieldlists.IndexOf("assist") != -1 || fieldlists.IndexOf("ptypecategory") != -1))
                fieldlists = string.Format("{0}{1}", "ptypeid,", fieldlists);

            if (fieldlists.IndexOf("ptypecategory") >= 0)
            {
                fieldlists = fieldlists.Replace("ptypecategory", "");
            }
            // Each removal pattern includes the trailing comma, and Trim then strips any commas
            // left at either end.
            for (int i = 1; i <= 8; i++)
            {
                fieldlists = fieldlists.Replace(string.Format("{0}{1}{2}", "assist", i, ","), "");
            }
            fieldlists = fieldlists.Trim(new char[] { ',' });
            return fieldlists;
        }
        /// <summary>
        /// 根据查询条件修改数据源
        /// </summary>
        /// <param name="dt">数据源</param>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            string dlistfilds = queryParams.GetValue<string>("dlistfield");
            // Without a ptypeid column there is nothing to derive from, so the table is returned
            // unchanged.
            if (!dt.Columns.Contains("ptypeid"))
                return dt;

            // Adds assist1 through assist8, each holding a copy of the row's ptypeid.
            for (int i = 1; i < 9; i++)
            {
                dt.Columns.Add("assist" + i);
            }
            foreach (DataRow dr in dt.Rows)
            {
                for (int j = 1; j < 9; j++)
                {
                    dr["assist" + j] = dr["ptypeid"];
                }
            }

            // One ptypeidN column is added per category entry, or only ptypeid1 when the list is
            // empty. This matches the field names InitField registered.
            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                string[] ptypecagegory = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (ptypecagegory.Length > 0)
                {
                    int i = 1;
                    foreach (string ptypecategorylen in ptypecagegory)
                    {
                        dt.Columns.Add("ptypeid" + i);
                        i++;
                    }
                }
                else
                    dt.Columns.Add("ptypeid1");

                foreach (DataRow dr in dt.Rows)
                {
                    if (ptypecagegory.Length > 0)
                    {
                        for (int j = 1; j <= ptypecagegory.Length; j++)
                        {
                            // The length passed is the entry value times 5, so entry "2" gives 10
                            // and an empty list gives 5. Convert.ToInt32 throws on a non-numeric
                            // entry.
                            dr["ptypeid" + j] = AppUtils.Left(dr["ptypeid"].ToString(), Convert.ToInt32(ptypecagegory[j - 1]) * 5);
                        }
                    }
                    else
                        dr["ptypeid1"] = AppUtils.Left(dr["ptypeid"].ToString(), 5);
                    
                }
            }        
            return dt;
        }
    }


}
