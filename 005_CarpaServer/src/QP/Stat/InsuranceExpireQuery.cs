/*
 * Serves an insurance-expiry query page. Initialize places a paged data source in the context, and
 * that source runs Web_QueryInsuranceExpireQuery with the page parameters plus the operator id,
 * adding insurancetotal to the summary. getAllDataTable reads back the table held by a given pager
 * and reduces each row to a phone and name pair for the client.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Stat
{
    /// <summary>
    /// 保险到期查询
    /// </summary>
    [NeedLogin]
    public class InsuranceExpireQueryService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["InsuranceExpireQueryDataSource"] = new InsuranceExpireQueryDataSource(PageParams);
        }

        /// <summary>
        /// 获取当前记录所有客户电话号码和姓名的list
        /// </summary>
        [WebMethod]
        public IHashObjectList getAllDataTable(string PagerId)
        {
            IHashObjectList resultIHin = new HashObjectList();
            DataTable dtAll = GetDbPagerDataTable(PagerId);
            // DefaultView.ToTable copies the rows as the view currently sorts and filters them, so
            // the list follows the view's order.
            foreach (DataRow dr in dtAll.DefaultView.ToTable().Rows)
            {
                HashObject hoAdd = new HashObject();
                hoAdd["btel"] = dr["mobile"];
                hoAdd["bname"] = dr["fullname"];
                resultIHin.Add(hoAdd);
            }
            return resultIHin;
        }
    }
    [Serializable]
    class InsuranceExpireQueryDataSource : XWDbPagerDataSource
    {
        public InsuranceExpireQueryDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // queryParams refers to the same object as pageParams, so OperatorId is also written
            // into the caller's page parameters.
            queryParams["OperatorId"] = UserInfo.UserID; 
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryInsuranceExpireQuery", queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("insurancetotal");
            base.AddSummaryItems(items);
        }
    }
}
