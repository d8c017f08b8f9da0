/*
 * Builds a vertical navigation bar. NavBar renders a div and runs its body, in which each NavGroup
 * adds itself to the nearest ITagWithNavGroups ancestor and each NavBarItem to the nearest
 * ITagWithNavItems ancestor. A group renders a table with a header row (text plus an
 * expand/collapse icon) and a body row. The body holds its items in an inner table or, for
 * CustomNavGroup, its body in a div. Collapsed bodies are hidden by inline styles. IDs are
 * positional (navbarID_groupN, groupID_itemN), so reordering tags changes them.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Galbenia.Web.Common;
using Galbenia.Common;

namespace Galbenia.Web.Script.UI
{
	[ChildType(new Type[] { typeof(NavGroup) }, TypeName = "NavGroup")]
	public class NavBar: WebControlEx, ITagWithNavGroups
	{
		private const string cNavBar = "NavBar";
		private NavGroupCollection items = new NavGroupCollection();

		protected override string GetCssClass()
		{
			return cNavBar;
		}
		
		protected override string GetScriptTypeName()
		{
			return cNavBar;
		}

		// The div opens here and closes in EndRender after the body, so every group renders inside
		// it.
		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);
			writer.WriteBeginDiv();
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);
			InvokeBody(writer);
			writer.WriteEndTag();
		}

		protected override void InitScript()
		{
			base.InitScript();
		}

		public int Width
		{
			get
			{
				return Style.Width;
			}
			set
			{
				Style.Width = value;
			}
		}

		public NavGroupCollection Items
		{
			get
			{
				return items;
			}
		}
	}

	public sealed class NavGroupCollection : List<NavGroup>
	{
	}

	public sealed class NavItemCollection : List<NavBarItem>
	{
	}

	[ChildType(new Type[] { typeof(NavBarItem) }, TypeName = "NavBarItem")]
	public class NavGroup : ScriptControl, ITagWithNavItems
	{
		private string text;

		private NavItemCollection items = new NavItemCollection();
		private bool expanded = true;
		private string groupName;
		private HAlign align = HAlign.Center;

		private ITagWithNavGroups GetParentTag()
		{
			ITagWithNavGroups tag = (ITagWithNavGroups)FindAncestorWithType(typeof(ITagWithNavGroups));
			if (tag == null)
				throw new ScriptTagException("This tag must be enclosed inside a ITagWithNavItems tag");
			return tag;
		}

		// Text is required; the group is in its parent's list before base.DoTag runs.
		public override void DoTag(HtmlTextWriter writer)
		{
			if (this.text == null)
				throw new MissingAttributeException("Text");
			ITagWithNavGroups parent = GetParentTag();
			parent.Items.Add(this);
			base.DoTag(writer);
		}

		protected override string GetScriptTypeName()
		{
			return "NavBarGroup";
		}

		// One group's outer table, id ClientID: header row first, then content row.
		protected override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginTable();
			writer.WriteIdAttribute(ClientID);
			writer.WriteWidthAttribute("100%");
			writer.WriteTableAttribute();

			RenderNavGroupHeader(writer);
			RenderNavGroupContent(writer);

			writer.WriteEndTag();
		}

		// The header holds a nested one-row table with a full-width text cell and an icon cell.
		// The icon div's id is ClientID_icon, and its class shows the collapse image when expanded
		// and the expand image when not.
		private void RenderNavGroupHeader(HtmlTextWriter writer)
		{
			writer.WriteBeginTr();
			writer.WriteBeginTd();
			writer.WriteClassAttribute("NBGroupHeader");
			writer.WriteBeginTable();
			writer.WriteWidthAttribute("100%");
			writer.WriteTableAttribute();

			writer.WriteBeginTr();
			writer.WriteBeginTd();
			writer.WriteWidthAttribute("100%");
			writer.WriteStyleAttribute("padding-top:2px");
			writer.WriteText(text);

			writer.WriteEndInlineTag();	// </td>
			writer.WriteBeginTd();

			writer.WriteBeginDiv();
			writer.WriteIdAttribute(ClientID + "_icon");
			writer.WriteClassAttribute("NBGroupHeaderImg " + (expanded ? "NBGroupHeaderImgCollapse" : "NBGroupHeaderImgExpand"));
			writer.WriteEndInlineTag();

			// These five close the icon cell, inner row, inner table, header cell and header row.
			writer.WriteEndTag();
			writer.WriteEndTag();
			writer.WriteEndTag();

			writer.WriteEndTag();
			writer.WriteEndTag();
		}

		// Default content: a full-width table wrapping the body, where nested NavBarItem tags
		// render; subclasses may replace it.
		protected virtual void DoRenderNavGroupContent(HtmlTextWriter writer)
		{
			writer.WriteBeginTable();
			writer.WriteWidthAttribute("100%");
			writer.WriteTableAttribute(0, 1, 0);

			InvokeBody(writer);

			writer.WriteEndTag();
		}

		private void RenderNavGroupContent(HtmlTextWriter writer)
		{
			writer.WriteBeginTr();
			writer.WriteBeginTd();
			writer.WriteAlignAttribute(align);
			writer.WriteClassAttribute("NBGroupBody");
			writer.WriteBeginDiv();
			// A collapsed body's div is hidden and absolutely positioned at 0,0, taking it out of
			// the layout flow.
			if (!expanded)
			{
				CssStyleCollection map = new CssStyleCollection();
				map.Hidden = true;
				map.Position = "absolute";
				map.Left = 0;
				map.Top = 0;
				writer.WriteStyleAttribute(map.Value);
			}
			DoRenderNavGroupContent(writer);

			writer.WriteEndTag();	// </div>
			writer.WriteEndTag();	// </td>
			writer.WriteEndTag();	// </tr>
		}

		// base.InitScript is not called here; only groupName is sent.
		protected override void InitScript()
		{
			AddScriptProperty("groupName", groupName);
		}

		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			string id = ID;
			RegisterInitScript(id, id);
		}
		
		// Without an explicit ID, the second group of NavBar nb gets nb_group1. The direct parent
		// is cast to NavBar, so such a group must sit directly in a NavBar.
		protected override string GetID()
		{
			string id = InternalID;
			if (string.IsNullOrEmpty(id))
			{
				NavBar parentNavBar = (NavBar)parent;
				id = parentNavBar.ID + "_group" + Index;
			}
			return id;
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public NavItemCollection Items
		{
			get
			{
				return items;
			}
		}

		// Recomputed on each read from the parent's group list; -1 if the group is absent.
		internal int Index
		{
			get
			{
				NavGroupCollection siblings = GetParentTag().Items;
				return siblings.IndexOf(this);
			}
		}

		public bool Expanded
		{
			get
			{
				return expanded;
			}
			set
			{
				expanded = value;
			}
		}

		public string GroupName
		{
			get
			{
				return groupName;
			}
			set
			{
				groupName = value;
			}
		}

		public HAlign Align
		{
			get
			{
				return align;
			}
			set
			{
				align = value;
			}
		}
	}

	[ChildType(new Type[] {}, TypeName = "Control")]
	public class CustomNavGroup : NavGroup
	{
		// Renders the body directly in a div of class CustomNavGroup instead of a table.
		protected override void DoRenderNavGroupContent(HtmlTextWriter writer)
		{
			writer.WriteBeginDiv();
			writer.WriteClassAttribute("CustomNavGroup");

			InvokeBody(writer);

			writer.WriteEndTag();
		}
	}

	/// <summary>
	/// Subclasses supply the markup through RenderNavItem. This base class handles joining the
	/// group, the ID and the script properties.
	/// </summary>
	public abstract class NavBarItem : ScriptControl
	{
		private object param;
		private string text;
		private string icon;
		private string showPage;
		private string navigateUrl;
		private string onClick;
		private NavGroup parentNavGroup;

		protected abstract void RenderNavItem(HtmlTextWriter writer);

		private ITagWithNavItems GetParentTag()
		{
			ITagWithNavItems tag = (ITagWithNavItems)FindAncestorWithType(typeof(ITagWithNavItems));
			if (tag == null)
				throw new ScriptTagException("This tag must be enclosed inside a ITagWithNavItems tag");
			return tag;
		}

		/// <summary>
		/// Text is required; the item joins the nearest ITagWithNavItems ancestor's list before
		/// base.DoTag.
		/// </summary>
		public override void DoTag(HtmlTextWriter writer)
		{
			if (this.text == null)
				throw new MissingAttributeException("Text");
			ITagWithNavItems parent = GetParentTag();
			parent.Items.Add(this);
			
			base.DoTag(writer);
		}

		protected override string GetScriptTypeName()
		{
			return "NavBarItem";
		}

		protected override void Render(HtmlTextWriter writer)
		{
			RenderNavItem(writer);
		}

		protected override void InitScript()
		{
			AddScriptProperty("showPage", showPage);
			AddScriptProperty("navigateUrl", navigateUrl);
			AddScriptProperty("param", param);
			AddScriptEvent("click", onClick);
		}

		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			string id = ID;
			RegisterInitScript(id, id);
		}

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public object Param
		{
			get
			{
				return param;
			}
			set
			{
				param = value;
			}
		}

		public string Icon
		{
			get
			{
				return icon;
			}
			set
			{
				icon = value;
			}
		}

		public string ShowPage
		{
			get
			{
				return showPage;
			}
			set
			{
				showPage = value;
			}
		}

		public string NavigateUrl
		{
			get
			{
				return navigateUrl;
			}
			set
			{
				navigateUrl = value;
			}
		}

		/// <summary>
		/// The ID is built from the nearest NavGroup ancestor (cached in parentNavGroup) and Index,
		/// e.g. the first item of nb_group1 becomes nb_group1_item0.
		/// </summary>
		protected override string GetID()
		{
			string id = base.GetID();
			if (parentNavGroup == null)
				parentNavGroup = (NavGroup)FindAncestorWithType(typeof(NavGroup));
			id = parentNavGroup.ID + "_item" + Index;
			return id;
		}

		public string OnClick
		{
			get
			{
				return onClick;
			}
			set
			{
				onClick = value;
			}
		}

		/// <summary>
		/// Position in the group's item list, taken from the cached group when set, otherwise from
		/// the nearest ITagWithNavItems ancestor.
		/// </summary>
		internal int Index
		{
			get
			{
				NavItemCollection siblings;
				if (parentNavGroup != null)
					siblings = parentNavGroup.Items;
				else
					siblings = GetParentTag().Items;
				return siblings.IndexOf(this);
			}
		}
	}
}
