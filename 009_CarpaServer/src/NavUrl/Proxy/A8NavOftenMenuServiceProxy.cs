/*
 * Proxy for the A8NavOftenMenuService path with one callback call, QueryPersonalWorkTable, which
 * returns a list for a given navtag.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NavUrl.Proxy
{
    public class A8NavOftenMenuServiceProxy : PageServiceProxy
    {
        public A8NavOftenMenuServiceProxy():
            base("CarpaServer/CarpaServer.NavUrl.A8NavOftenMenuService.ajax")
		{
		}

        /// <summary>
        ///获取导航桌面用户自定义岗位工作表内容
        /// </summary>
        /// <param name="navtag">;</param>
        /// <param name="onSuccess"></param>
        public void QueryPersonalWorkTable(int navtag, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // navtag is boxed as an int under the key "navtag", and the callback receives the
            // result as a non-generic IList.
            base.Invoke<System.Collections.IList>("QueryPersonalWorkTable", new HashObject(new string[] { "navtag" }, new object[] { navtag }), onSuccess);
        }
    }
}
