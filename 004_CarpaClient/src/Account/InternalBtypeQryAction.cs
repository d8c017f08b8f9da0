/*
 * Queries dealings between one internal branch and other branches over a date range. btnSearch
 * checks the form inputs and rebuilds the shared param field before it refreshes the grid.
 * btnDetail opens a detail page from those same stored parameters, with the selected row's branch
 * as the counterpart. OnBCtypeChange narrows the second branch selector so that it leaves out the
 * first branch and the branches under it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Selector;

using Carpa.Collections;



namespace CarpaClient.Account
{
	public class InternalBtypeQryAction : PageAction<InternalBtypeQryForm, CarpaServer.Account.Proxy.InternalBtypeQryServiceProxy>
	{
		/// <summary>
		/// Holds the branch id used in the last search.
		/// </summary>
		private string bctypeWithSarch = string.Empty;
		//查询参数全局变量
		Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
		#region Action
		public override void Initialize()
		{

			base.Initialize();	
		}
		#endregion
		#region Event
		public void btnSearch(object sender, EventArgs e)
		{

			// The checks run in order and stop at the first one that fails, so only one message
			// shows. The top-level id "00001" is rejected just like an empty one, and its text is
			// also cleared.
			if (UIUtils.CheckAlert(Form.BCtype.Value == null || string.IsNullOrEmpty(Form.BCtype.Value.ToString()), "请选择查询机构！"))
			{
				Form.BCtype.Focus();
				return;
			}
			else if (UIUtils.CheckAlert(Form.BCtype.Value.ToString() == "00001", "请选择具体查询机构！"))
			{
				Form.BCtype.Text = string.Empty;
				Form.BCtype.Focus();
				return;
			}
			else if (UIUtils.CheckAlert(Form.startdate.Value == null || string.IsNullOrEmpty(Form.startdate.Value.ToString()), "请选择查询开始日期！"))
			{
				Form.startdate.Focus();
				return;
			}
			else if (UIUtils.CheckAlert(Form.enddate.Value == null || string.IsNullOrEmpty(Form.enddate.Value.ToString()), "请选择查询结束日期！"))
			{
				Form.enddate.Focus();
				return;
			}
			else if (UIUtils.CheckAlert(Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value), "查询开始日期不能大于结束日期！"))
			{
				Form.startdate.Focus();
				return;
			}

			// The shared param is cleared and refilled on each successful search, so btnDetail
			// always works from the last search that passed the checks.
			param.Clear();
			bctypeWithSarch = Form.BCtype.Value.ToString();
			param.Add("branchid", bctypeWithSarch);
			param.Add("bcfullname", Form.BCtype.Text);
			param.Add("branchid2", Form.BCtype2.Value);
			param.Add("bcfullname2", Form.BCtype2.Text);
			param.Add("startdate", Form.startdate.Value);
			param.Add("enddate", Form.enddate.Value);


			Form.Grid.Pager.Refresh(param);

		}
		public void btnDetail(object sender, EventArgs e)
		{
			// Does nothing when the grid is empty or has no selection, or when the selected row
			// has no branchid.
			if (Form.Grid.RecordCount < 1) return;

			IHashObject rowData = Form.Grid.SelectedRowData;
			if (rowData == null) return;
			if (!rowData.ContainsKey("branchid") || string.IsNullOrEmpty(rowData.GetValue<string>("branchid", ""))) return;

			InternalBtypeQryDetailAction action = new InternalBtypeQryDetailAction();
			// Starts from the last search's parameters. The row's branch and name then replace
			// branchid2 and bcfullname2, and the date range of that search is kept.
			action.PageParams = param;
			action.PageParams["branchid2"] = rowData["branchid"];
			action.PageParams["bcfullname2"] = rowData["bcfullname"];
			action.PageParams["startdate"] = param["startdate"];
			action.PageParams["enddate"] = param["enddate"];
			action.ExecuteMDI();

		}
		internal void SelectedRowDeleted(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Setting Cancel stops every row deletion in this grid.
			e.Cancel = true;
		}
		
		internal void OnBCtypeChange(object sender, EventArgs e)
		{

			string szBranchid = string.Empty;
			XWSelectorEdit control = sender as XWSelectorEdit;

			if (control == null || control.Value == null)
			{
				Form.BCtype2.SelectorPageParams["sqlforwhere"] = string.Empty;
				return;
			}

			szBranchid = control.Value.ToString();

			// Single quotes are doubled before the id goes into the SQL text. For example, branch
			// "00001" gives " AND Branchid NOT LIKE '00001%' ", which hides that branch and every
			// id that starts with it.
			string szSqlforwhere = string.Format(" AND Branchid NOT LIKE '{0}%' ", szBranchid.Replace("'", "''"));

			Form.BCtype2.SelectorPageParams["sqlforwhere"] = szSqlforwhere;
		}

		#endregion
		#region Gaml
		public InternalBtypeQryAction(InternalBtypeQryForm form)
			: base(form)
		{
		}
		public InternalBtypeQryAction()
		{
		}
		protected override InternalBtypeQryForm CreateForm()
		{
			return GamlReader.LoadForm<InternalBtypeQryForm>("Account/InternalBtypeQry.gaml");
		}
		#endregion
	}
}
