/*
 * Page service that requires login, puts the caption page parameter into the context as the title,
 * and sets a teamno flag from that caption.
 */
using System;
using CarpaServer.vch;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Pos;
using Galbenia.XiWa;
using System.Data.SqlClient;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTeamNoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string caption = PageParams.GetValue<string>("caption", String.Empty);
            Context["title"] = caption;

            // Only this exact caption turns teamno off; a missing caption defaults to empty and so
            // yields true.
            if (caption == "删除组号")
                Context["teamno"] = false;
            else 
                Context["teamno"] = true;


        }
    }
}
