/*
 * Builds a product sell-out report in two parts. The data source first sets up the report's column
 * layout from the query parameters. A helper then runs the PtypeSellout stored procedure and
 * reshapes its result. The selected dimension list (dlistfield) drives both parts: a
 * product-category entry becomes one ptypeidN column per requested category level, and assistN
 * entries are dropped from the procedure's field list and filled in afterwards from the product
 * id. On each DoQuery, InitField runs before the helper query.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
namespace CarpaServer.Report
{ 
     [Serializable] 
    [DelayQuery]
    public class PtypeSelloutDataSource : DrpDbPagerDataSource,IReportTemplate
    {

        public PtypeSelloutDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        /// <summary>
        /// The parameters are read once and passed to both InitField and the helper; the resulting
        /// table goes through CacheDataTable before it is returned.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryData = QueryParams(queryParams);
            InitField(queryData);
            PtypeSelloutDataSourceHelper helper = new PtypeSelloutDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryData);
            CacheDataTable(dt);
            return dt;
        }
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }
        private void InitField(IHashObject queryData)
        {
            // All field groups are cleared first, so columns from an earlier query do not carry
            // over.
            ClearDimensionField();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "");
            // One column name is built per comma-separated category level, e.g. ptypecategory
            // "1,2" gives "ptypeid1,ptypeid2,".
            int categorlength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            StringBuilder ptypeids = new StringBuilder();
            for (int i = 1; i <= categorlength; i++) ptypeids.Append("ptypeid" + i + ",");
            string fieldlists = queryData.GetValue<string>("dlistfield", "");
            // Example: dlistfield "ptypecategory,colorid", ddistdetailfield "sizeid" and two
            // levels give "ptypecategory,colorid,sizeid,ptypeid1,ptypeid2,". If ptypecategory is
            // selected but no levels are given, "ptypeid1" is used alone; without ptypecategory
            // the third part is empty.
            fieldlists = string.Format("{0},{1},{2}", fieldlists, queryData.GetValue<string>("ddistdetailfield", ""), fieldlists.IndexOf("ptypecategory") != -1 ? string.IsNullOrEmpty(ptypeids.ToString()) ? "ptypeid1" : ptypeids.ToString() : "");
            fieldlists = string.Format("{0}{1}", "saleqty,percentquantity,saleprice,total,percenttotal,", fieldlists);
            // Only "ptypecategory," with its trailing comma is removed; the expanded ptypeidN
            // columns take its place.
            fieldlists = fieldlists.Replace("ptypecategory,", "");
            string[] fields = fieldlists.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in fields)
            {
                // Case-insensitive substring test: saleqty becomes a quantity field, while
                // percentquantity, which does not contain "qty", becomes an other field.
                if (s.ToLower().IndexOf("qty") != -1)
                    AddQtyField(s);
                else
                    AddOtherField(s);
            }
            // Because of short-circuit evaluation, CheckFieldExists only runs when SubtotalField
            // is non-empty, which it needs because it splits that value.
            if (string.IsNullOrEmpty(SubtotalField) || !CheckFieldExists(queryData))
            {
                string Field = null;
                string xc = queryData.GetValue<string>("dlistfield", "");
                // The default subtotal field comes from the first selected dimension only, e.g.
                // "colorid,sizeid" gives colorid_pcusercode; a first entry not listed below leaves
                // Field null.
                var xc1 = xc.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0];
                switch (xc1)
                {
                    case "ptypecategory":
                        Field = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                        Field = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        Field = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        Field = "sizeid_psusercode";
                        break;
                    case "assist1":
                        Field = "assist1_assist1";
                        break;
                    case "assist2":
                        Field = "assist2_assist2";
                        break;
                    case "assist3":
                        Field = "assist3_assist3";
                        break;
                    case "assist4":
                        Field = "assist4_assist4";
                        break;
                    case "assist5":
                        Field = "assist5_assist5";
                        break;
                    case "assist6":
                        Field = "assist6_assist6";
                        break;
                    case "assist7":
                        Field = "assist7_assist7";
                        break;
                    case "assist8":
                        Field = "assist8_assist8";
                        break;
                    default:
                        break;
                }
                SetDefaultSubTotalField(Field);
            }
        }
        private bool CheckFieldExists(IHashObject queryData)
        {
            string fieldlists = queryData.GetValue<string>("dlistfield", "");
            // Unlike InitField, a missing ptypecategory defaults to "1", so a selected category
            // always expands to at least ",ptypeid1".
            string ptypecategory = queryData.GetValue<string>("ptypecategory", "1");
            int categorlength = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            string ptypecategorys = string.Empty;
            for (int i = 1; i <= categorlength; i++)
            {
                ptypecategorys = string.Format("{0}{1}{2}", ptypecategorys, ",ptypeid", i.ToString());
            }
            // Example: dlistfield "ptypecategory,colorid" with levels "1,2" becomes
            // ",ptypeid1,ptypeid2,colorid".
            fieldlists = fieldlists.Replace("ptypecategory", ptypecategorys);
            // Checks the part of SubtotalField before the first underscore, e.g.
            // "ptypeid1_pusercode" gives "ptypeid1", using a plain substring search over the
            // expanded list.
            return fieldlists.IndexOf(SubtotalField.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries)[0], 0) != -1 ? true : false;
        }
        /// <summary>
        /// No report permissions are set; every read returns a new, empty HashObject.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject rs = new HashObject();
                return rs;
            }
        }

    }

    public class PtypeSelloutDataSourceHelper
    {
        private DbHelper dbHelper;
        public PtypeSelloutDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            string dlistfield = queryParams.GetValue<string>("dlistfield", "");
            dlistfield = RemoveFields(dlistfield);
            // When nothing is left after RemoveFields, the procedure is not called and an empty
            // table with no columns is returned.
            if (string.IsNullOrEmpty(dlistfield)) return new DataTable();
            dbHelper.AddParameter("ShowFields", dlistfield);
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("BCtypeid", queryParams.GetValue<string>("bctypeid", ""));
            dbHelper.AddParameter("Ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            // Dates are read as DateTime and sent as yyyy-MM-dd strings, so any time of day is
            // dropped.
            dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("Saletype", queryParams.GetValue<string>("saletype", ""));
            // The assist filters are read from the keys "1" to "8", not from keys named assistN.
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1",""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2",""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3",""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4",""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5",""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6",""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7",""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8",""));
            dbHelper.AddParameter("Colorid", queryParams.GetValue<string>("colorid",""));
            dbHelper.AddParameter("Sizeid", queryParams.GetValue<string>("sizeid",""));
            DataTable dt = initSource(dbHelper.ExecuteProcedure("PtypeSellout"), queryParams);
            return dt;
        }
        private string RemoveFields(string fieldlists)
        {
            // initSource derives the assist and category columns from the product id, so ptypeid
            // is added at the front when either is requested without it, e.g. "assist1,colorid"
            // becomes "ptypeid,assist1,colorid"; the text "ptypecategory" does not contain
            // "ptypeid".
            if (fieldlists.IndexOf("ptypeid") == -1 && (fieldlists.IndexOf("assist") != -1 || fieldlists.IndexOf("ptypecategory") != -1))
                fieldlists = string.Format("{0}{1}", "ptypeid,", fieldlists);
            if (fieldlists.IndexOf("ptypecategory") >= 0)
            { fieldlists = fieldlists.Replace("ptypecategory", ""); }
            // Example: "ptypeid,assist1,colorid" loses "assist1," on the first pass and ends as
            // "ptypeid,colorid" after trimming.
            for (int i = 1; i <= 8; i++)
            {
                // A comma is appended first, so a final "assistN" is also removed; extra trailing
                // commas are trimmed below.
                fieldlists = (fieldlists + ",").Replace(string.Format("{0}{1}{2}", "assist", i, ","), "");
            }
            fieldlists = fieldlists.Trim(new char[] { ',' });
            return fieldlists;
        }

        /// <summary>
        /// dt is changed in place and returned; if it has no ptypeid column, no derived columns are
        /// added.
        /// </summary>
        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            string chooseField = queryParams.GetValue<string>("dlistfield");
            if (!dt.Columns.Contains("ptypeid")) return dt;

            for (int i = 1; i < 9; i++)
            {
                // Each assistN column is a copy of ptypeid, so showing or grouping by any assist
                // dimension uses the product id value.
                dt.Columns.Add("assist" + i.ToString());
            }
            DataRow row;
            foreach (DataRow row_loopVariable in dt.Rows)
            {
                row = row_loopVariable;
                for (int i = 1; i < 9; i++)
                {
                    row["assist" + i.ToString()] = row["ptypeid"];
                }
            }
            // Tests the dlistfield taken from the parameters, not the result of RemoveFields.
            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                string[] ptypecategorys = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (ptypecategorys.Length > 0)
                {
                    int index = 1;
                    foreach (string str in ptypecategorys)
                    {
                        // Columns are numbered by position (ptypeid1, ptypeid2, and so on); the
                        // level values themselves set the prefix lengths below.
                        dt.Columns.Add("ptypeid" + index); index++;
                    }
                }
                else dt.Columns.Add("ptypeid1");
                foreach (DataRow row_loopVariable in dt.Rows)
                {
                    row = row_loopVariable;
                    if (ptypecategorys.Length > 0)
                    {
                        for (int i = 1; i <= ptypecategorys.Length; i++)
                        {
                            // Each level value times five is the length passed to AppUtils.Left,
                            // e.g. levels "2,3" give ptypeid1 a length of 10 and ptypeid2 a length
                            // of 15; a non-numeric level makes Convert.ToInt32 throw
                            // FormatException.
                            row["ptypeid" + i] = AppUtils.Left(row["ptypeid"].ToString(), Convert.ToInt32(ptypecategorys[i-1]) * 5);
                        }
                    }
                    else row["ptypeid1"] = AppUtils.Left(row["ptypeid"].ToString(), 5);
                }
            }
            return dt;

        }
    }
}
