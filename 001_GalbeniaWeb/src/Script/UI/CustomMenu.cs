/*
 * Shared base for MenuBar and PopupMenu that turns MenuItem trees into HTML tables and client
 * script registrations. ScanMenuItems walks the tree depth-first. It gives each item its parent
 * and index and appends every non-empty child collection to menuList, so it must run before
 * anything reads menuList or relies on generated item IDs. RenderMenu then writes one table per
 * collection. The Register methods create MenuScript and MenuItemScript controls whose IDs match
 * the ids written on those tables and rows. items holds the top-level collection and menuList the
 * flattened submenus.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web.Common;

namespace Galbenia.Web.Script.UI
{
	public class CustomMenu : WebControlEx, ITagWithMenuItems
	{
		protected override void InitScript()
		{
			base.InitScript();
		}

		/// <summary>
		/// Writes one collection as a table of class Menu, using the client form of the
		/// collection's ID as its id. The tbody holds one row per item, plus a separator row before
		/// each BeginGroup item, between an empty thead and tfoot.
		/// </summary>
		protected void RenderMenu(HtmlTextWriter writer, MenuItemCollection menu)
		{
			writer.WriteBeginTable();
			writer.WriteClassAttribute("Menu");
			writer.WriteIdAttribute(GetClientID(menu.ID));
			writer.WriteTableAttribute();

			RenderMenuHeadFoot(writer, true);

			writer.WriteBeginTBody();
			foreach (MenuItem menuItem in menu)
				RenderMenuItem(writer, menuItem);
			writer.WriteEndTag();

			RenderMenuHeadFoot(writer, false);

			writer.WriteEndTag();
		}

		/// <summary>
		/// Emits a thead or tfoot with a single empty cell spanning the five columns of an item
		/// row: left spacer, image, caption, more/shortcut and right spacer.
		/// </summary>
		private static void RenderMenuHeadFoot(HtmlTextWriter writer, bool isHead)
		{
			if (isHead)
				writer.WriteBeginTHead();
			else
				writer.WriteBeginTFoot();

			writer.WriteBeginInlineTag("tr");
			writer.WriteBeginInlineTag("td");
			writer.WriteAttribute("colspan", 5);
			writer.WriteEndInlineTag(false);

			writer.WriteEndInlineTag(false);
			writer.WriteEndInlineTag();
		}

		private void RenderMenuItem(HtmlTextWriter writer, MenuItem menuItem)
		{
			if (menuItem.BeginGroup)
			{
				writer.WriteBeginTr();
				writer.WriteClassAttribute("MenuSeperator");

				writer.WriteBeginTd();
				writer.WriteClassAttribute("MenuImage");
				writer.WriteAttribute("colspan", 2);
				writer.WriteEndInlineTag();

				writer.WriteBeginTd();
				writer.WriteClassAttribute("MenuCaption");
				writer.WriteAttribute("colspan", 3);
				writer.WriteInlineImage(null);
				writer.WriteEndInlineTag();

				writer.WriteEndTag();	// </tr>
			}

			writer.WriteBeginTr();
			writer.WriteClassAttribute("MenuItem");
			writer.WriteIdAttribute(GetClientID(menuItem.ID));
			writer.WriteVisibleAttribute(menuItem.Visible);
			writer.WriteEnabledAttribute(menuItem.Enabled);

			writer.WriteBeginTd();
			writer.WriteClassAttribute("MenuSpacerLeft");
			writer.WriteEndInlineTag();

			writer.WriteBeginTd();
			writer.WriteClassAttribute("MenuImage");
			// The icon is resolved as a web resource URL; an empty Icon leaves the image cell
			// blank.
			if (!string.IsNullOrEmpty(menuItem.Icon))
				writer.WriteInlineImage(Page.GetWebResourceUrl(menuItem.Icon));
			writer.WriteEndInlineTag();

			writer.WriteBeginTd();
			writer.WriteClassAttribute("MenuCaption");
			writer.WriteText(menuItem.Text);
			writer.WriteEndInlineTag();

			writer.WriteBeginTd();

			// The fourth cell shows, in priority order, a submenu arrow, else the shortcut text,
			// else a non-breaking space; an item with both children and a shortcut shows only the
			// arrow and gets class MenuMore.
			bool hasChildren = menuItem.HasChildren;
			bool hasShortcut = menuItem.Shortcut != Shortcut.None;
			writer.WriteClassAttribute(hasChildren ? "MenuMore" : (hasShortcut ? "MenuShortcut" : "MenuNoMore"));
			// Non-Firefox browsers get a webdings glyph, Firefox a 12px character entity.
			string moreText = !context.Browser.IsFirefox ? "<font face=\"webdings\">4</font>" : "<span style=\"font-size:12px\">&#9658;</span>";
			writer.WriteText(hasChildren ? moreText : (hasShortcut ? InternalUtils.ShortcutToString(menuItem.Shortcut) : "&nbsp;"));
			writer.WriteEndInlineTag();

			writer.WriteBeginTd();
			writer.WriteClassAttribute("MenuSpacerRight");
			writer.WriteEndInlineTag();

			writer.WriteEndTag();	// </tr>
		}

		/// <summary>
		/// Pre-order: a parent's child collection is added to menuList before its descendants'
		/// collections. Index set here replaces the sibling search in MenuItem.Index, and
		/// children.Parent lets the collection derive its ID. Each call appends to menuList without
		/// clearing it.
		/// </summary>
		protected void ScanMenuItems(MenuItem parent, MenuItemCollection items)
		{
			for (int i = 0; i < items.Count; i++)
			{
				MenuItem menuItem = items[i];
				menuItem.ParentMenuItem = parent;
				menuItem.Index = i;
				if (menuItem.HasChildren)
				{
					MenuItemCollection children = menuItem.Items;
					children.Parent = menuItem;
					menuList.Add(children);
					ScanMenuItems(menuItem, children);
				}
			}
		}

		protected void RegisterMenuItemScript(HtmlTextWriter writer, MenuItemCollection items)
		{
			foreach (MenuItem item in items)
			{
				MenuItemScript itemScript = GetMenuItemScript(item);
				itemScript.RegisterInitScript(writer);
			}
		}

		/// <summary>
		/// Builds, but does not register, one item's script control; items with children point
		/// SubMenu at the child collection's ID, the same id RenderMenu writes on that submenu's
		/// table.
		/// </summary>
		internal MenuItemScript GetMenuItemScript(MenuItem menuItem)
		{
			MenuItemScript itemScript = CreateControl<MenuItemScript>();
			itemScript.CopyPropsFrom(menuItem);
			if (menuItem.HasChildren)
				itemScript.SubMenu = menuItem.Items.ID;
			itemScript.Shortcut = menuItem.Shortcut;
			return itemScript;
		}

		protected void RegisterMenuScript(HtmlTextWriter writer, MenuItemCollection menu, bool isPopup, string onPopup)
		{
			MenuScript menuScript = GetMenuScript(menu, isPopup, onPopup);
			menuScript.RegisterInitScript(writer);
		}

		internal MenuScript GetMenuScript(MenuItemCollection menu, bool isPopup, string onPopup)
		{
			MenuScript menuScript = CreateControl<MenuScript>();
			menuScript.ID = menu.ID;
			menuScript.IsPopup = isPopup;
			menuScript.OnPopup = onPopup;
			return menuScript;
		}

		/// <summary>
		/// Registers a Menu object for every submenu first, then the item objects of all submenus;
		/// top-level items are not included here.
		/// </summary>
		protected void RegisterMenuListScript(HtmlTextWriter writer)
		{
			foreach (MenuItemCollection menu in menuList)
				RegisterMenuScript(writer, menu, false, null);

			foreach (MenuItemCollection menu in menuList)
				RegisterMenuItemScript(writer, menu);
		}

		public MenuItemCollection Items
		{
			get
			{
				return items;
			}
		}

		protected MenuItemCollection items = new MenuItemCollection();
		protected List<MenuItemCollection> menuList = new List<MenuItemCollection>();
	}
}
