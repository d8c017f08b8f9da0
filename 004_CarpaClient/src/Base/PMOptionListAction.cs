/*
 * Runs a list page of PM option records with a detail grid beneath the main grid. The detail grid
 * shows the lines from ServerContext["pmdetaillist"] whose pmid matches the selected row. Add and
 * edit both build a PMOptionEditAction through CreateEditForm, open it modally and attach a
 * handler that refreshes the list on Ok. Delete asks for confirmation, calls the service and turns
 * its status codes into messages. Search copies two text boxes into PageParams before refreshing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
	public class PMOptionListAction : PageAction<PMOptionListForm, PMOptionListServiceProxy>
	{
		public PMOptionListAction()
			: base()
		{

		}

		public PMOptionListAction(PMOptionListForm form)
			: base(form)
		{

		}
		/// <summary>
		/// Holds the detail lines of every record at once; InitailDetailGrid narrows them to the
		/// selected row, and both Initialize and PMSelectionChanged reload them first.
		/// </summary>
		IList dsDetailList = null;
		public override void Initialize()
		{
			base.Initialize();

			// All detail lines come with the page's server data (pmdetaillist); row changes only
			// filter this list and do not ask the server again.
			dsDetailList = ServerContext["pmdetaillist"] as IList;
			InitailDetailGrid();
		}

		/// <summary>
		/// Does nothing without a selected row; passing true makes CreateEditForm copy that row and
		/// its current detail lines into the edit page, which also gets isvisiable true (doAdd
		/// sends false).
		/// </summary>
		internal void doEdit(object sender, EventArgs e)
		{
			if (base.Form.grid.SelectedRowData != null)
			{
				PMOptionEditAction act = CreateEditForm(true);

				act.PageParams["isvisiable"] = true;

				Form f = new Form();
				act.ExecuteModal();
				f = act.Form;
				f.Ok += (object sender2, System.ComponentModel.CancelEventArgs e2) =>
				{
					base.Form.Refresh();
				};
				
			}
		}

		/// <summary>
		/// After confirmation, deletes by the row's pmid: NoExist (-12) shows a message and
		/// refreshes the pager once it is closed, Using (-7) only shows a message, and any other
		/// result refreshes the pager.
		/// </summary>
		internal void doDelete(object sender, EventArgs e)
		{

			if (base.Form.grid.SelectedRowData != null)
			{
				string msg = "删除后无法恢复，确定要删除吗";
				MessageBoxConfirmClosedHandler callback = delegate(bool result)
				{
					if (result)
					{
						this.Service.PMOptionDelete(base.Form.grid.SelectedRowData.GetValue<int>("pmid"), (int res) =>
						{

							if (res == NoExist)
							{
								MessageBox.Show("您所操作的配码信息不存在或已被删除",delegate {base.Form.grid.Pager.Refresh();});
								return;
							}
							if (res == Using)
							{
								MessageBox.Show("已经使用的配码无法删除。");
								return;
							}
							base.Form.grid.Pager.Refresh();

						});
					}
				};
				MessageBox.Confirm(msg, callback);

			}
		}

		internal void doAdd(object sender, EventArgs e)
		{
			PMOptionEditAction act = CreateEditForm(false);

			act.PageParams["isvisiable"] = false;
			
			Form f = new Form();
			act.ExecuteModal();
			f = act.Form;
			f.Ok += (object sender2, System.ComponentModel.CancelEventArgs e2) =>
			{
				base.Form.Refresh();
			};
			


		}

		/// <summary>
		/// The two search boxes are stored in PageParams before Refresh, so the refresh runs after
		/// both values are set.
		/// </summary>
		internal void BtnSearchClick(object sender, EventArgs e)
		{
			PageParams["usercode"] = base.Form.FindControl<TextEdit>("txtUserCode").Text;
			PageParams["pmname"] = base.Form.FindControl<TextEdit>("txtPMName").Text;

			base.Form.Refresh();
		}


		/// <summary>
		/// Double-click opens the editor only while the Edit button is enabled, so it follows the
		/// same state as the button.
		/// </summary>
		internal void GridRowDoubleClick(object sender, System.EventArgs e)
		{
			if (base.Form.btnEdit.IsEnabled)
			{
				doEdit(sender, e);
			}
		}

		internal void PMSelectionChanged(object sender, EventArgs e)
		{
			// A refresh after an add or edit brings the detail lines anew.
			dsDetailList = ServerContext["pmdetaillist"] as IList;
			InitailDetailGrid();
		}

		/// <summary>
		/// Matches pmid as strings, so a detail line reading "3" goes with a selected row whose
		/// pmid reads "3"; with no data or no selection the grid gets an empty list and older lines
		/// are cleared.
		/// </summary>
		private void InitailDetailGrid()
		{
			
			IList tds = new HashObjectList();
			if (dsDetailList != null && base.Form.grid.SelectedRowData != null)
			{
				for (int i = 0; i < dsDetailList.Count; i++)
				{
					if (((IHashObject)dsDetailList[i]).GetValue<string>("pmid") == base.Form.grid.SelectedRowData.GetValue<string>("pmid"))
					{
						tds.Add((IHashObject)dsDetailList[i]);
					}
				}
			}
			base.Form.gridDetail.DataSource = tds;
		}

		/// <summary>
		/// With hasValue the edit page gets the selected row's fields plus the detail grid's
		/// current DataSource; without it, it gets PMID 0, empty strings, Qty 0, IsStop false and a
		/// new empty detail list.
		/// </summary>
		protected PMOptionEditAction CreateEditForm(bool hasValue)
		{
			PMOptionEditAction act = new PMOptionEditAction();

			if (hasValue)
			{
				act.PageParams["PMID"] = base.Form.grid.SelectedRowData.GetValue<int>("pmid", 0);
				act.PageParams["usercode"] = base.Form.grid.SelectedRowData.GetValue<string>("usercode");
				act.PageParams["PMname"] = base.Form.grid.SelectedRowData.GetValue<string>("pmname");
				act.PageParams["Qty"] = base.Form.grid.SelectedRowData.GetValue<string>("qty");
				act.PageParams["IsStop"] = base.Form.grid.SelectedRowData.GetValue<bool>("isstop");
				act.PageParams["Remark"] = base.Form.grid.SelectedRowData.GetValue<string>("remark");
				act.PageParams["detailPagerDS"] = base.Form.gridDetail.DataSource;
			}
			else
			{
				act.PageParams["PMID"] = 0;
				act.PageParams["usercode"] = string.Empty;
				act.PageParams["PMname"] = string.Empty;
				act.PageParams["Qty"] = 0;
				act.PageParams["IsStop"] = false;
				act.PageParams["Remark"] = string.Empty;
				act.PageParams["detailPagerDS"] = new HashObjectList();
			}
			return act;
		}
		#region 实现方法
		protected override PMOptionListForm CreateForm()
		{
			return GamlReader.LoadForm<PMOptionListForm>("Base/PMOptionList.gaml");
		}
		#endregion

		#region 状态码
		/// <summary>
		/// Status codes returned by PMOptionDelete and checked in doDelete.
		/// </summary>
		private const int NoExist = -12;
		private const int Using = -7;
		#endregion
	}
}
