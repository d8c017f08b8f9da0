using System;

namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// The root of a document script: writes an HTML page with Title and its body.
    /// </summary>
    public class DocTag : Tag
    {
        public string Title { get; set; }

        /// <summary>
        /// The folder of the skin's images among the framework's resources.
        /// </summary>
        public string Skin { get; set; }

        public override void DoTag(HtmlTextWriter writer)
        {
            writer.WriteBeginHtml();
            writer.WriteBeginHead();
            writer.WriteContentType("utf-8");
            writer.WriteTitle(Title ?? String.Empty);
            writer.WriteEndTag();
            writer.WriteBeginTag("body");
            InvokeBody(writer);
            writer.WriteEndTag();
            writer.WriteEndHtml();
        }

        public string GetSkinResourceUrl(string name)
        {
            return Page.GetWebResourceUrl("Galbenia.Web", "Doc/" + (String.IsNullOrEmpty(Skin) ? "Default" : Skin) + "/" + name);
        }
    }

    /// <summary>
    /// The tags of "Galbenia.Doc", for help and documentation pages.
    /// </summary>
    public class DocTagLibrary : TagLibrary
    {
        public DocTagLibrary()
        {
            RegisterTag("Doc", typeof(DocTag));
            RegisterTag(typeof(Question));
            RegisterTag(typeof(Answer));
            RegisterTag(typeof(HtmlTag));
            RegisterTag(typeof(Table));
            RegisterTag(typeof(Tr));
            RegisterTag(typeof(Td));
            RegisterTag(typeof(CodeTable));
            RegisterTag(typeof(CodeHeader));
            RegisterTag(typeof(CodeRow));
            RegisterTag(typeof(CodeCell));
        }
    }
}
