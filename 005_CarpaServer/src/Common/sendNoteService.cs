/*
 * Passes the client's "ilist" page parameter, unchanged, to the page as the SendNoteDataSource
 * context entry.
 */
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class sendNoteService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Context["SendNoteDataSource"] = PageParams.GetValue<object>("ilist");
        }
    }
}
