/*
 * Runs a report page that lists dispatch orders (派工单, bill type 155) in a grid and lets the user
 * view, add, copy, modify, delete or force-finish them. InitPage builds the filter drop-down and
 * buttons and wires each one to a Do* handler. Modify, delete and finish first set hintStr and
 * then run the synchronous checks CheckBomExist, CheckBomStatus and CanDelBom, which each query
 * Service.ExecuteSQL with a different mode. Changes made on the server are followed by
 * LoadBrGridData, which reloads the current page and reselects the previous row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaClient;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;
using Carpa.Collections;
using System.Collections.Generic;
using CarpaClient.Common;
using Carpa.Silverlight;
using CarpaClient.BillRunner;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
	public class BomPtypeDet : ReportPage<BomPtypeDetServiceProxy>
	{
		// 记录进行的操作
		private string hintStr = "";

		// 功能号
		public override int Limit()
		{
			// The same number is checked again with OperatorLimit.Modify in DoModify, DoDelete and
			// DoFinish. This method only declares what is needed to open the page.
			return 706;
		}

		// 限制类型
		public override OperatorLimit LimitType()
		{
			return OperatorLimit.Read;
		}

		// 添加列
		protected override IList<Column> AppendGridColumns()
		{
			// The list is flat, and the column layout is bound to config 978.
			MainAction.isTree = false;
			MainForm.Grid.ConfigID = 978;

			var columns = new List<Column>();

			// vchcode is the key that every action reads from the selected row.
			columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
			columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
			columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
			columns.Add(HHColumn.TextColumn("单位", "unit1", true, true, System.Windows.HorizontalAlignment.Left, 0));
			columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
			columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
			columns.Add(HHColumn.DateColumn("开工时间", "startdate", true, true));
			columns.Add(HHColumn.DateColumn("计划完工时间", "enddate", true, true));
			columns.Add(HHColumn.DateColumn("实际完工时间", "factdate", true, true));
			columns.Add(HHColumn.QtyColumn("计划生产数量", "prodqty", true, true));
			columns.Add(HHColumn.QtyColumn("实际完工数量", "factqty", true, true));

			// Shows the numeric bomptypeover value as text: 0 becomes "未完成" and 1 becomes "已完成".
			// The items use int values, while the Filter drop-down uses string values.
			DropDownColumn drop = new DropDownColumn();
			drop.DataField = "bomptypeover";
			drop.Caption = "状态";
			drop.Items.Add(new Galbenia.Windows.Controls.ListItem { Text = "未完成", Value = 0 });
			drop.Items.Add(new Galbenia.Windows.Controls.ListItem { Text = "已完成", Value = 1 });
			columns.Add(drop);

			columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, System.Windows.HorizontalAlignment.Left, 0));
			columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
			return columns;
		}

		public void LoadBrGridData()
		{
			// Every reload clears the filter back to "全部显示", both in the parameters and on screen.
			// So after a condition query, delete, copy or finish, the full list is shown again.
			PageParams["filter"] = 0;
			Form.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;

			// The row and page are captured before the refresh because the refresh completes later
			// in a callback. Example: if row 3 on page 2 was selected, page 2 is reloaded and row
			// 3 is reselected.
			int rowindex = MainForm.Grid.SelectedRowIndex;
			int oldPageIndex = MainForm.Grid.Pager.PageIndex;
			MainForm.Grid.Pager.RefreshPage(MainForm.Grid.Form.PageParams, oldPageIndex, () =>
			{
				ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
			});
		}

		// 表格双击事件
		internal void DoRowDoubleClick(object sender, EventArgs e)
		{
			DoBillView(sender, e);
		}

		// 进入页面事件
		internal void DoLoaded(object sender, EventArgs e)
		{
			MainForm.Grid.AllowDistributing = false;
		}

		// 过滤切换事件
		internal void DoRedWordChange(object sender, System.EventArgs e)
		{
			// The selected index itself becomes the filter value: 0 means all, 1 unfinished and 2
			// finished. The items' string Values are not read.
			PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
			int rowindex = MainForm.Grid.SelectedRowIndex;
			int oldPageIndex = MainForm.Grid.Pager.PageIndex;
			MainForm.Grid.Pager.RefreshPage(PageParams, oldPageIndex, () =>
			{
				ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
				// Focus goes back to the drop-down after the refresh, so the user can keep
				// switching filters.
				MainForm.FindControl<DropDownEdit>("Filter").Focus();
			});
		}

		// 查询条件
		internal void DoConditionQuery(object sender, System.EventArgs e)
		{
			InputBasePageAction action = new InputBasePageAction();
			action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
			// Restricts the product selector in the condition dialog with the ExceptOutsource
			// unit.
			action.Form.Ptype.Mode.Units.Add(SelectorUnit.ExceptOutsource);

			InputMode mode = new InputMode();
			mode.DataMode = InputDataMode.MixingText;
			mode.Units.Add(InputUnit.Date);
			mode.Lable.Add(InputUnit.LabledArea);
			mode.Lable.Add(InputUnit.Date);
			action.PageParams["mode"] = mode;

			action.Form.Ok += (sender1, e1) =>
			{
				var fins = action.result;
				// Only the Ok path copies the dialog result into PageParams. Cancelling the dialog
				// leaves the current conditions and grid untouched.
				fins.CopyTo(PageParams);
				LoadBrGridData();
				MainAction.UpdateLable(PageParams);
			};
			action.ExecuteModal();
		}

		// 查看单据
		internal void DoBillView(object sender, EventArgs e)
		{
			// Returns quietly when nothing is selected. This matters for double-clicks, which
			// route here.
			if (MainForm.Grid.SelectedRowIndex == -1)
			{
				return;
			}

			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}

			var tmphash = new HashObject();
			tmphash["vchtype"] = 155;
			// If the row has no vchcode, 0 is used. The bill opens read-only, and no page action
			// is passed.
			tmphash["vchcode"] = MainForm.Grid.SelectedRowData.GetValue<Int32>("vchcode", 0);
			ShowBillHelper.ShowBill(tmphash, BillOpenState.ReadOnly, null);
		}

		// 新增
		internal void DoAdd(object sender, EventArgs e)
		{
			BusinessComm.WriteLog(Form.Title, "新增", "", 0);
			var tmphash = new HashObject();
			tmphash["vchtype"] = 155;
			// MainAction is passed to the bill window here and in DoModify, unlike the read-only
			// view.
			ShowBillHelper.ShowBill(tmphash, BillOpenState.SrcAdd, MainAction);
		}

		// 修改
		internal void DoModify(object sender, System.EventArgs e)
		{
			CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "修改", "", 0);

			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}

			if (!LimitUtils.Limit(706, OperatorLimit.Modify, 1))
			{
				return;
			}

			IHashObject temp = MainForm.Grid.SelectedRowData;
			int vchcode = temp.GetValue<Int32>("vchcode");
			// The checks below run in order before the bill opens: existence, completion status,
			// then whether the order has been used.
			hintStr = "不能修改!";

			// 1.查看该单是否存在
			CheckBomExist(vchcode);
			// 2.该单状态是否符合修改
			CheckBomStatus(vchcode);
			// 3.该单是否满足删除条件，被使用过的单据不能修改或者删除
			CanDelBom(vchcode);

			var tmphash = new HashObject();
			tmphash["vchtype"] = 155;
			tmphash["vchcode"] = vchcode;
			ShowBillHelper.ShowBill(tmphash, BillOpenState.Modify, MainAction);
		}

		// 删除
		internal void DoDelete(object sender, EventArgs e)
		{
			BusinessComm.WriteLog(Form.Title, "删除", "", 0);

			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}

			// Runs the active-state check before the permission check, as DoCopy and DoFinish also
			// do.
			AppUtilsClient.CheckActiveThrowMessage();

			if (!LimitUtils.Limit(706, OperatorLimit.Modify, 1))
			{
				return;
			}

			IHashObject temp = MainForm.Grid.SelectedRowData;
			int vchcode = temp.GetValue<Int32>("vchcode");
			hintStr = "不能删除!";

			// 1.查看该单是否存在
			CheckBomExist(vchcode);
			// 2.该单状态是否符合删除
			CheckBomStatus(vchcode);
			// 3.该单是否满足删除条件，被使用过的单据不能修改或者删除
			CanDelBom(vchcode);

			//确认框(新)
			GraspMessageBox.Confirm("该派工单删除后不能恢复，确认删除吗？", (onOK) =>
			{
				if (!onOK)
				{
					return;
				}

				// Mode 1 deletes and mode 0 force-finishes. A result of 0 is reported as a
				// failure, and the grid is reloaded in either case.
				Service.ExecuteNonQuerySQL(vchcode, 1, (result) =>
				{
					UIUtils.CheckError((result == 0), "删除失败，请稍后重试！");
					LoadBrGridData();
				});
			});
		}

		// 复制
		internal void DoCopy(object sender, EventArgs e)
		{
			// An empty grid returns before any message or permission check.
			if (MainForm.Grid.DataSource.Count <= 0)
			{
				return;
			}

			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}

			AppUtilsClient.CheckActiveThrowMessage();

			// Copying checks insert permission on bill type 155 rather than the page's 706 modify
			// permission.
			if (!LimitUtils.Limit(155, OperatorLimit.Insert, 1))
			{
				return;
			}

			//确认框(新)
			GraspMessageBox.Confirm("是否复制选中的单据？", (onOK) =>
			{
				if (onOK)
				{
					IHashObject row = MainForm.Grid.SelectedRowData;

					// vchcode 0 together with empty numbers marks this as a new bill. The source
					// bill is passed separately as vchCode in para.
					IHashObject workPara = new HashObject
					{
						{"nwork", 2},								// 1为修改   0为添加  2为复制
						{"vchtype", 155},                           // 硬代码  
						{"vchcode", 0},                             // 单据编码  
						{"billdate", Convert.ToDateTime(UserInfo.LoginDate).ToString("yyyy-MM-dd")},     // 单据日期 
						{"billnumber", ""},                         // 单据编码 
						{"number", ""},                             // 单据编号 
						{"computer", ""},                           // 机器名
					};

					IHashObject para = new HashObject
					{
						{"para", workPara},
						{"billautonumber", SysCon.BillAutoNumber},
						{"MacAddress", AppUtilsClient.MacAddress},              // mac地址
						{"billdate", Convert.ToDateTime(UserInfo.LoginDate).ToString("yyyy-MM-dd")},       // 单据日期
						{"vchCode", row["vchcode"]},                        // 来源单据的vchcode
						{"nVchType", 155},
						{"inputNo", UserInfo.UserID}                        // 操作员编号
					};

					Service.BomBillCopy(para, (result) =>
					{
						// Only -1 is treated as failure here, which differs from the == 0 test
						// used by delete and finish.
						UIUtils.CheckError(result == -1, "单据复制失败，该单据可能已经被删除！");
						LoadBrGridData();
					});
				}
			});
		}

		// 强制完成
		internal void DoFinish(object sender, System.EventArgs e)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
			{
				return;
			}

			AppUtilsClient.CheckActiveThrowMessage();

			if (!LimitUtils.Limit(706, OperatorLimit.Modify, 1))
			{
				return;
			}

			IHashObject temp = MainForm.Grid.SelectedRowData;
			int vchcode = temp.GetValue<Int32>("vchcode");
			// Force-finish checks existence and status only. Unlike modify and delete, it skips
			// CanDelBom, so an order that has already been used can still be finished.
			hintStr = "不能强制完成！";

			// 1.查看该单是否存在
			CheckBomExist(vchcode);
			// 2.该单状态是否符合强制完成
			CheckBomStatus(vchcode);

			//确认框(新)
			GraspMessageBox.Confirm("该派工单完成后不能恢复，确认要强制完成吗？", (onOK) =>
			{
				if (!onOK)
				{
					return;
				}

				Service.ExecuteNonQuerySQL(vchcode, 0, (result) =>
				{
					UIUtils.CheckError((result == 0), "强制完成失败，请稍后重试！");
					LoadBrGridData();
				});
			});
		}

		// 检查该单是否可以强制完成或者修改或者删除
		public void CheckBomStatus(int vchcode)
		{
			// 1.如果单据在单据表中已经完成，则强制完成失败，删除或修改失败
			// 2.如果单据的任务单下的单据都为完成，则强制成功
			var dataList = Service.ExecuteSQL(vchcode, 2);

			// A missing or empty result passes the check silently. Existence is handled by
			// CheckBomExist instead.
			if (dataList == null || dataList.Count == 0)
			{
				return;
			}

			IHashObject hash = (IHashObject)dataList[0];

			// 如果返回是空或者返回没有数据
			if (hash == null || hash.Count == 0)
			{
				return;
			}

			// Either flag marks the order as done, and a missing key counts as 0. Example:
			// bomptypeover 0 and userover 1 reports "该派工单已经完成，不能修改!" during a modify.
			if (hash.GetValue<int>("bomptypeover", 0) == 0 && hash.GetValue<int>("userover", 0) == 0)
			{
				return;
			}

			UIUtils.CheckError(true, "该派工单已经完成，" + hintStr);
		}

		// 检查该单是否存在
		public void CheckBomExist(int vchcode)
		{
			var dataList = Service.ExecuteSQL(vchcode, 0);

			// An error is raised when the query returns no rows.
			UIUtils.CheckError(dataList == null || dataList.Count == 0, "该派工单可能已经被删除，" + hintStr);
		}

		// 该单是否满足删除条件，被使用过的单据不能修改或者删除
		public void CanDelBom(int vchcode)
		{
			var dataList = Service.ExecuteSQL(vchcode, 1);

			// Reversed sense: any returned row means the order is referenced elsewhere.
			UIUtils.CheckError(dataList != null && dataList.Count > 0, "该派工单已经被使用，" + hintStr);
		}

		// 自定义初始化
		protected override void InitPage()
		{
			Form.Title = "派工单查询";
			MainForm.PageTitle.Text = Form.Title;

			// 查找数据
			DropDownEdit Filter = new DropDownEdit();
			Filter.Label = "过滤";
			// This name lets FindControl<DropDownEdit>("Filter") in LoadBrGridData and
			// DoRedWordChange locate the control.
			Filter.Name = "Filter";
			Filter.DropDownStyle = DropDownStyle.DropDownList;
			// The selection is set before Change is attached, so this initial value does not
			// trigger a refresh.
			Filter.SelectedIndex = 0;
			Filter.Change += new EventHandler(DoRedWordChange);
			Galbenia.Windows.Controls.ListItem ListItem1 = new Galbenia.Windows.Controls.ListItem();
			ListItem1.Text = "全部显示";
			ListItem1.Value = "0";
			Filter.Items.Add(ListItem1);
			Galbenia.Windows.Controls.ListItem ListItem2 = new Galbenia.Windows.Controls.ListItem();
			ListItem2.Text = "未完成";
			ListItem2.Value = "1";
			Filter.Items.Add(ListItem2);
			Galbenia.Windows.Controls.ListItem ListItem3 = new Galbenia.Windows.Controls.ListItem();
			ListItem3.Text = "已完成";
			ListItem3.Value = "2";
			Filter.Items.Add(ListItem3);
			// Each control is registered in Controls, which FindControl searches, and also placed
			// in a toolbar area for display.
			MainForm.Controls.Add(Filter);
			MainForm.ThirdRight.Items.Add(Filter);

			GraspButton ConditionQuery = new GraspButton();
			ConditionQuery.Text = "查询条件";
			ConditionQuery.Name = "ConditionQuery";
			ConditionQuery.Click += new EventHandler(DoConditionQuery);
			MainForm.Controls.Add(ConditionQuery);
			MainForm.BottomLeft.Items.Add(ConditionQuery);

			GraspButton BillView = new GraspButton();
			BillView.Text = "查看单据";
			BillView.Name = "BillView";
			BillView.Click += new EventHandler(DoBillView);
			MainForm.Controls.Add(BillView);
			MainForm.BottomLeft.Items.Add(BillView);

			GraspButton bAdd = new GraspButton();
			bAdd.Text = "新增";
			bAdd.Name = "bAdd";
			bAdd.Click += new EventHandler(DoAdd);
			MainForm.Controls.Add(bAdd);
			MainForm.BottomLeft.Items.Add(bAdd);

			GraspButton bCopy = new GraspButton();
			bCopy.Text = "复制";
			bCopy.Name = "bCopy";
			bCopy.Click += new EventHandler(DoCopy);
			MainForm.Controls.Add(bCopy);
			MainForm.BottomLeft.Items.Add(bCopy);

			GraspButton bModify = new GraspButton();
			bModify.Text = "修改";
			bModify.Name = "bModify";
			bModify.Click += new EventHandler(DoModify);
			MainForm.Controls.Add(bModify);
			MainForm.BottomLeft.Items.Add(bModify);

			GraspButton bDelete = new GraspButton();
			bDelete.Text = "删除";
			bDelete.Name = "bDelete";
			bDelete.Click += new EventHandler(DoDelete);
			MainForm.Controls.Add(bDelete);
			MainForm.BottomLeft.Items.Add(bDelete);

			GraspButton bFinish = new GraspButton();
			bFinish.Text = "强制完成";
			bFinish.Name = "bFinish";
			bFinish.Click += new EventHandler(DoFinish);
			MainForm.Controls.Add(bFinish);
			MainForm.BottomLeft.Items.Add(bFinish);

			// Grid distributing is switched off only once the grid has loaded.
			MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
			MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
		}
	}
}
