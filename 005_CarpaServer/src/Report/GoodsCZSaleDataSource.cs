/*
 * Builds the goods sale report. It sorts the requested display fields into field lists, picks a
 * subtotal field and hands the query to GoodsCZSaleDataSourceHelper. DoQuery reads the query hash
 * and calls InitField to reset and refill the base class field lists. It then runs the helper on
 * the supplied DbHelper and caches the table in the base class. InitField runs before the helper,
 * so the field lists are set before the query's table is produced.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Common;
using CarpaClient.SysUtils;
using CarpaServer.DbPage;
using CarpaServer.SysUtils;
using Galbenia.Web;

namespace CarpaServer.Report
{
    [Serializable]
    [DelayQuery]
    public class GoodsCZSaleDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public GoodsCZSaleDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
           
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }
        /// <summary>
        /// Maps the print permission key to the user's limit for this report; a new hash is built
        /// on every read.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hash = new HashObject();
                hash.Add("ReportPrintEnable", UserLimit.SDskuDXBFX_DY);
                return hash;
            }
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The same hash drives both the field setup and the helper query, so both see
            // identical options.
            IHashObject queryData = QueryParams(queryParams);
            InitField(queryData);

            GoodsCZSaleDataSourceHelper helper = new GoodsCZSaleDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryData);
            CacheDataTable(dt);
            return dt;
        }

        #region 生成查询结果字段集

        private void InitField(IHashObject queryData)
        {
            // All three lists are cleared first, so fields from an earlier call do not add up with
            // the new ones.
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            
           // The two helper field lists are joined with a comma and split with RemoveEmptyEntries,
           // so an empty list on either side adds no blank field.
           string[] tempFields = (GoodsCZSaleDataSourceHelper.GetShowFieldsA(queryData) + "," + GoodsCZSaleDataSourceHelper.GetShowFieldsB(queryData)).Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            string dlistfield;
            foreach (string tempField in tempFields)
            {
                // Both the list and the field are wrapped in commas, so only a whole entry of
                // PhOrderSummaryDataSourceHelper.allQtyField counts as a quantity field; every
                // other field becomes an other field.
                if (("," + PhOrderSummaryDataSourceHelper.allQtyField + ",").Contains("," + tempField + ","))
                    AddQtyField(tempField);
                else
                    AddOtherField(tempField);
            }
            dlistfield = queryData.GetValue<string>("dlistfield", "");
            //合计字段
            if (!(!string.IsNullOrEmpty(SubtotalField) && ("," + dlistfield + ",").Contains("," + SubtotalField.Split('_')[0] + ",")))
            {
                String tempDefaultSubtotalField = null;
                // The first grouping field picks the default: 'colorid,sizeid' gives
                // colorid_pcusercode and ptypecategory maps to ptypeid1_pusercode. An unlisted
                // first entry leaves null, which is passed on as is.
                switch (dlistfield.Split(',')[0])
                {
                    case "branchid":
                        tempDefaultSubtotalField = "branchid_bcusercode";
                        break;
                    case "ktypeid":
                        tempDefaultSubtotalField = "ktypeid_bcusercode";
                        break;
                    case "ptypecategory":
                        tempDefaultSubtotalField = "ptypeid1_pusercode";
                        break;
                    case "etypeid":
                        tempDefaultSubtotalField = "etypeid_eusercode";
                        break;
                    case "ptypeid":
                        tempDefaultSubtotalField = "ptypeid_pusercode";
                        break;
                    case "colorid":
                        tempDefaultSubtotalField = "colorid_pcusercode";
                        break;
                    case "sizeid":
                        tempDefaultSubtotalField = "sizeid_psusercode";
                        break;
                    case "assist1":
                        tempDefaultSubtotalField = "assist1_assist1";
                        break;
                    case "assist2":
                        tempDefaultSubtotalField = "assist2_assist2";
                        break;
                    case "assist3":
                        tempDefaultSubtotalField = "assist3_assist3";
                        break;
                    case "assist4":
                        tempDefaultSubtotalField = "assist4_assist4";
                        break;
                    case "assist5":
                        tempDefaultSubtotalField = "assist5_assist5";
                        break;
                    case "assist6":
                        tempDefaultSubtotalField = "assist6_assist6";
                        break;
                    case "assist7":
                        tempDefaultSubtotalField = "assist7_assist7";
                        break;
                    case "assist8":
                        tempDefaultSubtotalField = "assist8_assist8";
                        break;
                }
                SetDefaultSubTotalField(tempDefaultSubtotalField);
            }
        }

        #endregion
    }
}
