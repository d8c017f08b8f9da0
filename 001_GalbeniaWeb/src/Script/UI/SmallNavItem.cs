/*
 * Two nav-bar item renderers that each write one table row, with the item's ClientID as the row id
 * and a full-width cell inside it. The small item puts its icon inline beside the text. The large
 * item centers the cell and puts the icon above the text with a line break. Both resolve the icon
 * to a URL through the page.
 */
namespace Galbenia.Web.Script.UI
{
    public class SmallNavItem : NavBarItem
    {
        protected override void RenderNavItem(HtmlTextWriter writer)
        {
            writer.WriteBeginTr();
            writer.WriteIdAttribute(ClientID);
            writer.WriteBeginTd();
            writer.WriteWidthAttribute("100%");
            writer.WriteClassAttribute("SmallNavItem");
            writer.WriteBeginImg();
            writer.WriteClassAttribute("SmallNavItemIcon");
            writer.WriteAlignAttribute("absmiddle");
            writer.WriteSrcAttribute(Page.GetWebResourceUrl(Icon));
            // The image is closed inline so the text follows it in the same cell.
            writer.WriteEndInlineTag(false);
            writer.WriteText(Text);
            // This closes the cell, and the next end tag closes the row.
            writer.WriteEndInlineTag();
            writer.WriteEndTag();
        }
    }

    public class LargeNavItem : NavBarItem
    {
        protected override void RenderNavItem(HtmlTextWriter writer)
        {
            writer.WriteBeginTr();
            writer.WriteIdAttribute(ClientID);
            writer.WriteBeginTd();
            writer.WriteWidthAttribute("100%");
            writer.WriteAlignAttribute("center");
            writer.WriteClassAttribute("LargeNavItem");

            writer.WriteBeginImg();
            writer.WriteClassAttribute("LargeNavItemIcon");
            writer.WriteAlignAttribute("absmiddle");
            writer.WriteSrcAttribute(Page.GetWebResourceUrl(Icon));
            writer.WriteEndInlineTag(false);
            // The line break places the text under the icon, which is the main layout difference
            // from SmallNavItem.
            writer.WriteInlineBr();
            writer.WriteText(Text);
            writer.WriteEndInlineTag();
            writer.WriteEndTag();
        }
    }
}
