/*
 * Saves a menu list through SetShortcutMenuService by sending the id and the list as a named
 * HashObject to the inherited Invoke. Success is reported through the Boolean handler.
 */
using System;
using System.Diagnostics;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.ShortcutMenu.Proxy
{
    /// <summary>
    /// SetShortcutMenuService页面服务代理类<br />
    /// SetShortcutMenuService页面服务代理类
    /// </summary>
    public class SetShortcutMenuServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// SetShortcutMenuService页面服务代理类
        /// </summary>
        public SetShortcutMenuServiceProxy(): base(

        "CarpaServer/CarpaServer.ShortcutMenu.SetShortcutMenuService.ajax")
        {
            
        }
        [DebuggerStepThrough]
        public void SaveShortcutMenuList(String Etypeid,IList MenuData, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // MenuData is placed in the argument object as given, and this method does not inspect
          // its items.
          this.Invoke<Boolean>("SaveShortcutMenuList",new HashObject(
        new String[]{"Etypeid","MenuData"},
        new Object[]{Etypeid,MenuData}), onSuccess , null);
        }
    }
}
