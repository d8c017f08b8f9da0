namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// A one-line text box (&lt;TextEdit&gt;).
    /// </summary>
    public class TextEdit : Input
    {
        protected override string GetInputTypeName()
        {
            return "text";
        }

        protected override string GetScriptTypeName()
        {
            return "TextEdit";
        }
    }

    /// <summary>
    /// A push button (&lt;Button&gt;) whose OnClick runs on the client.
    /// </summary>
    public class Button : Input
    {
        protected override string GetInputTypeName()
        {
            return "button";
        }

        protected override string GetScriptTypeName()
        {
            return "Button";
        }
    }

    /// <summary>
    /// A key that runs client script on the page (&lt;Hotkey Key="CtrlS" OnPress="..."/&gt;).
    /// </summary>
    public class Hotkey : Tag
    {
        public Shortcut Key { get; set; }

        public string OnPress { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            if (Key == Shortcut.None) throw new MissingAttributeException("Key");
            if (string.IsNullOrEmpty(OnPress)) throw new MissingAttributeException("OnPress");
            writer.WriteBeginScript();
            writer.WriteText("Sys.UI.Hotkey.register(\"" + InternalHotkeyName + "\", function(){" + OnPress + "});");
            writer.WriteEndTag();
        }

        private string InternalHotkeyName
        {
            get { return Galbenia.Web.Common.InternalUtils.ShortcutToString(Key); }
        }
    }
}
