/*
 * Shows one kind of base record in a tick-box grid and lets the user push the ticked rows to the
 * service to synchronise or delete them, filter by codes, and, depending on the kind, sync stock
 * or serial numbers. The page parameter "mode" (1 to 5) picks the kind, and it decides the
 * columns, grid config, title, hidden buttons, Limit value and the mode passed to the service.
 * InitPage builds the buttons by name, and DoLoaded later finds them by those names, so InitPage
 * must run first. Each service reply is read by its "code" and "message": the user either sees a
 * message and then the same page is reloaded with the old row reselected, or sees an error dialog.
 * UpQty and UpSn work in steps: a reply of -2 asks the user whether to go on from the index the
 * server returns.
 */
using SelneFen.Other.SelveLio;
namespace CarpaClient.Report
{
	using CarpaClient.Common;
	using CarpaClient.Other.SelveLio;
	using Carpa.Collections;
	using Galbenia.Windows.Common;
	using Galbenia.Windows.Controls;
	using CarpaClient;
	using CarpaClient.Common;
	using CarpaClientScheme.Report;
	using CarpaServer.Report.Proxy;
	using GraspControls;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using Common = CarpaClient.Common;

	public class UpdateOnelyInfo : ReportPage<UpdateOnelyInfoServiceProxy>
	{
		/// <summary>
		/// Read from PageParams on every access, with 1 as the default, so a later change to
		/// PageParams["mode"] changes all mode-driven behaviour.
		/// </summary>
		private int mode => base.PageParams.GetValue<int>("mode", 1);

		public override void Initialize()
		{
			base.Initialize();
			// Clears "typeid" each time Initialize runs, including the extra run from
			// AppendGridColumns.
			base.PageParams["typeid"] = "";
		}

		/// <summary>
		/// Maps each mode to its own fixed value; any mode outside 1 to 5 returns 0.
		/// </summary>
		public override int Limit()
		{
			int result = 0;
			switch (mode)
			{
			case 1:
				result = 829;
				break;
			case 2:
				result = 830;
				break;
			case 3:
				result = 831;
				break;
			case 4:
				result = 832;
				break;
			case 5:
				result = 833;
				break;
			}
			return result;
		}

		protected override IList<Column> AppendGridColumns()
		{
			// Runs Initialize again, so base.Initialize runs a second time and "typeid" is cleared
			// again before the columns are built.
			Initialize();
			base.MainForm.Grid.IsReadOnly = false;
			base.MainForm.Grid.IsModifyOnly = true;
			IList<Column> list = new List<Column>();
			// The multi-select column comes first in every mode, and AllowHide is false so the
			// user cannot hide it; each case adds this one instance once.
			Column column = Common.HHColumn.MultSelectColumn(true);
			column.AllowHide = false;
			// A mode outside 1 to 5 matches no case, so the list stays empty and the title is
			// unchanged, but the "进入" log entry below is still written.
			switch (mode)
			{
			case 1:
				base.MainForm.Grid.ConfigID = 1199;
				base.Form.Title = "商品信息同步";
				base.MainForm.PageTitle.Text = base.Form.Title;
				list.Add(column);
				list.Add(Common.HHColumn.TextColumn("已同步", "upflag1"));
				list.Add(Common.HHColumn.PtypeColumn("pusercode,pfullname"));
				list.Add(Common.HHColumn.PPtypeColumn("ppusercode,ppfullname"));
				list.Add(Common.HHColumn.PtypeColumn("standard", "规格"));
				list.Add(Common.HHColumn.PtypeColumn("type", "型号"));
				list.Add(Common.HHColumn.PtypeColumn("area", "产地"));
				list.Add(Common.HHColumn.PriceColumn("零售价", "saleprice"));
				list.Add(Common.HHColumn.PriceColumn("预设售价1", "preprice1"));
				list.Add(Common.HHColumn.PriceColumn("预设售价2", "preprice2"));
				list.Add(Common.HHColumn.PriceColumn("预设售价3", "preprice3"));
				list.Add(Common.HHColumn.PtypeColumn("商品备注", "pcomment"));
				break;
			case 2:
				base.MainForm.Grid.ConfigID = 1200;
				base.Form.Title = "仓库信息同步";
				base.MainForm.PageTitle.Text = base.Form.Title;
				list.Add(column);
				list.Add(Common.HHColumn.TextColumn("已同步", "upflag1"));
				list.Add(Common.HHColumn.KtypeColumn("kusercode,kfullname"));
				list.Add(Common.HHColumn.KtypeColumn("person", "负责人"));
				list.Add(Common.HHColumn.KtypeColumn("tel", "负责人电话"));
				list.Add(Common.HHColumn.KtypeColumn("address", "仓库地址"));
				break;
			case 3:
				base.MainForm.Grid.ConfigID = 1201;
				base.Form.Title = "账户信息同步";
				base.MainForm.PageTitle.Text = base.Form.Title;
				list.Add(column);
				list.Add(Common.HHColumn.TextColumn("已同步", "upflag1"));
				list.Add(Common.HHColumn.AtypeColumn("ausercode,afullname"));
				list.Add(Common.HHColumn.AtypeColumn("acomment", "科目备注"));
				break;
			case 4:
				base.MainForm.Grid.ConfigID = 1202;
				base.Form.Title = "职员同步";
				base.MainForm.PageTitle.Text = base.Form.Title;
				list.Add(column);
				list.Add(Common.HHColumn.TextColumn("已同步", "upflag1"));
				list.Add(Common.HHColumn.EtypeColumn("eusercode,efullname"));
				list.Add(Common.HHColumn.EtypeColumn("departmentname", "职员部门"));
				list.Add(Common.HHColumn.EtypeColumn("tel", "职员电话"));
				list.Add(Common.HHColumn.EtypeColumn("ecomment", "职员备注"));
				break;
			case 5:
				base.MainForm.Grid.ConfigID = 1203;
				base.Form.Title = "操作员同步";
				base.MainForm.PageTitle.Text = base.Form.Title;
				list.Add(column);
				list.Add(Common.HHColumn.TextColumn("已同步", "upflag1"));
				// Mode 5 uses the same employee code field as mode 4, which is why DoSelected
				// filters both modes on "eusercode".
				list.Add(Common.HHColumn.EtypeColumn("eusercode,efullname"));
				list.Add(Common.HHColumn.EtypeColumn("ecomment", "职员备注"));
				break;
			}
			// Writes a log entry every time the columns are built, tagged with the title set just
			// above.
			BusinessComm.WriteLog(base.Form.Title, "进入", "", 0);
			return list;
		}

		private void DoBeforeBind(object sender, EventArgs e)
		{
		}

		private void DoLoaded(object sender, EventArgs e)
		{
			// Grid features are turned off before the mode-specific button changes.
			base.MainForm.Grid.AllowDistributing = false;
			base.MainForm.Grid.AllowCollapse = false;
			base.MainForm.Grid.AllowGrouping = false;
			base.MainForm.Grid.ShowFooter = false;
			switch (mode)
			{
			// Mode 1 retitles the stock button and then hides it, along with the serial-number and
			// show-all buttons.
			case 1:
			{
				GraspButton graspButton3 = base.MainForm.FindControl<GraspButton>("Upqty");
				graspButton3.Text = "条码同步";
				graspButton3.IsVisible = false;
				GraspButton graspButton4 = base.MainForm.FindControl<GraspButton>("BtnSnUp");
				graspButton4.IsVisible = false;
				GraspButton graspButton5 = base.MainForm.FindControl<GraspButton>("Allptype");
				graspButton5.IsVisible = false;
				break;
			}
			// Mode 2 hides only the show-all button; the serial-number button keeps the visibility
			// InitPage gave it from Product_Trade.
			case 2:
			{
				GraspButton graspButton6 = base.MainForm.FindControl<GraspButton>("Allptype");
				graspButton6.IsVisible = false;
				break;
			}
			// FindControl works here only because InitPage added every button to MainForm.Controls
			// under these names.
			case 3:
			{
				GraspButton graspButton8 = base.MainForm.FindControl<GraspButton>("Upqty");
				graspButton8.IsVisible = false;
				GraspButton graspButton9 = base.MainForm.FindControl<GraspButton>("Allptype");
				graspButton9.IsVisible = false;
				GraspButton graspButton10 = base.MainForm.FindControl<GraspButton>("BtnSnUp");
				graspButton10.IsVisible = false;
				break;
			}
			case 4:
			{
				GraspButton graspButton13 = base.MainForm.FindControl<GraspButton>("Upqty");
				graspButton13.IsVisible = false;
				GraspButton graspButton14 = base.MainForm.FindControl<GraspButton>("Allptype");
				graspButton14.IsVisible = false;
				GraspButton graspButton17 = base.MainForm.FindControl<GraspButton>("BtnSnUp");
				graspButton17.IsVisible = false;
				break;
			}
			case 5:
			{
				GraspButton graspButton18 = base.MainForm.FindControl<GraspButton>("Upqty");
				graspButton18.IsVisible = false;
				GraspButton graspButton19 = base.MainForm.FindControl<GraspButton>("Allptype");
				graspButton19.IsVisible = false;
				GraspButton graspButton23 = base.MainForm.FindControl<GraspButton>("BtnSnUp");
				graspButton23.IsVisible = false;
				break;
			}
			}
		}

		private void DoAllChoose(object sender, EventArgs e)
		{
			base.MainForm.Grid.SelectAll();
		}

		private void DoReverse(object sender, EventArgs e)
		{
			// The selected row index is saved before the grid is rebound, so the cursor row can be
			// restored afterwards.
			int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
			IList saveData = base.MainForm.Grid.SaveData();
			// A missing "selected" value counts as false. For example, rows with true, false and
			// no value become false, true and true.
			foreach (IHashObject item in saveData)
			{
				bool value = item.GetValue<bool>("selected", false);
				item["selected"] = !value;
			}
			// The flipped rows are bound back as a new DataSource so the grid redraws the tick
			// states.
			base.MainForm.Grid.DataSource = saveData;
			ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
		}

		private void DoUpdata(object sender, EventArgs e)
		{
			// With an empty grid the click does nothing, and no log entry is written.
			if (base.MainForm.Grid.DataSource.Count > 0)
			{
				UIUtils.CheckError(base.MainForm.Grid.SelectedItems.Count < 1, "请勾选要同步的基本信息！");
				// Sends only the ticked rows, together with the current mode.
				IHashObject hashObject = base.Service.UpdateMoneInfo(base.MainForm.Grid.SelectedItems, mode);
				int value = hashObject.GetValue("code", 0);
				string value2 = hashObject.GetValue("message", "");
				// For code 0 or -1 with a message, the message is shown first. When it closes, the
				// row index and page are read again and that page is reloaded. Any other code, or
				// an empty message, shows nothing.
				if ((value == 0 || value == -1) && value2 != "")
				{
					GraspMessageBox.Show(value2, delegate
					{
						int rowindex = base.MainForm.Grid.SelectedRowIndex;
						int pageIndex = base.MainForm.Grid.Pager.PageIndex;
						base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
						{
							ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
						});
					});
				}
				else if (value == 1)
				{
					// Code 1 opens ErrorShowAction modally. Its "mode" comes from the reply
					// (default 0), and the reply's "obj" hash is copied into its parameters.
					ErrorShowAction errorShowAction = new ErrorShowAction();
					errorShowAction.PageParams["mode"] = hashObject.GetValue("mode", 0);
					hashObject.GetValue<IHashObject>("obj", new HashObject()).CopyTo(errorShowAction.PageParams);
					errorShowAction.ExecuteModal();
				}
				// The log entry is written whatever code came back.
				BusinessComm.WriteLog(base.Form.Title, "同步", "", 0);
			}
		}

		private void DoDelete(object sender, EventArgs e)
		{
			if (base.MainForm.Grid.DataSource.Count > 0)
			{
				UIUtils.CheckError(base.MainForm.Grid.SelectedItems.Count < 1, "请勾选要删除的基本信息！");
				// Follows the same reply handling as DoUpdata, but calls the delete service.
				IHashObject hashObject = base.Service.DeleteMoneInfo(base.MainForm.Grid.SelectedItems, mode);
				int value = hashObject.GetValue("code", 0);
				string value2 = hashObject.GetValue("message", "");
				if ((value == 0 || value == -1) && value2 != "")
				{
					GraspMessageBox.Show(value2, delegate
					{
						int rowindex = base.MainForm.Grid.SelectedRowIndex;
						int pageIndex = base.MainForm.Grid.Pager.PageIndex;
						base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
						{
							ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
						});
					});
				}
				else if (value == 1)
				{
					ErrorShowAction errorShowAction = new ErrorShowAction();
					errorShowAction.PageParams["mode"] = hashObject.GetValue("mode", 0);
					hashObject.GetValue<IHashObject>("obj", new HashObject()).CopyTo(errorShowAction.PageParams);
					errorShowAction.ExecuteModal();
				}
				BusinessComm.WriteLog(base.Form.Title, "删除", "", 0);
			}
		}

		private void DoSelected(object sender, EventArgs e)
		{
			string sFilter = "";
			// Opens the code picker for the current mode and attaches an Ok handler to its form
			// after ExecuteModal is called.
			SelectCodeAction action = new SelectCodeAction();
			action.PageParams["mode"] = mode;
			action.ExecuteModal();
			((SelectCodeForm)action.Form).Ok += delegate(object serder1, CancelEventArgs e1)
			{
				// An empty code string leaves the filter and the grid unchanged.
				if (!string.IsNullOrEmpty(action.sCode))
				{
					switch (mode)
					{
					case 1:
						// sCode is placed as-is inside the parentheses, so it must already be a
						// list in the filter's syntax.
						sFilter = $"pusercode in ({action.sCode})";
						break;
					case 2:
						sFilter = $"kusercode in ({action.sCode})";
						break;
					case 3:
						sFilter = $"ausercode in ({action.sCode})";
						break;
					case 4:
						sFilter = $"eusercode in ({action.sCode})";
						break;
					case 5:
						sFilter = $"eusercode in ({action.sCode})";
						break;
					}
					base.PageParams["filter"] = sFilter;
					int rowindex = base.MainForm.Grid.SelectedRowIndex;
					int pageIndex = base.MainForm.Grid.Pager.PageIndex;
					// The filter holds for this one reload only. The callback clears it, so any
					// later reload, such as one after a sync, shows unfiltered rows.
					base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
					{
						base.PageParams["filter"] = "";
						ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
						BusinessComm.WriteLog(base.Form.Title, "查询", "", 0);
					});
				}
			};
		}

		private void DoRefrish(object sender, EventArgs e)
		{
			// Clears any filter and reloads the current page, then restores the previous row.
			base.PageParams["filter"] = "";
			int rowindex = base.MainForm.Grid.SelectedRowIndex;
			int pageIndex = base.MainForm.Grid.Pager.PageIndex;
			base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
			{
				ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
			});
		}

		private void DoUpqty(object sender, EventArgs e)
		{
			// Acts only in modes 1 and 2, and only when the grid has rows; the first step starts
			// at index 0.
			if ((mode == 1 || mode == 2) && base.MainForm.Grid.DataSource.Count > 0)
			{
				UIUtils.CheckError(base.MainForm.Grid.SelectedItems.Count < 1, "请勾选要进行库存同步的仓库！");
				UpQty(base.MainForm.Grid.SelectedItems, 0);
				BusinessComm.WriteLog(base.Form.Title, "同步库存", "", 0);
			}
		}

		public void UpQty(IList lists, int index)
		{
			// Sends Grid.SelectedItems and the start index. The reply carries "code", a string
			// flag under "true" (default "0"), and "message".
			IHashObject resu = base.Service.UpQty(base.MainForm.Grid.SelectedItems, index);
			int value = resu.GetValue("code", 0);
			string value2 = resu.GetValue("true", "0");
			string value3 = resu.GetValue("message", "");
			if ((value == 0 || value == -1) && value3 != "")
			{
				// Code -1 only shows the message, and the grid is not reloaded.
				if (value == -1)
				{
					GraspMessageBox.Show(value3, delegate
					{
					});
				}
				else if (value == 0 && value2 == "1")
				{
					GraspMessageBox.Show("同步库存完成！", delegate
					{
						int rowindex = base.MainForm.Grid.SelectedRowIndex;
						int pageIndex = base.MainForm.Grid.Pager.PageIndex;
						base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
						{
							ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
						});
					});
				}
			}
			else if (value == -2)
			{
				GraspMessageBox.Confirm(value3, delegate(bool Ok)
				{
					// If the user declines, completion is still reported and the page reloaded
					// when the flag is "1".
					if (!Ok)
					{
						if (value2 == "1")
						{
							GraspMessageBox.Show("同步库存完成！", delegate
							{
								int rowindex = base.MainForm.Grid.SelectedRowIndex;
								int pageIndex = base.MainForm.Grid.Pager.PageIndex;
								base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
								{
									ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
								});
							});
						}
					}
					else
					{
						// If the user confirms, the run resumes from the server's "index". For
						// example, a reply of -2 with index 50 leads to UpQty(lists, 50), which
						// means another round trip and possibly another prompt.
						index = resu.GetValue<int>("index");
						UpQty(lists, index);
					}
				});
			}
		}

		private void DoAllptype(object sender, EventArgs e)
		{
			// Does the same as DoRefrish: it clears the filter and reloads the current page.
			base.PageParams["filter"] = "";
			int rowindex = base.MainForm.Grid.SelectedRowIndex;
			int pageIndex = base.MainForm.Grid.Pager.PageIndex;
			base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
			{
				ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
			});
		}

		private void btnUpSnClick(object sender, EventArgs e)
		{
			// Serial-number sync starts at index 0 and runs in any mode, provided the grid has
			// rows and at least one row is ticked.
			if (base.MainForm.Grid.DataSource.Count > 0)
			{
				UIUtils.CheckError(base.MainForm.Grid.SelectedItems.Count < 1, "请勾选要进行序列号同步的仓库！");
				UpSn(base.MainForm.Grid.SelectedItems, 0);
				BusinessComm.WriteLog(base.Form.Title, "序列号同步", "", 0);
			}
		}

		public void UpSn(IList lists, int index)
		{
			// Uses the same reply keys and code meanings as UpQty.
			IHashObject resu = base.Service.UpSn(base.MainForm.Grid.SelectedItems, index);
			int value = resu.GetValue("code", 0);
			string value2 = resu.GetValue("true", "0");
			string value3 = resu.GetValue("message", "");
			if ((value == 0 || value == -1) && value3 != "")
			{
				if (value == -1)
				{
					GraspMessageBox.Show(value3, delegate
					{
					});
				}
				else if (value == 0 && value2 == "1")
				{
					GraspMessageBox.Show("序列号同步完成！", delegate
					{
						int rowindex = base.MainForm.Grid.SelectedRowIndex;
						int pageIndex = base.MainForm.Grid.Pager.PageIndex;
						base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
						{
							ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
						});
					});
				}
			}
			else if (value == -2)
			{
				GraspMessageBox.Confirm(value3, delegate(bool Ok)
				{
					if (!Ok)
					{
						if (value2 == "1")
						{
							GraspMessageBox.Show("序列号同步完成！", delegate
							{
								int rowindex = base.MainForm.Grid.SelectedRowIndex;
								int pageIndex = base.MainForm.Grid.Pager.PageIndex;
								base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
								{
									ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
								});
							});
						}
					}
					else
					{
						index = resu.GetValue<int>("index");
						// If the user confirms, an index equal to the number of rows passed in
						// means the run is finished, so no further call is made. For example, with
						// 120 rows passed in and a returned index of 120, completion is shown if
						// the flag is "1".
						if (lists.Count == index)
						{
							if (value2 == "1")
							{
								GraspMessageBox.Show("序列号同步完成！", delegate
								{
									int rowindex = base.MainForm.Grid.SelectedRowIndex;
									int pageIndex = base.MainForm.Grid.Pager.PageIndex;
									base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate
									{
										ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
									});
								});
							}
						}
						else
						{
							// Otherwise the run continues from the returned index, through the
							// same prompt cycle.
							UpSn(lists, index);
						}
					}
				});
			}
		}

		private void Doisprint(object sender, ColumnGetDisplayTextEventArgs e)
		{
			// An "upflag" of 1 shows a check mark; 0 or a missing value shows empty text.
			int value = ((IHashObject)e.RowData).GetValue<int>("upflag", 0);
			e.Text = ((value == 1) ? "√" : string.Empty);
		}

		protected override void InitPage()
		{
			// Print and Help are hidden for every mode.
			base.MainForm.Print.IsVisible = false;
			base.MainForm.Help.IsVisible = false;
			GraspButton graspButton = new GraspButton();
			graspButton.Text = "全选";
			graspButton.Name = "AllChoose";
			graspButton.Click += DoAllChoose;
			// Each button is added to MainForm.Controls so DoLoaded can find it by Name, and to
			// the bottom-left bar, where this order sets its position.
			base.MainForm.Controls.Add(graspButton);
			base.MainForm.BottomLeft.Items.Add(graspButton);
			GraspButton graspButton2 = new GraspButton();
			graspButton2.Text = "反选";
			graspButton2.Name = "Reverse";
			graspButton2.Click += DoReverse;
			base.MainForm.Controls.Add(graspButton2);
			base.MainForm.BottomLeft.Items.Add(graspButton2);
			GraspButton graspButton3 = new GraspButton();
			graspButton3.Text = "同步";
			graspButton3.Name = "Updata";
			graspButton3.Click += DoUpdata;
			base.MainForm.Controls.Add(graspButton3);
			base.MainForm.BottomLeft.Items.Add(graspButton3);
			GraspButton graspButton4 = new GraspButton();
			graspButton4.Text = "删除";
			graspButton4.Name = "Delete";
			graspButton4.Click += DoDelete;
			base.MainForm.Controls.Add(graspButton4);
			base.MainForm.BottomLeft.Items.Add(graspButton4);
			GraspButton graspButton5 = new GraspButton();
			graspButton5.Text = "查询";
			graspButton5.Name = "Selected";
			graspButton5.Click += DoSelected;
			base.MainForm.Controls.Add(graspButton5);
			base.MainForm.BottomLeft.Items.Add(graspButton5);
			GraspButton graspButton6 = new GraspButton();
			graspButton6.Text = "刷新";
			graspButton6.Name = "Refrish";
			graspButton6.Click += DoRefrish;
			base.MainForm.Controls.Add(graspButton6);
			base.MainForm.BottomLeft.Items.Add(graspButton6);
			GraspButton graspButton7 = new GraspButton();
			graspButton7.Text = "库存同步";
			graspButton7.Name = "Upqty";
			graspButton7.Click += DoUpqty;
			base.MainForm.Controls.Add(graspButton7);
			base.MainForm.BottomLeft.Items.Add(graspButton7);
			GraspButton graspButton8 = new GraspButton();
			graspButton8.Text = "显示全部商品";
			graspButton8.Name = "Allptype";
			graspButton8.Click += DoAllptype;
			base.MainForm.Controls.Add(graspButton8);
			base.MainForm.BottomLeft.Items.Add(graspButton8);
			GraspButton graspButton9 = new GraspButton();
			graspButton9.Text = "序列号同步";
			graspButton9.Name = "BtnSnUp";
			graspButton9.Click += btnUpSnClick;
			base.MainForm.Controls.Add(graspButton9);
			base.MainForm.BottomLeft.Items.Add(graspButton9);
			// The serial-number button is shown only when Product_Trade is 3, and DoLoaded may
			// hide it again for modes 1, 3, 4 and 5.
			graspButton9.IsVisible = (SysData.Product_Trade == 3);
			base.MainForm.Grid.BeforeDataBind += DoBeforeBind;
			// DoLoaded runs when the grid loads, after these buttons exist, and applies the
			// mode-specific button visibility.
			base.MainForm.Grid.Loaded += DoLoaded;
		}
	}
}
