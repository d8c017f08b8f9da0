/*
 * Publishes fixed bill type codes 0 to 4 and their names, in matching order, in Context as "obj"
 * for the page.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class ToolsQueryDetailInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject ipv= new HashObject();
            ipv["billType"] = "0,1,2,3,4";
            ipv["billName"] = "采购,还回,借出,报废,丢失";

            Context["obj"] = ipv;
        }
    }
}
