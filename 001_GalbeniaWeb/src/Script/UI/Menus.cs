/*
 * Script-only controls that describe menus to the client. MenuScriptBase registers each object
 * under its own ID. MenuItemBaseScript copies shared fields from a MenuItem and emits them as
 * script properties. MenuRootScript adds the submenu reference of a bar root, MenuItemScript the
 * submenu and shortcut, and MenuScript the popup flag and event. CustomMenu and MenuBar create,
 * fill and register them.
 */
using System.Web.UI;
using Galbenia.Web.Common;
using Galbenia.Common;

namespace Galbenia.Web.Script.UI
{
	internal class MenuScriptBase: ScriptControl
	{
		/// <summary>
		/// Does not call the ScriptControl InitScript, so subclasses calling base.InitScript reach
		/// an empty body.
		/// </summary>
		protected override void InitScript()
		{
		}

		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			string id = ID;
			RegisterInitScript(id, id);
		}
	}

	internal class MenuItemBaseScript: MenuScriptBase
	{
		private string text;
		private object param;
		private string showPage;
		private string navigateUrl;
		private string onClick;
		private bool enabled;

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("text", text);
			AddScriptProperty("param", param);
			AddScriptProperty("showPage", showPage);
			AddScriptProperty("navigateUrl", navigateUrl);
			AddScriptProperty("enabled", enabled, true);
			AddScriptEvent("click", onClick);
		}

		/// <summary>
		/// ID is copied from the item, so the script object shares the generated ID that was
		/// written on its row or root cell.
		/// </summary>
		internal void CopyPropsFrom(MenuItem menuItem)
		{
			Root = menuItem.Root;
			ID = menuItem.ID;
			text = menuItem.Text;
			param = menuItem.Param;
			navigateUrl = menuItem.NavigateUrl;
			showPage = menuItem.ShowPage;
			onClick = menuItem.OnClick;
			enabled = menuItem.Enabled;
		}
	}

	internal class MenuRootScript : MenuItemBaseScript
	{
		private string menu;

		protected override string GetScriptTypeName()
		{
			return "MenuRoot";
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("menu", menu);
		}

		internal string Menu
		{
			set
			{
				menu = value;
			}
		}
	}

	internal class MenuScript: MenuScriptBase
	{
		private bool isPopup;
		private string onPopup;

		protected override string GetScriptTypeName()
		{
			return "Menu";
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("isPopup", isPopup, false);
			AddScriptEvent("popup", onPopup);
		}

		public bool IsPopup
		{
			set
			{
				isPopup = value;
			}
		}

		public string OnPopup
		{
			set
			{
				onPopup = value;
			}
		}
	}

	internal class MenuItemScript: MenuItemBaseScript
	{
		private string subMenu;
		private Shortcut shortcut;

		protected override string GetScriptTypeName()
		{
			return "MenuItem";
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("subMenu", subMenu);
			AddScriptProperty("shortcut", shortcut, Shortcut.None);
		}

		internal string SubMenu
		{
			set
			{
				subMenu = value;
			}
		}

		internal Shortcut Shortcut
		{
			set
			{
				shortcut = value;
			}
		}
	}
}
