namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// A piece of a content control (caption, tab, hint menu item, link parameter): it belongs
    /// inside that control, never directly in a page, and writes its body where it stands.
    /// </summary>
    public abstract class ContentItemTag : Tag
    {
        public override void DoTag(HtmlTextWriter writer)
        {
            InvokeBody(writer);
        }
    }

    /// <summary>An item of the hint menu of a content control.</summary>
    public class HintMenuItem : ContentItemTag { }

    /// <summary>The caption of a panel.</summary>
    public class PanelCaption : ContentItemTag { }

    /// <summary>A tab of a panel.</summary>
    public class PanelTab : ContentItemTag { }

    /// <summary>A parameter that a link command passes on.</summary>
    public class LinkCommandParam : ContentItemTag { }
}
