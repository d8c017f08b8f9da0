namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 基本文本标记。
    /// </summary>
    public abstract class LiteralTag : Tag, ILocationAware
    {
        /// <summary>
        /// Set through ILocationAware.SetLocation; stays null until that is called.
        /// </summary>
        private Location location;

        /// <summary>
        /// Body step of RenderTag, called between BeginRender and EndRender.
        /// </summary>
        protected abstract void Render(HtmlTextWriter writer);

        /// <summary>
        /// 实现自 Tag 类的抽象方法。
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void DoTag(HtmlTextWriter writer)
        {
            RenderTag(writer);
        }

        /// <summary>
        /// 渲染“开始”、“正文”、“结束”。
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void RenderTag(HtmlTextWriter writer)
        {
            // Order is fixed: subclasses open the element in BeginRender, add attributes in
            // Render, and close it in EndRender.
            BeginRender(writer);
            Render(writer);
            EndRender(writer);
        }

        /// <summary>
        /// 渲染开始标记。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected virtual void BeginRender(HtmlTextWriter writer)
        {
        }

        /// <summary>
        /// 渲染结束标记。
        /// </summary>
        /// <param name="writer">The writer.</param>
        protected virtual void EndRender(HtmlTextWriter writer)
        {
        }

        public DocTag Doc
        {
            // Throws InvalidCastException if the tree root is not a DocTag.
            get { return (DocTag)Root; }
        }

        public Location Location
        {
            get { return location; }
        }

        void ILocationAware.SetLocation(Location location)
        {
            this.location = location;
        }
    }
}
