/*
 * Copies the showtext page parameter into the context as text, using an empty string when the
 * parameter is missing.
 */
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ShowCheckZeroService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["text"] = base.PageParams.GetValue<string>("showtext", string.Empty);
        }
    }
    
}
