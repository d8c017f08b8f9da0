/*
 * Supplies a report data source whose query decides which fields to show, sorts them into quantity
 * and other fields, and picks a default subtotal field that fits the chosen grouping. It then runs
 * the FZPhOrderSummary stored procedure through the helper and caches the result. Each query calls
 * the helper's two static field-list builders twice, once in InitField and again in DoQuery as
 * ShowFieldsA and ShowFieldsB, so both calls produce the same lists. GetShowFieldsA folds category
 * and assist groupings into ptypeid for the procedure, and initSource rebuilds those columns from
 * ptypeid afterwards.
 */
using System;
using System.Linq;
using System.Data;
using CarpaServer.DbPage;
using System.Web.Security;
using System.Security.Permissions;
using CarpaServer.SysUtils;
using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer.Report
{
    [Serializable]
    [Galbenia.Web.Script.DelayQueryAttribute]
    public class PhOrderSummaryDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public PhOrderSummaryDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// Printing follows the UserLimit.SDskuDXBFX_DY flag; a new object is built on each read.
        /// </summary>
        public Galbenia.Web.Script.IHashObject ReportPowerList
        {
            get
            {
                Galbenia.Web.Script.IHashObject ReportPowerList = new Galbenia.Web.Script.HashObject();
                ReportPowerList.Add("ReportPrintEnable", UserLimit.SDskuDXBFX_DY);
                return ReportPowerList;
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            Galbenia.Web.Script.IHashObject param = this.QueryParams(this.queryParams);

            InitField(param);

            PhOrderSummaryDataSourceHelper helper = new PhOrderSummaryDataSourceHelper(dbHelper);

            DataTable tbl = helper.DoQuery(param);

            this.CacheDataTable(tbl);
            return tbl;
        }

        private void InitField(Galbenia.Web.Script.IHashObject queryData)
        {
            this.ClearOtherFields();
            this.ClearQtyFields();
            this.ClearTotalFields();

            // Joins the grouping fields and the detail fields into one list; when either part is
            // empty, the stray comma is dropped by RemoveEmptyEntries.
            string[] fields = (PhOrderSummaryDataSourceHelper.GetShowFieldsA(queryData) + "," + PhOrderSummaryDataSourceHelper.GetShowFieldsB(queryData)).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            string item;
            foreach (string field in fields)
            {
                item = field;
                // Both sides are wrapped in commas so only whole names match: dhqty matches, but
                // qty alone does not. Names listed with brackets, such as [dhprice], only match a
                // field spelled with the brackets, so the dhprice produced by GetShowFieldsB is
                // added as an other field.
                if ((","+PhOrderSummaryDataSourceHelper.allQtyField+",").Contains(","+item+","))
                {
                    this.AddQtyField(item);
                }
                else
                { this.AddOtherField(item); };
            }
            string dlistfield = queryData.GetValue<string>("dlistfield", "");
            // A default subtotal is chosen when none is set, or when the part of SubtotalField
            // before the first underscore is not among the grouping fields. With SubtotalField
            // ptypeid_pusercode and dlistfield branchid,etypeid, ptypeid is missing, so the first
            // grouping, branchid, gives branchid_bcusercode.
            if (string.IsNullOrEmpty(SubtotalField) || !("," + dlistfield + ",").Contains("," + SubtotalField.Split('_')[0] + ","))
            {
                string defaultvalue = null;
                // Only the first grouping field decides; a field not listed here leaves
                // defaultvalue null, and null is still passed to SetDefaultSubTotalField.
                switch (dlistfield.Split(',')[0])
                {
                    case "branchid":
                        defaultvalue = "branchid_bcusercode";
                        break;
                    case "branchid2":
                        defaultvalue = "branchid2_bcusercode";
                        break;
                    // Category grouping subtotals on ptypeid1, the first level column that
                    // initSource adds.
                    case "ptypecategory":
                        defaultvalue = "ptypeid1_pusercode";
                        break;
                    case "etypeid":
                        defaultvalue = "etypeid_eusercode";
                        break;
                    case "ptypeid":
                        defaultvalue = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        defaultvalue = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        defaultvalue = "sizeid_psusercode";
                        break;
                    case "assist1":
                        defaultvalue = "assist1_assist1";
                        break;
                    case "assist2":
                        defaultvalue = "assist2_assist2";
                        break;
                    case "assist3":
                        defaultvalue = "assist3_assist3";
                        break;
                    case "assist4":
                        defaultvalue = "assist4_assist4";
                        break;
                    case "assist5":
                        defaultvalue = "assist5_assist5";
                        break;
                    case "assist6":
                        defaultvalue = "assist6_assist6";
                        break;
                    case "assist7":
                        defaultvalue = "assist7_assist7";
                        break;
                    case "assist8":
                        defaultvalue = "assist8_assist8";
                        break;
                }
                this.SetDefaultSubTotalField(defaultvalue);
            }
        }
    }

    public class PhOrderSummaryDataSourceHelper
    {
        private DbHelper dbHelper;

        public PhOrderSummaryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            string showFieldsA = GetShowFieldsA(queryParams);

            string showFieldsB = GetShowFieldsB(queryParams);

            // Joins the send and back types and strips one leading and one trailing comma. An
            // empty sendtype with backtype 3 gives ",3" and then "3"; both empty give "," and then
            // an empty string.
            string opid = queryParams.GetValue<string>("sendtype", "") + "," + queryParams.GetValue<string>("backtype", "");
            if (opid.StartsWith(",")) { opid = opid.Substring(1); }
            if (opid.EndsWith(",")) { opid = opid.Substring(0, opid.Length - 1); }

            // The procedure receives the same lists that InitField used, so the result columns
            // line up with the quantity and other fields.
            dbHelper.AddParameter("ShowFieldsA", showFieldsA);
            dbHelper.AddParameter("ShowFieldsB", showFieldsB);

            dbHelper.AddParameter("branchid_ph", queryParams.GetValue<string>("branchid_ph", ""));
            dbHelper.AddParameter("branchid_sq", queryParams.GetValue<string>("branchid_sq", ""));
            dbHelper.AddParameter("ktypeid_ph", queryParams.GetValue<string>("ktypeid_ph", ""));
            dbHelper.AddParameter("ktypeid_sq", queryParams.GetValue<string>("ktypeid_sq", ""));
            dbHelper.AddParameter("etypeid", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("vchtypeid", queryParams.GetValue<string>("vchtypeid", ""));
            dbHelper.AddParameter("opid", opid);
            dbHelper.AddParameter("salepriceid", queryParams.GetValue<string>("salepriceid", ""));
            // All four dates are sent as yyyy-MM-dd text.
            dbHelper.AddParameter("billdate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("billdate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("jhdate_s", queryParams.GetValue<DateTime>("jhdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("jhdate_e", queryParams.GetValue<DateTime>("jhdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("ifaudit", queryParams.GetValue<string>("ifaudit", ""));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));

            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            // The assist filters come from parameters keyed "1" to "8"; the colour and size
            // filters come from pcrec and psrec.
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));
            dbHelper.AddParameter("Colorid", queryParams.GetValue<string>("pcrec", ""));
            dbHelper.AddParameter("Sizeid", queryParams.GetValue<string>("psrec", ""));

            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);

            // The procedure result is post-processed so the category and assist columns, which
            // ShowFieldsA replaced with ptypeid, exist again.
            DataTable tbl = initSource(dbHelper.ExecuteProcedure("FZPhOrderSummary"), queryParams);
            return tbl;
        }

        /// <summary>
        /// Relies on the table having a ptypeid column, which GetShowFieldsA puts in the list
        /// whenever a category or assist grouping is requested.
        /// </summary>
        protected DataTable initSource(DataTable dt, Galbenia.Web.Script.IHashObject queryParams)
        {
            string s = "," + queryParams.GetValue<string>("dlistfield", "") + ",";

            string[] fieldsNeedReplace = needReplaceFields.Split(',');

            string[] ptypecategoryList = null;

            // The ptypecategory parameter is split without dropping empty entries, so an empty
            // value still yields one column, ptypeid1; for "1,2" the columns are ptypeid1 and
            // ptypeid2.
            if (s.Contains("," + fieldsNeedReplace[0] + ","))
            {
                ptypecategoryList = queryParams.GetValue<string>("ptypecategory", "").Split(',');
                for (int i = 1; i < ptypecategoryList.Length + 1; i++)
                {
                    dt.Columns.Add("ptypeid" + i);
                }
            }

            // Starts at 1 to skip ptypecategory and adds only the assist columns named in
            // dlistfield.
            for (int i = 1; i < fieldsNeedReplace.Length; i++)
            {
                if (s.Contains("," + fieldsNeedReplace[i] + ","))
                {
                    dt.Columns.Add(fieldsNeedReplace[i]);
                }
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Repeats the test from the column step, so ptypecategoryList is read only when it
                // has been set.
                if (s.Contains("," + fieldsNeedReplace[0] + ","))
                {
                    for (int j = 1; j < ptypecategoryList.Length + 1; j++)
                    {
                        // An empty level falls back to length 5; otherwise the length is the level
                        // times 5, so level 2 asks AppUtils.Left for 10 characters of ptypeid. A
                        // non-numeric level makes Convert.ToInt32 throw.
                        if (!string.IsNullOrEmpty(ptypecategoryList[j - 1]))
                            dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(), Convert.ToInt32(ptypecategoryList[j - 1]) * 5);
                        else
                            dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(), 5);
                    }
                }

                for (int j = 1; j < fieldsNeedReplace.Length; j++)
                {
                    if (s.Contains("," + fieldsNeedReplace[j] + ","))
                    {
                        // Each requested assist column gets the row's ptypeid as text.
                        dt.Rows[i][fieldsNeedReplace[j]] = dt.Rows[i]["ptypeid"].ToString();
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// The first entry must stay ptypecategory, because initSource treats index 0 as the
        /// category entry and the rest as assist columns.
        /// </summary>
        static string needReplaceFields = "ptypecategory,assist1,assist2,assist3,assist4,assist5,assist6,assist7,assist8";

        /// <summary>
        /// Rewrites dlistfield for the procedure: each category or assist entry becomes ptypeid, or
        /// is dropped when ptypeid is already present. For branchid,assist1,assist2, assist1 turns
        /// into ptypeid and assist2 is then removed because ptypeid now exists, giving
        /// branchid,ptypeid.
        /// </summary>
        internal static string GetShowFieldsA(Galbenia.Web.Script.IHashObject queryParams)
        {
            string s = "," + queryParams.GetValue<string>("dlistfield", "") + ",";

            string[] fieldsNeedReplace = needReplaceFields.Split(',');

            for (int i = 0; i < fieldsNeedReplace.Length; i++)
            {
                if (s.Contains("," + fieldsNeedReplace[i] + ",") && s.Contains(",ptypeid,"))
                {
                    s = s.Replace("," + fieldsNeedReplace[i] + ",", ",");
                }
                else
                {
                    s = s.Replace("," + fieldsNeedReplace[i] + ",", ",ptypeid,");
                }
                
            }
            // Strips the guard commas that were added at the start.
            if (s.StartsWith(",")) { s = s.Substring(1); }
            if (s.EndsWith(",")) { s = s.Substring(0, s.Length - 1); }
            return s;
        }

        /// <summary>
        /// InitField uses this list to tell quantity fields from other fields, matching whole
        /// comma-delimited names.
        /// </summary>
        public static string allQtyField = "dhqty,phqty,wphqty,zzqty,thqty,thwcqty,[dhprice],dhtotal,[dhdiscount],[dhzhdj],dhzhje,[dhckdj],dhckje,phckje,wphckje,zzckje,thckje,thwcckje,[phl1],[wcl1],[wcl2]";

        /// <summary>
        /// Expands the short detail names from ddistdetailfield by plain substring replacement. For
        /// qty,ckje the result is the six quantity fields, dhqty through thwcqty, followed by the
        /// six amounts, dhckje through thwcckje.
        /// </summary>
        internal static string GetShowFieldsB(Galbenia.Web.Script.IHashObject queryParams)
        {
            string s = queryParams.GetValue<string>("ddistdetailfield", "");
            // Each Replace works on the text left by the steps before it, so changing the order of
            // these steps can change the result.
            if (s.Contains("qty"))
            {
                s = s.Replace("qty", "dhqty,phqty,wphqty,zzqty,thqty,thwcqty");
            }
            if (s.Contains("price"))
            {
                s = s.Replace("price", "dhprice");
            }
            if (s.Contains("total"))
            {
                s = s.Replace("total", "dhtotal");
            }
            if (s.Contains("discount"))
            {
                s = s.Replace("discount", "dhdiscount");
            }
            if (s.Contains("zhdj"))
            {
                s = s.Replace("zhdj", "dhzhdj");
            }
            if (s.Contains("zhje"))
            {
                s = s.Replace("zhje", "dhzhje");
            }
            if (s.Contains("ckdj"))
            {
                s = s.Replace("ckdj", "dhckdj");
            }
            if (s.Contains("ckje"))
            {
                s = s.Replace("ckje", "dhckje,phckje,wphckje,zzckje,thckje,thwcckje");
            }
            if (s.Contains("phl"))
            {
                s = s.Replace("phl", "phl1");
            }
            if (s.Contains("wcl"))
            {
                s = s.Replace("wcl", "wcl1,wcl2");
            }
            return s;
        }
    }
}
