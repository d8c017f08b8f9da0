/*
 * Renders a horizontal menu bar as a one-row table: a logo or handle cell, one MenuRoot cell per
 * top-level item, and a stretching cell for Text or a single ControlItem. Child tags run during
 * EndRender and fill items; ScanMenuItems then flattens the submenus into menuList. With LazyLoad
 * on, the default, no submenu tables are written. InitScript instead sends each submenu and its
 * items as parameter objects in the menus script property. With LazyLoad off, every submenu table
 * is rendered and RegisterInitScript registers its scripts. Root items get their own
 * MenuRootScript in both modes.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web.Common;
using System.Collections;

namespace Galbenia.Web.Script.UI
{
	[ChildType(new Type[] { typeof(CustomMenuItem), typeof(ControlItem) }, TypeName = "MenuItem")]
	public class MenuBar: CustomMenu
	{
		private const string cMenuBar = "MenuBar";

		internal const string cMnuRoot = "mnuRoot";
		private bool lazyLoad = true;
		private string text;
		private string logo;
		private string bgImage;
		private string rootTextColor;
		private ControlItem controlItem;

		protected override string GetCssClass()
		{
			return cMenuBar;
		}

		protected override string GetScriptTypeName()
		{
			return cMenuBar;
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);

			writer.WriteBeginTable();
			writer.WriteTableAttribute();
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			// BgImage is resolved as a web resource URL and applied to Style before the base
			// EndRender runs.
			if (!string.IsNullOrEmpty(bgImage))
				Style.BackgroundImageUrl = Page.GetWebResourceUrl(bgImage);

			base.EndRender(writer);

			// Running the body here lets MenuItem, DynamicMenu and ControlItem tags fill items and
			// controlItem before the code below reads them.
			InvokeBody(writer);

			// 预解析, 把结果存储在 menuList 中
			ScanMenuItems(null, items);

			writer.WriteBeginTr();

			writer.WriteBeginTd();
			// Without a Logo the first cell gets class MenuBarHandle and an empty div; otherwise
			// it holds the logo image.
			if (string.IsNullOrEmpty(logo))
			{
				writer.WriteClassAttribute("MenuBarHandle");
				writer.WriteBeginInlineTag("div");
				writer.WriteEndInlineTag(false);
			}
			else
				writer.WriteInlineImage(Page.GetWebResourceUrl(logo), null);
			writer.WriteEndInlineTag(); // </td>

			foreach(MenuItem menuItem in items)
				RenderMenuRoot(writer, menuItem);

			writer.WriteBeginTd();
			writer.WriteWidthAttribute("100%");
			// Text and ControlItem share the last, 100%-wide cell, so setting both throws.
			bool hasText = !string.IsNullOrEmpty(text), hasControlItem = controlItem != null;
			if (hasText && hasControlItem)
				throw new ScriptException("Text 和 ControlItem 不能同时使用");
			if (hasText)
			{
				writer.WriteAlignAttribute("right");
				writer.WriteText(text + "&nbsp;");
			}
			if (hasControlItem)
			{
				// Standard-mode browsers get the control in a right-floated div; others rely on
				// the cell's right alignment.
				if (context.Browser.IsStandard)
				{
					writer.WriteBeginDiv();
					writer.WriteStyleAttribute("float:right");
					controlItem.InvokeBody(writer);
					writer.WriteEndTag();
				}
				else
				{
					writer.WriteAlignAttribute("right");
					controlItem.InvokeBody(writer);
				}
			}
			writer.WriteEndInlineTag();

			writer.WriteEndTag();
			writer.WriteEndTag(); // </table>

			// Submenu tables are written after the bar table only when LazyLoad is off.
			if (!lazyLoad)
			{
				foreach (MenuItemCollection menu in menuList)
					RenderMenu(writer, menu);
			}
		}

		protected override void InitScript()
		{
			base.InitScript();

			if (lazyLoad)
			{
				// Each entry holds the MenuScript create parameters plus id and an items list from
				// GetMenuItems, so the client can build the submenus itself.
				IList menus = new ArrayList();
				foreach (MenuItemCollection menu in menuList)
				{
					MenuScript menuScript = GetMenuScript(menu, false, null);
					IHashObject createMenuParams = menuScript.GetCreateParams();
					createMenuParams["id"] = menuScript.ID;
					createMenuParams["items"] = GetMenuItems(menu);
					menus.Add(createMenuParams);
				}
				AddScriptProperty("menus", menus);
			}
		}

		public bool LazyLoad
		{
			get
			{
				return lazyLoad;
			}
			set
			{
				lazyLoad = value;
			}
		}

		// Returns one parameter object per item: its MenuItemScript create parameters, id, and a
		// renderProps map holding only non-default values. A visible, enabled item with no icon,
		// group break or shortcut gets an empty renderProps.
		private object GetMenuItems(MenuItemCollection items)
		{
			IList menuItems = new ArrayList();
			foreach (MenuItem mi in items)
			{
				MenuItemScript menuItemScript = GetMenuItemScript(mi);
				IHashObject createItemParams = menuItemScript.GetCreateParams();
				createItemParams["id"] = menuItemScript.ID;
				IHashObject renderProps = new HashObject();
				AddRenderProp(renderProps, "beginGroup", mi.BeginGroup, false);
				AddRenderProp(renderProps, "hidden", !mi.Visible, false);
				AddRenderProp(renderProps, "disabled", !mi.Enabled, false);
				AddRenderProp(renderProps, "icon", mi.Icon);
				if (mi.Shortcut != Shortcut.None)
					renderProps["shortcut"] = InternalUtils.ShortcutToString( mi.Shortcut );
				createItemParams["renderProps"] = renderProps;
				menuItems.Add(createItemParams);
			}
			return menuItems;
		}

		// Stores a flag only when it differs from its default.
		private static void AddRenderProp(IHashObject props, string name, bool value, bool defaultValue)
		{
			if (value != defaultValue)
				props[name] = value;
		}

		private static void AddRenderProp(IHashObject props, string name, string value)
		{
			if (!string.IsNullOrEmpty(value))
				props[name] = value;
		}

		// Root items become MenuRoot objects whose menu property names the child collection's ID;
		// items without children leave it unset.
		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			base.RegisterInitScript(writer);

			foreach (MenuItem item in items)
			{
				MenuRootScript rootScript = CreateControl<MenuRootScript>();
				rootScript.CopyPropsFrom(item);
				if (item.HasChildren)
					rootScript.Menu = item.Items.ID;
				rootScript.RegisterInitScript(writer);
			}

			if (!lazyLoad)
				RegisterMenuListScript(writer);
		}

		// Assigns the root ID from GetRootID before writing it, e.g. mnuRoot0 for the first item.
		// Descendant IDs (mnuRoot0_2) and the submenu ID (mnuRoot0_menu) are derived from it.
		private void RenderMenuRoot(HtmlTextWriter writer, MenuItem menuItem)
		{
			writer.WriteBeginTd();
			writer.WriteClassAttribute("MenuRoot");
			
			string id = MenuItem.GetRootID(menuItem);
			menuItem.ID = id;
			writer.WriteIdAttribute(GetClientID(id));
			writer.WriteVisibleAttribute(menuItem.Visible);
			writer.WriteAttribute("nowrap", true);

			writer.WriteBeginInlineTag("div");
			writer.WriteClassAttribute("MenuRootCaption");
			if (!string.IsNullOrEmpty(rootTextColor))
				writer.WriteStyleAttribute("color:" + rootTextColor);
			writer.WriteText(menuItem.Text);
			writer.WriteEndInlineTag(false);

			writer.WriteEndInlineTag();	// </td>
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

		public int Height
		{
			get
			{
				return Style.Height;
			}
			set
			{
				Style.Height = value;
			}
		}

		public string Logo
		{
			get
			{
				return logo;
			}
			set
			{
				logo = value;
			}
		}

		public string BgImage
		{
			get
			{
				return bgImage;
			}
			set
			{
				bgImage = value;
			}
		}

		public string RootTextColor
		{
			get
			{
				return rootTextColor;
			}
			set
			{
				rootTextColor = value;
			}
		}

		// Only one ControlItem may attach; a second assignment throws.
		internal ControlItem ControlItem
		{
			get
			{
				return controlItem;
			}
			set
			{
				if (controlItem != null)
					throw new ScriptException("目前只支持一个 ControlItem 标签");
				controlItem = value;
			}
		}
	}

	[ChildType(new Type[]{}, TypeName = "Control")]
	public class ControlItem: Tag
	{
		// Writes nothing where it appears; it only hands itself to its direct MenuBar parent,
		// whose EndRender later runs its body inside the last cell.
		public override void DoTag(HtmlTextWriter writer)
		{
			if (parent == null || !(parent is MenuBar))
				throw new ScriptTagException("ControlItem 必须放在  标签中");
			((MenuBar)parent).ControlItem = this;
		}
	}
}
