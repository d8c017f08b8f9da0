/*
 * Defines menu item tags. CustomMenuItem gives render and script registration empty bodies, so
 * items write nothing where they appear. MenuItem adds itself to the nearest ITagWithMenuItems
 * ancestor and runs its body, so nested items collect under it. DynamicMenu builds MenuItem
 * objects from a MenuNode tree. The containing menu later renders these collections, and item IDs
 * default to parentID_index, with root items taking a prefix from GetRootID.
 */
using System;
using Galbenia.Common;
using Galbenia.Web.Common;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	public class CustomMenuItem: Control
	{
		protected override void BeginRender(HtmlTextWriter writer)
		{
		}

		protected override void Render(HtmlTextWriter writer)
		{
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
		}

		public override void RegisterInitScript(HtmlTextWriter writer)
		{
		}
	}

	[ChildType(new Type[] { }, TypeName = "MenuItem")]
	public class MenuItem: CustomMenuItem, ITagWithMenuItems
	{
		private string text;
		private object param;
		private string icon;
		private string showPage;
		private string navigateUrl;
		private bool beginGroup;
		private string onClick;
		private bool enabled = true;
		private MenuItem parentMenuItem;
		private Shortcut shortcut;
		private int index = -1;

		private MenuItemCollection items = new MenuItemCollection();

		private ITagWithMenuItems GetParentTag()
		{
			ITagWithMenuItems tag = (ITagWithMenuItems)FindAncestorWithType(typeof(ITagWithMenuItems));
			if (tag == null)
				throw new ScriptTagException("This tag must be enclosed inside a ITagWithMenuItems tag");
			return tag;
		}

		// Text is required. The item joins its enclosing menu's list before its body runs, and its
		// nested items then fill its own Items.
		public override void DoTag(HtmlTextWriter writer)
		{
			if (this.text == null)
				throw new MissingAttributeException("Text");
			ITagWithMenuItems menu = GetParentTag();
			menu.Items.Add(this);
			InvokeBody(writer);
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

		public bool BeginGroup
		{
			get
			{
				return beginGroup;
			}
			set
			{
				beginGroup = value;
			}
		}

		// Without an explicit ID, the parent item's ID is joined with this item's index, e.g. the
		// third child of mnuRoot0 becomes mnuRoot0_2. Items with no parent item use GetRootID.
		// parentMenuItem, set by ScanMenuItems, is used before any ancestor search.
		protected override string GetID()
		{
			string internalID = base.GetID();
			if (string.IsNullOrEmpty(internalID))
			{
				MenuItem menuItem = parentMenuItem;
				if (menuItem == null)
					menuItem = (MenuItem)FindAncestorWithType(typeof(MenuItem));
				if (menuItem == null)
					internalID = GetRootID(this);
				else
					internalID = menuItem.ID + "_" + Index;
			}
			return internalID;
		}

		// Uses InternalID when set; otherwise a direct PopupMenu parent's ID, or mnuRoot, followed
		// by Index, e.g. the second item of PopupMenu pm becomes pm1.
		internal static string GetRootID(MenuItem menuItem)
		{
			string internalID = menuItem.InternalID;
			if (string.IsNullOrEmpty(internalID))
				internalID = (menuItem.Parent is PopupMenu ? ((PopupMenu)menuItem.Parent).ID : MenuBar.cMnuRoot) +
					menuItem.Index;
			return internalID;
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

		public Shortcut Shortcut
		{
			get
			{
				return shortcut;
			}
			set
			{
				shortcut = value;
			}
		}

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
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

		// While index is still -1 (before ScanMenuItems), the position is looked up in the sibling
		// list on each read; IndexOf gives -1 if the item is not in it.
		internal int Index
		{
			get
			{
				if (index < 0)
				{
					MenuItemCollection siblings;
					if (parentMenuItem != null)
						siblings = parentMenuItem.Items;
					else
						siblings = GetParentTag().Items;
					return siblings.IndexOf(this);
				}
				else
					return index;
			}
			set
			{
				index = value;
			}
		}

		internal MenuItem ParentMenuItem
		{
			get
			{
				return parentMenuItem;
			}
			set
			{
				parentMenuItem = value;
			}
		}

		public MenuItemCollection Items
		{
			get
			{
				return items;
			}
		}

		public bool HasChildren
		{
			get
			{
				return Items.Count > 0;
			}
		}
	}

	public class DynamicMenu: CustomMenuItem
	{
		private MenuNode dataSource;

		public MenuNode DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		/// <summary>
		/// DataSource is required, and the tag must sit directly in a tag implementing
		/// ITagWithMenuItems. The root node itself is not added; only its descendants become items.
		/// </summary>
		public override void DoTag(HtmlTextWriter writer)
		{
			if (dataSource == null)
				throw new MissingAttributeException("DataSource");
			if (parent == null || !(parent is ITagWithMenuItems))
				throw new ScriptTagException("请把 DynamicMenu 标签放到 MenuBar 或 MenuItem 标签内");
			ITagWithMenuItems parentMenu = (ITagWithMenuItems)parent;
			AddNode(dataSource, parentMenu, false);
		}

		/// <summary>
		/// Depth-first copy: with addItem true a MenuItem is created from the node and appended,
		/// and the node's children are attached under it. These items are not run through DoTag, so
		/// the Text check does not apply.
		/// </summary>
		private void AddNode(MenuNode node, ITagWithMenuItems parent, bool addItem)
		{
			ITagWithMenuItems currentParent = parent;
			if (addItem)
			{
				MenuItem menuItem = CreateControl<MenuItem>();
				menuItem.Text = node.Text;
				menuItem.Param = node.Param;
				menuItem.Icon = node.Icon;
				menuItem.ShowPage = node.ShowPage;
				menuItem.NavigateUrl = node.NavigateUrl;
				menuItem.BeginGroup = node.BeginGroup;
				menuItem.OnClick = node.OnClick;
				menuItem.Shortcut = node.Shortcut;
				menuItem.Enabled = node.Enabled;
				parent.Items.Add(menuItem);
				currentParent = menuItem;
			}
			foreach (MenuNode child in node.ChildNodes)
				AddNode(child, currentParent, true);
		}
	}
}
