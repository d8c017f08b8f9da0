/*
 * Serves the consignment sales summary page. Initialize puts into Context the page parameters, a
 * distributing data source and the operation-type and operation dropdown lists, and
 * GetOperationList lets the page reload the operation list for another type or branch. The data
 * source keys rows by ptypeid and distributes them across branchid values, showing qty and total
 * for each, with those distributed columns paged ten at a time. The constructor and SetQueryParams
 * both derive the column page index from PageIndex before any query runs. The query itself is
 * handed to USaleDistributeForListDataSourceHelper with the stored parameters.
 */
using System;
using System.Collections;
using Carpa;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    #region 服务端

    /// <summary>
    /// 寄售账售表Service
    /// </summary>
    public class USaleDistributeForListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["obj"] = base.PageParams;
            Context["USaleDistributeForListDataSource"] = new USaleDistributeForListDataSource(this.PageParams);
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // The initial operation list is filtered by the optypeid and ctypeid the page was
            // opened with; GetOperationList returns the same kind of list later for other values.
            Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(PageParams.GetValue<string>("optypeid"), PageParams.GetValue<string>("ctypeid"));
            Context["SalePrintEnable"] = UserLimit.JGXSFBHZTJ_DY;
        }

        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }
    #endregion

    #region 数据源

    #region 寄售账售汇总表数据源
    /// <summary>
    /// XWDistributingDbDataPager基类
    /// </summary>
    /// <xwmodelmap targetschema="dbo.repUSaleDistributeForList" kind="function //" modelname="寄售账售汇总表查询数据源">
    ///   <xwmodelmapitem targetfield="priority" datasourcefield="InDate" operation="SEARCH" />
    ///   <xwmodelmapitem targetfield="usetype" datasourcefield="OprId" operation="SEARCH" />
    ///   <xwmodelmapitem targetfield="branchid" datasourcefield="BranchId" operation="SEARCH" />
    ///   <xwmodelmapitem targetfield="begindate" datasourcefield="BeginDate" operation="SEARCH" />
    ///   <xwmodelmapitem targetfield="enddate" datasourcefield="EndDate" operation="SEARCH" />
    /// </xwmodelmap>
    [Serializable()]
    [DelayQuery()]
    public class USaleDistributeForListDataSource : DistributingDbPagerDataSource
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams">页头所有输入参数信息</param>
        public USaleDistributeForListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // queryParams is kept so that DoQuery can pass it unchanged to the helper.
            queryParams = pageParams;
            //所有字段定义都放在这里，不再用复杂的XML格式，减少耦合度
            KeyField = "ptypeid";
            DistributingField = "branchid";
            ShowFields.Add("qty");
            ShowFields.Add("total");
            DistributingExpandColumnName = "DistributingExpand";
            DistributingBaseTypeName = "bctype";//也可以指定其它表
            NeedColumnPager = true;//对单元（构成）字段分页
            // Without PageIndex the distributed columns start on page 1; with PageIndex "3" the
            // third group of ten columns is used. A non-numeric PageIndex makes Convert.ToInt32
            // throw.
            if (!pageParams.ContainsKey("PageIndex"))
            {
                ColumnPagerIndex = 1;
            }
            else
            {
                ColumnPagerIndex = Convert.ToInt32(pageParams["PageIndex"].ToString());
            }
            ColumnPagerSize = 10;
        }
        /// <summary>
        /// Applies the constructor's PageIndex rule again before the base class takes the new
        /// parameters, so a requery shows the requested column page; a missing PageIndex resets it
        /// to 1.
        /// </summary>
        public override void SetQueryParams(IHashObject queryParams)
        {
            if (!queryParams.ContainsKey("PageIndex"))
            {
                ColumnPagerIndex = 1;
            }
            else
            {
                ColumnPagerIndex = Convert.ToInt32(queryParams["PageIndex"].ToString());
            }
            base.SetQueryParams(queryParams);
        }

        /// <summary>
		/// 实现DbPagerDataSource抽象类DoQuery方法，用于列表查询
		/// </summary>
		/// <param name="dbHelper">数据访问帮助类</param>
		/// <returns>返回查询结果集对象</returns>
		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built around the DbHelper supplied for this query, and its table is
            // returned as is.
            USaleDistributeForListDataSourceHelper helper = new USaleDistributeForListDataSourceHelper(dbHelper);
            System.Data.DataTable re = helper.DoQuery(queryParams);
            return re;
        }
        /// <summary>
        /// 重载，汇总信息调用方法
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Adds no summary items beyond those of the base class.
            base.AddSummaryItems(items);
        }
    }
    #endregion
    #endregion
}
