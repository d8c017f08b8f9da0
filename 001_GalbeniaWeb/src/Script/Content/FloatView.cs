/*
 * Renders a paged list in which each data row becomes a left-floated div, all placed in one table
 * cell, so the items wrap across the available width. BeginRender first derives the page size from
 * the container width and the column width, then writes the top pager and the outer div. EndRender
 * invokes the body and then requires that a single ListTemplate is present; SetTemplate rejects a
 * second one. For each row of the current page, the same template is rendered inside an item div.
 */
using System;

namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// 浮动视图
    /// </summary>     
    [ChildType(new Type[] { }, TypeName = "ListViewControl")]
    public class FloatView : CommonListView
    {
        // Returned as the client script type name.
        private const string cFloatView = "FloatView";
        /// <summary>
        /// 每一个 item 的样式类
        /// </summary>
        private string itemCssClass;
        /// <summary>
        /// itemMargin
        /// </summary>
        private int itemMargin = -1;
        // Rows of items per page; 0 turns off the page size calculation.
        private int defaultRowCount;

        /// <summary>
        /// 默认的行数
        /// </summary>
        public int DefaultRowCount
        {
            get { return defaultRowCount; }
            set { defaultRowCount = value; }
        }


        // Sent to the client script as is, including the default -1.
        public int ItemMargin
        {
            get { return itemMargin; }
            set { itemMargin = value; }
        }

        protected override void InitScript()
        {
            base.InitScript();
            this.AddScriptProperty("columnWidth", this.ColumnWidth ,100);
            this.AddScriptProperty("itemMargin", this.itemMargin);
        }

        protected override string GetScriptTypeName()
        {
            // A null type name means no client script object is produced for this control.
            if (NeedClientScript == false)
                return null;

            return cFloatView;
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);

            // Runs before the top pager is created, so the pager already sees the computed page
            // size.
            DoCalculatePageSize();

            this.CreateThenRenderTopPagger(writer);
            writer.WriteBeginDiv();
            writer.WriteClassAttribute(this.CssClass);
        }

        /// <summary>
        /// 计算页大小（根据每一列的宽度和容器的宽度计算你要显示的行数）
        /// </summary>
        protected override void DoCalculatePageSize()
        {
            // Without a row count or a column width, PagerPageSize keeps its current value.
            if (this.defaultRowCount == 0 || string.IsNullOrEmpty(this.ColumnWidth))
                return;

            int containerWidth = this.Style.Width;

            // Falls back to the client width stored in the request context; text that fails to
            // parse leaves 0.
            if (containerWidth == 0)
                int.TryParse(this.Context[Settings.ClientWidthContextName].ToString(), out containerWidth);

            if (containerWidth == 0)
                return;

            int columnWidth = 0;
            // A value such as "200px" fails to parse, leaves 0 and stops the calculation.
            int.TryParse(this.ColumnWidth, out columnWidth);

            if (columnWidth == 0)
                return;

            // Items per row use integer division. Example: 2 rows, container 950, column 200 gives
            // 950/200 = 4 per row, so the page size is 8.
            this.PagerPageSize = this.defaultRowCount * (containerWidth / columnWidth);
        }

        /// <summary>
        /// 输出 html
        /// </summary>
        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            this.InvokeBody(writer);

            // The body must have supplied the template by this point, because each item renders
            // it.
            if (this.listTemplate == null)
                throw new ScriptException("FloatView 中必须有一个 ListTemplate");

            this.CreateBottomPagger();
            this.DoRenderBody(writer);
            // Closes the outer div opened in BeginRender; the bottom pager follows outside it.
            writer.WriteEndTag();
            this.RenderBottomPagger(writer);
        }

        /// <summary>
        /// 渲染具体视图
        /// </summary>
        protected override void DoRenderBody(HtmlTextWriter writer)
        {
            // One table with one cell holds every floated item of the page.
            writer.WriteBeginTable();
            writer.WriteTableAttribute(true);
            writer.WriteWidthAttribute("100%");
            writer.WriteBeginTBody();
            writer.WriteBeginTr();
            writer.WriteBeginTd();

            System.Collections.ICollection data = this.GetPageDataSource();
            
            if (data != null)
            {
                // A null data source leaves the cell empty.
                foreach (object rowData in data)
                {
                    this.DoRenderRow(writer, rowData);
                }
            }

            // The four end tags close td, tr, tbody and table, in reverse order of opening.
            writer.WriteEndTag();
            writer.WriteEndTag();
            writer.WriteEndTag();
            writer.WriteEndTag();
        }

        private void DoRenderRow(HtmlTextWriter writer, object rowData)
        {
            writer.WriteBeginDiv();
            writer.WriteClassAttribute(this.GetItemCssClass());
            writer.WriteStyleAttribute(this.GetItemStyle());
            this.RenderRowDataKeyValue(writer, rowData);
            this.DoRowRendering(rowData);
            this.listTemplate.RenderTag(writer);
            writer.WriteEndTag();
        }

        protected string GetItemStyle()
        {
            string widthStyle = "";

            if (!string.IsNullOrEmpty(ColumnWidth))
                widthStyle = string.Format("width:{0}px;", ColumnWidth);

            // Example: ColumnWidth "200" and template style "color:red;" give
            // "float:left;overflow:hidden;width:200px;color:red;". The template style is appended
            // without a separator.
            return string.Format("float:left;overflow:hidden;{0}{1}", widthStyle, this.listTemplate.CssStyle);
        }

        protected string GetItemCssClass()
        {
            // Cached after the first call, so the template's CssClass is read only once. Example:
            // CssClass "card" gives "FloatItem card".
            if (string.IsNullOrEmpty(this.itemCssClass))
                this.itemCssClass = "FloatItem " + this.listTemplate.CssClass;

            return this.itemCssClass;
        }

        /// <summary>
        /// 负责输出一行数据
        /// </summary>
        protected override void DoRenderRow(HtmlTextWriter writer, IHashObject rowData)
        {
            // The cast to object routes the call to the private overload instead of back into this
            // override.
            this.DoRenderRow(writer, (object)rowData);
        }

        internal void SetTemplate(ListTemplate listTemplate)
        {
            // A second ListTemplate inside the same FloatView is rejected.
            if (this.listTemplate != null)
                throw new ScriptException("FloatView 中只能有一个 ListTemplate");

            this.listTemplate = listTemplate;
        }
    }
}
