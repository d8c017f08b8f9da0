/*
 * Tab strip div that must sit directly inside a PageControl. DoTag registers it with that parent,
 * and InitScript sends the parent's ID to the script. By default it is right-aligned, 25 high,
 * with hidden overflow. Width and Height read and write the style directly, while Visible is held
 * in a field of its own.
 */
using System;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 标签页控件
    /// </summary>    
    [ChildType(new Type[] { }, TypeName = "Control")]
    public class TabContainer : WebControl
    {
        private const string cTabContainer = "TabContainer";

        public TabContainer()
        {
            this.Style.TextAlign = HAlign.Right;
            // A Height attribute in markup replaces this 25.
            this.Style.Height = 25;
            this.Style.Overflow = "hidden";
        }

        private bool visible = true;

        private PageControl PageControl
        {
            get
            {
                // Any other parent, or none, raises ScriptTagException.
                if (this.parent == null || !(this.parent is PageControl))
                    throw new ScriptTagException("<TabContainer> 标签只能在 <PageControl> 标签中使用");

                return (PageControl)this.parent;
            }
        }

        protected override string GetCssClass()
        {
            return cTabContainer;
        }

        protected override string GetScriptTypeName()
        {
            return cTabContainer;
        }

        protected override void InitScript()
        {
            // Only pageControlId is registered, and resolving PageControl here also fails for a
            // misplaced tag.
            this.AddScriptProperty("pageControlId", this.PageControl.ID);
        }

        public override void DoTag(HtmlTextWriter writer)
        {
            this.PageControl.SetTabContainer(this);
        }

        /// <summary>
        /// 开始输出
        /// </summary>
        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginDiv();
        }

        /// <summary>
        /// 输出结束
        /// </summary>
        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            this.InvokeBody(writer);
            writer.WriteEndTag();
        }

        public int Width
        {
            get
            {
                return this.Style.Width;
            }
            set
            {
                this.Style.Width = value;
            }
        }

        public int Height
        {
            get
            {
                return this.Style.Height;
            }
            set
            {
                this.Style.Height = value;
            }
        }

        // Kept in this class's own field, true by default.
        public override bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                this.visible = value;
            }
        }
    }
}
