/*
 * Sets up the stock-move query input page by putting a durl parameter into exactly one of two
 * Context slots, chosen by the type page parameter.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StypeMoveQueryInputService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["outparms"] = "";
            Context["inparms"] = "";
            // Type "1" fills outparms. Any other value fills inparms, and the other slot stays an
            // empty string.
            if (PageParams["type"].ToString() == "1")
            {
                Context["outparms"] = "durl=StypeMoveQueryInput.gaml";
            }
            else
            {
                Context["inparms"] = "durl=StypeMoveQueryInput.gaml";
            }
        }
    }
}
