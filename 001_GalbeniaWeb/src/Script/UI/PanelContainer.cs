/*
 * Right-aligned div with hidden overflow and class LayoutGroupContainer that must be a direct
 * child of a LayoutGroup. DoTag registers it with that parent. Render writes the base output and
 * the tag body inside the div.
 */
using System;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// LayoutGroup 容器
    /// </summary>
    [ChildType(new Type[] { }, TypeName = "Control")]
    public class PanelContainer : WebControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PanelContainer()
        {
            this.Style.TextAlign = HAlign.Right;
            this.Style.Overflow = "hidden";
        }

        /// <summary>
        /// 取得 LayoutGroup
        /// </summary>
        private LayoutGroup Panel
        {
            get
            {
                // Any parent that is not a LayoutGroup, or no parent at all, raises
                // ScriptTagException.
                if (this.parent == null || !(this.parent is LayoutGroup))
                    throw new ScriptTagException("<PanelContainer> 标签只能在 <VPanel或HPanel> 标签中使用");

                return (LayoutGroup)this.parent;
            }
        }

        /// <summary>
        /// 处理标记
        /// </summary>
        public override void DoTag(HtmlTextWriter writer)
        {
            // Goes through Panel, so a misplaced tag fails here rather than at render time.
            this.Panel.SetPanelContainer(this);
        }

        /// <summary>
        /// 开始输出
        /// </summary>
        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("LayoutGroupContainer");
        }

        /// <summary>
        /// 结束输出
        /// </summary>
        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            // The body is rendered after the base end output and before the div closes.
            this.InvokeBody(writer);
            writer.WriteEndTag();
        }
    }
}
