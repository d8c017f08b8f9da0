/*
 * Builds a sales order detail report. DoQuery sets the dimension, other, quantity and total fields
 * from the chosen query method and the requested detail fields. It then hands the parameters to a
 * helper that binds them to the QuerySaleOrder stored procedure on the caller's DbHelper. The
 * resulting table is cached before it is returned.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using CarpaClient.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    /// Summary description for SaleOrderDetailAnalyseDataSource
    /// </summary>
    [Serializable]
    [DelayQuery()]
    public class SaleOrderDetailAnalyseDataSource : CarpaServer.DbPage.DrpDbPagerDataSource
    {
        public SaleOrderDetailAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            Galbenia.Web.Script.IHashObject param = QueryParams(queryParams);
            string ptypeid = "ptypeid";
            string btypeid = "btypeid";
            string etypeid = "etypeid";

            ClearDimensionField();
            ClearOtherFields();
            // querymethod is compared case-insensitively with ptypeid, btypeid or etypeid. The
            // chosen one becomes the dimension and default subtotal, and the other two become
            // other fields. Any other value adds no dimension and sets no default subtotal.
            if (param.GetValue<string>("querymethod").ToLower().Equals(ptypeid))
            {
                AddDimensionField(ptypeid);
                AddOtherField(btypeid);
                AddOtherField(etypeid);
                SetDefaultSubTotalField("ptypeid_pusercode");
            }
            else if (param.GetValue<string>("querymethod").ToLower().Equals(btypeid))
            {
                AddDimensionField(btypeid);
                AddOtherField(ptypeid);
                AddOtherField(etypeid);
                SetDefaultSubTotalField("btypeid_busercode");
            }
            else if (param.GetValue<string>("querymethod").ToLower().Equals(etypeid))
            {
                AddDimensionField(etypeid);
                AddOtherField(ptypeid);
                AddOtherField(btypeid);
                SetDefaultSubTotalField("etypeid_eusercode");
            }

            AddOtherField("date");
            AddOtherField("number");
            AddOtherField("todate");
            AddOtherField("opername");
            AddOtherField("ifaudit");
            AddOtherField("summary");

            ClearQtyFields();
            ClearTotalFields();

            // Only names that exactly match, ignoring case, one of these fixed lists become total
            // or quantity fields. The lower-case list entry is what gets added. Unknown names are
            // ignored, and a repeated name is added again.
            string fields = param.GetValue<string>("ddistdetailfield", "");
            string[] totalfields = { "dhtotal","alltotal", "dhreftotal", "dhtaxtotal", "dhtax_total", "dhdiscounttotal", "tpreftotal", "tptax_total","endreftotal", "endtax_total","notreftotal", "nottax_total" };
            string[] qtyfields = { "dhqty", "tpqty", "endqty", "notqty" };

            string[] otherfields = fields.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string field in otherfields)
            {
                foreach (string ff in totalfields)
                {
                    if (field.ToLower().Equals(ff))
                    {
                        AddTotalField(ff);
                        break;
                    }
                }
                foreach (string ff in qtyfields)
                {
                    if (field.ToLower().Equals(ff))
                    {
                        AddQtyField(ff);
                        break;
                    }
                }
            }


            // The helper binds parameters on the DbHelper passed in, and that DbHelper is neither
            // created nor disposed here.
            SaleOrderDetailAnalyseDataSourceHelper helper = new SaleOrderDetailAnalyseDataSourceHelper(dbHelper);

            System.Data.DataTable dt = helper.DoQuery(param);

            // The table is cached before it is returned, so the cache holds exactly the rows the
            // page receives.
            CacheDataTable(dt);

            return dt;
        }



        #region 报表菜单权限控制

        /// <summary>
        /// Delegates to the base without changes.
        /// </summary>
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// 报表打印按钮是否可用
        /// </summary>
        public IHashObject ReportPowerList
        {
            // The print permission is published under "ReportPrintEnable" from
            // UserLimit.CGDDMXFX_DY.
            get
            {
                IHashObject result = new HashObject();
                result.Add("ReportPrintEnable", UserLimit.CGDDMXFX_DY);
                return result;
            }
        }
        #endregion 报表菜单权限控制
          
    
    }

    public class SaleOrderDetailAnalyseDataSourceHelper
    {
        private DbHelper dbHelper;

        public SaleOrderDetailAnalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Missing optional filters default to an empty string. Stopped items are included unless
        /// "containsstop" is false, and the audit status defaults to "a".
        /// </summary>
        public System.Data.DataTable DoQuery(IHashObject param)
        {
            dbHelper.AddParameter("@QueryMethod", param.GetValue<string>("querymethod"));
            dbHelper.AddParameter("@IsContainStop", param.GetValue<bool>("containsstop", true));
            dbHelper.AddParameter("@BranchID", param.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@PtypeID", param.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("@BtypeID", param.GetValue<string>("btypeid", ""));
            dbHelper.AddParameter("@KtypeID", param.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@EtypeID", param.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("@PriceTypeId", param.GetValue<string>("salepriceid", ""));
            dbHelper.AddParameter("@OpIds", param.GetValue<string>("opid", ""));
            // Dates are sent to the procedure as "yyyy-MM-dd" strings, so any time of day is
            // dropped.
            dbHelper.AddParameter("@LDBeginDate", param.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@LDEndDate", param.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@JHBeginDate", param.GetValue<DateTime>("checktime_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@JHEndDate", param.GetValue<DateTime>("checktime_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("@AuditStatus", param.GetValue<string>("ifaudit", "a"));
            dbHelper.AddParameter("@CustomFieldValue", param.GetValue<string>("definename", ""));
            // The eight assist filters are read from the keys "1" to "8" and default to 0.
            dbHelper.AddParameter("@Assist1", param.GetValue<int>("1", 0));
            dbHelper.AddParameter("@Assist2", param.GetValue<int>("2", 0));
            dbHelper.AddParameter("@Assist3", param.GetValue<int>("3", 0));
            dbHelper.AddParameter("@Assist4", param.GetValue<int>("4", 0));
            dbHelper.AddParameter("@Assist5", param.GetValue<int>("5", 0));
            dbHelper.AddParameter("@Assist6", param.GetValue<int>("6", 0));
            dbHelper.AddParameter("@Assist7", param.GetValue<int>("7", 0));
            dbHelper.AddParameter("@Assist8", param.GetValue<int>("8", 0));
            dbHelper.AddParameter("@ShowFields", param.GetValue<string>("ddistdetailfield", ""));
            dbHelper.AddParameter("@OperateId", AppUtils.UserInfo.UserID);
            System.Data.DataTable dt = dbHelper.ExecuteProcedure("QuerySaleOrder");
            return dt;
        }
    }
}
