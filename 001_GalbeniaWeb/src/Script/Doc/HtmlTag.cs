/*
 * Base for tags that emit one HTML element: SimpleHtmlTag's BeginRender writes the opening tag
 * name, a subclass's Render adds its attributes, and EndRender writes class, style and title, the
 * body, anything from AfterInvokeBody, and the closing tag. Attributes from Render therefore
 * precede class, style and title, and a subclass must write its own before EndRender runs.
 */
namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 基本 Html 标签。
    /// </summary>
    public class HtmlTag : LiteralTag
    {
        private string style;
        private string _class;
        private string title;

        /// <summary>
        /// 渲染本标签开始的部分。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected override void Render(HtmlTextWriter writer)
        {
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteClassAttribute(_class);
            writer.WriteStyleAttribute(style);
            writer.WriteTitleAttribute(title);
            InvokeBody(writer);
            AfterInvokeBody(writer);
            writer.WriteEndTag();
        }

        /// <summary>
        /// Hook for content after the body but inside the element; CodeTable writes its deferred
        /// rows here.
        /// </summary>
        protected virtual void AfterInvokeBody(HtmlTextWriter writer)
        {
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Class
        {
            get { return _class; }
            set { _class = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
    }

    /// <summary>
    /// 只显示标签的 Html 标签。
    /// </summary>
    public abstract class SimpleHtmlTag : HtmlTag
    {
        protected abstract string GetHtmlTagName();

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginTag(GetHtmlTagName());
        }
    }
}
