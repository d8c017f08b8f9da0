/*
 * Report source for a supplier on-time delivery analysis. Each DoQuery resolves the query
 * parameters, rebuilds the base class's field lists from the detail field list, and runs the
 * helper's procedure on the DbHelper the base class passes in. It caches the resulting table
 * before returning it. ReportPowerList exposes the print and cost-view permissions.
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
    /// 供应商供货准时分析
    /// </summary>
    [DelayQuery]
    [Serializable]
    public class SupplierSupplyOnTimeAnalyseDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public SupplierSupplyOnTimeAnalyseDataSource():base(AppUtils.UserInfo.ConnectionString)
        {
            
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryData = QueryParams(queryParams);
            // The field lists are rebuilt from the same resolved parameters that the helper
            // receives, before the procedure runs.
            InitField(queryData);
            SupplierSupplyOnTimeAnalyseDataSourceHelper helper = new
                                        SupplierSupplyOnTimeAnalyseDataSourceHelper(dbHelper);
            DataTable dt = helper.DoQuery(queryData);
            CacheDataTable(dt);
            return dt;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// 初始化外局位置的数据
        /// </summary>
        /// <param name="queryData"></param>
        private void InitField(IHashObject queryData)
        {
            // All lists are cleared before refilling, so each query starts from the current detail
            // fields only.
            ClearDimensionField();
            ClearAssistantKeyFields();
            ClearOtherFields();
            ClearQtyFields();
            ClearTotalFields();
            string strFiledString = queryData.GetValue<string>("ddistdetailfield", "");
            string[] items = strFiledString.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string fieldItem in items)
            {
                // Each item is added under its own name: a name containing qty in any case becomes
                // a quantity field, one containing total becomes an amount field, and anything
                // else becomes an other field.
                if (fieldItem.ToLower().IndexOf("qty") > -1)
                    AddQtyField(fieldItem);
                else if (fieldItem.ToLower().IndexOf("total") > -1)
                    AddTotalField(fieldItem);
                else
                    AddOtherField(fieldItem);
            }
        }

        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject hoRes = new HashObject();
                //添加打印按钮的权限控制
                hoRes.Add("ReportPrintEnable", UserLimit.GYSGHZSFX_DY);
                hoRes.Add("GYSGHZSFX_CBCK", UserLimit.GYSGHZSFX_CBCK);
                return hoRes;
            }
        }
    }
}
