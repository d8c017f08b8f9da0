using System;
using System.Collections;
using System.Collections.Generic;

namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// A column of a GridView that shows the row's value of DataField.
    /// </summary>
    public class TextColumnBase : CustomColumn
    {
        protected override void DoRender(HtmlTextWriter writer)
        {
            writer.WriteText(System.Web.HttpUtility.HtmlEncode(GetRowDataText()));
        }
    }

    /// <summary>
    /// A value kept on the row (as attribute "_" + Name) but not shown.
    /// </summary>
    public class HiddenColumn : TextColumnBase
    {
    }

    /// <summary>A check box on each row.</summary>
    public class CheckBoxColumn : CustomColumn
    {
        protected override void DoRender(HtmlTextWriter writer)
        {
            writer.WriteBeginInput();
            writer.WriteTypeAttribute("checkbox");
            object value = GetRowDataValue();
            writer.WriteCheckedAttribute(value != null && !(value is DBNull) && Convert.ToBoolean(value));
            writer.WriteEndInlineTag();
        }
    }

    /// <summary>A radio button on each row, one row chosen.</summary>
    public class RadioButtonColumn : CustomColumn
    {
        protected override void DoRender(HtmlTextWriter writer)
        {
            writer.WriteBeginInput();
            writer.WriteTypeAttribute("radio");
            writer.WriteNameAttribute(Name);
            writer.WriteEndInlineTag();
        }
    }

    /// <summary>A link on each row that runs the view's row command Command.</summary>
    public class CommandColumn : CustomColumn
    {
        public string Command { get; set; }

        public string Text { get; set; }

        protected override void DoRender(HtmlTextWriter writer)
        {
            writer.WriteBeginInlineTag("a");
            writer.WriteAttribute("href", "javascript:void(0)");
            writer.WriteAttribute("command", Command ?? String.Empty);
            writer.WriteText(System.Web.HttpUtility.HtmlEncode(Text ?? Command ?? String.Empty));
            writer.WriteEndInlineTag(false);
        }
    }

    /// <summary>The row's number, in TextFormat ("{0}" by default).</summary>
    public class RowNoColumn : CustomColumn
    {
        public string TextFormat { get; set; }

        protected override void DoRender(HtmlTextWriter writer)
        {
            object index = context["rowIndex"];
            int rowNo = (index is int ? (int)index : 0) + 1;
            writer.WriteText(String.Format(TextFormat ?? "{0}", rowNo));
        }
    }

    /// <summary>
    /// A row as scripts read it ("${rowData.name}"): dictionary entries, data row columns or
    /// object properties.
    /// </summary>
    internal sealed class ContextRowData : IPropertyGetter
    {
        private readonly object rowData;

        internal ContextRowData(object rowData)
        {
            this.rowData = rowData;
        }

        public object GetValue(string name)
        {
            return ContentTag.GetRowDataValue(rowData, name);
        }
    }
}
