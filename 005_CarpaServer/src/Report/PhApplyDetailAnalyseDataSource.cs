/*
 * Produces the PhApplyDetailAnalyse report. DoQuery calls InitField to fill the base class field
 * lists from the requested detail fields plus a fixed set of bill and quantity columns. It then
 * creates PhApplyDetailAnalyseDataSourceHelper on the supplied DbHelper. The helper copies the
 * query hash and the current user's identity into procedure parameters and runs the
 * PhApplyDetailAnalyse stored procedure. The returned table is cached in the base class before it
 * is handed back.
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
    public class PhApplyDetailAnalyseDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public PhApplyDetailAnalyseDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {

        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryData = QueryParams(queryParams);
            InitField(queryData);
            PhApplyDetailAnalyseDataSourceHelper helper = new PhApplyDetailAnalyseDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryData);
            CacheDataTable(dt);

            return dt;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        #region 生成查询结果字段集

        private void InitField(IHashObject queryData)
        {
            // Every field list is reset first, so nothing from a previous call survives.
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            //显示字段_数量汇总
            ClearQtyFields();
            ClearTotalFields();
            string ddistdetailfield = queryData.GetValue<String>("ddistdetailfield", "");
            // A fixed set of bill and amount columns is always appended after the user's choice.
            // If the user list is empty, the leading comma yields an empty entry that the split
            // discards.
            ddistdetailfield += ",billdate,billnumber,todate,vchtype,ifaduit,fttype,phqty,phreftotal,wphqty,wphreftotal,endqty,endreftotal";
            string[] tempFields = ddistdetailfield.Split(new String[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (String tempField in tempFields)
            {
                // Classification is by case-insensitive substring, with qty checked first. wphqty
                // becomes a quantity field, phreftotal and endreftotal become total fields, and
                // billdate or vchtype fall through to other fields; a name containing both
                // substrings counts as quantity.
                if (tempField.ToLower().IndexOf("qty") > -1)
                {
                    AddQtyField(tempField);
                }
                else if (tempField.ToLower().IndexOf("total") > -1)
                {
                    AddTotalField(tempField);
                }
                else
                {
                    AddOtherField(tempField);
                }
            }
        }
        #endregion

        /// <summary>
        /// Exposes the print permission and the PHSQDMXFX_CBCK permission as limit values taken
        /// from UserLimit.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hash = new HashObject();
                hash.Add("ReportPrintEnable", UserLimit.PHSQDMXFX_DY);
                hash.Add("PHSQDMXFX_CBCK", UserLimit.PHSQDMXFX_CBCK);
                return hash;
            }
        }
    }

    /// <summary>
    /// 配货申请明细分析数据源
    /// </summary>
    public class PhApplyDetailAnalyseDataSourceHelper
    {

        /// <summary>
        /// Parameters accumulate on this DbHelper and the procedure runs through it; the data
        /// source creates a new helper for each DoQuery call.
        /// </summary>
        private DbHelper dbHelper;

        /// <summary>
        /// 配货申请明细分析构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        public PhApplyDetailAnalyseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 配货申请明细分析执行方法
        /// </summary>
        /// <param name="queryParams">配货申请明细分析条件</param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            string ddistdetailfield = "";
            ddistdetailfield = queryParams.GetValue<string>("ddistdetailfield", "");

            // Every occurrence of 'ptypeid,' is removed from the show fields, so
            // 'ptypeid,colorid,qty' becomes 'colorid,qty'. A ptypeid at the very end, with no
            // trailing comma, is left in place.
            ddistdetailfield = ddistdetailfield.Replace("ptypeid,", "");
            dbHelper.AddParameter("ShowFields", ddistdetailfield);//显示字段
            // Operator and BranchID come from the logged-in user, not from the query hash.
            dbHelper.AddParameter("Operator", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("BranchID", AppUtils.UserInfo.BranchID);
            dbHelper.AddParameter("PHctypeid", queryParams.GetValue<string>("phctypeid", ""));
            dbHelper.AddParameter("SQctypeid", queryParams.GetValue<string>("sqctypeid", ""));
            dbHelper.AddParameter("PHktypeid", queryParams.GetValue<string>("phktypeid", ""));
            dbHelper.AddParameter("SQktypeid", queryParams.GetValue<string>("sqktypeid", ""));
            // Queryway defaults to 0, and FHType and THType (from opid1 and opid2) default to the
            // string 0 when the keys are absent; the other string filters default to empty.
            dbHelper.AddParameter("Queryway", queryParams.GetValue<int>("queryway", 0));
            dbHelper.AddParameter("Employee", queryParams.GetValue<string>("etypeid", ""));
            dbHelper.AddParameter("Vchtype", queryParams.GetValue<string>("vchtype", ""));
            dbHelper.AddParameter("Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("FHType", queryParams.GetValue<string>("opid1", "0"));
            dbHelper.AddParameter("THType", queryParams.GetValue<string>("opid2", "0"));
            dbHelper.AddParameter("CKprice", queryParams.GetValue<string>("salepriceid", ""));
            // Dates are sent as yyyy-MM-dd strings, so only the date part of each DateTime reaches
            // the procedure.
            dbHelper.AddParameter("BillDate_s", queryParams.GetValue<DateTime>("billdate_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("BillDate_e", queryParams.GetValue<DateTime>("billdate_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("Checktime_s", queryParams.GetValue<DateTime>("checktime_s").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("Checktime_e", queryParams.GetValue<DateTime>("checktime_e").ToString("yyyy-MM-dd"));
            dbHelper.AddParameter("Ifaudit", queryParams.GetValue<string>("ifaudit", ""));
            dbHelper.AddParameter("CustDefValue", queryParams.GetValue<string>("definename", ""));
            // The boolean containsstop is passed as the string 1 or 0.
            dbHelper.AddParameter("IsContainStop", queryParams.GetValue<bool>("containsstop") ? "1" : "0");

            // The eight assistant filters are read from the keys '1' to '8' and passed as strings
            // that default to empty.
            dbHelper.AddParameter("Assist1", queryParams.GetValue<string>("1", ""));
            dbHelper.AddParameter("Assist2", queryParams.GetValue<string>("2", ""));
            dbHelper.AddParameter("Assist3", queryParams.GetValue<string>("3", ""));
            dbHelper.AddParameter("Assist4", queryParams.GetValue<string>("4", ""));
            dbHelper.AddParameter("Assist5", queryParams.GetValue<string>("5", ""));
            dbHelper.AddParameter("Assist6", queryParams.GetValue<string>("6", ""));
            dbHelper.AddParameter("Assist7", queryParams.GetValue<string>("7", ""));
            dbHelper.AddParameter("Assist8", queryParams.GetValue<string>("8", ""));

            DataTable dt = dbHelper.ExecuteProcedure("PhApplyDetailAnalyse");
            return dt;
        }

    }
}
