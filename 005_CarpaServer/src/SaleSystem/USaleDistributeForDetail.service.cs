/*
 * Initializes the per-branch sales distribution detail page. It exposes the raw page parameters, a
 * distributing data source built from them, the operation-type and operation dropdowns, and a
 * print flag. GetOperationList serves later reloads of the operation dropdown.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.DbPage;

namespace CarpaServer.SaleSystem
{
    public class USaleDistributeForDetailService : PageService
    {
        /// <summary>
        /// 页面加载时初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = PageParams;
            //初始化数据源
            Context["USaleDistributeForDetailDataSource"] = new USaleDistributeForDetailDataSource(PageParams);
            Context["ddlOpTypeSource"] = SalePageHelper.GetOpTypeBy13();
            // The operation list is narrowed by the optypeid and ctypeid that the page was opened
            // with.
            Context["ddlOpSource"] = SalePageHelper.GetOperationListByOp(PageParams.GetValue<string>("optypeid"), PageParams.GetValue<string>("ctypeid"));
            Context["SalePrintEnable"] = UserLimit.JGXSFBHZTJ_DY;

        }
        
        //销售单的操作类型下拉的显示逻辑，与报表组织有关
        [WebMethod]
        public IList GetOperationList(string opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }
}
