/*
 * HTTP module that checks each request at BeginRequest, but only when GuarderManager has a
 * configured server. Clients whose IP is on the blacklist get a 404, and requests for page and
 * ajax paths are queued as GuarderItem records.
 */
using System.Web;
using Galbenia;
using Galbenia.Logging;
using System.Threading;
using Galbenia.Web.Ajax;
using System.Web.SessionState;
using Encoding = System.Text.Encoding;
using Thread = System.Threading.Thread;
using Galbenia.Web.Script;
using System.IO;
using Galbenia.Web.Common;
using System;
namespace Galbenia.Web.Handlers{
    public class GuarderModule : IHttpModule
    {
        private GuarderItem guarderItem;

        #region IHttpModule 成员

        void IHttpModule.Dispose()
        {
        }

        static GuarderModule()
        {
        }

        void IHttpModule.Init(HttpApplication app)
        {
            app.BeginRequest += DoBeginRequest;
            // Calling the empty Start method forces GuarderWriter's static constructor to run,
            // which starts its background thread and enables GuarderQueue.Add.
            GuarderWriter.Start();
        }

        private void DoBeginRequest(object sender, EventArgs e)
        {
            
            HttpApplication app = (HttpApplication)sender;
            try
            {
                // Without a ServerIp the module does nothing, not even the blacklist check.
                if (!GuarderManager.HasConfig) return;
                HttpRequest httpRequest = app.Context.Request;
                string ip = WebUtils.GetIP();
                guarderItem = new GuarderItem();
                if (!GuarderManager.CheckIP(ip, guarderItem))
                {
                    HttpContext ctx = app.Context;
                    ctx.Response.StatusCode = 404;
                    // CompleteRequest skips the remaining pipeline stages and goes straight to
                    // EndRequest, so no handler produces content.
                    ctx.ApplicationInstance.CompleteRequest();
                    return;
                }
                string url = httpRequest.Path;
                // Only paths containing .gspx or .ajax are queued; every other request passes
                // through unrecorded.
                if(!url.Contains(".gspx") && !url.Contains(".ajax")){
                    return;
                }

                guarderItem.DateTime = DateTime.Now;
                guarderItem.Url = httpRequest.Path;
                guarderItem.IPAddress = ip;
                GuarderQueue.Add(guarderItem);
            }
            catch (Exception ex)
            {
                Log.Error("[HackModule DoBeginRequest] " + app.Request.RawUrl, ex);
                return;
            }
        }

        #endregion
    }
}
