using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    public class QrySearchAPListService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "应付款查询";
            //查询状态
            HashObject info = new HashObject();
            // Franchise operators default to their own branch; all other operators default to
            // "00001".
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";//默认选中
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            info["includeYF"] = true;                      
            //默认客户为空
            Context["info"] = info;
            Context["enablePrint"] = UserLimit.YFKCX_DY;
            // Built from the page parameters; the DelayQuery attribute on the data source holds
            // the query until it is requested.
            Context["QrySearchAPDataSource"] = new QrySearchAPListDataSource(PageParams);
        }
    }
    [Serializable]
    [DelayQuery]
    public class QrySearchAPListDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Binds to the current user's connection string and keeps the page parameters for DoQuery.
        /// </summary>
        public QrySearchAPListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        /// <summary>
        /// 子类需要重载此方法来实现数据的查询
        /// </summary>
        /// <param name="dbHelper">ActiveDbHelper</param>
        /// <returns></returns>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {

            QrySearchAPListDataSourceHelper queryHelper = new QrySearchAPListDataSourceHelper(dbHelper);


            return queryHelper.DoQuery(queryParams);
        }

        //客户结存合计
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("ApTotal00");
            items.Add("ApTotal");
            items.Add("ApTotalAdd");
            items.Add("ApTotalDec");
        }
    }

    public class QrySearchAPListDataSourceHelper
    {
        private DbHelper dbHelper;
        public QrySearchAPListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 应付款查询，应收款查询
        /// 此查询状态，客户，业务员，开始日期，结束日期等已改为页面上“前台控制条件”
        /// 查询返回结果集：日期，单据号，摘要，类型，入款  付款 客户倒欠 客户结存
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {
            // 条件语句
            //宏名称    宏类型  宏参数1      宏参2 值的提供者
            //cMode     字符串    查询reprot 的模式
            //Btypeid   字符串    选择的客户或供应商Btypeid    stirng.Empty
            //BranchId  字符串    分支机构Branchid    stirng.Empty
            //DateBegin 日期   查询开始日期    DateTime.Today
            //DateEnd   日期   查询截止日期    DateTime.Today
            //ATypeid   字符串     账户Atypeid stirng.Empty
            //Filter    字符串   过滤语句，用于查询单据的过滤    stirng.Empty
            //SectionId 字符串   过滤语句，用于查询单据的单位部门    stirng.Empty
            //OperatorId    字符串    操作员编号    Operator.OperId可以得到
            //IncludeYSYF   布尔   查询应收应付是否包含预收预付      0
            //cMode 为AR应收 AP应付时 用于指定加载“预收” “预付”类型
            dbHelper.AddParameter("cMode", "AP");
            // Throws if "btypeid" or "ctypeid" is absent from the parameters, since ToString is
            // called on the indexer result.
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("includeYSYF", queryParams["includeYF"]);
            dbHelper.AddParameter("Filter", queryParams["Filter"]);

            // cMode "AP" makes the shared receivables/payables procedure return payables;
            // includeYSYF controls whether prepayments are included.
            System.Data.DataTable retTable = dbHelper.ExecuteProcedure("FZDISPArApMsd");

            return retTable;
        }
    }

}
