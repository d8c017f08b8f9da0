/*
 * Produces a sale order summary by calling the FZSaleOrderSummary stored procedure through a
 * helper, then adding columns the procedure does not return. DoQuery parses the query parameters,
 * rebuilds the field groups with InitField, runs the helper on the DbHelper it was given and
 * caches the resulting table. The helper turns dlistfield into ShowFieldsA by folding
 * ptypecategory and assist1..assist8 into ptypeid. It passes ddistdetailfield and the filters as
 * parameters, and afterwards derives the level prefix columns and assist columns from each row's
 * ptypeid.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaClient.SysUtils;
using CarpaServer.SysUtils;
using CarpaServer.DbPage;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class SaleOrderSummaryDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public SaleOrderSummaryDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }


        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// 获取列表权限
        /// </summary>
        /// <returns></returns>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject listPowerList = new HashObject();
                listPowerList.Add("ReportPrintEnable", UserLimit.SDskuDXBFX_DY);
                return listPowerList;
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryData = QueryParams(this.queryParams);
            // InitField runs before the helper, so the field groups match this query.
            InitField(queryData);
            SaleOrderSummaryDataSourceHelper dsHelper = new SaleOrderSummaryDataSourceHelper(dbHelper);
            DataTable dataTable = dsHelper.DoQuery(queryData);

            CacheDataTable(dataTable);
            return dataTable;
        }

        private void InitField(IHashObject queryData)
        {
            //分析明细过滤的字段组成的分解组
            ClearFields();

            // The field list comes from QrySendBillSummaryDataSourceHelper.GetShowFields, not from
            // this file's helper.
            string x = QrySendBillSummaryDataSourceHelper.GetShowFields(queryData);
            string[] fields = x.Split(',');

            foreach (string s in fields)
            {
                // Whole-token match against allQtyField, whose entries include bracketed names.
                // "dhje" counts as a quantity field, while "dhbj" matches only if written
                // "[dhbj]"; anything else becomes an other field.
                if (("," + SaleOrderSummaryDataSourceHelper.allQtyField + ",").Contains("," + s + ","))
                    AddQtyField(s);
                else
                    AddOtherField(s);
            }

            string dlistField = queryData.GetValue<string>("dlistfield", "");
            // Keeps the subtotal field when its part before '_' occurs in the comma-wrapped
            // dlistfield; this is a plain substring test, not a whole-token match. Otherwise a
            // default is chosen.
            if (string.IsNullOrEmpty(this.SubtotalField) || !("," + dlistField + ",").Contains(this.SubtotalField.Split('_')[0]))
            {
                string defaultsubtotalfield = null;
                // The default follows the first dlistfield entry: ptypecategory maps to
                // "ptypeid1_pusercode" and assist fields to "assistN_assistN", while an unlisted
                // entry leaves null.
                switch (dlistField.Split(',')[0])
                {
                    case "btypeid":
                        defaultsubtotalfield = "btypeid_busercode";
                        break;
                    case "branchid":
                        defaultsubtotalfield = "branchid_bcusercode";
                        break;
                    case "etypeid":
                        defaultsubtotalfield = "etypeid_eusercode";
                        break;
                    case "ptypecategory":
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
                        defaultsubtotalfield = "assist1_assist1";
                        break;
                    case "assist2":
                        defaultsubtotalfield = "assist2_assist2";
                        break;
                    case "assist3":
                        defaultsubtotalfield = "assist3_assist3";
                        break;
                    case "assist4":
                        defaultsubtotalfield = "assist4_assist4";
                        break;
                    case "assist5":
                        defaultsubtotalfield = "assist5_assist5";
                        break;
                    case "assist6":
                        defaultsubtotalfield = "assist6_assist6";
                        break;
                    case "assist7":
                        defaultsubtotalfield = "assist7_assist7";
                        break;
                    case "assist8":
                        defaultsubtotalfield = "assist8_assist8";
                        break;
                }
                SetDefaultSubTotalField(defaultsubtotalfield);
            }
        }
    }

    /// <summary>
    /// Runs FZSaleOrderSummary on a caller-supplied DbHelper and post-processes the result;
    /// parameters are added to that DbHelper, and this class does not dispose it.
    /// </summary>
    public class SaleOrderSummaryDataSourceHelper
    {
        private DbHelper dbHelper;
        /// <summary>
        /// Names the procedure does not return as columns. Index 0, ptypecategory, becomes
        /// per-level prefix columns, and the assist names become copies of ptypeid.
        /// </summary>
        private string needReplaceFields = "ptypecategory,assist1,assist2,assist3,assist4,assist5,assist6,assist7,assist8";

        public SaleOrderSummaryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        public DataTable DoQuery(IHashObject queryParams)
        {
            // ShowFieldsA is dlistfield with the derived names folded into ptypeid; ShowFieldsB is
            // ddistdetailfield unchanged.
            string showFieldlist = GetShowFieldsA(queryParams);
            string showFieldB = queryParams.GetValue<string>("ddistdetailfield", "");
            dbHelper.AddParameter("ShowFieldsA", showFieldlist);
            dbHelper.AddParameter("ShowFieldsB", showFieldB);
            dbHelper.AddParameter("branchid", queryParams.GetValue<string>("branchid", ""));
            dbHelper.AddParameter("btypeid", queryParams.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("etypeid", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("salepriceid", queryParams.GetValue<string>("salepriceid", ""));
            // Dates go to the procedure as yyyy-MM-dd strings.
            dbHelper.AddParameter("billdate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("billdate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("trandate_s", queryParams.GetValue<DateTime>("trandate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("trandate_e", queryParams.GetValue<DateTime>("trandate_e").ToString("yyyy-MM-dd"));
            // The opid parameter is read from the sendtype key; billstate defaults to "999" when
            // absent.
            dbHelper.AddParameter("opid", queryParams.GetValue<string>("sendtype", ""));
            dbHelper.AddParameter("billstate", queryParams.GetValue<string>("billstate", "999"));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            // Assist filters are read from keys "1" to "8", and the Colorid and Sizeid filters
            // from pcrec and psrec.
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
            // OperatorID is the current user's id, not a query value.
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            // The procedure result passes through initSource, which adds the derived columns
            // before it is returned.
            DataTable table = initSource(dbHelper.ExecuteProcedure("FZSaleOrderSummary"), queryParams);
            return table;
        }

        /// <summary>
        /// 获取需要分析的源数据
        /// </summary>
        private string GetShowFieldsA(IHashObject queryParams)
        {
            // Commas on both ends let each name be matched as a whole token.
            string showFieldlist = "," + queryParams.GetValue<string>("dlistfield", "") + ",";

            string[] replaceFields = needReplaceFields.Split(',');
            // Each derived name present is dropped if ptypeid is already listed, otherwise
            // replaced by ptypeid, so several derived names collapse to one ptypeid. Example:
            // ",btypeid,ptypecategory,assist1," becomes ",btypeid,ptypeid,assist1," and then
            // ",btypeid,ptypeid,".
            for (int i = 0; i < replaceFields.Length; i++)
            {
                if (showFieldlist.Contains("," + replaceFields[i] + ",") && showFieldlist.Contains(",ptypeid,"))
                    showFieldlist = showFieldlist.Replace("," + replaceFields[i] + ",", ",");
                else
                    showFieldlist = showFieldlist.Replace("," + replaceFields[i] + ",", ",ptypeid,");
            }

            // Removes one comma from each end, giving "btypeid,ptypeid".
            if (showFieldlist.StartsWith(","))
                showFieldlist = showFieldlist.Substring(1);
            if (showFieldlist.EndsWith(","))
                showFieldlist = showFieldlist.Substring(0, showFieldlist.Length - 1);

            return showFieldlist;
        }

        /// <summary>
        /// 添加结果字段
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        protected DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            // Re-reads dlistfield to add back the columns that GetShowFieldsA folded into ptypeid.
            string showFieldlist = "," + queryParams.GetValue<string>("dlistfield", "") + ",";

            string[] replaceFields = needReplaceFields.Split(',');
            //添加商品类别
            string[] pTypeCategorys = null;
            // When ptypecategory is listed, one column is added per ptypecategory entry; the split
            // keeps empty entries, so "1,,3" gives three columns.
            if (showFieldlist.Contains("," + replaceFields[0] + ","))
            {
                pTypeCategorys = queryParams.GetValue<string>("ptypecategory", "").Split(',');

                for (int i = 1; i < pTypeCategorys.Length + 1; i++)
                {
                    dt.Columns.Add("ptypeid" + i);
                }
            }

            // Starts at 1 to skip ptypecategory; each listed assist name gets its own column.
            for (int i = 1; i < replaceFields.Length; i++)
            {
                if (showFieldlist.Contains("," + replaceFields[i] + ","))
                    dt.Columns.Add(replaceFields[i]);
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // This is the same test as above, so pTypeCategorys is non-null whenever it is
                // read here.
                if (showFieldlist.Contains("," + replaceFields[0] + ","))
                {
                    for (int j = 1; j < pTypeCategorys.Length + 1; j++)
                    {
                        // Each level passes entry × 5 as the length to AppUtils.Left on ptypeid:
                        // entry "3" gives 15, and an empty entry uses 5.
                        if (!string.IsNullOrEmpty(pTypeCategorys[j - 1]))
                            dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(), Convert.ToInt32(pTypeCategorys[j - 1]) * 5);
                        else
                            dt.Rows[i]["ptypeid" + j] = AppUtils.Left(dt.Rows[i]["ptypeid"].ToString(), 5);
                    }
                }

                // Every listed assist column receives the row's ptypeid as a string.
                for (int j = 1; j < replaceFields.Length; j++)
                {
                    if (showFieldlist.Contains("," + replaceFields[j] + ","))
                        dt.Rows[i][replaceFields[j]] = dt.Rows[i]["ptypeid"].ToString();
                }
            }

            return dt;
        }

        /// <summary>
        /// 可以计算明细值的字段
        /// </summary>
        public static string allQtyField = "dhsl,[dhbj],dhje,[ckdhdj],dhckje,[dhzk],[dhwsdj],[dhhsdj],dhwsje,[dhsl1],dhse,dhhsje,dhzke,fhsl,fhhsje,fhckje,zzsl,zzhsje,zzckje,wfhsl,wfhhsje,wfhckje,[fhl],[wcl]";

    }
}
