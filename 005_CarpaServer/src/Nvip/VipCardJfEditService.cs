/*
 * Fills the page context for an edit form: when ntype is "m" in any letter case, title, total, jf
 * and comment are copied from the page parameters, and otherwise all four are empty strings, so
 * the page always receives those four keys.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipCardJfEditService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            string ntype = PageParams["ntype"].ToString();
            
            string title = "";
            string total = "";
            string jf = "";
            string comment = "";

            if (ntype.ToLower() == "m")
            {
                title = PageParams["title"].ToString();
                total = PageParams["total"].ToString();
                jf = PageParams["jf"].ToString();
                comment = PageParams["comment"].ToString();
            }
            Context["title"] = title;
            Context["total"] = total;
            Context["jf"] = jf;
            Context["comment"] = comment;
        }


    }
}
