/*
 * Renders a question block: a div with class "Question", an empty anchor named by Name when it is
 * set, a left-aligned dot image taken from the document's skin resources, then the body.
 */
using System;

namespace Galbenia.Web.Script.Doc
{
    /// <summary>
    /// 问题。
    /// </summary>
    public class Question : LiteralTag
    {
        private string name;

        protected override void Render(HtmlTextWriter writer)
        {
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("Question");

            if (!String.IsNullOrEmpty(name))
            {
                // The anchor is closed at once and holds no content; it only gives links a named
                // target.
                writer.WriteBeginA();
                writer.WriteNameAttribute(name);
                writer.WriteEndTag();
            }

            writer.WriteBeginImg();
            writer.WriteClassAttribute("DotImg");
            writer.WriteSrcAttribute(Doc.GetSkinResourceUrl("dotOk.gif"));
            writer.WriteAlignAttribute("left");
            writer.WriteEndTag();

            InvokeBody(writer);
            writer.WriteEndTag();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
