/*
 * Sets up the franchise distribution analysis list page and its paged data source. Initialize puts
 * into Context the title, the data source built from the page parameters, the print and masking
 * permissions, the parameters themselves and two operation lists. The data source passes its
 * stored parameters to JMDPtypeQrySendListDataSourceHelper when the query runs, and it totals six
 * quantity and amount columns.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

using CarpaServer.SaleSystem;
using CarpaServer.vch;
namespace CarpaServer.PH
{   
    public class JMDPtypeQrySendListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "加盟商配货分析--列表";
			Context["JMDPtypeQrySendListDataSource"] = new JMDPtypeQrySendListDataSource(PageParams);
            Context["enablePrint"] = UserLimit.JMSPHFX_DY;
            // ReplaceText is empty when the user holds the JMSPHFX_CBCK permission, and "****"
            // when they do not.
            Context["ReplaceText"] = UserLimit.JMSPHFX_CBCK ? "" : "****";
            IHashObject data = new HashObject();
            // info holds the page parameter object itself, so the client sees exactly the
            // parameters the page was opened with.
            data = PageParams;
            Context["info"] = data;
            bool isjmd = AppUtils.UserInfo.IsJmOperator;
            // Franchise operators cannot change the branch; every other user can.
            Context["BranchIsEnabled"] = !isjmd;
            Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");                //业务类型_出库单
            Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }
    }

    /// <summary>
    /// 处理JMDPtypeQrySendList数据源的类型
	/// 加盟商配货分析--列表 datatable
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class JMDPtypeQrySendListDataSource : XWDbPagerDataSource
    {
        public JMDPtypeQrySendListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The parameters are kept here because DoQuery runs later and reads them from
            // queryParams.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            JMDPtypeQrySendListDataSourceHelper helper = new JMDPtypeQrySendListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
          // These columns get summary totals on the paged grid.
          items.Add("QtyIn");
            items.Add("TotalIn");
            items.Add("QtyOut");
            items.Add("TotalOut");
            items.Add("SpQty");
            items.Add("SpTotal");  
        }
    }
}
