using Galbenia.Common;
using Carpa.Net;
using Galbenia.Web.Attr;
using Carpa.Collections;
using System.Data.Common;
using Carpa;
using Carpa.Thinking;
using Carpa.Thinking.Query;
using Carpa.Thinking.Update;
using record;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// Client proxy bound to the department detail page service; only the base PageServiceProxy
    /// calls are available.
    /// </summary>
    public class DepartmentHkDetailServiceProxy : PageServiceProxy
    {
        public DepartmentHkDetailServiceProxy( ) : base("CarpaServer/CarpaServer.Account.DepartmentHkDetailService.ajax")
        {
        }
    }
}
