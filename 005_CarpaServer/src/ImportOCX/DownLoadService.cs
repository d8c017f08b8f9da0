/*
 * Declares a login-gated page service that has no web methods; its Initialize only runs the base
 * PageService setup.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer;
using CarpaServer.Common;

namespace CarpaServer.ImportOCX
{
    /// <summary>
    /// 文件下载服务程序代码
    /// </summary>
    [NeedLogin]
    public class DownLoadService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
