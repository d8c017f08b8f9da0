/*
 * Serves a paged sales ranking report whose grouping follows the querymethod parameter. For
 * ptypeid it groups by ptypeid or the first ptypeidN category column and shows the other list
 * fields; btypeid, etypeid, ktypeid and btypeid1 each group by that single column. Every query
 * path builds a ReportQueryWrapper from the base class and adds the raw parid value. Only DoQuery
 * rebuilds the field lists first and post-processes its page through InitDataSource. The
 * QueryMethod property carries the last method between calls, which decides whether the default
 * subtotal column is kept or reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CarpaServer.DbPage;
using CarpaClient.SysUtils;

using CarpaServer.SysUtils;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Script;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class SaleTopDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject json = new HashObject();
                json.Add("ReportPrintEnable", UserLimit.XSPHB_DY);//打印权限

                json.Add("XSPHB_CBCK", UserLimit.XSPHB_CBCK);//销售排行榜【成本查看】
                json.Add("SJQX_LSJ", UserLimit.SJQX_LSJ);//数据权限【零售价】
                return json;
            }
        }
        /// <summary>
        /// Holds the query method used in the last InitField call. InitField compares against it to
        /// decide whether the default subtotal field must be reset.
        /// </summary>
        private string QueryMethod { get; set; }
        private int MaxID = 0;       
        public SaleTopDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// The dbHelper argument is not used; a separate helper is created and disposed within the
        /// call.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            
            IHashObject param = QueryParams(queryParams);
            InitField(param);
            using (var dbHelper1 = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                // A 1-based inclusive range is requested: first 40 and count 20 give records 41 to
                // 60.
                wrapper.AddDataRecodeRange(first + 1, first + count);
                // parid is read from the raw queryParams field rather than the parsed param hash,
                // the same way GetItemsCount and GetSummary read it.
                wrapper.AddQueryParam("parid", queryParams.GetValue<String>("parid", ""), ReportParamType.Normal, "varchar(50)");
                return InitDataSource(wrapper.ExecuteDataProc(dbHelper1), param);
            }
        }

        /// <summary>
        /// Does not call InitField; the wrapper is built from whatever field lists are set when it
        /// runs.
        /// </summary>
        protected override int GetItemsCount()
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                string querymethod=QueryParams(queryParams).GetValue<String>("opid", "");
                wrapper.AddQueryParam("parid", queryParams.GetValue<String>("parid", ""), ReportParamType.Normal, "varchar(50)");
                return wrapper.ExecuteDataCountProc(dbHelper);
            }
        }
        protected override DataTable GetSummary()
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                ///部分截取
                string ddistdetailfield = "," + QueryParams(queryParams).GetValue<string>("ddistdetailfield", "").ToLower() + ",";
                // The detail list was lowercased and wrapped in commas above, so matching is
                // case-insensitive and whole-name. For example, "SaleQty,CostTotal,memo" selects
                // "saleqty,costtotal,".
                string[] fields = { "retailtotal", "saleqty", "aidsaleqty", "zqtotal", "saletotal", "dhreftotal", "salezqtotal", "taxtotal", "costtotal", "pricetaxtotal", "mltotal" };
                string queryfeildlists = "";
                foreach (var f in fields)
                {
                    if (ddistdetailfield.Contains("," + f + ","))
                        queryfeildlists += f + ",";
                }
                // With no summable column chosen, an empty table is returned and the summary
                // procedure is not run.
                if (string.IsNullOrEmpty(queryfeildlists))
                    return new DataTable();
                ReportQueryWrapper wrapper = GetReportQueryWrapper(true, null);
                wrapper.AddSummaryParam(queryfeildlists.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                wrapper.AddQueryParam("parid", queryParams.GetValue<String>("parid", ""), ReportParamType.Normal, "varchar(50)");
                return wrapper.ExecuteDataSummaryProc(dbHelper);
            }
        }
        
        /// <summary>
        /// Clears all field lists, then rebuilds them from the query parameters. The subtotal
        /// setting only changes when the query method changes or the current subtotal field is no
        /// longer shown.
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            ClearMasterSortField();

            String dlistfield = queryData.GetValue<string>("dlistfield", "");

            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            int ptypecategorylength = ptypecategory.Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i <= ptypecategorylength; i++)
                sb.Append("ptypeid" + i + ",");

            // Appending the category list leaves ptypecategory always followed by a comma, so the
            // Replace drops it. For example, "ptypecategory,colorid" with categories "1,2" becomes
            // "colorid,ptypeid1,ptypeid2,". Without categories ptypeid1 is appended, and when
            // ptypecategory is not listed only a comma is added.
            dlistfield = string.Format("{0},{1}", dlistfield, dlistfield.IndexOf("ptypecategory") != -1 ? String.IsNullOrEmpty(sb.ToString()) ? "ptypeid1" : sb.ToString() : "");
            dlistfield = dlistfield.Replace("ptypecategory,", "");
            var dlistfieldArray = dlistfield.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Lowercased here, so the qty, total and saletotalbz tests below match whatever case
            // the client sent.
            var ddistfield = queryData.GetValue<string>("ddistdetailfield", "").ToLower();            
            var ddistfieldArray = ddistfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // Unlike the other keys, querymethod is read with no default value.
            String querymethod = queryData.GetValue<string>("querymethod").ToLower();
            

            // The default subtotal field is reset when no subtotal field is set yet, when the query method
            // changed, or when the subtotal column is no longer among the shown fields.
            bool resetSubtotal = String.IsNullOrEmpty(SubtotalField) || !QueryMethod.Equals(querymethod) || !CheckFieldExists(queryData);
            {
                // Stored before the branches, so the next call compares against this method.
                QueryMethod = querymethod;

                if (querymethod.Equals("ptypeid"))
                {
                    string pkeyname = "";
                    // "ptypeid," matches the bare ptypeid entry but not ptypeid1 and the like,
                    // because the format above leaves a comma after every entry. Otherwise the
                    // first category level, ptypeid1, becomes the dimension.
                    if (dlistfield.Contains("ptypeid,"))
                    {
                        pkeyname = "ptypeid";
                    }
                    else
                    {
                        pkeyname = "ptypeid1";
                    }
                    AddDimensionField(pkeyname);
                    if (resetSubtotal) SetDefaultSubTotalField(pkeyname + "_pusercode");

                    foreach (string df in dlistfieldArray)
                    {
                        // The dimension column is left out here, so it is not also added as an
                        // other field.
                        if (!df.Equals(pkeyname)) AddOtherField(df);
                    }

                }
                else
                {
                    // Outside ptypeid mode the list fields are not shown at all. An existing
                    // subtotal already keyed on the chosen method, such as etypeid_eusercode for
                    // etypeid, is kept even when a reset was triggered. A querymethod not named
                    // below adds no dimension and sets no default.
                    bool setSubtotal = resetSubtotal && (String.IsNullOrEmpty(SubtotalField) || !SubtotalField.StartsWith(querymethod + "_"));
                    if (querymethod.Equals("btypeid"))
                    {
                        AddDimensionField("btypeid");
                        if (setSubtotal) SetDefaultSubTotalField("btypeid_busercode");
                    }
                    else if (querymethod.Equals("etypeid"))
                    {
                        AddDimensionField("etypeid");
                        if (setSubtotal) SetDefaultSubTotalField("etypeid_eusercode");
                    }
                    else if (querymethod.Equals("ktypeid"))
                    {
                        AddDimensionField("ktypeid");
                        if (setSubtotal) SetDefaultSubTotalField("ktypeid_kusercode");
                    }
                    else if (querymethod.Equals("btypeid1"))
                    {    
                        AddDimensionField("btypeid1");
                        if (setSubtotal) SetDefaultSubTotalField("btypeid1_busercode");
                    } 
                }
            }
            // The qty test runs first, so a name holding both qty and total becomes a quantity
            // field. saletotalbz is kept out of the totals, and names with neither word are added
            // to neither list.
            foreach (string df in ddistfieldArray)
            {
                if (df.Contains("qty"))
                {
                    AddQtyField(df);
                }
                else if (df.Contains("total") && !df.Equals("saletotalbz"))
                {
                    AddTotalField(df);
                }
            }
        }
        /// <summary>
        /// Unlike the version in RetailContrastAanlyseDataSource, the list gets no leading comma.
        /// Categories "1,2" expand "ptypecategory,colorid" to ",ptypeid1,ptypeid2,colorid,", and
        /// the search is for the subtotal prefix followed by a comma, e.g. "colorid," for
        /// "colorid_pcusercode". A missing ptypecategory key counts as one category.
        /// </summary>
        private bool CheckFieldExists(IHashObject queryData)
        {
            String dlistfield = queryData.GetValue<string>("dlistfield", "");
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            int ptypecategorylength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string fieldlists = string.Empty;
            for (int i = 1; i <= ptypecategorylength; i++)
            {
                fieldlists = string.Format("{0}{1}{2}", fieldlists, ",ptypeid", i.ToString());
            }
            dlistfield = dlistfield.Replace("ptypecategory", fieldlists) + ",";
            return (dlistfield.IndexOf(SubtotalField.Split(new char[]{'_'},StringSplitOptions.RemoveEmptyEntries)[0] + ",", 0) == -1 ? false : true);
        }
        /// <summary>
        /// Applies only when querymethod is btypeid1. The first row with an empty btypeid1 is
        /// dropped when none of the shown detail columns holds a non-zero number; values that fail
        /// to parse as decimal count as having no value. The loop breaks after that first row
        /// whether or not it qualifies. The removal waits until enumeration ends, because a
        /// DataRowCollection cannot be changed while it is being enumerated.
        /// </summary>
        private DataTable InitDataSource(DataTable dt,IHashObject param)
        {
            if (param.GetValue<String>("querymethod").Equals("btypeid1"))
            {
                String queryfields = QueryParams(queryParams).GetValue<string>("ddistdetailfield", "").ToLower();
                var fieldsArray = queryfields.Split(new string[]{","},StringSplitOptions.RemoveEmptyEntries);   
                
                DataRow removeRow = null;
                foreach (DataRow row in dt.Rows)
                {
                    if (string.IsNullOrEmpty(row["btypeid1"].ToString()))
                    {
                        bool hasValue = false;
                        foreach (string fields in fieldsArray)
                        {
                            decimal i;
                            if (decimal.TryParse(row[fields].ToString(),out i))
                            {
                                if (i != 0)
                                {
                                    hasValue = true;
                                    break;
                                }
                            }
                        }
                       
                        if (!hasValue)
                        {
                            removeRow = row;
                        }
                        break;
                    }
                }
                if(removeRow!=null)
                dt.Rows.Remove(removeRow);
            }
            return dt;
        }       
    }
}
