/*
 * Login-protected page service whose Initialize only runs the base setup and adds no context
 * values.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 辅助计重功能的类
    /// </summary>
    [NeedLogin]
    public class HelpeWeighBeanService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
