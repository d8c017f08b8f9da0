/*
 * IMStatusTag renders a div holding the embedded IM HTML for the accounts set on the tag.
 * RunEmbeddedIM receives the tag and emits HTML only for the IMs whose QQ or AliIM property is
 * non-empty, so a tag with neither produces an empty div.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
    public class IMStatusTag : WebControl
    {
        #region override method
        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer); 
            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            // The HTML is built again on every render from the tag's current QQ and AliIM values.
            writer.WriteText(renderBaseHtml());
            writer.WriteEndInlineTag();
        }
        #endregion
        #region private method

        private string renderBaseHtml()
        {
            RunEmbeddedIM runIM = new RunEmbeddedIM(this);
            return runIM.RenderHTML();
        }
        
        #endregion
        #region Properties
        private string _qq;

        public string QQ
        {
            get { return _qq; }
            set { _qq = value; }
        }

        private string _aliIM;

        public string AliIM
        {
            get { return _aliIM; }
            set { _aliIM = value; }
        }




        #endregion
        #region constructor
        public IMStatusTag()
        {
        }

        #endregion

    }
}
