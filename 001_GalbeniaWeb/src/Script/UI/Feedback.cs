/*
 * Object tag, always hidden on render, whose client script sends feedback to a named web method
 * and can run scripts on five events. InitScript requires WebMethod, turns it into a URL through
 * the page info, and registers the start, end, cancel, screenshot and shortcut event scripts.
 */
using System.Web;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 问题反馈控件
    /// </summary>
    public class Feedback : ObjectTagEx
    {
        private string onStartPost;
        private string onEndPost;
        private string onCancelPost;
        private string onScreenshot;
        private string onShortcut;

        public Feedback()
        {
            // Fixed class identifier set at construction; a later ClassID assignment can replace
            // it.
            this.ClassID = "CLSID:07DC6410-D375-4448-A536-10F5B89D069E";
        }

        private string webMethod;

        protected override void InitScript()
        {
            base.InitScript();
            // An empty or missing webMethod stops script setup with MissingAttributeException
            // naming the attribute.
            if (string.IsNullOrEmpty(webMethod))
                throw new MissingAttributeException("webMethod");
            // The client receives the resolved path from PageInfo, not the bare method name.
            this.AddScriptProperty("webMethodUrl", context.PageInfo.GetWebMethodPath(webMethod));
            // Handlers that were never set are passed as null, like the other events.
            this.AddScriptEvent("startPost", this.onStartPost); //注册界面脚本中用到的事件
            this.AddScriptEvent("endPost", this.onEndPost); //注册界面脚本中用到的事件
            this.AddScriptEvent("cancelPost", this.onCancelPost); 
            this.AddScriptEvent("screenshot", this.onScreenshot); 
            this.AddScriptEvent("shortcut", this.onShortcut); 
        }

        protected override string GetScriptTypeName()
        {
            return "Feedback";
        }

        public override void RenderTag(HtmlTextWriter writer)
        {
            // Forced hidden on every render, overriding any Visible style given in markup.
            this.Style.Visible = false;
            base.RenderTag(writer);
        }

        /// <summary>
        /// 提交问题时所请求的 web 方法名称
        /// </summary>
        public string WebMethod
        {
            get
            {
                return this.webMethod;
            }
            set
            {
                this.webMethod = value;
            }
        }

        /// <summary>
        /// 开始提交时执行的脚本
        /// </summary>
        public string OnStartPost
        {
            get
            {
                return this.onStartPost;
            }
            set
            {
                this.onStartPost = value;
            }
        }

        /// <summary>
        /// 结束提交时执行的脚本
        /// </summary>
        public string OnEndPost
        {
            get
            {
                return this.onEndPost;
            }
            set
            {
                this.onEndPost = value;
            }
        }

        public string OnCancelPost
        {
            get
            {
                return this.onCancelPost;
            }
            set
            {
                this.onCancelPost = value;
            }
        }

        public string OnScreenshot
        {
            get
            {
                return this.onScreenshot;
            }
            set
            {
                this.onScreenshot = value;
            }
        }

        public string OnShortcut
        {
            get
            {
                return this.onShortcut;
            }
            set
            {
                this.onShortcut = value;
            }
        }
    }
}
