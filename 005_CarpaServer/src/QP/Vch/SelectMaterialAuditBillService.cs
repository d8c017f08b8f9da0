/*
 * Prepares a login-required bill-picking page. Initialize puts two pager data sources and several
 * display values into Context for the page to bind. The first source lists material bills through
 * Web_SearchMaterialBillIndex, using a serializable parameter object built from the request's bill
 * type and account set plus a default date range. The second lists importable bills through
 * Qp_PickingBillIndex, using the page parameters themselves. In both sources the operator id is
 * taken from the logged-in user, not from the request.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class SelectMaterialAuditBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //打开页面初始化篮子内容
            string strBillType = PageParams.GetValue<string>("billType");
            // Only bill type and account set come from the request. Department, warehouse, staff
            // and bill code start as empty strings.
            string strSTypeID = PageParams.GetValue<string>("stypeid");
            string strKTypeID = "";
            string strDTypeID = "";
            string strETypeID = "";
            string strBillCode = "";
            string strOperatorID = UserInfo.UserID;
            // Becomes 0 when the page sends no notInsuranceStatus.
            int notInsuranceStatus = base.PageParams.GetValue<int>("notInsuranceStatus",0);//查询未投保数据
            // The initial range runs from AppUtils.CheckMonthProcDate() to AppUtils.GetCruDate().
            // The same two calls also fill startDate and endDate below, so the page shows the
            // range the source was built with.
            Context["FillSelectAuditBillDs"] = new SelectMaterialAuditBillDataSource(strBillType, AppUtils.CheckMonthProcDate(), AppUtils.GetCruDate(), strSTypeID,
   strDTypeID, strKTypeID, strETypeID, strBillCode, strOperatorID, notInsuranceStatus);

            //读取生成单据时可引用单据最大值
            Context["ImportBillDataSource2"] = new ImportBillDataSource2(PageParams);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;//刚从用户表里面读取的可引用单据数量
            Context["startDate"] = AppUtils.CheckMonthProcDate();
            Context["endDate"] = AppUtils.GetCruDate();
            Context["billtype"] = strBillType;
            Context["billtypename"] = PageParams.GetValue<string>("billname", "");
            Context["IfUseMulKtype"] = PageParams["IfUseMulKtype"];//控制入库数量是否允许小于可入库数量，启用了多仓库才做判断
            Context["ifCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE;//是否允许用成本价开单
        }
    }

    /// <summary>
    /// Filter values held by SelectMaterialAuditBillDataSource. It is marked serializable so it can
    /// travel with the serializable pager source that owns it.
    /// </summary>
    [Serializable]
    public class FillSelectMaterialAuditBillQueryParams
    {
        /// <summary>
        /// 单据类型
        /// </summary>
        public string strBillType;
        /// <summary>
        /// 开始日期
        /// </summary>
        public string strStartDate;
        /// <summary>
        /// 结束日期
        /// </summary>
        public string strEndDate;
        /// <summary>
        /// 账套
        /// </summary>
        public string strSTypeID;
        /// <summary>
        /// 部门
        /// </summary>
        public string strDTypeID;
        /// <summary>
        /// 仓库
        /// </summary>
        public string strKTypeID;
        /// <summary>
        /// 职员
        /// </summary>
        public string strETypeID;
        /// <summary>
        /// 单据号码 
        /// </summary>
        public string strBillCode;
        /// <summary>
        /// 操作员
        /// </summary>
        public string strOperatorID;
        /// <summary>
        /// 过滤类型
        /// </summary>
        public string strBillStyle;
        /// <summary>
        /// Taken from the page's notInsuranceStatus value, or 0 when that value is absent.
        /// </summary>
        public int notInsuranceStatus;
    }

    /// <summary>
    /// Pager source that keeps the filters from Initialize and runs Web_SearchMaterialBillIndex
    /// with them on each query, against the logged-in user's connection string.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 取用材出库单数据满足一项
    /// </summary>
    public class SelectMaterialAuditBillDataSource : XWDbPagerDataSource<FillSelectMaterialAuditBillQueryParams>
    {
        /// <summary>
        /// Copies the filters into queryParams. The operator argument is not stored here because
        /// DoQuery fills it on every query.
        /// </summary>
        public SelectMaterialAuditBillDataSource(string strBillType, string strStartDate, string strEndDate, string strSTypeID
            , string strDTypeID, string strKTypeID, string strETypeID, string strBillCode, string strOperatorID, int notInsuranceStatus)
            : base(UserInfo.ConnectionString)
        {
            queryParams.strStartDate = strStartDate;
            queryParams.strEndDate = strEndDate;
            queryParams.strSTypeID = strSTypeID;
            queryParams.strDTypeID = strDTypeID;
            queryParams.strBillType = strBillType;
            queryParams.strKTypeID = strKTypeID;
            queryParams.strETypeID = strETypeID;
            queryParams.strBillCode = strBillCode;
            queryParams.notInsuranceStatus = notInsuranceStatus;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Set at query time from the logged-in user, so the operator can never be supplied by
            // the page.
            queryParams.strOperatorID = UserInfo.UserID;
            // The arguments are positional, so their order must match the procedure's parameter
            // list. The trailing 14 is passed unchanged on every call.
            DataTable dt = dbHelper.ExecuteProcedure("Web_SearchMaterialBillIndex",
                queryParams.strBillType,
                queryParams.strStartDate,
                queryParams.strEndDate,
                queryParams.strSTypeID,
                queryParams.strDTypeID,
                queryParams.strKTypeID,
                queryParams.strETypeID,
                queryParams.strBillCode,
                queryParams.strOperatorID, 14);

            return dt;
        }

    }


    /// <summary>
    /// 生成单据--取用材出库单数据
    /// </summary>
    [Serializable]
    public class ImportBillDataSource2 : XWDbPagerDataSource
    {
        /// <summary>
        /// Uses the incoming page parameters as its query parameters and adds two fixed entries
        /// before any query runs.
        /// </summary>
        public ImportBillDataSource2(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["billnumberid"] = -1;  //DataTable中NumberID为No_IDENTITY类型的属性，在新增的时候会记录下NumberID为最小值       
            // Overrides any OperatorId the page sent with the logged-in user.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt;

            // Runs through AppUtilsFunction with the whole queryParams bag, so it does not use the
            // supplied dbHelper.
            dt = AppUtilsFunction.ExecuteProcedure("Qp_PickingBillIndex", queryParams);

            return dt;
        }

    }
}
