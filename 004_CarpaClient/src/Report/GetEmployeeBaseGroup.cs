/*
 * Report page showing a grid of base records with a tree view. InitPage sets the titles and wires
 * row double-clicks to ChangeView, which reloads the same grid using the selected row's ptypeid
 * and the current user's id.
 */
using System;
using System.Windows;

using CarpaClientScheme.Report;

using CarpaClient;

using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using CarpaServer;
using CarpaClient.Common;
using System.Windows.Browser;
using Carpa.Collections;


namespace CarpaClient.Report
{
	public class GetEmployeeBaseGroup : ReportPage<GetBaseGroupServiceProxy>
	{
		public GetEmployeeBaseGroup()
		{

		}

		public override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// Returns an empty list, so the base page gets no extra columns to add.
		/// </summary>
		protected override IList<Column> AppendGridColumns()
		{
			IList<Column> list = new List<Column>();
			return list;
		}

		internal void ChangeView(object sender, EventArgs e)
		{
			IHashObject param = new HashObject();
			IHashObject dataRow = this.MainForm.Grid.SelectedRowData; // 选中的行
			param["cmode"] = "P";
			// The selected row's ptypeid goes in as sztypeid, so a double-click filters by that
			// row's type.
			param["sztypeid"] = dataRow["ptypeid"];
			param["operatorid"] = UserInfo.UserID;
			// Refresh sends the new parameters through the grid's pager to reload its data.
			this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(param);
		}

		protected override void InitPage()
		{
			Form.Title = "职员信息";
			MainForm.BaseInfoTreeView.IsVisible = true;
			MainForm.PageTitle.Text = "职员信息";

			// Until this line runs, double-clicking a row does nothing here.
			MainForm.Grid.RowDoubleClick += new EventHandler(this.ChangeView);
		}
	}
}
