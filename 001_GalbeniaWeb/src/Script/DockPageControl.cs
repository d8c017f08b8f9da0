/*
 * Declares the tab placement enum and a page control that passes tab position, width and height to
 * its client script.
 */
using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Tab 的位置
    /// </summary>
    public enum TabPosition
    {
        Top,
        Bottom,
        Right,
        Left
    }
}

namespace Galbenia.Web.Script.UI
{
    [ChildType(new Type[] { }, TypeName = "TabPage")]    
    public class DockPageControl : PageControl
    {
        private TabPosition _tabPosition;

        protected override string GetScriptTypeName()
        {
            return "DockPageControl";
        }

        /// <summary>
        /// 将需要写入到客户端的脚本的属性
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();

            this.AddScriptProperty("tabPosition", this._tabPosition);
            //如果是左右，那么以div样式属性中给出的框为准。如上下，那么以width和height为准
            this.AddScriptProperty("width", (this.Style.Width > 0 ? this.Style.Width : width));
            // This value comes from the Height property, not from the height field declared below.
            this.AddScriptProperty("height", this.Height);
        }


        /// <summary>
        /// 边框的位置
        /// </summary>
        public TabPosition TabPosition
        {
            get { return this._tabPosition; }
            set { this._tabPosition = value; }
        }

        private int height =30;
        private int width = 30;
    }
}
