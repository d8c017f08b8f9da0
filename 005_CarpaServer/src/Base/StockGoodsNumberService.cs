/*
 * Serves a paged report over Web_QueryStockGoodsNumber for the current operator, with qty as its
 * summed field. Rows pass through a custom pager processor whose after-join step does nothing. The
 * page context also carries the free-item flag from SysData.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;
using CarpaServer.Service;

namespace CarpaServer.Base
{
    /// <summary>
    /// 商品下属品牌功能合并的报表
    /// </summary>
    [NeedLogin]
    public class StockGoodsNumberService : XWDbQueryPageService
    {
		public override void Initialize()
		{
			base.Initialize();
            this.QueryParams["OperatorId"] = UserInfo.UserID;
	        this.PagerDataSourceName = "StockGoodsNumberDataSource";
            this.ProcedureName = "Web_QueryStockGoodsNumber";
            this.SummaryFields = "qty";            
            this.PagerDataProcessor = new StockGoodsNumberXWDbPagerDataProcessor();
            this.Context["isshowfreeitem"] = SysData.IsFreeItem;          
            

		}  
  
    }

     /// <summary>
     /// Serializable, like the pager data sources, so it can travel with the page state.
     /// </summary>
     [Serializable]
    public class StockGoodsNumberXWDbPagerDataProcessor : XWDbPagerDataProcessor
     {
         /// <summary>
         /// The body is empty, so rows are left unchanged after the join.
         /// </summary>
         protected override void  DoAfterJoin(DbHelper dbHelper, System.Data.DataTable table)
         {
 	          // 此处只能写一次, 要复制必须另外写一个 DataProcessor.
	
         }
    }
}
