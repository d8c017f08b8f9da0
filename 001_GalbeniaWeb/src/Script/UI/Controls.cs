using System;
using System.Collections.Generic;

namespace Galbenia.Web.Script.UI
{
    #region Edits

    public class PasswordEdit : Input
    {
        protected override string GetInputTypeName() { return "password"; }
        protected override string GetScriptTypeName() { return "PasswordEdit"; }
    }

    public class NumberEdit : TextEdit
    {
        protected override string GetScriptTypeName() { return "NumberEdit"; }
    }

    /// <summary>A number edit with up and down buttons.</summary>
    public class SpinEdit : NumberEdit
    {
        protected override string GetScriptTypeName() { return "SpinEdit"; }
    }

    public class DateEdit : TextEdit
    {
        protected override string GetScriptTypeName() { return "DateEdit"; }
    }

    public class DateTimeEdit : DateEdit
    {
        protected override string GetScriptTypeName() { return "DateTimeEdit"; }
    }

    /// <summary>A date edit limited to a range of dates.</summary>
    public class DateLimitEdit : DateEdit
    {
        protected override string GetScriptTypeName() { return "DateLimitEdit"; }
    }

    public class TimeEdit : TextEdit
    {
        protected override string GetScriptTypeName() { return "TimeEdit"; }
    }

    public class HiddenField : Input
    {
        protected override string GetInputTypeName() { return "hidden"; }
        protected override string GetScriptTypeName() { return "HiddenField"; }
    }

    public class FileEdit : Input
    {
        protected override string GetInputTypeName() { return "file"; }
        protected override string GetScriptTypeName() { return "FileEdit"; }
    }

    /// <summary>A button that uploads the chosen file at once.</summary>
    public class FileUpload : FileEdit
    {
        protected override string GetScriptTypeName() { return "FileUpload"; }
    }

    public class ImageButton : Input
    {
        protected override string GetInputTypeName() { return "image"; }
        protected override string GetScriptTypeName() { return "ImageButton"; }
    }

    /// <summary>A multi-line text box.</summary>
    public class MemoEdit : CustomEdit
    {
        protected override string GetScriptTypeName() { return "MemoEdit"; }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginTag("textarea");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.WriteText(System.Web.HttpUtility.HtmlEncode(Text ?? String.Empty));
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteEndTag();
        }
    }

    #endregion

    #region Buttons

    public class OkButton : Button
    {
        protected override string GetScriptTypeName() { return "OkButton"; }
    }

    public class CancelButton : Button
    {
        protected override string GetScriptTypeName() { return "CancelButton"; }
    }

    public class CloseButton : Button
    {
        protected override string GetScriptTypeName() { return "CloseButton"; }
    }

    /// <summary>A button that does not take the focus.</summary>
    public class SpeedButton : Button
    {
        protected override string GetScriptTypeName() { return "SpeedButton"; }
    }

    /// <summary>An OK and a Cancel button side by side.</summary>
    public class OkCancelButton : ElementControl
    {
        protected override string ElementName { get { return "span"; } }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            foreach (string text in new[] { Settings.OkButtonText, Settings.CancelButtonText })
            {
                writer.WriteBeginInput();
                writer.WriteTypeAttribute("button");
                writer.WriteValueAttribute(text);
                writer.WriteEndInlineTag();
            }
        }
    }

    #endregion

    #region Text and layout

    /// <summary>
    /// A control written as one HTML element (ElementName) with its body inside; the client
    /// script type is the class name.
    /// </summary>
    public abstract class ElementControl : WebControlEx
    {
        protected abstract string ElementName { get; }

        protected override string GetScriptTypeName() { return GetType().Name; }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginTag(ElementName);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            InvokeBody(writer);
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteEndTag();
        }
    }

    /// <summary>A text label (&lt;Label&gt;).</summary>
    public class LabelTag : ElementControl
    {
        public string Text { get; set; }

        protected override string ElementName { get { return "label"; } }

        protected override string GetScriptTypeName() { return "Label"; }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.WriteText(System.Web.HttpUtility.HtmlEncode(Text ?? String.Empty));
            base.Render(writer);
        }
    }

    /// <summary>Text without a client control.</summary>
    public class TextLabel : LabelTag
    {
        protected override string GetScriptTypeName() { return null; }
    }

    /// <summary>A label whose text is HTML.</summary>
    public class HtmlLabel : ElementControl
    {
        public string Html { get; set; }

        protected override string ElementName { get { return "span"; } }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.WriteText(Html ?? String.Empty);
            base.Render(writer);
        }
    }

    public class HtmlPanel : ElementControl
    {
        protected override string ElementName { get { return "div"; } }
    }

    public class Image : ElementControl
    {
        public string Src { get; set; }

        protected override string ElementName { get { return "img"; } }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.WriteSrcAttribute(Page.GetWebResourceUrl(Src));
        }
    }

    /// <summary>Horizontal blank space of Width pixels.</summary>
    public class HSpacer : ElementControl
    {
        protected override string ElementName { get { return "span"; } }
        protected override string GetScriptTypeName() { return null; }
    }

    /// <summary>Vertical blank space of Height pixels.</summary>
    public class VSpacer : ElementControl
    {
        protected override string ElementName { get { return "div"; } }
        protected override string GetScriptTypeName() { return null; }
    }

    /// <summary>A month calendar.</summary>
    public class Calendar : ElementControl
    {
        protected override string ElementName { get { return "div"; } }
    }

    /// <summary>A chart drawn by the client from a chart data source.</summary>
    public class Chart : ElementControl
    {
        public ChartDataSourceBase DataSource { get; set; }

        protected override string ElementName { get { return "div"; } }

        protected override void InitScript()
        {
            base.InitScript();
            if (DataSource != null) AddScriptProperty("data", SilverlightService.GetChartData(DataSource));
        }
    }

    /// <summary>
    /// Controls laid out in a row (HPanel) or a column (VPanel), each under or beside its label.
    /// </summary>
    public abstract class LayoutGroup : ElementControl, ILayoutGroup
    {
        private readonly LayoutDirection direction;
        private readonly List<LayoutItem> items = new List<LayoutItem>();
        private PanelContainer panelContainer;

        protected LayoutGroup(LayoutDirection direction)
        {
            this.direction = direction;
        }

        protected override string ElementName { get { return "table"; } }

        protected override string GetScriptTypeName() { return null; }

        public void AddItem(string label, IWebControl control)
        {
            items.Add(new LayoutItem(label, control));
        }

        internal void SetPanelContainer(PanelContainer container)
        {
            panelContainer = container;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.WriteTableAttribute();
            InvokeBody(new HtmlTextWriter(null, writer.Indenting));
            if (direction == LayoutDirection.Horz) writer.WriteBeginTr();
            foreach (LayoutItem item in items)
            {
                if (direction == LayoutDirection.Vert) writer.WriteBeginTr();
                if (item.HasLabel && item.Control.ShowLabel)
                {
                    writer.WriteBeginTd();
                    writer.WriteClassAttribute("LayoutLabel");
                    writer.WriteText(System.Web.HttpUtility.HtmlEncode(item.Label));
                    writer.WriteEndTag();
                }
                writer.WriteBeginTd();
                item.Control.RenderTag(writer);
                writer.WriteEndTag();
                if (direction == LayoutDirection.Vert) writer.WriteEndTag();
            }
            if (direction == LayoutDirection.Horz) writer.WriteEndTag();
            if (panelContainer != null)
            {
                writer.WriteBeginTr();
                writer.WriteBeginTd();
                panelContainer.RenderTag(writer);
                writer.WriteEndTag();
                writer.WriteEndTag();
            }
        }
    }

    /// <summary>
    /// A list of items to choose from (list box, check box list, radio button list).
    /// </summary>
    public abstract class CustomSelectableList : CustomEdit, ITagWithListItems
    {
        private readonly ListItemCollection items = new ListItemCollection();

        public ListItemCollection Items { get { return items; } }

        protected virtual int AdjustHeight(int height) { return height; }

        /// <summary>The height that shows itemCount items.</summary>
        protected virtual int CalcHeight(int itemCount) { return itemCount * 18; }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginDiv();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            InvokeBody(new HtmlTextWriter(null, writer.Indenting));
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteEndTag();
        }

        protected override void InitScript()
        {
            base.InitScript();
            AddScriptProperty("items", ListItemCollection.GetScriptItems(items, null));
        }
    }

    public class CheckBoxList : CustomSelectableList
    {
        protected override string GetScriptTypeName() { return "CheckBoxList"; }
    }

    public class RadioButtonList : CustomSelectableList
    {
        protected override string GetScriptTypeName() { return "RadioButtonList"; }
    }

    #endregion

    #region Page-level tags

    /// <summary>A meta element of the page head.</summary>
    public class Meta : Tag
    {
        public string Name { get; set; }
        public string Content { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            writer.WriteBeginInlineTag("meta");
            writer.WriteAttribute("name", Name ?? String.Empty);
            writer.WriteAttribute("content", Content ?? String.Empty);
            writer.WriteEndInlineTag();
        }
    }

    /// <summary>Style rules of the page, written as they are.</summary>
    public class Style : Tag
    {
        public override void DoTag(HtmlTextWriter writer)
        {
            writer.WriteBeginStyle();
            writer.WriteText(GetBodyText(writer.Indenting));
            writer.WriteEndTag();
        }
    }

    /// <summary>The page's title.</summary>
    public class Title : Tag
    {
        public string Text { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            writer.WriteTitle(Text ?? GetBodyText(writer.Indenting));
        }
    }

    /// <summary>Sends the browser to another address when the page runs.</summary>
    public class ServerRedirect : Tag
    {
        public string Url { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            if (String.IsNullOrEmpty(Url)) throw new MissingAttributeException("Url");
            context.Response.Redirect(context.ConvertUrl(Url), false);
        }
    }

    /// <summary>
    /// Names a web service that the page's script calls (&lt;WebService Path="..."/&gt;).
    /// </summary>
    public class WebServiceTag : Tag
    {
        public string Path { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            if (String.IsNullOrEmpty(Path)) throw new MissingAttributeException("Path");
            writer.WriteScriptInclude(context.ConvertUrl(Path) + "/js");
        }
    }

    #endregion
}
