/*
 * Serves a paged query list: the page service passes its page parameters to
 * InnerArQueryListDataSource. That data source adds the operator id and a default stypeid, then
 * runs Web_QueryInnerArList, summing the total column.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
	/// <summary>
	/// 客户余额表查询
	/// </summary>
	[NeedLogin]
    public class InnerArQueryListService : PageService
    {
		public override void Initialize()
		{
			base.Initialize();
            Context["InnerArQueryListDataSource"] = new InnerArQueryListDataSource(PageParams);
        }
    }


    [Serializable]
    public class InnerArQueryListDataSource : XWDbPagerDataSource {
        public InnerArQueryListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString) {
            // The page parameter object itself becomes the query parameter set, so OperatorId and
            // the stypeid default are written into it; OperatorId replaces any value the page
            // sent.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            AppUtils.setDefaultValue(queryParams, "stypeid", "00000");
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryInnerArList", queryParams);
        }

        //指定汇总的字段名
        public override void AddSummaryItems(SummaryItemCollection items) {
            // Only the total column is summed.
            items.Add("total");
        }
    }
}
