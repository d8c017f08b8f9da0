/*
 * Serves a paged report whose rows, row count and summary each come from a ReportQueryWrapper run
 * on a freshly created DbHelper. DoQuery parses the query parameters and rebuilds the field groups
 * through InitField. dlistfield entries, with ptypecategory expanded into ptypeid1..N, become
 * other fields, and ddistdetailfield entries are split into quantity fields and other fields.
 * InitField then keeps the current subtotal field if it is still among the chosen fields, or picks
 * a default from the first one. GetItemsCount and GetSummary build their own wrappers and do not
 * call InitField.
 */
using System;
using System.Linq;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using System.Data;
using CarpaClient.SysUtils;
namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class CustomerUpGoodsReportDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        public CustomerUpGoodsReportDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            IHashObject queryData = QueryParams(this.queryParams);
            // Fields are rebuilt from this query before any wrapper is created in this call.
            this.InitField(queryData);
            // A separate DbHelper is opened and disposed here; the dbHelper argument is not used.
            using (DbHelper localDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = this.GetReportQueryWrapper(true,null);
                // The record range is 1-based and inclusive: first = 0 and count = 20 ask for
                // records 1 to 20.
                queryWrapper.AddDataRecodeRange(first + 1, first + count);
                return queryWrapper.ExecuteDataProc(localDbHelper);
            }
        }
        protected override int GetItemsCount()
        {

            using (DbHelper localDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = this.GetReportQueryWrapper(true,null);
                return queryWrapper.ExecuteDataCountProc(localDbHelper);
            }
        }

        protected override DataTable GetSummary()
        {

            using (DbHelper localDbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper queryWrapper = this.GetReportQueryWrapper(true,null);
                IHashObject queryData = QueryParams(this.queryParams);
                string showFields = "";
                // Wrapping in commas means only whole, comma-bounded names match: "upqty,thqty"
                // becomes ",upqty,thqty,".
                string summarydetailfield = "," + queryData.GetValue<string>("ddistdetailfield", "") + ",";
                string distDetailField = "saleqty,stockqty,inqty,upcustomer,upqty,bhcustomer,bhqty,thcustomer,thqty";
                // Walks the fixed list, so the output keeps this list's order, drops names outside
                // it and lists each name at most once; the match is case-sensitive. Example:
                // ddistdetailfield "thqty,saleqty,abc" yields ",saleqty,thqty".
                foreach (string s in distDetailField.Split(','))
                {
                    if (summarydetailfield.Contains("," + s + ","))
                    {
                        showFields = showFields + "," + s;
                       
                    }
                }

                // Drops the leading comma, leaving "saleqty,thqty" in the example.
                if (showFields.Length > 0)
                    showFields = showFields.Substring(1, showFields.Length - 1);
                // With no summable field selected, an empty table is returned and the summary
                // procedure is not run.
                if (string.IsNullOrEmpty(showFields))
                return new DataTable();

                queryWrapper.AddSummaryParam(showFields.Split(',')); 
                return queryWrapper.ExecuteDataSummaryProc(localDbHelper);
            }
        }

        /// <summary>
        /// Clears the field groups, refills them from dlistfield and ddistdetailfield, then settles
        /// the subtotal field; DoQuery calls it before querying.
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            //分析明细过滤的字段组成的分解组
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();

            var ptypecategory = queryData.GetValue<string>("ptypecategory", "");

            // Counts the non-empty ptypecategory entries: "2,3" gives 2 and builds
            // "ptypeid1,ptypeid2,".
            var level = ptypecategory.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Length;
            var lvl = new StringBuilder();
            for (int i = 1; i <= level; i++)
                lvl.Append("ptypeid" + i + ",");

            string fieldlists = queryData.GetValue<string>("dlistfield", "");

            // Level columns are appended only when dlistfield mentions ptypecategory, falling back
            // to "ptypeid1" when no levels are given. Example: dlistfield "ptypecategory,colorid"
            // with ptypecategory "2,3" becomes "ptypecategory,colorid,ptypeid1,ptypeid2,".
            fieldlists = string.Format("{0},{1}",
                fieldlists,
                fieldlists.IndexOf("ptypecategory") != -1 ? (string.IsNullOrEmpty(lvl.ToString()) ? "ptypeid1" : lvl.ToString()) : "");

            // The format always puts a comma after the dlistfield part, so ptypecategory is
            // removed even as its last entry; the example leaves "colorid,ptypeid1,ptypeid2,".
            fieldlists = fieldlists.Replace("ptypecategory,", "");
            string[] allfieldlist = fieldlists.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in allfieldlist)
            {
                AddOtherField(s);
            }

            //数量设置
            string[] qtyfieldlists = queryData.GetValue<string>("ddistdetailfield", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string s in qtyfieldlists)
            {
                // Names are compared case-insensitively; only these nine go to the quantity group,
                // and every other ddistdetailfield name becomes an other field.
                if (s.ToLower().Equals("saleqty")
                        || s.ToLower().Equals("stockqty")
                        || s.ToLower().Equals("inqty")
                        || s.ToLower().Equals("upcustomer")
                        || s.ToLower().Equals("upqty")
                        || s.ToLower().Equals("bhcustomer")
                        || s.ToLower().Equals("bhqty")
                        || s.ToLower().Equals("thcustomer")
                        || s.ToLower().Equals("thqty")
                        )
                {
                    AddQtyField(s);
                }
                else
                {
                    AddOtherField(s);
                }
            }
            // With empty extras this returns the lowercased, comma-joined dlistfield
            // (ptypecategory expanded) plus ddistdetailfield. The result is used both to validate
            // and to choose the subtotal field.
            string checkedrslt = CheckFieldExists(queryData, "", "");


            // The existing subtotal field is kept when its part before '_' or its full name is one
            // of the checked fields; for example, "colorid_pcusercode" survives when "colorid" was
            // chosen. It is replaced when it is empty or when neither form matches.
            if (string.IsNullOrEmpty(this.SubtotalField) || !("," + checkedrslt + ",").Contains("," + this.SubtotalField.Split('_')[0] + ",") && !("," + checkedrslt + ",").Contains("," + this.SubtotalField + ","))
            {
                string defaultsubtotalfield = null;
                // The default follows the first checked field; a leading ptypecategory arrives
                // here as "ptypeid1". A first field not listed below leaves null for
                // SetDefaultSubTotalField.
                switch (checkedrslt.Split(',')[0])
                {
                    case "ptypeid1":
                        defaultsubtotalfield = "ptypeid1_pusercode";
                        break;
                    case "ptypeid":
                        defaultsubtotalfield = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        defaultsubtotalfield = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        defaultsubtotalfield = "sizeid_psusercode";
                        break;
                    case "assist1":
                        defaultsubtotalfield = "assist1";
                        break;
                    case "assist2":
                        defaultsubtotalfield = "assist2";
                        break;
                    case "assist3":
                        defaultsubtotalfield = "assist3";
                        break;
                    case "assist4":
                        defaultsubtotalfield = "assist4";
                        break;
                    case "assist5":
                        defaultsubtotalfield = "assist5";
                        break;
                    case "assist6":
                        defaultsubtotalfield = "assist6";
                        break;
                    case "assist7":
                        defaultsubtotalfield = "assist7";
                        break;
                    case "assist8":
                        defaultsubtotalfield = "assist8";
                        break;
                }
                SetDefaultSubTotalField(defaultsubtotalfield);
            }

        }
        /// <summary>
        ///检查查询字段是否在当前字段列表中
        /// </summary>
        /// <param name="queryData"></param>
        /// <param name="dlistfieldEx"></param>
        /// <param name="ddistdetailfieldEx"></param>
        /// <returns></returns>
        private string CheckFieldExists(IHashObject queryData, string dlistfieldEx, string ddistdetailfieldEx)
        {
            string fields = "";
            var fieldlists = queryData.GetValue<string>("dlistfield", "");
            // A missing ptypecategory counts as one level. The split keeps empty entries, so ""
            // also yields one level and "2,3" yields "ptypeid1,ptypeid2,".
            var ptypecategory = queryData.GetValue<string>("ptypecategory", "1");

            var distdetailfield = queryData.GetValue<string>("ddistdetailfield", "");
            var pLevel = ptypecategory.Split(',');
            ptypecategory = "";
            for (int i = 0; i < pLevel.Length; i++)
            {
                ptypecategory = ptypecategory + "ptypeid" + (i + 1) + ",";
            }

            if (fieldlists.Contains("ptypecategory"))
                fieldlists = fieldlists.Replace("ptypecategory", ptypecategory);
            else
                ptypecategory = "";

            fields = string.Format(",{0},{1},{2},{3},", dlistfieldEx, fieldlists, (distdetailfield), ddistdetailfieldEx);
            // Expansion and empty arguments leave doubled commas; repeating the replace collapses
            // any run, so ",,colorid,,," becomes ",colorid,".
            while (fields.Contains(",,"))
                fields = fields.Replace(",,", ",");

            // Outer commas are trimmed and the result is lowercased, so comparisons against it use
            // lowercase names.
            return fields.Trim(new char[] { ',' }).ToLower();
        }
        /// <summary>
        /// 获取明细权限
        /// </summary>
        /// <returns></returns>
        public IHashObject ReportPowerList
        {
            get
            {
                // Built fresh on each read; ReportPrintEnable carries UserLimit.KHSHQKFXB_DY.
                IHashObject listPowerList = new HashObject();
                listPowerList.Add("ReportPrintEnable", UserLimit.KHSHQKFXB_DY);
                return listPowerList;
            }
        }
    }
}
