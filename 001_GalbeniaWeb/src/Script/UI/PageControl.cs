/*
 * A tabbed container collects its tabs as its body runs. Each TabPage tag, when executed, adds
 * itself to the enclosing PageControl instead of rendering. PageControl.EndRender runs the body,
 * rejects an empty tab list, writes a caption header, and then writes a body div in which every
 * tab is rendered without its script. Unselected tabs are moved off screen rather than left out.
 * The tabs' init scripts are emitted afterwards, because RegisterInitScript forwards to each
 * collected tab. An optional TabContainer, set through SetTabContainer, is drawn at the right end
 * of the caption row.
 */
using System;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Web.UI;
using Galbenia.Web.Script;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// Declares TabPage as the child tag type of PageControl.
    /// </summary>
    [ChildType(new Type[]{typeof(TabPage)}, TypeName = "TabPage")]
    public class PageControl : WebControlEx
    {
        private bool showTabHeader = true;
        // No range check is made: an index that matches no tab, such as 3 with two tabs, leaves
        // every tab moved off screen.
        private int selectedTabIndex = 0;
        // Zero or less means no height style is written and the body sizes to its content.
        private int height = 0;
        private string onSelected;
        // A hidden header is still rendered, with visibility:hidden, so it keeps its space, while
        // the body switches to the TabBodyNoHeader class.
        private bool tabHeaderHidden = false;
        private List<TabPage> tabs = new List<TabPage>();
        private TabContainer tabContainer;

        /// <summary>
        /// The strip that a &lt;TabContainer&gt; puts at the right of the tab captions.
        /// </summary>
        internal void SetTabContainer(TabContainer container)
        {
            // Stored for RenderHeader; while it is null the right-hand cell of the header stays
            // empty.
            tabContainer = container;
        }

        protected override string GetScriptTypeName()
        {
            return "PageControl";
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            // The body must run before the count check, because tabs are only added when each
            // TabPage's DoTag runs inside it.
            InvokeBody(writer);
            if (TabCount == 0)
            {
                // Throws a ScriptTagException when the body added no TabPage.
                throw new ScriptTagException("<PageControl>标签中至少必须有一个<TabPage>标签");
            }

            if (showTabHeader)
            {
                RenderHeader(writer);
            }

            writer.WriteBeginDiv();
            // For example, showTabHeader true with tabHeaderHidden false gives "TabBody"; any
            // other combination gives "TabBodyNoHeader".
            writer.WriteClassAttribute(showTabHeader && !tabHeaderHidden ? "TabBody" : "TabBodyNoHeader");
            if (height > 0)
            {
                CssStyleCollection style = new CssStyleCollection();
                style.Height = height;
                // With a fixed height, content taller than the body scrolls inside it.
                style.Overflow = "auto";
                writer.WriteStyleAttribute(style.Value);
            }
            for (int i = 0; i < tabs.Count; i++)
            {
                TabPage tab = tabs[i];
                bool selected = i == selectedTabIndex;
                if (!selected)
                {
                    // Unselected tabs are still rendered, but placed at -10000,-10000 with
                    // absolute positioning so they are out of view.
                    tab.Style.Position = "absolute";
                    tab.Style.Left = -10000;
                    tab.Style.Top = -10000;
                }
                // Rendered without script here; the tab's script comes through RegisterInitScript.
                tab.RenderTagWithoutScript(writer);
            }
            writer.WriteEndTag();

            // Closes the outer div opened in BeginRender.
            writer.WriteEndTag();
        }

        public override void RegisterInitScript(HtmlTextWriter writer)
        {
            base.RegisterInitScript(writer);
            foreach (TabPage tab in tabs)
            {
                // Needed because each tab was rendered without script in EndRender.
                tab.RegisterInitScript(writer);
            }

        }

        private void RenderHeader(HtmlTextWriter writer)
        {
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("TabHeader");
            if (tabHeaderHidden)
            {
                writer.WriteStyleAttribute("visibility:hidden");
            }
            writer.WriteBeginTable();
            writer.WriteClassAttribute("TabTopCaptions");
            writer.WriteTableAttribute();
            writer.WriteBeginTr();
            foreach (TabPage tab in tabs)
            {
                writer.WriteBeginTd();
                // Each caption cell's id is the tab's ClientID plus "_button", for example
                // "tab1_button".
                writer.WriteIdAttribute(tab.ClientID + "_button");
                writer.WriteVisibleAttribute(tab.Visible);
                writer.WriteClassAttribute("TabTopCaption");
                // A tabindex of 0 lets keyboard focus reach each caption.
                writer.WriteTabIndexAttribute(0);
                writer.WriteText(tab.Caption);
                writer.WriteEndInlineTag();
            }
            writer.WriteBeginTd();
            // This last cell takes the remaining width and aligns its content to the bottom,
            // holding the TabContainer strip if one is set.
            writer.WriteWidthAttribute("100%");
            writer.WriteVAlignAttribute("bottom");
            writer.WriteBeginDiv();
            writer.WriteClassAttribute("TabTopRightSpace");
            if (tabContainer != null)
            {
                tabContainer.RenderTag(writer);
            }
            writer.WriteEndTag(); //div
            writer.WriteEndTag(); //td
            writer.WriteEndTag(); //tr
            writer.WriteEndTag(); //table
            writer.WriteEndTag(); //div
        }

        protected override void InitScript()
        {
            base.InitScript();
            AddScriptProperty("showTabHeader", showTabHeader, true);
            AddScriptProperty("tabHeaderHidden", tabHeaderHidden, false);
            AddScriptProperty("selectedTabIndex", selectedTabIndex, -1);
            AddScriptEvent("selected", onSelected);
        }

        public bool ShowTabHeader
        {
            get { return showTabHeader; }
            set { showTabHeader = value; }
        }

        public bool TabHeaderHidden
        {
            get { return tabHeaderHidden; }
            set { tabHeaderHidden = value; }
        }

        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set { selectedTabIndex = value; }
        }

        public int Width
        {
            get { return Style.Width; }
            set { Style.Width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }


        public string OnSelected
        {
            get { return onSelected; }
            set { onSelected = value; }
        }

        public int TabCount
        {
            get { return tabs.Count; }
        }

        public List<TabPage> Tabs
        {
            get { return tabs; }
        }

        public void AddTab(TabPage tab)
        {
            // Setting Parent first lets TabPage's parent lookup succeed; tabs keep the order in
            // which their tags ran.
            tab.Parent = this;
            tabs.Add(tab);
        }

    }

    
    /// <summary>
    /// A tab inside a PageControl. It adds itself to the parent when its tag runs and is rendered
    /// later by the parent, first with its Content control and then with its body.
    /// </summary>
    [ChildType(new Type[] { }, TypeName = "Control" )]
    public class TabPage : WebControl
    {
        private const string cTabPage = "TabPage";

        private string caption;
        // Overrides Visible with its own field, which the parent writes as the caption cell's
        // visible attribute.
        private bool visible = true;
        private WebControl content;

        private PageControl PageControl
        {
            get
            {
                // Used by both DoTag and InitScript; outside a PageControl, each of them throws a
                // ScriptTagException.
                if (parent == null || !(parent is PageControl))
                {
                    throw new ScriptTagException("<TabPage> 标签只能在 <PageControl> 标签中使用");
                }
                return (PageControl)parent;
            }
        }

        public override void DoTag(HtmlTextWriter writer)
        {
            // Renders nothing itself; PageControl.EndRender later renders this tab through
            // RenderTagWithoutScript.
            PageControl.AddTab(this);
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);
            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            if (content != null)
            {
                // The Content control, when set, is rendered before the tag's own body.
                content.RenderTag(writer);
            }
            InvokeBody(writer);
            writer.WriteEndTag();
        }

        protected override string GetCssClass()
        {
            return cTabPage;
        }

        protected override string GetScriptTypeName()
        {
            return cTabPage;
        }

        protected override void InitScript()
        {
            // base.InitScript is not called here, so the parent's ID is the only value this class
            // adds.
            AddScriptProperty("pageControlId", PageControl.ID);
        }

        #region Properties

        public WebControl Content
        {
            get { return content; }
            set { content = value; }
        }

        public override bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        // An alias, so Text and Caption read and write the same value.
        public string Text
        {
            get { return Caption; }
            set { Caption = value; }
        }

        #endregion

    }
}
