/*
 * Shows opening receivables, payables, advance receipts and advance payments for each trading unit
 * or category as a report page. InitPage adds a filter drop-down and an edit button, and wires the
 * grid and tree events. Double-clicking a category row (nonzero sonnum) drills into it by setting
 * parid and refreshing; a leaf row goes through the activity check into the edit flow. The edit
 * button sets ChangeInitFlag before reusing the double-click path, and the tree handlers use that
 * flag to expand or select the matching node. Editing checks the row, permission 363 and the
 * server. It then opens ModifyRorPAction modally, writes the four totals into the row, sends them
 * to ModifyARAP and refreshes the page while keeping the focused row.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClientScheme.Report;

namespace CarpaClient.Init
{
	public class InitARAP : ReportPage<InitARAPServiceProxy>
	{
		protected override void InitPage()
		{
			DropDownEdit tempFilterBox = new DropDownEdit();
			tempFilterBox.Label = "过滤";
			tempFilterBox.Name = "Filter";
			tempFilterBox.SelectedIndex = 0;
			tempFilterBox.DropDownStyle = DropDownStyle.DropDownList;
			// The handler finds the box again by name, stores its index as the "filter" page
			// parameter, reloads the grid, focuses the box again once the reload finishes, and
			// updates the tree's selected node.
			tempFilterBox.Change += delegate(object sender, EventArgs e)
			{
				int filter = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
				PageParams["filter"] = filter;
				MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams,
					() => { this.MainForm.FindControl<DropDownEdit>("Filter").Focus(); });
				CarpaClient.Report.GetBasicInformation.ChangeNodeSelected(MainForm);
			};
			// Item values 0 to 4 match their positions, so the SelectedIndex sent as filter equals
			// the chosen item's Value.
			ListItem tempItemAll = new ListItem();
			tempItemAll.Text = "全部";
			tempItemAll.Value = 0;
			tempFilterBox.Items.Add(tempItemAll);
			ListItem tempItemNotEqualsZero = new ListItem();
			tempItemNotEqualsZero.Text = "应收应付不为0";
			tempItemNotEqualsZero.Value = 1;
			tempFilterBox.Items.Add(tempItemNotEqualsZero);
			ListItem tempItemEqualsZero = new ListItem();
			tempItemEqualsZero.Text = "应收应付为0";
			tempItemEqualsZero.Value = 2;
			tempFilterBox.Items.Add(tempItemEqualsZero);
			ListItem tempItemNotEqualsZeroRP = new ListItem();
			tempItemNotEqualsZeroRP.Text = "预收预付不为0";
			tempItemNotEqualsZeroRP.Value = 3;
			tempFilterBox.Items.Add(tempItemNotEqualsZeroRP);
			ListItem tempItemZeroRP = new ListItem();
			tempItemZeroRP.Text = "预收预付为0";
			tempItemZeroRP.Value =4 ;
			tempFilterBox.Items.Add(tempItemZeroRP);
			MainForm.Controls.Add(tempFilterBox);
			MainForm.ThirdRight.Items.Add(tempFilterBox);
			Button tempInitBxutton = new Button();
			tempInitBxutton.Text = "修改期初";
			tempInitBxutton.Name = "ChangeInit";
			tempInitBxutton.Width = 65;
			tempInitBxutton.Click += new EventHandler(DoChangeInit);
			MainForm.Controls.Add(tempInitBxutton);
			MainForm.BottomLeft.Items.Add(tempInitBxutton);
			// The tree is shown only when BrMode is "N", and even then only if SysCon.DirBoard is
			// true; DoBeforDataBind applies the same rule before each bind.
			MainForm.BaseInfoTreeView.IsVisible = this.PageParams.GetValue<string>("BrMode") == "N"
				? SysCon.DirBoard : false;
			this.Form.Title = "期初应收应付";
			MainForm.PrintReport.ReportName = this.Form.Title.Trim();
			MainForm.PageTitle.Text = this.Form.Title;
			MainForm.BaseInfoTreeView.TypeName = "btype";
			MainForm.Grid.ParentIdParam = "parid";
			MainForm.Grid.TypeIdField = "btypeid";
			MainForm.Grid.BeforeDataBind += DoBeforDataBind;
			MainForm.Grid.AfterDataBind += DoAfterDataBind;
			MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
			MainForm.BaseInfoTreeView.AfterTreeNodeToggleExpanded += BaseInfoTreeView_AfterTreeNodeToggleExpanded;
			MainForm.BaseInfoTreeView.TreeNodeClick += BaseInfoTreeView_TreeNodeClick;
			//切换账簿
			Common.ReportCommon.ForBack(this.MainForm, false, "", "");
			// The button is enabled only while iniover is "0"; the edit flow checks iniover again
			// when the server answers, so a later change is still caught.
			tempInitBxutton.IsEnabled = SysData.GetSysData("iniover").ToString() == "0" ? true : false;
		}


		protected override IList<Column> AppendGridColumns()
		{
			IList<Column> tempColumns = new List<Column>();
			// The sonnum column is what DoRowDoubleClick reads to tell a category from a leaf
			// unit.
			tempColumns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
			tempColumns.Add(HHColumn.TotalColumn("期初应收款", "ARTotal00", true, true));
			tempColumns.Add(HHColumn.TotalColumn("期初应付款", "APTotal00", true, true));
			tempColumns.Add(HHColumn.TotalColumn("期初预收款", "YRTotal00", true, true));
			tempColumns.Add(HHColumn.TotalColumn("期初预付款", "YPTotal00", true, true));
			tempColumns.Add(HHColumn.TextColumn("", "sonnum", false, true));
			return tempColumns;
		}

		internal void DoBeforDataBind(object sender, EventArgs e)
		{
			MainForm.BaseInfoTreeView.IsVisible = this.PageParams.GetValue<string>("BrMode") == "N"
				? SysCon.DirBoard : false;
		}

		internal void DoRowDoubleClick(object sender, EventArgs e)
		{
			IHashObject data = MainForm.Grid.SelectedRowData;
			// With no row selected the method returns before any field of the row data is used.
			if (MainForm.Grid.SelectedRowIndex == -1)
			{
				return;
			}
			int sonnum = data.GetValue<int>("sonnum", 0);
			// A nonzero sonnum marks a category: its btypeid becomes parid, so the refresh lists
			// that category's children instead of opening an edit.
			if (sonnum != 0)
			{//是分类
				PageParams["parid"] = data["btypeid"].ToString();
				this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams);
				//评求分类双击的时候，树型，被选择的节点显示不是想要的。
				ChangeTreeView();
			}
			else
			{//不是分类
				// The activity check comes before ChangeInit, so the edit flow is reached only
				// after it.
				AppUtilsClient.CheckActiveThrowMessage();
				ChangeInit();
			}
		}

		internal void DoAfterDataBind(object sender, EventArgs e)
		{
		}

		private void BaseInfoTreeView_TreeNodeClick(object sender, EventArgs e)
		{
			TreeNode tempNode = MainForm.BaseInfoTreeView.SelectedNode;
			// A tree click only records the node's id as parid; the grid is not refreshed here.
			HashObject tempHash = tempNode.Data as HashObject;
			this.PageParams["parid"] = tempHash.GetValue<string>("id");
		}

		private void BaseInfoTreeView_AfterTreeNodeToggleExpanded(object sender, EventArgs e)
		{
			// The flag is cleared only after a matching node is found and selected, so a miss
			// leaves it set for the next expansion.
			if (MainForm.BaseInfoTreeView.IsVisible && this.PageParams.GetValue<bool>("ChangeInitFlag"))
			{
				ReportBasePageAction reportAction = new ReportBasePageAction();
				IHashObject tempRowData = this.MainForm.Grid.SelectedRowData;
				string tempOwnerID = this.PageParams.GetValue<string>("parid");
				TreeNode tempSelectedNode = reportAction.FindNode(this.MainForm.BaseInfoTreeView.ChildNodes, tempOwnerID);
				if (tempSelectedNode == null)
				{
					return;
				}
				MainForm.BaseInfoTreeView.SelectedNode = tempSelectedNode;
				this.PageParams["ChangeInitFlag"] = false;
			}
		}
		private void ChangeTreeView()
		{
			if (MainForm.BaseInfoTreeView.IsVisible && this.PageParams.GetValue<bool>("ChangeInitFlag"))
			{
				ReportBasePageAction reportAction = new ReportBasePageAction();
				IHashObject tempRowData = this.MainForm.Grid.SelectedRowData;
				if (tempRowData == null)
				{
					return;
				}
				string tempTypeName = this.MainForm.BaseInfoTreeView.TypeName;
				// The first letter of the tree's TypeName picks the id field: "btype" gives "b"
				// and so "btypeid".
				string tempPartOfTypeName = tempTypeName.Substring(0, 1);
				string tempOwnerID = tempRowData.GetValue<string>(tempPartOfTypeName + "typeid");
				// An id of exactly five characters maps to "00000"; a longer id loses its last
				// five, so "0000100002" gives "00001", the node that is expanded.
				string tempTopParentId = tempOwnerID.Length == 5 ? "00000"
										  : tempOwnerID.Substring(0, tempOwnerID.Length - 5);
				TreeNode tempSelectedNode = reportAction.FindNode(this.MainForm.BaseInfoTreeView.ChildNodes, tempTopParentId);
				if (tempSelectedNode == null)
				{
					return;
				}
				tempSelectedNode.IsExpanded = true;
			}
		}

		internal void DoChangeInit(object sender, EventArgs e)
		{
			// The flag must be set before the shared double-click path runs, because
			// ChangeTreeView and the expand handler act only when it is true.
			PageParams["ChangeInitFlag"] = true;
			DoRowDoubleClick(sender, e);
		}

		/// <summary>修改期初应收应付
		/// </summary>
		private void ChangeInit()
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}
			// Permission point 363 is the same number Limit returns for this page.
			if (!LimitUtils.Limit(363, OperatorLimit.Editable, 1))
			{
				return;
			}
			IHashObject tempData = this.MainForm.Grid.SelectedRowData;
			string tempBtypeID = tempData.GetValue<string>("btypeid", string.Empty);
			// The edit continues only inside the server callback, and iniover is read there rather
			// than when the button was clicked.
			this.Service.CheckDate(tempBtypeID, delegate(bool result)
			{
				BusinessComm.WriteLog(this.MainForm.Title, "修改", "", 0);
				oldRowIndex = this.MainForm.Grid.SelectedRowIndex; //修改期初应收应付之前记一下焦点位置.
				if (SysData.GetSysData("iniover").ToString() == "0")
				{
					ModiInI(tempData, tempBtypeID);
				}
				else
				{
					UIUtils.CheckError(true, "系统期初建账已经完成，不能再修改期初了！");
				}
			});
		}

		private static int oldRowIndex = -1;//记住焦点位置
		/// <summary>修改应收应付期初
		/// </summary>
		private void ModiInI(IHashObject data, string tempBtypeID)
		{
			IHashObject tempPageParam = new HashObject();
			tempPageParam["yrtotal"] = data.GetValue<string>("yrtotal00");
			tempPageParam["yptotal"] = data.GetValue<string>("yptotal00");
			tempPageParam["artotal"] = data.GetValue<string>("artotal00");
			tempPageParam["aptotal"] = data.GetValue<string>("aptotal00");
			// The four opening totals are passed into the dialog through its PageParams, and its
			// edited values come back through the same object.
			ModifyRorPAction tempAction = new ModifyRorPAction();
			tempAction.PageParams = tempPageParam;
			tempAction.Form.Ok += delegate(object setder1, System.ComponentModel.CancelEventArgs e1)
			{
				// The dialog's parameters are copied into the row and then reused as the request,
				// with btypeid added.
				tempAction.PageParams.CopyTo(data);
				IHashObject tempNetParam = tempAction.PageParams;
				tempNetParam["btypeid"] = tempBtypeID;
				tempNetParam["yrtotal"] = tempAction.PageParams.GetValue<string>("yrtotal");
				tempNetParam["yptotal"] = tempAction.PageParams.GetValue<string>("yptotal");
				tempNetParam["artotal"] = tempAction.PageParams.GetValue<string>("artotal");
				tempNetParam["aptotal"] = tempAction.PageParams.GetValue<string>("aptotal");
				// The row's "00" fields take the new totals before the service answers;
				// ModifySelectedRowData later pushes them into the grid.
				data["yrtotal00"] = tempNetParam["yrtotal"];
				data["yptotal00"] = tempNetParam["yptotal"];
				data["artotal00"] = tempNetParam["artotal"];
				data["aptotal00"] = tempNetParam["aptotal"];
				this.Service.ModifyARAP(tempNetParam, delegate(int result)
				{
					// A result of -1 means opening entries are already finished, and -2 means the
					// unit was deleted or is a category.
					UIUtils.CheckError(result == -1, "期初建账已经完成，不能修改期初。");
					UIUtils.CheckError(result == -2, "往来单位已经被删除或者是分类！");
					this.MainForm.Grid.ModifySelectedRowData(data);
					#region 更改数据后刷新，找回焦点刷新后的修改焦点
					// The row index is saved before the reload and restored in its callback, so if
					// row 7 was edited, row 7 is selected again.
					int rowIndex = MainForm.Grid.SelectedRowIndex;//更改数据后，记住焦点位置
					MainForm.Grid.Pager.RefreshPage(this.PageParams, delegate()
					{
						MainForm.Grid.SelectedRowIndex = rowIndex;//刷新后，焦点设置成刷新之前的焦点。 
					});
					#endregion
				});
			};
			// The Ok handler above must be attached before this modal run, so the save happens
			// when the dialog is confirmed.
			tempAction.ExecuteModal();
		}
		/// <summary>权限点----期初往来
		/// </summary>
		/// <returns></returns>
		public override int Limit()
		{
			// Matches the permission point checked before editing in ChangeInit.
			return 363;
		}
		/// <summary>期初往来权限
		/// </summary>
		/// <returns></returns>
		public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
		{
			return OperatorLimit.EditableButEndOfAccBooKMonth;
		}
	}
}
