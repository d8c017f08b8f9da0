/*
 * Main-page panels share a base that sets a fixed ID, opens a div and sends the showPage value to
 * the client script. The base never closes that div, so each subclass must do so in its EndRender.
 * The SDI panel only closes it. The MDI panel first writes a bar with a handle, a tab strip whose
 * caption table has an empty row, and an empty children container, then closes the panel div. It
 * also sends its two page-closing flags and any page groups to the script.
 */
using System.Web.UI;
using Galbenia.Web.Script;

namespace Galbenia.Web.Script.UI
{
    public class ClientPanelBase : WebControlEx
    {
        private string showPage;

        public ClientPanelBase()
        {
            // Every instance starts with this same ID unless it is assigned another one.
            ID = "__mainPanel";
        }
        
        #region Properties

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            // ClientPanelBase leaves this div open; SDIPanel and MDIPanel each close it as the
            // last step of EndRender.
            writer.WriteBeginDiv();
        }

        protected override void InitScript()
        {
            base.InitScript();
            AddScriptProperty("showPage", showPage);
        }

        public string ShowPage
        {
            get { return showPage; }
            set { showPage = value; }
        }
        #endregion
    }

    public class SDIPanel : ClientPanelBase
    {
        private const string cSDIPanel = "SDIPanel";

        protected override string GetScriptTypeName()
        {
            return cSDIPanel;
        }

        protected override string GetCssClass()
        {
            return cSDIPanel;
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            // Closes the panel div opened in ClientPanelBase.BeginRender.
            writer.WriteEndTag();
        }
    }

    public class MDIPanel : ClientPanelBase
    {
        private const string cMDIPanel = "MDIPanel";

        private bool pageAllowClose = true;
        private bool showPageAllowClose = true;
        /// <summary>
        /// Starts as an empty list, but the setter accepts null, which InitScript checks for.
        /// </summary>
        private PageGroupList pageGroups = new PageGroupList();
        private string bgImage;

        protected override string GetCssClass()
        {
            return cMDIPanel;
        }
        
        protected override string GetScriptTypeName()
        {
            return cMDIPanel;
        }

        protected override void InitScript()
        {
            base.InitScript();
            AddScriptProperty("pageAllowClose", pageAllowClose, true);
            AddScriptProperty("showPageAllowClose", showPageAllowClose, true);
            // Page groups are sent only when the list is non-null and has at least one entry;
            // otherwise the property is left out.
            if (pageGroups != null && pageGroups.Count > 0)
            {
                AddScriptProperty("pageGroups", pageGroups);
            }
        }
        

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("MDIBar");
            if (!string.IsNullOrEmpty(bgImage))
            {
                CssStyleCollection style = new CssStyleCollection();
                // The image name is resolved to a URL through the page and applied as an inline
                // background-image style on the bar.
                style.BackgroundImageUrl = Page.GetWebResourceUrl(bgImage);
                writer.WriteStyleAttribute(style.Value);
            }
            
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("MDIBarHandle");
            writer.WriteStyleAttribute("float:left");
            writer.WriteEndTag();
            
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("MDITabBar");
            writer.WriteStyleAttribute("float:left;");
            writer.WriteBeginTable();
            writer.WriteClassAttribute("MDITabCaptions");
            writer.WriteTableAttribute();
            writer.WriteBeginTr();
            // The caption row is left empty here; these three end tags close the row, the caption
            // table and the MDITabBar div.
            writer.WriteEndTag();
            writer.WriteEndTag();
            writer.WriteEndTag();

            // Closes the MDIBar div, so the MDIChilds container that follows is its sibling inside
            // the panel, not its child.
            writer.WriteEndTag();
            
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("MDIChilds");
            writer.WriteEndTag();
            
            // Closes the panel div opened in ClientPanelBase.BeginRender.
            writer.WriteEndTag();

        }


        public bool PageAllowClose
        {
            get { return pageAllowClose; }
            set { pageAllowClose = value; }
        }

        public bool ShowPageAllowClose
        {
            get { return showPageAllowClose; }
            set { showPageAllowClose = value; }
        }

        public string BgImage
        {
            get { return bgImage; }
            set { bgImage = value; }
        }

        public PageGroupList PageGroups
        {
            get { return pageGroups; }
            set { pageGroups = value; }
        }
    }
}
