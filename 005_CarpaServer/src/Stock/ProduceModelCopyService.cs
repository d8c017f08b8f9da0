/*
 * Login-guarded page service for the production model copy page, whose initialization only runs
 * the base PageService setup.
 */
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    /// <summary>
    ///生产模型复制
    /// </summary>
    [NeedLoginAttribute]
    public class ProduceModelCopyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();                       
        }
    }
}
