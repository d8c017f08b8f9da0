/*
 * Login-guarded page service for the product batch rule page; its setup only runs the base
 * PageService initialization.
 */
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.Web.Ajax;


namespace CarpaServer.Stock
{
    /// <summary>
    /// 商品批次规则
    /// </summary>
    [NeedLoginAttribute]
    public class PTypePcGzInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
