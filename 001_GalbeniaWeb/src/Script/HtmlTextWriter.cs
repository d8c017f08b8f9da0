using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Web;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Writes the HTML of script tags into a StringBuilder. A begin tag stays open for attributes
    /// until content or an end is written; WriteEndTag closes the innermost open element.
    /// With Indenting on, each block element starts on its own line, indented by depth.
    /// </summary>
    public class HtmlTextWriter
    {
        private readonly StringBuilder output;
        private readonly bool indenting;
        private readonly Stack<string> tags = new Stack<string>();
        private bool tagOpen;

        public HtmlTextWriter(StringBuilder output, bool indenting)
        {
            this.output = output ?? new StringBuilder();
            this.indenting = indenting;
        }

        public bool Indenting { get { return indenting; } }

        public override string ToString()
        {
            return output.ToString();
        }

        public static string HAlignToString(HAlign align)
        {
            return align.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// With leftAsNull, Left (the default alignment) gives null, so no attribute is needed.
        /// </summary>
        public static string HAlignToString(HAlign align, bool leftAsNull)
        {
            return leftAsNull && align == HAlign.Left ? null : HAlignToString(align);
        }

        public static string VAlignToString(VAlign align)
        {
            return align.ToString().ToLowerInvariant();
        }

        #region Elements

        public void WriteBeginTag(string name)
        {
            CloseOpenTag();
            if (indenting)
            {
                output.Append(Environment.NewLine).Append('\t', tags.Count);
            }
            output.Append('<').Append(name);
            tags.Push(name);
            tagOpen = true;
        }

        /// <summary>
        /// Begins an element that may end as &lt;name /&gt; when nothing is written inside.
        /// </summary>
        public void WriteBeginInlineTag(string name)
        {
            CloseOpenTag();
            output.Append('<').Append(name);
            tags.Push(name);
            tagOpen = true;
        }

        public void WriteEndTag()
        {
            string name = tags.Pop();
            if (tagOpen)
            {
                output.Append('>');
                tagOpen = false;
            }
            else if (indenting)
            {
                output.Append(Environment.NewLine).Append('\t', tags.Count);
            }
            output.Append("</").Append(name).Append('>');
        }

        public void WriteEndInlineTag()
        {
            WriteEndInlineTag(true);
        }

        /// <summary>
        /// Ends the innermost element as &lt;name /&gt; when it is still empty and selfClosing is
        /// set, else with an end tag.
        /// </summary>
        public void WriteEndInlineTag(bool selfClosing)
        {
            string name = tags.Pop();
            if (tagOpen && selfClosing)
            {
                output.Append(" />");
                tagOpen = false;
                return;
            }
            if (tagOpen)
            {
                output.Append('>');
                tagOpen = false;
            }
            output.Append("</").Append(name).Append('>');
        }

        public void WriteBeginHtml() { WriteBeginTag("html"); }
        public void WriteEndHtml() { WriteEndTag(); }
        public void WriteBeginHead() { WriteBeginTag("head"); }
        public void WriteBeginBody() { WriteBeginTag("body"); }
        public void WriteBeginDiv() { WriteBeginTag("div"); }
        public void WriteBeginSpan() { WriteBeginInlineTag("span"); }
        public void WriteBeginA() { WriteBeginInlineTag("a"); }
        public void WriteBeginTable() { WriteBeginTag("table"); }
        public void WriteBeginTHead() { WriteBeginTag("thead"); }
        public void WriteBeginTBody() { WriteBeginTag("tbody"); }
        public void WriteBeginTFoot() { WriteBeginTag("tfoot"); }
        public void WriteBeginTr() { WriteBeginTag("tr"); }
        public void WriteBeginTd() { WriteBeginTag("td"); }
        public void WriteBeginImg() { WriteBeginInlineTag("img"); }
        public void WriteBeginInput() { WriteBeginInlineTag("input"); }
        public void WriteBeginIFrame() { WriteBeginTag("iframe"); }
        public void WriteBeginObject() { WriteBeginTag("object"); }

        public void WriteBeginScript()
        {
            WriteBeginTag("script");
            WriteAttribute("type", "text/javascript");
        }

        public void WriteBeginStyle()
        {
            WriteBeginTag("style");
            WriteAttribute("type", "text/css");
        }

        public void WriteBr()
        {
            WriteText("<br>");
        }

        public void WriteInlineBr()
        {
            WriteText("<br />");
        }

        public void WriteInlineImage(string src)
        {
            WriteInlineImage(src, null);
        }

        /// <summary>
        /// An img element; a null source gives a transparent spacer.
        /// </summary>
        public void WriteInlineImage(string src, string title)
        {
            WriteBeginImg();
            WriteSrcAttribute(src ?? "about:blank");
            WriteTitleAttribute(title);
            WriteEndInlineTag();
        }

        public void WriteScriptInclude(string url)
        {
            WriteBeginScript();
            WriteSrcAttribute(url);
            WriteEndTag();
        }

        public void WriteCssLink(string url)
        {
            WriteBeginInlineTag("link");
            WriteAttribute("rel", "stylesheet");
            WriteAttribute("type", "text/css");
            WriteAttribute("href", url);
            WriteEndInlineTag();
        }

        public void WriteContentType(string charset)
        {
            WriteBeginInlineTag("meta");
            WriteAttribute("http-equiv", "Content-Type");
            WriteAttribute("content", "text/html; charset=" + (String.IsNullOrEmpty(charset) ? "utf-8" : charset));
            WriteEndInlineTag();
        }

        public void WriteTitle(string title)
        {
            WriteBeginInlineTag("title");
            WriteText(HttpUtility.HtmlEncode(title ?? String.Empty));
            WriteEndInlineTag(false);
        }

        public void WriteLabel(string text, string forId, char accessKey, bool visible, string color)
        {
            WriteBeginInlineTag("label");
            if (!String.IsNullOrEmpty(forId)) WriteAttribute("for", forId);
            if (accessKey != '\0') WriteAttribute("accesskey", accessKey.ToString());
            WriteVisibleAttribute(visible);
            if (!String.IsNullOrEmpty(color)) WriteStyleAttribute("color:" + color);
            WriteText(text);
            WriteEndInlineTag(false);
        }

        #endregion

        #region Attributes

        public void WriteAttribute(string name, object value)
        {
            if (!tagOpen) throw new InvalidOperationException("属性 " + name + " 只能写在开始标签内");
            string text = value is bool ? ((bool)value ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
            output.Append(' ').Append(name).Append("=\"").Append(HttpUtility.HtmlAttributeEncode(text)).Append('"');
        }

        public void WriteAttributeString(string name, string value)
        {
            WriteAttribute(name, value);
        }

        private void WriteOptionalAttribute(string name, string value)
        {
            if (!String.IsNullOrEmpty(value)) WriteAttribute(name, value);
        }

        public void WriteIdAttribute(string id) { WriteOptionalAttribute("id", id); }
        public void WriteNameAttribute(string name) { WriteOptionalAttribute("name", name); }
        public void WriteClassAttribute(string cssClass) { WriteOptionalAttribute("class", cssClass); }
        public void WriteStyleAttribute(string style) { WriteOptionalAttribute("style", style); }
        public void WriteSrcAttribute(string src) { WriteOptionalAttribute("src", src); }
        public void WriteTitleAttribute(string title) { WriteOptionalAttribute("title", title); }
        public void WriteTypeAttribute(string type) { WriteOptionalAttribute("type", type); }
        public void WriteValueAttribute(string value) { WriteAttribute("value", value ?? String.Empty); }
        public void WriteWidthAttribute(string width) { WriteOptionalAttribute("width", width); }
        public void WriteHeightAttribute(string height) { WriteOptionalAttribute("height", height); }

        /// <summary>A width in pixels; 0 or less writes none.</summary>
        public void WriteWidthAttribute(int width) { if (width > 0) WriteAttribute("width", width); }

        /// <summary>A height in pixels; 0 or less writes none.</summary>
        public void WriteHeightAttribute(int height) { if (height > 0) WriteAttribute("height", height); }
        public void WriteAlignAttribute(string align) { WriteOptionalAttribute("align", align); }
        public void WriteAlignAttribute(HAlign align) { WriteAttribute("align", HAlignToString(align)); }
        public void WriteVAlignAttribute(string vAlign) { WriteOptionalAttribute("valign", vAlign); }
        public void WriteVAlignAttribute(VAlign vAlign) { WriteAttribute("valign", VAlignToString(vAlign)); }
        public void WriteTabIndexAttribute(int tabIndex) { WriteAttribute("tabindex", tabIndex); }

        public void WriteVisibleAttribute(bool visible)
        {
            if (!visible) WriteAttribute("style", "display:none");
        }

        public void WriteEnabledAttribute(bool enabled)
        {
            if (!enabled) WriteAttribute("disabled", "disabled");
        }

        public void WriteCheckedAttribute(bool isChecked)
        {
            if (isChecked) WriteAttribute("checked", "checked");
        }

        public void WriteReadOnlyAttribute(bool readOnly)
        {
            if (readOnly) WriteAttribute("readonly", "readonly");
        }

        /// <summary>
        /// A layout table: no border, no spacing, no padding.
        /// </summary>
        public void WriteTableAttribute()
        {
            WriteTableAttribute(0, 0, 0);
        }

        /// <summary>
        /// A layout table, spread to the full width when fullWidth is set.
        /// </summary>
        public void WriteTableAttribute(bool fullWidth)
        {
            WriteTableAttribute();
            if (fullWidth) WriteAttribute("width", "100%");
        }

        public void WriteTableAttribute(int border, int cellSpacing, int cellPadding)
        {
            WriteAttribute("border", border);
            WriteAttribute("cellspacing", cellSpacing);
            WriteAttribute("cellpadding", cellPadding);
        }

        #endregion

        #region Text

        /// <summary>
        /// Writes HTML as it is, after closing an open begin tag.
        /// </summary>
        public void WriteText(string text)
        {
            CloseOpenTag();
            output.Append(text);
        }

        public void Write(string text)
        {
            WriteText(text);
        }

        public void Write(object value)
        {
            WriteText(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void Flush()
        {
            CloseOpenTag();
        }

        private void CloseOpenTag()
        {
            if (tagOpen)
            {
                output.Append('>');
                tagOpen = false;
            }
        }

        #endregion
    }
}
