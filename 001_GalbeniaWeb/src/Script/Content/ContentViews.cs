using System;
using System.Globalization;

namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// A list view whose rows are laid out by a template; DoCalculatePageSize lets it size its
    /// pages from the room it has.
    /// </summary>
    public abstract class CommonListView : CustomListView
    {
        protected ListTemplate listTemplate;

        /// <summary>
        /// The width of a row's cell, in pixels.
        /// </summary>
        public string ColumnWidth { get; set; }

        protected virtual void DoCalculatePageSize()
        {
        }
    }

    /// <summary>
    /// The template of each row of a FloatView: its body is written once per row.
    /// </summary>
    public class ListTemplate : ContentTag
    {
        public override void DoTag(HtmlTextWriter writer)
        {
            FloatView view = FindAncestorWithType(typeof(FloatView)) as FloatView;
            if (view == null) throw new ScriptTagException("请把 <ListTemplate> 标签放到 <FloatView> 标签内");
            view.SetTemplate(this);
        }

        protected override void DoRender(HtmlTextWriter writer)
        {
            InvokeBody(writer);
        }
    }

    /// <summary>
    /// A text box in a row of a list view, holding the row's value of DataField.
    /// </summary>
    public class DataTextEdit : ContentTag
    {
        /// <summary>
        /// Opens the input element with the row's value; DoRender closes it.
        /// </summary>
        protected void RaiseRender(HtmlTextWriter writer)
        {
            writer.WriteBeginInput();
            writer.WriteTypeAttribute("text");
            writer.WriteNameAttribute(DataField);
            writer.WriteClassAttribute(String.IsNullOrEmpty(CssClass) ? "Edit" : CssClass);
            writer.WriteValueAttribute(GetRowDataText());
        }

        protected override void DoRender(HtmlTextWriter writer)
        {
            RaiseRender(writer);
            writer.WriteEndInlineTag();
        }
    }

    /// <summary>
    /// A hidden field in a row of a list view: Value, or the row's value of DataField.
    /// </summary>
    public class DataHidden : ContentTag
    {
        public object Value { get; set; }

        protected override void DoRender(HtmlTextWriter writer)
        {
            writer.WriteBeginInput();
            writer.WriteTypeAttribute("hidden");
            writer.WriteNameAttribute(DataField);
            WriteValue(writer);
            writer.WriteEndInlineTag();
        }

        protected virtual void WriteValue(HtmlTextWriter writer)
        {
            object v = Value ?? GetRowDataText();
            if (v != null) writer.WriteValueAttribute(v.ToString());
        }

        /// <summary>
        /// The row's number in dataField as text (in format when given), or null when the row
        /// has none.
        /// </summary>
        protected string GetDataNumberText(string format, string dataField)
        {
            object value = GetRowDataValue(dataField);
            if (value == null || value is DBNull) return null;
            decimal number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return String.IsNullOrEmpty(format) ? number.ToString(CultureInfo.InvariantCulture) : number.ToString(format, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A block of content (Block), its children side by side (HBlock) or one under another
    /// (VBlock).
    /// </summary>
    public class Block : ContentTag
    {
        protected virtual string BlockCssClass { get { return "Block"; } }

        protected override void DoRender(HtmlTextWriter writer)
        {
            writer.WriteBeginDiv();
            writer.WriteClassAttribute(String.IsNullOrEmpty(CssClass) ? BlockCssClass : BlockCssClass + " " + CssClass);
            InvokeBody(writer);
            writer.WriteEndTag();
        }
    }

    public class HBlock : Block
    {
        protected override string BlockCssClass { get { return "HBlock"; } }
    }

    public class VBlock : Block
    {
        protected override string BlockCssClass { get { return "VBlock"; } }
    }

    /// <summary>
    /// Plays the sound file Src (or the row's value of DataField) in the page.
    /// </summary>
    public class MusicPlayer : ContentTag
    {
        public string Src { get; set; }

        protected override void DoRender(HtmlTextWriter writer)
        {
            writer.WriteBeginTag("audio");
            writer.WriteAttribute("controls", "controls");
            writer.WriteSrcAttribute(String.IsNullOrEmpty(Src) ? GetRowDataText() : Src);
            writer.WriteEndTag();
        }
    }

    /// <summary>
    /// The tags of "Galbenia.Content": list and grid views and what goes in their rows.
    /// </summary>
    public class ContentTagLibrary : TagLibrary
    {
        public ContentTagLibrary()
        {
            RegisterTag(typeof(GridView));
            RegisterTag(typeof(FloatView));
            RegisterTag(typeof(ListTemplate));
            RegisterTag(typeof(ExpandableColumn));
            RegisterTag(typeof(DataTextEdit));
            RegisterTag(typeof(DataNumberEdit));
            RegisterTag(typeof(DataHidden));
            RegisterTag(typeof(DataNumberHidden));
            RegisterTag(typeof(Block));
            RegisterTag(typeof(HBlock));
            RegisterTag(typeof(VBlock));
            RegisterTag(typeof(MusicPlayer));
            RegisterTag(typeof(HintMenuItem));
            RegisterTag(typeof(PanelCaption));
            RegisterTag(typeof(PanelTab));
            RegisterTag(typeof(LinkCommandParam));
        }
    }
}
