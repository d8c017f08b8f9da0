/*
 * Paged report source for a branch SKU comparison. The constructor registers branchid as the
 * dimension, salesku and stocksku as quantities, two other fields and a default subtotal field.
 * Each of the three query overrides opens its own DbHelper and uses the base class's report query
 * wrapper to fetch a page of rows, the row count or the summary row. ReportPowerList exposes the
 * print permission to the page.
 */
using System;
using CarpaServer.DbPage;
using CarpaClient.SysUtils;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.SysUtils;

namespace CarpaServer.Report
{
    /// <summary>
    /// 拔分店sku数对比分析
    /// </summary>
    [DelayQuery]
    [Serializable]
    public class BranchSkuPercentDataSource : SpDrpDbPagerDataSource, IReportTemplate
    {
        #region ctor

        public BranchSkuPercentDataSource()
            : base(AppUtils.UserInfo.ConnectionString)
        {
            //分析字段信息
            AddDimensionField("branchid");
            AddOtherField("dynamicpercent");
            AddOtherField("levelorder");
            AddQtyField("salesku");
            AddQtyField("stocksku");
            //小计字段
            SetDefaultSubTotalField("branchid_bcusercode");
        }

        #endregion

        /// <summary>
        /// 根据查询条件生成对应存储过程执行所需参数的wrapper对象
        /// </summary>
        /// <returns>返回包含所有查询参数的wrapper</returns>
        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        #region DataView Provider

        /// <summary>
        /// 获取包含当前请求记录数据的子视图
        /// </summary>
        /// <param name="first">起始索引</param>
        /// <param name="count">记录数</param>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            using (DbHelper dbHelper1 = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper warpper = GetReportQueryWrapper();
                // first is zero-based while the record range is one-based and inclusive: first 0
                // with count 20 asks for records 1 to 20.
                warpper.AddDataRecodeRange(first + 1, first + count);
                return warpper.ExecuteDataProc(dbHelper1);
            }

        }

        /// <summary>
        /// 获取记录数
        /// </summary>
        /// <returns></returns>
        protected override int GetItemsCount()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper warpper = GetReportQueryWrapper();
                return warpper.ExecuteDataCountProc(dbHelper);
            }
        }

        /// <summary>
        /// 获取合计行数据
        /// </summary>
        /// <returns>合计行数据</returns>
        protected override DataTable GetSummary()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                ReportQueryWrapper warpper = GetReportQueryWrapper();
                // Only the two quantity fields are summed for the totals row.
                warpper.AddSummaryParam(new string[] { "salesku","stocksku"});
                return warpper.ExecuteDataSummaryProc(dbHelper);
            }
        }

        #endregion

        //权限
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hoRes = new HashObject();
                // The print permission is the only entry this report exposes.
                hoRes.Add("ReportPrintEnable", UserLimit.SDskuDXBFX_DY);
                return hoRes;
            }
        }
    }
}
