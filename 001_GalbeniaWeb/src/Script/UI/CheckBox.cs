/*
 * Check box and radio button controls share a base class that renders an input of a type each
 * subclass names, followed by an optional text label. On standard browsers, BeginRender opens a
 * one-row table and cell before the input. EndRender then closes that cell and adds a second cell
 * for the label, padded at the top by an amount each subclass chooses. On other browsers the label
 * follows the input directly, and a CSS class styles the control instead. The checked state and
 * the click handler go to the client script, and radio buttons also write a name attribute that
 * groups them.
 */
using Galbenia.Web.Script;

namespace Galbenia.Web.Script.UI
{
    public abstract class CustomCheckBox : CustomInput
    {
        private bool _checked;
        private string onClick;
        private string textColor;

        protected override void InitScript()
        {
            base.InitScript();
            AddScriptProperty("checked", _checked, false);
            AddScriptEvent("click", onClick);
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            // The standard branch of EndRender closes this table, row and cell in reverse order,
            // so the two methods must stay paired.
            if (context.Browser.IsStandard)
            {
                writer.WriteBeginTable();
                writer.WriteTableAttribute();
                writer.WriteBeginTr();
                writer.WriteBeginTd();
            }
            base.BeginRender(writer);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.WriteTypeAttribute(GetInputTypeName());
            writer.WriteCheckedAttribute(_checked);
            // The literal value "true" is what the browser submits for a checked input.
            writer.WriteValueAttribute("true");
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);

            if (!context.Browser.IsStandard)
            {
                // Without text, the input is closed normally; with text, it is closed inline and
                // the label is written right after it, passing the input's ClientID.
                if (string.IsNullOrEmpty(Text))
                {
                    writer.WriteEndTag();
                }
                else
                {
                    writer.WriteEndInlineTag(false);
                    writer.WriteLabel(Text, ClientID, AccessKey, Visible, textColor);
                }
            }
            else
            {
                // These close the input and its cell; the two end tags at the bottom close the row
                // and table opened in BeginRender.
                writer.WriteEndTag();
                writer.WriteEndTag();
                if (!string.IsNullOrEmpty(Text))
                {
                    writer.WriteBeginTd();
                    // For example, a check box gets "padding-top:2px" and a radio button
                    // "padding-top:4px".
                    writer.WriteStyleAttribute(string.Format("padding-top:{0}px", GetLabelPaddingTop()));
                    writer.WriteLabel(Text, ClientID, AccessKey, Visible, textColor);
                    writer.WriteEndTag();
                }
                writer.WriteEndTag();
                writer.WriteEndTag();
            }
        }

        protected virtual int GetLabelPaddingTop()
        {
            return 2;
        }

        public string TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }
    }

    public class CheckBox : CustomCheckBox
    {
        private const string cCheckBox = "CheckBox";

        protected override string GetCssClass()
        {
            // On standard browsers no class is returned, and the table layout from BeginRender
            // shapes the control instead.
            return context.Browser.IsStandard ? null : cCheckBox;
        }

        protected override string GetScriptTypeName()
        {
            return cCheckBox;
        }

        protected override string GetInputTypeName()
        {
            return "checkbox";
        }
    }


    public class RadioButton : CustomCheckBox
    {
        private const string cRadioButton = "RadioButton";

        /// <summary>
        /// Radio buttons left at this default all share the name "RadioButton", so the browser
        /// treats them as one group where only one can be checked.
        /// </summary>
        private string groupName = "RadioButton";

        #region Properties

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
        #endregion

        protected override string GetCssClass()
        {
            return context.Browser.IsStandard ? null : cRadioButton;
        }

        protected override int GetLabelPaddingTop()
        {
            return 4;
        }

        protected override string GetScriptTypeName()
        {
            return cRadioButton;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            // The name attribute is what groups radio buttons in HTML, so GroupName decides which
            // buttons exclude each other.
            writer.WriteNameAttribute(groupName);
        }

        protected override string GetInputTypeName()
        {
            return "radio";
        }
    }
}
