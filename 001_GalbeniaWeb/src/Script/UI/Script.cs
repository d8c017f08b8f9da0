/*
 * Handles a script tag in one of three ways. A Url registers a script resource include; otherwise
 * a Src registers a plain script include; otherwise the tag's body text becomes inline script. A
 * normal request writes that body inside a script element, while an async request hands it to the
 * page as a script block. When both Url and Src are set, Url wins.
 */
namespace Galbenia.Web.Script.UI
{
    public class Script : LiteralControl
    {
        string url;
        string src;

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(url))
            {
                Page.RegisterScriptResourceInclude(url);
            }
            else if (!string.IsNullOrEmpty(src))
            {
                Page.RegisterScriptInclude(src);
            }
            else
            {
                // The body text is taken with the writer's indenting setting.
                string scriptBody = GetBodyText(writer.Indenting);
                if (!Page.IsAsyncRequest)
                {
                    writer.WriteBeginScript();
                    writer.Write(scriptBody);
                    writer.WriteEndTag();
                }
                else
                {
                    Page.AddScriptBlock(scriptBody);
                }
            }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string Src
        {
            get { return src; }
            set { src = value; }
        }
    }
}
