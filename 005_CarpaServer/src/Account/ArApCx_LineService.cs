/*
 * Sets up the line-table page. After base setup it places three values in the page context: a data
 * source built from the page parameters, the foreign-currency switch, and the chosen currency's
 * full name read from the cfullname parameter.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using System.Web;
using System.Web.UI;
namespace CarpaServer.Account
{
    /// <summary>
    /// 往-来客户查询中的往来清欠表部分的服务
    /// </summary>
    [NeedLogin]
    public class ArApCx_LineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //表格
            Context["ArApCx_LineDataSource"] = new ArApCx_LineDataSource(PageParams);
            //是否允许录入外币成本价和现行价
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;

            Context["cidfullname"] = PageParams.GetValue<string>("cfullname");
        }
    }
}
