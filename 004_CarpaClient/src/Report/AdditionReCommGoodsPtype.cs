/*
 * Shows a stock report per product for one of two modes, set by the "mode" page parameter, either
 * as a tree by product class or as a flat list when "flag" is 1. Page parameters drive everything.
 * "flag" and "mode" choose the titles, grid layout and column captions. The handlers write
 * "btypeid", "filter" and "parid", then reload the current grid page with them. InitPage builds
 * the controls and hooks the grid events. Before each bind, columns are masked by permission, and
 * in tree view the first load runs when the grid is loaded. The detail and list buttons open modal
 * dialogs whose Ok handlers copy parameters into a new page opened with ExecuteMDI.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CarpaClientScheme.Report;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;

namespace CarpaClient.Report
{
	public class AdditionReCommGoodsPtype : ReportPage<CarpaServer.Report.Proxy.AdditionReCommGoodsPtypeServiceProxy>
	{
		#region PageParams

		#region Business

		/// <summary>
		/// True only when "flag" is 1. A missing flag reads as 0, which gives the tree view.
		/// DoShowList sets flag to 1 on the pages it opens.
		/// </summary>
		private bool IsList
		{
			get
			{
				return PageParams.GetValue<int>("flag", 0) == 1 ? true : false;
			}
		}

		/// <summary>
		/// True only when "mode" is 1. Any other value, or no value, selects the other mode.
		/// </summary>
		private bool IsEntrust
		{
			get
			{
				return PageParams.GetValue<int>("mode", 0) == 1 ? true : false;
			}
		}

		#endregion

		#endregion

		#region UI

		/// <summary>
		/// Returns the permission id for this page: 298 in entrust mode, otherwise 294.
		/// </summary>
		public override int Limit()
		{
			int limit = IsEntrust ? 298 : 294;
			return limit;
		}

		/// <summary>
		/// Besides building the columns, this sets the print report name and MainAction.isTree.
		/// ConfigID picks one of four saved grid layouts by mode and view, and the amount column
		/// caption changes with the mode.
		/// </summary>
		protected override IList<Column> AppendGridColumns()
		{
			if (!IsList)
			{
				MainForm.PrintReport.ReportName = IsEntrust ? "委托库存查询表" : "受托库存查询表";
			}
			else
			{
				MainForm.PrintReport.ReportName = IsEntrust ? "委托库存查询列表" : "受托库存查询列表";
			}
			MainAction.isTree = !IsList;

			var columns = new List<Column>();
			if (!IsEntrust)
			{
				if (!IsList)
				{
					MainForm.Grid.ConfigID = 287;

					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
					columns.Add(HHColumn.QtyColumn("数量", "qty"));
					columns.Add(HHColumn.TotalColumn("受托库存金额", "taxtotal"));
					columns.Add(HHColumn.TotalColumn("成本金额", "costtotal"));
				}
				else
				{
					MainForm.Grid.ConfigID = 363;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
					columns.Add(HHColumn.QtyColumn("数量", "qty"));
					columns.Add(HHColumn.TotalColumn("受托库存金额", "taxtotal"));
					columns.Add(HHColumn.TotalColumn("成本金额", "costtotal")); 
				}
			}
			else
			{
				if (!IsList)
				{
					MainForm.Grid.ConfigID = 288;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
					columns.Add(HHColumn.QtyColumn("数量", "qty"));
					columns.Add(HHColumn.TotalColumn("委托库存金额", "taxtotal"));
					columns.Add(HHColumn.TotalColumn("成本金额", "costtotal"));
				}
				else
				{
					MainForm.Grid.ConfigID = 371;
					columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
					columns.Add(HHColumn.QtyColumn("数量", "qty"));
					columns.Add(HHColumn.TotalColumn("委托库存金额", "taxtotal"));
					columns.Add(HHColumn.TotalColumn("成本金额", "costtotal"));
				}
			}


			return columns;
		}

		#endregion

		#region 细单数据刷新

		/// <summary>
		/// Sets parid before reloading. Tree view uses the given atypeid. List view turns ptypeid
		/// into a prefix pattern, so "0001" becomes "0001%", while "" or "00000" becomes "%" and
		/// matches everything.
		/// </summary>
		public void LoadBrGridData(string atypeid)
		{
			if (!IsList)
			{
				PageParams["parid"] = atypeid;
			}
			else
			{
				var ptypeid = PageParams.GetValue<string>("ptypeid");
				if (ptypeid == "" || ptypeid == "00000")
				{
					PageParams["parid"] = "%";
				}
				else
				{
					PageParams["parid"] = ptypeid + "%";
				}
			}
			// Row and page are read before the refresh so the callback can reselect the same row
			// index on the same page.
			int rowindex = MainForm.Grid.SelectedRowIndex;
			int pageIndex = MainForm.Grid.Pager.PageIndex;
			MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
			{
				ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
			});
		}

		#endregion

		#region 菜单动作

		/// <summary>
		/// Stops unless a row is selected and permission 314 allows queries, then asks for a
		/// numeric input. On Ok, it merges the dialog result with fixed values chosen by IsEntrust,
		/// the selected row's ptypeid and this page's btypeid, and opens a BookReComm page with
		/// them. The row is read when Ok fires, not when the dialog opens.
		/// </summary>
		internal void DoDetail(object sender, EventArgs e)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
			{
				return;
			}
			if (!LimitUtils.Limit(314, OperatorLimit.Query, 1))
			{
				return;
			}

			var action = new InputBasePageAction();
			var inputMode = new InputMode 
			{
				DataMode = InputDataMode.Number,
				Lable = { InputUnit.EntrustPtype }
			};
			action.PageParams["mode"] = inputMode;
			action.Form.Ok += (sender1, e1) =>
			{
				IHashObject row = MainForm.Grid.SelectedRowData;
				var data = action.result;
				data["flag"] = IsEntrust ? 4 : 0;
				data["mode"] = IsEntrust ? "U" : "X";
				data["ktypeid"] = IsEntrust ? "9999900002" : "9999900003";
				data["atypeid"] = "";
				data["ptypeid"] = row.GetValue<string>("ptypeid");
				data["btypeid"] = PageParams.GetValue<string>("btypeid");
				data["etypeid"] = "";
				data["dtypeid"] = "00000";
				data["ztypeid"] = "00000";
				data["period"] = "PERIOD";
				data["ktypeid2"] = "00000";
				data["vchtype"] = 0;
				data["operator"] = UserInfo.UserID;

				var bookRecomm = new BookReComm();
				data.CopyTo(bookRecomm.PageParams);
				bookRecomm.ExecuteMDI();

			};
			action.ExecuteModal();
		}

		/// <summary>
		/// The list-style dialog offers two choices: index 0 lists every product ("00000"), and
		/// index 1 lists the selected class, which raises an error for a row whose sonnum is 0 or
		/// less. The new page copies these parameters, switches to list view and drops "filter". It
		/// then derives parid in the same way as LoadBrGridData.
		/// </summary>
		internal void DoShowList(object sender, EventArgs e)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
			{
				return;
			}
			IHashObject data = MainForm.Grid.SelectedRowData;
			var action = new GetListStyleAction();
			action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(
				"ptype", data.GetValue<string>("ptypeid"), "pfullname");
			action.Form.Ok += (sender1, e1) =>
			{
				int selValue = action.Form.ListStyle.SelectedIndex;
				if (data.GetValue<int>("sonnum") <= 0 && selValue == 1)
				{
					action.Form.Close();
					UIUtils.CheckError(true, string.Format("只能对一类商品进行列表!"));
				}
				var ed = new AdditionReCommGoodsPtype();
				PageParams.CopyTo(ed.PageParams);
				ed.PageParams["flag"] = 1;
				ed.PageParams.Remove("filter");
				ed.PageParams["ptypeid"] = selValue == 0 ? "00000" : data.GetValue<string>("ptypeid");
				var ptypeid = ed.PageParams.GetValue<string>("ptypeid");
                if (ptypeid == "" || ptypeid == "00000")
				{
					ed.PageParams["parid"] = "%";
				}
				else
				{
					ed.PageParams["parid"] = ptypeid + "%";
				}
				ed.ExecuteMDI();
			};
			action.ExecuteModal();
		}

		#endregion

		#region 事件

		/// <summary>
		/// Copies the selector value into btypeid. An empty value or "00000" shows the all-units
		/// caption. The same page is then reloaded and the selected row kept.
		/// </summary>
		internal void DoEditChange(object sender, EventArgs e)
		{
			PageParams["btypeid"] = MainForm.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Value;
			if (PageParams.GetValue<string>("btypeid") == "" || PageParams.GetValue<string>("btypeid") == "00000")
			{
				MainForm.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Text = "全部单位";
			}
			int rowindex = MainForm.Grid.SelectedRowIndex;
			int pageIndex = MainForm.Grid.Pager.PageIndex;
			MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
			{
				ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
			});
		}

		/// <summary>
		/// Runs before each bind, so masking and board visibility are applied again on every
		/// reload.
		/// </summary>
		internal void DoBeforeBind(object sender, EventArgs e)
		{
			CheckLimit();
			IsShowTree();
		}

		/// <summary>
		/// Without permission 403, non-entrust mode masks both taxtotal and costtotal, while
		/// entrust mode masks only costtotal. Entrust mode also masks taxtotal without permission
		/// 846, so a user lacking both permissions sees both columns masked.
		/// </summary>
		private void CheckLimit()
		{
			#region 成本

			if (!LimitUtils.Limit(403, OperatorLimit.Query, 0))
			{
				if (!IsEntrust)
				{
					ReportCommon.ReplaceToMack(MainForm.Grid, "taxtotal", "costtotal");
				}
				else
				{
					ReportCommon.ReplaceToMack(MainForm.Grid, "costtotal");
				}
			}

			#endregion

			#region 委托单价和金额

			if (IsEntrust && !LimitUtils.Limit(846, OperatorLimit.Query, 0))
			{
				ReportCommon.ReplaceToMack(MainForm.Grid, "taxtotal");
			}

			#endregion
		}

		/// <summary>
		/// Tree view makes its first load through DoEditChange, which reads the Btype selector.
		/// List view has no selector, so it fills the label with the unit's name instead, reading
		/// an empty btypeid as "00000".
		/// </summary>
		internal void DoLoaded(object sender, EventArgs e)
		{
			if (IsList)//列表
			{
				MainForm.Grid.AllowDistributing = true;
			}
			ReportCommon.SetFBBGridMenuFFH(MainForm.Grid, IsList, false);

			if (IsEntrust)
			{
				LimitUtils.Limit(403, OperatorLimit.Query, 0);
			}

			if (!IsList) DoEditChange(sender, e);
			else
			{
				MainForm.FindControl<TextLabel>("Btypelab").Text =
					AppUtilsClient.GetBaseInfoCacheKeyValue("btype",
						PageParams.GetValue<string>("btypeid") == "" ? "00000" : PageParams.GetValue<string>("btypeid"), "bfullname").ToString();
			}
		}

		/// <summary>
		/// Only leaf rows (sonnum 0) open the detail. Double-clicking a class row does nothing
		/// here.
		/// </summary>
		internal void DoRowDoubleClick(object sender, EventArgs e)
		{
			if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
			{
				return;
			}
			IHashObject row = MainForm.Grid.SelectedRowData;
			if (row.GetValue<int>("sonnum") == 0)
			{
				DoDetail(sender, e);
			}
		}

		#endregion

		#region 点击显示树

		/// <summary>
		/// Shows the board only in tree view.
		/// </summary>
		public override void IsShowTree()
		{
			ReportCommon.IsShowBoard(MainForm, !IsList);
		}

		#endregion

		#region Init

		/// <summary>
		/// Control names must match the FindControl lookups elsewhere: "Btype" and "Filter" exist
		/// only in tree view, and "Btypelab" only in list view.
		/// </summary>
		protected override void InitPage()
		{
			#region Form

			if (!IsList)
			{
				Form.Title = IsEntrust ? "委托库存查询" : "受托库存查询";
			}
			else
			{
				Form.Title = IsEntrust ? "委托库存查询列表" : "受托库存查询列表";
			}
			MainForm.PageTitle.Text = Form.Title;

			#endregion

			#region FirstLeftControls

			if (!IsList)
			{
				var btype = new GraspControls.GraspXWSelectorEdit
				{
					Name = "Btype",
					Width = 250,
					Label = "单位全名",
					ModeName = "balltypemode",
					TypeName = "btype",
					DataField = "btypeid",
					DisplayField = "pfullname"
				};
				btype.Change += new EventHandler(DoEditChange);
				btype.LostFocus += (sender, e) =>
				{
					// An empty selector reverts to the all-units caption when focus leaves.
					if (btype.Text == "") btype.Text = "全部单位";
				};

				btype.LabelAlignLength = 4;
				MainForm.Controls.Add(btype);
				MainForm.SecondLeft.Items.Add(btype);

				var layer = new DropDownEdit();
				layer.Label = "过滤";
				layer.Name = "Filter";
				layer.Width = 140;
				layer.SelectedIndex = 0;
				layer.DropDownStyle = DropDownStyle.DropDownList;
				// Stores the selected index as "filter": 0 shows all rows, 1 hides zero-quantity
				// rows, 2 shows only zero-quantity rows. Focus goes back to the dropdown once the
				// refresh finishes.
				layer.Change += (sender, e) =>
				{
					int val = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
					PageParams["filter"] = val;
					int rowindex = MainForm.Grid.SelectedRowIndex;
					int pageIndex = MainForm.Grid.Pager.PageIndex;
					MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
					{
						ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
						MainForm.FindControl<DropDownEdit>("Filter")
						.Focus();
					});
				};
				var p1 = new ListItem();
				p1.Text = "全部显示";
				p1.Value = 0;
				layer.Items.Add(p1);

				var p2 = new ListItem();
				p2.Text = "不显示数量为0的行";
				p2.Value = 1;
				layer.Items.Add(p2);

				var p3 = new ListItem();
				p3.Text = "只显示数量为0的行";
				p3.Value = 2;
				layer.Items.Add(p3);
				MainForm.Controls.Add(layer);
				MainForm.SecongRight.Items.Add(layer);
			}
			else
			{
				var btypelab = new TextLabel
				{
					Width = 150,
					Name = "Btypelab",
					Label = "往来单位:"
				};
				MainForm.Controls.Add(btypelab);
				MainForm.SecondLeft.Items.Add(btypelab);
			}
			#endregion

			#region BottomLeftControls

			var detail = new GraspControls.GraspButton();
			detail.Text = "明细账本";
			detail.Name = "Detail";
			detail.Click += DoDetail;
			MainForm.Controls.Add(detail);
			MainForm.BottomLeft.Items.Add(detail);

			#endregion

			#region DataGrid

			// The grid passes child class ids under "parid" and takes type ids from "ptypeid", the
			// same keys that LoadBrGridData and DoShowList set.
			MainForm.Grid.ParentIdParam = "parid";
			MainForm.Grid.TypeIdField = "ptypeid";
			if (!IsList)
			{
				var showlist = new GraspControls.GraspButton();
				showlist.Text = "列表";
				showlist.Name = "ShowList";
				showlist.Click += DoShowList;
				MainForm.Controls.Add(showlist);
				MainForm.BottomLeft.Items.Add(showlist);

				#region 点击显示树

				// The tree board is set up only in tree view, and ShowFranchise is turned off
				// outside entrust mode.
				ReportCommon.ForBack(MainForm, false, "", "");
				MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
				if (!IsEntrust)
				{
					MainForm.BaseInfoTreeView.ShowFranchise = false;
				}

				#endregion

			}

			// Grid events are hooked after all controls exist, because DoLoaded and DoEditChange
			// look them up by name.
			MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
			MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
			MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);

			#endregion
		}

		#endregion
	}
}
