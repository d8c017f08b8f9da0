/*
 * Prepares the send bill page by giving it the user's connection string and the IMSwitch web
 * configuration setting as a boolean.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.IMServer;
using Galbenia.Web;

namespace CarpaServer.Test
{
    /// <summary>
    /// Represents a SendBillService.
    /// </summary>
    /// <remarks>在 SendBillInput_Div.htm、SendBillDisplay_List.htm 中定义。</remarks>
    [NeedLogin]
    public class SendBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IMNoSocketServer imServer = new IMNoSocketServer();
            Context["ConnectionString"] = UserInfo.ConnectionString;
            // Convert.ToBoolean accepts only True or False in any case and throws on other text.
            Context["imswitch"] = Convert.ToBoolean(AppUtils.GetWebConfigKeyValue("IMSwitch"));

        }
    }
}
