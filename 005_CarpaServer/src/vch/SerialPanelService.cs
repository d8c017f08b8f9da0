/*
 * Page service for the posting serial panel; it needs no login and only runs the base PageService
 * initialization.
 */
#region Using Directives
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
#endregion

namespace CarpaServer.Vch
{
  /// <summary>
  /// 过账序列面板
  /// </summary>
  [NoNeedLogin]
  public class SerialPanelService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
    }
  }
}
