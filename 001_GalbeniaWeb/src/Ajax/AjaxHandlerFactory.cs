using System;
using System.Web;

namespace Galbenia.Web.Ajax
{
    /// <summary>
    /// Serves "*.ajax" (mapped in Web.config): a POST to "&lt;Service&gt;.ajax/&lt;Method&gt;" calls the
    /// web method; a service or method that cannot be found answers with the error object.
    /// </summary>
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            try
            {
                return AjaxHandler.CreateHandler(context);
            }
            catch (Exception ex)
            {
                return new ErrorHandler(ex);
            }
        }

        public void ReleaseHandler(IHttpHandler handler)
        {
        }

        private sealed class ErrorHandler : IHttpHandler
        {
            private readonly Exception error;

            internal ErrorHandler(Exception error)
            {
                this.error = error;
            }

            public void ProcessRequest(HttpContext context)
            {
                AjaxHandler.WriteExceptionJsonString(context, error);
            }

            public bool IsReusable { get { return false; } }
        }
    }
}
