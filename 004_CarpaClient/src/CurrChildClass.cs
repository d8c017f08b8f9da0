/*
 * Static helpers for the browser-hosted client: a main service proxy, a check for open MDI forms,
 * a repeating timer, and handling of page unload and window closing. Page_BeforeUnload records in
 * isClosed how the unload was triggered and, unless the parent frame has set a download or
 * force-close flag, asks the browser to confirm leaving. CloseWin detaches that handler before
 * closing the parent window.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Common;
using System.Windows.Threading;
using Galbenia.Windows.Common;

namespace CarpaClient
{
    public partial class CurrChildClass
    {
        public static MainServiceProxy Service
        {
            // Each access builds a new proxy; none is cached or shared between callers.
            get { return new MainServiceProxy(); }
        }
        /// <summary>
        /// 判断有无子窗口
        /// </summary>
        /// <returns></returns>
        public static bool HasChildForms()
        {
            int i = 0;
            // The forms are only counted by enumeration, so the result is true as soon as one form
            // is listed.
            foreach (Form frm in PageManager.MDIForms)
            {
                i++;
            }

            return (i > 0);
        }
        /// <summary>
        /// 模拟Javascript的Tick
        /// </summary>
        /// <param name="e"></param>
        /// <param name="seconds"></param>
        public static void Tick(EventHandler e, double seconds)
        {
            // The timer is not stopped here, so e fires every `seconds` until something stops the
            // timer, for example through the sender passed to the handler.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(seconds);
            timer.Tick += e;
            timer.Start();
        }
        private static bool isClosed = false;
        public static void DetachPageBeforeUnload()
        {
            HtmlPage.Window.DetachEvent("beforeunload", Page_BeforeUnload);
        }
        private static void Page_BeforeUnload(object sender, HtmlEventArgs e)
        {
            // A negative ClientY means the pointer is above the page content; that, or a held Alt
            // or Ctrl key, counts as a close.
            isClosed = e.ClientY < 0 || e.AltKey || e.CtrlKey;

            object __download = HtmlPage.Window.Eval("parent.__download");
            if (__download != null)
            {
                // The download flag is cleared after one use, so the next unload shows the prompt
                // again.
                HtmlPage.Window.Eval("parent.__download = null");
            }
            else
            {
                object __forceClose = HtmlPage.Window.Eval("parent.__forceClose");
                if (__forceClose == null)
                {
                    e.EventObject.SetProperty("returnValue", "离开本页将会立即退出本系统！");
                }
            }
        }
        /// <summary>
        /// 关闭浏览器
        /// </summary>
        public static void CloseWin()
        {
            // Nothing is closed while an import is running.
            if (XWClientUtils.IsImporting) return;
            // Detaching first keeps the leave prompt from appearing when the window closes itself.
            DetachPageBeforeUnload();
            if (CarpaBrowser.IsRunning) CarpaBrowser.Close();
            HtmlPage.Window.Eval("window.parent.opener = null");
            HtmlPage.Window.Eval("window.parent.close()");
        }

    }
}
