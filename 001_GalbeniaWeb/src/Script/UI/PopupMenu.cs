/*
 * Renders a context menu in full while its tag runs. The body fills items, the top collection
 * takes the tag's required ID, and after ScanMenuItems the top table and every submenu table are
 * written and their scripts registered. MenuItemCollection is the item list whose ID falls back to
 * parentID_menu.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Galbenia.Web.Common;
using Galbenia.Common;

namespace Galbenia.Web.Script.UI
{
	[ChildType(new Type[] { }, TypeName = "MenuItem")]
	public class PopupMenu: CustomMenu
	{
		private string onPopup;

		public override void DoTag(HtmlTextWriter writer)
		{
			if (string.IsNullOrEmpty(ID))
				throw new MissingAttributeException("ID");

			InvokeBody(writer);

			items.ID = ID;
			ScanMenuItems(null, items);
			RenderMenu(writer, items);

			foreach (MenuItemCollection menu in menuList)
				RenderMenu(writer, menu);

			// The script include comes first. The top menu is registered as a popup with the
			// OnPopup handler, then its items, then every submenu with its items.
			Page.RegisterGalbeniaScriptResourceInclude(ControlsExJs);
			RegisterMenuScript(writer, items, true, onPopup);
			RegisterMenuItemScript(writer, items);
			RegisterMenuListScript(writer);
		}

		public string OnPopup
		{
			get
			{
				return onPopup;
			}
			set
			{
				onPopup = value;
			}
		}
	}

	public sealed class MenuItemCollection : List<MenuItem>
	{
		private string id;
		private MenuItem parent;

		/// <summary>
		/// An explicit id wins; otherwise the owning item's ID plus _menu, e.g. mnuRoot0_menu, so
		/// Parent must already be set.
		/// </summary>
		internal string ID
		{
			get
			{
				return string.IsNullOrEmpty(id) ? parent.ID + "_menu" : id;
			}
			set
			{
				id = value;
			}
		}

		internal MenuItem Parent
		{
			set
			{
				parent = value;
			}
		}
	}
}
