/*
 * Runs a store registration list page. It builds the grid columns, with four extra columns when
 * SysData.MenType is 2, and adds register, delete and close buttons. Register and a row
 * double-click both open the frmRegisterAction dialog with a record of fields. When that dialog's
 * OK fires, the grid is reloaded from the service and the earlier row is reselected. Delete asks
 * for confirmation, calls the service, and on result 0 reloads the grid and keeps the selection
 * within the new row count.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using CarpaServer.Proxy;
using Carpa.Net;
using Galbenia.Windows.Controls;
using System.Collections;
using System.Collections.Generic;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;

namespace CarpaClient
{
	public class frmExportSiData : BaseReportPage<frmExportSiDataServiceProxy>
	{
		#region 表格的相关设置,报表用的setting

		protected override IList<Column> AppendGridColumns()
		{
            IList<Column> columns = new List<Column>();
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("门店编号", "mencode", true, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("门店名称", "menname", true, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("门店类别", "mentypename", true, true, System.Windows.HorizontalAlignment.Left));
            // MenType 2 adds the region, price, discount and return-warehouse columns. Any other
            // value leaves them out and also turns off grid expressions.
            if (CarpaClient.SysData.MenType == 2)
            {
                columns.Add(CarpaClient.Common.HHColumn.TextColumn("所属地区", "rfullname", true, true, System.Windows.HorizontalAlignment.Left));
                columns.Add(CarpaClient.Common.HHColumn.TextColumn("配货价格", "prname", true, true, System.Windows.HorizontalAlignment.Left));
                columns.Add(CarpaClient.Common.HHColumn.DiscountColumn("配货折扣", "discount", true, true));
                columns.Add(CarpaClient.Common.HHColumn.TextColumn("退货仓库", "outkfullname", true, true, System.Windows.HorizontalAlignment.Left));
            }
            else
            {
                this.MainForm.Grid.AllowExpression = false;
            }
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("门店单位", "bfullname", true, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("联系电话", "tel", true, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("备注", "demo", true, true, System.Windows.HorizontalAlignment.Left));
			return columns;
		}
		#endregion

		#region InitPage

		protected override void InitPage()
		{
			#region init form

			this.MainForm.Grid.PagerShowAll = true;
			this.Form.ConfigID = 570;

			HSpacer spacer = new HSpacer();
			spacer.Width = 10;
			// The spacer is inserted at index 0, so it sits before any items already in the
			// first-left area.
			this.MainForm.FirstLeft.Items.Insert(0, spacer);

			this.MainForm.BaseInfoTreeView.IsVisible = false;
			this.Form.Title = "门店登记";
			this.MainForm.PageTitle.Text = this.Form.Title;

			#region toolbar
			var btnRegister = new GraspControls.GraspButton();
			btnRegister.Text = "登记";
			btnRegister.Name = "btnRegister";
			btnRegister.Click += new EventHandler(DoRegister);
			// Each button is added both to the form's controls and to the bottom-right toolbar
			// area.
			MainForm.Controls.Add(btnRegister);
			this.MainForm.BottomRightLeft.Items.Add(btnRegister);

			var btnDelete = new GraspControls.GraspButton();
			btnDelete.Text = "删除";
			btnDelete.Name = "btnDelete";
			btnDelete.Click += new EventHandler(DoDeleted);
			MainForm.Controls.Add(btnDelete);
			this.MainForm.BottomRightLeft.Items.Add(btnDelete);

			var btnClose = new GraspControls.GraspButton();
			btnClose.Text = "关闭";
			btnClose.Name = "btnClose";
			btnClose.Click += new EventHandler(DoClosed);
			MainForm.Controls.Add(btnClose);
			this.MainForm.BottomRightLeft.Items.Add(btnClose);
			#endregion

			#endregion

			//set layout
			this.MainForm.Height = 482;
			this.MainForm.Width = 1005;
			this.MainForm.Grid.Width = 1000;

			// A double-click opens the selected store in the same registration dialog that
			// register uses.
			this.MainForm.Grid.RowDoubleClick += new EventHandler(DBGridClick);
			//不显示按钮
			this.MainForm.Help.IsVisible = false;
			this.MainForm.Print.IsVisible = false;
			this.MainForm.Close.IsVisible = false;
			this.MainForm.Grid.ShowFooter = false;
		}

		#endregion

		#region 登记事件
		internal void DoRegister(object sender, EventArgs e)
		{

			AppUtilsClient.CheckActiveThrowMessage();
			// The Create limit for 893 is checked before an empty record is built.
			UIUtils.CheckError(!LimitUtils.Limit(893, OperatorLimit.Create, 1));
			IHashObject obj = new HashObject();
			obj["menid"] = 0;
			obj["mencode"] = string.Empty;
			obj["menname"] = string.Empty;
			obj["ktypeid"] = string.Empty;
			obj["kfullname"] = string.Empty;
			obj["mendemo"] = string.Empty;
			obj["tel"] = string.Empty;
			int index = MainForm.Grid.SelectedRowIndex;
			// With no selection (-1), index becomes 0. The OK handler in ShowParameters uses this
			// as the row to reselect after the grid is reloaded.
			index = index <= 0 ? 0 : index;
			ShowParameters(obj, index);
		}
		#endregion

		#region 删除
		internal void DoDeleted(object sender, EventArgs e)
		{
			// An empty grid returns before any activity or permission check.
			if (MainForm.Grid.RowCount == 0) { return; }

			AppUtilsClient.CheckActiveThrowMessage();
			var rowIndex = MainForm.Grid.SelectedRowIndex;
			if (rowIndex < 0) { return; }

			UIUtils.CheckError(!LimitUtils.Limit(893, OperatorLimit.Delete, 1));
			// menID first holds the store name, for the confirmation text only. Inside the
			// callback it is reassigned to the real menid.
			var menID = MainForm.Grid.GetRowData(rowIndex).GetValue<string>("menname");

			GraspMessageBox.Confirm(string.Format("【{0}】门店将被删除,传输无法继续使用，是否继续?", menID),
				delegate(bool onok)
				{
					if (!onok) { return; }
					menID = MainForm.Grid.GetRowData(rowIndex).GetValue<string>("menid");
					Service.DeleteMenDInfo(menID,
					delegate(IHashObject obj)
					{
						// A missing result counts as 0 (success). Any other value shows the
						// server's @retmsg and leaves the grid as it was.
						int result = obj.GetValue<int>("result", 0);
						if (result != 0)
						{
							GraspMessageBox.Show(obj.GetValue<string>("@retmsg", ""));
							return;
						}

						//刷新表格
						Service.GetDataSource(
						delegate(IList list)
						{
							MainForm.Grid.Refresh(list);
							// An empty list after the reload leaves nothing to select.
							if (list.Count == 0) { return; }
							//选中刷新前的当前位置(如果当前位置超出列表数据,则选中最后一行)
							MainForm.Grid.Dispatcher.BeginInvoke(() =>
							{
								// Example: with 5 rows, deleting row 4 leaves RowCount 4, which
								// equals rowIndex, so row 3 is selected. Deleting row 2 leaves 2 <
								// 4, so row 2 stays selected. The selection runs through the
								// dispatcher, after the grid has been refreshed.
								if (rowIndex == MainForm.Grid.RowCount && rowIndex - 1 >= 0)
								{
									MainForm.Grid.SelectedRowIndex = rowIndex - 1;
								}
								else if (rowIndex < MainForm.Grid.RowCount && rowIndex >= 0)
								{
									MainForm.Grid.SelectedRowIndex = rowIndex;
								}
							});
						});
					});
				});
		}
		#endregion

		#region 关闭
		internal void DoClosed(object sender, EventArgs e)
		{
			MainForm.Close();
		}
		#endregion

		#region DataGrid Click

		internal void DBGridClick(object sender, EventArgs e)
		{
			int currRowIndex = MainForm.Grid.SelectedRowIndex;
			if (currRowIndex < 0) { return; }

			IHashObject obj = new HashObject();
			IHashObject rowData = MainForm.Grid.GetRowData(currRowIndex);
			obj["menid"] = rowData.GetValue<string>("menid");
			obj["mencode"] = rowData.GetValue<string>("mencode");
			obj["menname"] = rowData.GetValue<string>("menname");
			obj["tel"] = rowData.GetValue<string>("tel");
			obj["ktypeid"] = rowData.GetValue<string>("ktypeid");
			obj["kfullname"] = rowData.GetValue<string>("kfullname");
			obj["mentype"] = rowData.GetValue<string>("mentype");
			obj["rtypeid"] = rowData.GetValue<string>("rtypeid");
			obj["rfullname"] = rowData.GetValue<string>("rfullname");
			obj["pricetype"] = rowData.GetValue<string>("pricetype");
			obj["discount"] = rowData.GetValue<string>("discount");
			obj["btypeid"] = rowData.GetValue<string>("btypeid");
			obj["bfullname"] = rowData.GetValue<string>("bfullname");
			obj["outkfullname"] = rowData.GetValue<string>("outkfullname");
			obj["outktypeid"] = rowData.GetValue<string>("outktypeid");
			obj["mentranpwd"] = rowData.GetValue<string>("mentranpwd");
            // The grid's demo field is passed to the dialog under the key mendemo.
            obj["mendemo"] = rowData.GetValue<string>("demo");
            ShowParameters(obj, currRowIndex);
		}
		#endregion

		#region show Parameters
		/// <summary>
		/// Opens the registration dialog with obj as its page parameters. The Ok handler is
		/// attached before ExecuteModal, so it is in place when the dialog confirms. It reloads the
		/// whole list and selects rowIndex as given, without checking it against the new row count.
		/// </summary>
		private void ShowParameters(IHashObject obj, int rowIndex)
		{
			frmRegisterAction action = new frmRegisterAction();
			action.PageParams = obj;
			action.Form.Ok += 
				delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
				{
					Service.GetDataSource(
					delegate(IList list)
					{
						MainForm.Grid.Refresh(list);
						// Setting the selection is deferred through the dispatcher so it applies
						// to the refreshed rows.
						MainForm.Grid.Dispatcher.BeginInvoke(() =>
						{
							//选中刷新前的当前位置
							MainForm.Grid.SelectedRowIndex = rowIndex;
						});
					});
				};
			action.ExecuteModal();
		}
		#endregion

	}

}
