/*
 * Alert input page: Initialize copies the Alter page parameter into the context as ALertitle,
 * falling back to 会员生日提醒 when the parameter is absent.
 */
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Nvip
{
    /// <summary>
    /// VipMCardALertInputService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class VipMCardALertInputService : PageService
    {
        /// <summary>
        /// 初始化查询条件
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["ALertitle"] = PageParams.GetValue<string>("Alter", "会员生日提醒");
        }

    }
}
