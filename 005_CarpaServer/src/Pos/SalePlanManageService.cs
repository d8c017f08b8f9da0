/*
 * Adds only a fixed page title to the context after the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Pos
{
    public class SalePlanManageService : Galbenia.Web.Ajax.PageService
    {
        public override void  Initialize()
{
             base.Initialize();
             Context["title"] = "促销方案管理";
        }
    }
}
