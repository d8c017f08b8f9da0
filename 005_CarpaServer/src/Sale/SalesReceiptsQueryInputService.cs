/*
 * Prepares the sales receipts query input page. Besides base initialization, it only calls
 * CheckSetValue on the notre page parameter with 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Sale
{
    /// <summary>
    /// Represents a SalesReceiptsQueryInputService.
    /// </summary>
    /// <remarks>在 SalesReceiptsQueryInput_Div.htm 中定义。</remarks>
    [NeedLogin]
    public class SalesReceiptsQueryInputService : PageService
    {
        
        public override void Initialize()
        {
            base.Initialize();
            base.PageParams.CheckSetValue("notre",0);

        }

    }
}
