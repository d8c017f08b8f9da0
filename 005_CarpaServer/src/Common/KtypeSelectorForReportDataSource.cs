using System;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 报表的仓库选择器：仓库同单仓库选择器（Web_SearchOneK），权限按页面的 etypeid 取（报表服务在无库存分布权限时把它设为 00001）
    /// </summary>
    [Serializable]
    public class KtypeSelectorForReportDataSource : KtypeSelectorPagerDataSource
    {
        public KtypeSelectorForReportDataSource(IHashObject pageParams)
            : base(pageParams)
        {
            this.queryParams["OperatorID"] = pageParams.GetValue<string>("etypeid", UserInfo.UserID);
        }
    }
}
