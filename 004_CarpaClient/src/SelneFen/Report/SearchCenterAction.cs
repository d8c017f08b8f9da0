/*
 * Drives a report center page with a report tree, a searchable report list and a preview image;
 * double-clicking an entry or executing opens the chosen report page. When "isqeury" is 1, the
 * page shows the query tab and type selector, uses the query title and sizes the tree 20 units
 * shorter. Type changes and searches load tree or list data through the service callback. Clicking
 * a leaf or list entry shows a picture from Images/Report by report name, and opening builds a
 * menu from the entry's classname and parameter strings. Viewing and closing are written to the
 * business log.
 */
using CarpaClient.CreateMenu;
using System;
using SelneFen.CreateMenu;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Gaml;
using System.IO;
using CarpaClientScheme.Report;
using CarpaClient.Report;

namespace SelneFen.Report
{
	public class SearchCenterAction : PageAction<SearchCenterForm, SearchCenterServiceProxy>
	{
		public SearchCenterAction(SearchCenterForm form) : base(form)
		{
		}

		public SearchCenterAction()
		{
		}

		protected override SearchCenterForm CreateForm()
		{
			return GamlReader.LoadForm<SearchCenterForm>("Report/SearchCenter.gaml");
		}

		public bool IsQeury
		{
			get
			{
				return PageParams.GetValue<int>("isqeury") == 1;
			}
		}
		#region 语句部

		#region Action语句
		
		public override void Initialize()
		{
			base.Initialize();
			// Sizes are the host size minus fixed margins. For example, a host height of 900 gives
			// a tree of 613 in query mode or 633 otherwise, an image of 642 and a list of 613.
			Form.Tree.Height = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height - (IsQeury ? 287.0 : 267);
			Form.Image.Height = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height - 258.0;
			Form.Image.Width = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Width - 250;
			Form.TheList.Height = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height - 287.0;
			Form.QueryTab.IsVisible = IsQeury;
			Form.Type.IsVisible = IsQeury;
			Form.Title = IsQeury ? "查询中心" : "决策中心";
			Form.FromLable.Text = Form.Title;
			CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "查看", "", 0);
		}
		#endregion
		
		#region Form语句
		
		internal void DoSearch(object sender, EventArgs e)
		{
			// The result replaces the list first, so an empty result clears it before CheckError
			// reports that nothing was found.
			Service.GetGrid(Form.ReportName.Text, result =>
			{
				Form.TheList.DataSource = result;
				Galbenia.Windows.Common.UIUtils.CheckError(result.Count <= 0, "没有找到相关内容。");

			});
		}
		internal void DoTypeChange(object sender, EventArgs e)
		{
			var xq = Convert.ToInt32(Form.Type.Value);
			Service.GetTreeData(xq, (result => Form.Tree.DataSource = result));
		}
		internal void DoListClick(object sender, EventArgs e)
		{
			// The method returns without touching the image when the item data is not a hash
			// object or has no reportname.
			var data = Form.TheList.Items[Form.TheList.SelectedIndex].Data as Carpa.Collections.IHashObject;
			if (data == null)
			{
				return;
			}
			var reportname = data.GetValue<string>("reportname", "");
			if (string.IsNullOrEmpty(reportname))
			{
				return;
			}
			var path = "Images/Report/" + reportname + ".jpg";
			// A missing picture file clears the image instead of keeping the previous one.
			if (File.Exists(path))
			{
				Form.Image.Url = path;
			}
			else
			{
				Form.Image.Url = null;
			}
		}
		internal void DoListDoubleClick(object sender, EventArgs e)
		{
			var data = Form.TheList.Items[Form.TheList.SelectedIndex].Data as Carpa.Collections.IHashObject;
			if (data == null)
			{
				return;
			}
			// A page opens only when classname resolves to a menu. Parameters are packed as "0∮" +
			// paramlist + "∫" + defaultparams, so "a" and "b" give "0∮a∫b".
			var menu = new MenuFactory<BaseMenu> { ClassName = data.GetValue<string>("classname") }.ReturnMenu();
			if (menu == null)
			{
				return;
			}
			var apeparam = MenuUtils.GetPageActionExecuteParam(string.Concat("0∮",data.GetValue<string>("paramlist",""),"∫",data.GetValue<string>("defaultparams","")));
			if (apeparam != null)
			{
				menu.ExecuteParam = apeparam.PageParams;
			}
			menu.ExecuteCreatPage();
		}
		internal void DoTreeDoubleClick(object sender, EventArgs e)
		{
			var node = Form.Tree.SelectedNode;
			// Nodes with children only group reports; only leaf nodes open one.
			if (node.ChildNodes.Count > 0)
			{
				return;
			}
			var data = node.Data as Carpa.Collections.IHashObject;
			var menu = new MenuFactory<BaseMenu> { ClassName = data.GetValue<string>("classname") }.ReturnMenu();
			if (menu == null)
			{
				return;
			}
			var apeparam = MenuUtils.GetPageActionExecuteParam(string.Concat("0∮", data.GetValue<string>("paramlist",""), "∫", data.GetValue<string>("defaultparams", "")));
			if (apeparam != null)
			{
				menu.ExecuteParam = apeparam.PageParams;
			}
			menu.ExecuteCreatPage();
		}
		internal void DoTreeClick(object sender, EventArgs e)
		{
			var node = Form.Tree.SelectedNode;
			if (node.ChildNodes.Count > 0)
			{
				return;
			}
			var report = ((Carpa.Collections.IHashObject)node.Data).GetValue<string>("reportname", "");
			if (string.IsNullOrEmpty(report))
			{
				return;
			}
			var path = "Images/Report/" + report + ".JPG";
			if (File.Exists(path))
			{
				Form.Image.Url = path;
			}
			else
			{
				Form.Image.Url = null;
			}
		}
		internal void DoExecute(object sender, EventArgs e)
		{
			// Tab 0 is treated as the tree tab; any other tab opens from the list.
			if (Form.PageControl.SelectedTabIndex == 0)
			{
				Form.Tree.Focus();
				DoTreeDoubleClick(sender, e);
			}
			else
			{
				Form.TheList.Focus();
				DoListDoubleClick(sender, e);
			}
		}
		
		internal void DoHelp(object sender, EventArgs e)
		{
			var helpOcx = new CarpaClient.HelpOcx();
			helpOcx.UseHelpChm(Form.Title);
		}
		internal void DoCloseing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "关闭", "", 0);	
		}
		#endregion
		#endregion
	}
}
