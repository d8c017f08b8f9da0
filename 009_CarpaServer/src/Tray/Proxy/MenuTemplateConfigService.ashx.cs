/*
 * Proxy with two handler-only calls: one saves two lists together, and the other fetches a list
 * for a given dataBase string.
 */
using System.Collections.Generic;
using Carpa.Net;

using System.Collections;
using Carpa.Collections;
namespace CarpaServer.Tray.Proxy {
  public class MenuTemplateConfigServiceProxy : PageServiceProxy {
    public MenuTemplateConfigServiceProxy() : base("CarpaServer/CarpaServer.Tray.MenuTemplateConfigService.ajax") { }
    /// <summary>
    /// Both lists travel in one request under the keys "dataList" and "menulist"; the bool result
    /// is given only to onSuccess.
    /// </summary>
    public void SaveMenuTemplateConfig(IList dataList, IList menulist, WebServiceSucceedEventHandler<bool> onSuccess) {
      Invoke<bool>("SaveMenuTemplateConfig", new HashObject(new string[] { "dataList", "menulist" }, new object[] { dataList, menulist }), onSuccess, null);
    }
    public void GetTemplateConfig(string dataBase, WebServiceSucceedEventHandler<IList> onSuccess) {
      Invoke<IList>("GetTemplateConfig", new HashObject(new string[] { "dataBase" }, new object[] { dataBase }), onSuccess, null);
    }

  }
}
