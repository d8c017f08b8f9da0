/*
 * Backs a form with five grids of price types, addressed as Grid1 to Grid5 and by an index of 0 to
 * 4 throughout: sale prices, sale discounts, consignment commission rates, purchase prices and
 * purchase discounts. Add buttons append a row numbered one past the highest in that grid. Cell
 * edits flag loaded rows through operatestate, and the up and down buttons swap neighbouring rows.
 * A delete asks for confirmation and, for rows with a pricetypeid, goes through the service first.
 * OK validates display names grid by grid, then sends the rows of all five grids in one list and
 * closes the form.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Service
{
	/// <summary>
	/// Form gives typed access to Grid1 through Grid5, and Service is the proxy whose calls answer
	/// through callbacks.
	/// </summary>
	public class FuPriceConfigAction : PageAction<FuPriceConfigForm, FuPriceConfigServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		
		/// <summary>
		/// The clicked button's name picks the grid. A name outside the five cases leaves index 0,
		/// so the row goes to Grid1. The grid is found by the name Grid{index+1}, and its own
		/// DataSource list is passed on, so pubAdd appends to the list the grid shows.
		/// </summary>
		internal void doAdd(object sender, EventArgs e)
		{
			int index = 0;
			string tableName = ((ButtonBase)sender).Name;
			IList list;
			switch (tableName)
			{
				case "xsjg": index = 0; break;
				case "xjzk": index = 1; break;
				case "scccl": index = 2; break;
				case "cgjg": index = 3; break;
				case "cgzk": index = 4; break;
			}
			list = Form.GetControl<DataGrid>(string.Format("Grid{0}", index + 1)).DataSource;
			pubAdd(index, list);
		}
		
		/// <summary>
		/// Finds the highest number behind each row's pricetypeid prefix and appends a row one
		/// higher. The lengths cut off match the prefixes built below: 4 for YSSJ, YSZK and YSKL, 5
		/// for YSCGJ and 6 for YSCGZK. For example, Grid1 holding LSSJ1, YSSJ1 and YSSJ3 skips
		/// LSSJ1, reads 1 and 3, and adds YSSJ4 with sortlevel 4. Gaps are not refilled, and an
		/// empty grid starts at 1.
		/// </summary>
		private void pubAdd(int index, IList list)
		{
			int i = 0, code = 0, j = 0;
			
			for (i = 0; i < list.Count; i++)
			{
				string code1 = ((IHashObject)list[i])["pricetypeid"].ToString();
				// LSSJ1 is kept out of the numbering, so it never raises the next number.
				if (code1 == "LSSJ1") continue;
				if (index == 0 || index == 1 || index == 2)
				{
					// Every other id must end, after its prefix, in digits that Convert.ToInt16
					// accepts. Otherwise the conversion throws FormatException or
					// OverflowException and no row is added.
					j = Convert.ToInt16(AppUtils.Right(code1, code1.Length - 4));
					if (j > code) code = j;
				}
				else if (index == 3)
				{
					j = Convert.ToInt16(AppUtils.Right(code1, code1.Length - 5));
					if (j > code) code = j;
				}
				else if (index == 4)
				{
					j = Convert.ToInt16(AppUtils.Right(code1, code1.Length - 6));
					if (j > code) code = j;
				}
			}
			// i is reused here as the new suffix: the highest found plus one.
			i = code + 1;
			IHashObject data = new HashObject();

			switch (index)
			{
				case 0:
					data["pricetypeid"] = "YSSJ" + i;
					data["pricename"] = "预设售价" + i;
					data["displayname"] = "预设售价" + i;
					data["type"] = "S";
					break;
				case 1:
					data["pricetypeid"] = "YSZK" + i;
					data["pricename"] = "预设折扣" + i;
					data["displayname"] = "预设折扣" + i;
					data["type"] = "D";
					break;
				case 2:
					data["pricetypeid"] = "YSKL" + i;
					data["pricename"] = "预设抽成率" + i;
					data["displayname"] = "预设抽成率" + i;
					data["type"] = "M";
					break;
				case 3:
					data["pricetypeid"] = "YSCGJ" + i;
					data["pricename"] = "预设采购价" + i;
					data["displayname"] = "预设采购价" + i;
					data["type"] = "B";
					break;
				case 4:
					data["pricetypeid"] = "YSCGZK" + i;
					data["pricename"] = "预设采购折扣" + i;
					data["displayname"] = "预设采购折扣" + i;
					data["type"] = "K";
					break;
			}

			// The suffix doubles as sortlevel. operatestate 1 is a value that the doChange
			// handlers leave alone, unlike 0.
			data["sortlevel"] = i;
			data["issystem"] = 0;
			data["operatestate"] = 1;
			list.Add(data);
			
			// Redraws the grid from the list that now holds the new row.
			Form.GetControl<DataGrid>(string.Format("Grid{0}", index + 1)).Refresh(list);
		}
		
		/// <summary>
		/// Has no body, so begin-edit events on the grids change nothing here.
		/// </summary>
		internal void doEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
		}

		/// <summary>
		/// The grid that owns the clicked delete column picks the index, the same way button names
		/// do in doAdd, and again falls back to 0.
		/// </summary>
		internal void doDel(object sender, RowDeleteColumnClickEventArgs e)
		{
			int index = 0;
			string tableName = ((Column)sender).OwningGrid.Name;
			switch (tableName)
			{
				case "Grid1": index = 0; break;
				case "Grid2": index = 1; break;
				case "Grid3": index = 2; break;
				case "Grid4": index = 3; break;
				case "Grid5": index = 4; break;
			}
			var selectedData = (IHashObject)e.RowData;

			string pricename = selectedData.GetValue<string>("pricename");
			// Presets are protected by pricename, with a separate list for each grid. Grid1 and
			// Grid4 protect the retail price and presets 1 to 6, Grid2 and Grid5 protect presets 1
			// to 6, and Grid3 protects presets 1 to 4. A match shows a refusal and cancels the
			// delete.
			switch (index)
			{
				case 0:
					if (pricename == "零售价" || pricename == "预设售价1" || pricename == "预设售价2" || pricename == "预设售价3" || pricename == "预设售价4" || pricename == "预设售价5" || pricename == "预设售价6")
					{
						MessageBox.Show(string.Format("[{0}]为系统预设项，不允许删除！", pricename));
						e.Cancel = true;
						return;
					}
					break;
				case 1:
					if (pricename == "预设折扣1" || pricename == "预设折扣2" || pricename == "预设折扣3" || pricename == "预设折扣4" || pricename == "预设折扣5" || pricename == "预设折扣6")
					{
						MessageBox.Show(string.Format("[{0}]为系统预设项，不允许删除！", pricename));
						e.Cancel = true;
						return;
					}
					break;
				case 2:
					if (pricename == "预设抽成率1" || pricename == "预设抽成率2" || pricename == "预设抽成率3" || pricename == "预设抽成率4")
					{
						MessageBox.Show(string.Format("[{0}]为系统预设项，不允许删除！", pricename));
						e.Cancel = true;
						return;
					}
					break;
				case 3:
					if (pricename == "零售价" || pricename == "预设采购价1" || pricename == "预设采购价2" || pricename == "预设采购价3" || pricename == "预设采购价4" || pricename == "预设采购价5" || pricename == "预设采购价6")
					{
						MessageBox.Show(string.Format("[{0}]为系统预设项，不允许删除！", pricename));
						e.Cancel = true;
						return;
					}
					break;
				case 4:
					if (pricename == "预设采购折扣1" || pricename == "预设采购折扣2" || pricename == "预设采购折扣3" || pricename == "预设采购折扣4" || pricename == "预设采购折扣5" || pricename == "预设采购折扣6")
					{
						MessageBox.Show(string.Format("[{0}]为系统预设项，不允许删除！", pricename));
						e.Cancel = true;
						return;
					}
					break;
			}

			// The grid's own delete is always cancelled here. The row is removed later through
			// DeleteSelectedRow, once the user confirms and, where a call is made, the service
			// answers.
			e.Cancel = true;
			
			MessageBox.Confirm("是否确定删除该记录？", delegate(bool cresult) {
			                   	if (cresult)
			                   	{
			                   		// A row without a pricetypeid leaves the grid without any
			                   		// service call.
			                   		if (selectedData.GetValue<string>("pricetypeid") == null)
			                   		{
										MessageBox.Show("删除成功！", delegate {
				              			Form.GetControl<DataGrid>(string.Format("Grid{0}", index + 1)).DeleteSelectedRow();
														});
			                   		}
									else
									{
										// The callback gets an int. -1 reports that the price type
										// is in use, and any other non-zero value reports a failed
										// delete. The row is removed inside the success message's
										// callback.
										Service.RemovePriceSettings(selectedData,
										                          delegate(int result) {
										                          	UIUtils.CheckError(result == -1, "已被使用，不能被删除");
										                          	UIUtils.CheckError(result != 0, "删除失败");
										                          	MessageBox.Show("删除成功！", delegate {
										                          			Form.GetControl<DataGrid>(string.Format("Grid{0}", index + 1)).DeleteSelectedRow();
										                          		});
										                          }
										                          );
									}
								}
								}
			               );
		}

			/// <summary>
			/// Runs the same two checks on each grid in the order 1 to 5 and returns at the first
			/// problem, so nothing is saved until all five grids pass.
			/// </summary>
			internal void doOK(object sender, EventArgs e)
		{
			var list1 = ((DataGrid)Form.Grid1).DataSource;
			ArrayList pricename1 = new ArrayList();
			ArrayList name1 = new ArrayList();
			int i = 0;
			for (i = 0; i < list1.Count; i++)
			{
				pricename1.Add(((IHashObject)list1[i])["displayname"]);
				name1.Add(((IHashObject)list1[i])["pricename"]);
			}
			// CheckIsEmpty returns true when every display name is filled, hence the negation.
			if (!CheckIsEmpty(pricename1))
			{
				MessageBox.Show("销售价格有显示名称为空的情况");
				return;
			}

			// Compares every pair of display names within this grid only. tag ends both loops and
			// the method at the first equal pair, after one message naming both rows. The same
			// name may still appear in two different grids.
			int tag = 0;
			int p = 0;
			for (p = 0; p < pricename1.Count; p++)
			{
				int q = p + 1;
				for (q = p + 1; q < pricename1.Count; q++)
				{
					// ToString is safe to call on every entry, because the empty check above has
					// already rejected nulls.
					if (pricename1[p].ToString() == pricename1[q].ToString())
					{
						MessageBox.Show(string.Format("[{0}]的显示名称[{1}]和[{2}]的显示名称[{3}]相同了!", name1[p], pricename1[p], name1[q], pricename1[q]));
						tag = 1;
					}
					if (tag == 1) break;
				}
				if (tag == 1) break;
			}
			if (tag == 1) return;

			// Grid2 repeats the Grid1 checks with its own message, and Grid3 to Grid5 follow the
			// same pattern.
			var list2 = ((DataGrid)Form.Grid2).DataSource;
			ArrayList pricename2 = new ArrayList();
			ArrayList name2 = new ArrayList();
			for (i = 0; i < list2.Count; i++)
			{
				pricename2.Add(((IHashObject)list2[i])["displayname"]);
				name2.Add(((IHashObject)list2[i])["pricename"]);
			}
			if (!CheckIsEmpty(pricename2))
			{
				MessageBox.Show("销售折扣有显示名称为空的情况");
				return;
			}

			tag = 0;
			for (p = 0; p < pricename2.Count; p++)
			{
				int q = p + 1;
				for (q = p + 1; q < pricename2.Count; q++)
				{
					if (pricename2[p].ToString() == pricename2[q].ToString())
					{
						MessageBox.Show(string.Format("[{0}]的显示名称[{1}]和[{2}]的显示名称[{3}]相同了!", name2[p], pricename2[p], name2[q], pricename2[q]));
						tag = 1;
					}
					if (tag == 1) break;
				}
				if (tag == 1) break;
			}
			if (tag == 1) return;

			var list3 = ((DataGrid)Form.Grid3).DataSource;
			ArrayList pricename3 = new ArrayList();
			ArrayList name3 = new ArrayList();
			for (i = 0; i < list3.Count; i++)
			{
				pricename3.Add(((IHashObject)list3[i])["displayname"]);
				name3.Add(((IHashObject)list3[i])["pricename"]);
			}
			if (!CheckIsEmpty(pricename3))
			{
				MessageBox.Show("代销抽成率有显示名称为空的情况");
				return;
			}

			tag = 0;
			for (p = 0; p < pricename3.Count; p++)
			{
				int q = p + 1;
				for (q = p + 1; q < pricename3.Count; q++)
				{
					if (pricename3[p].ToString() == pricename3[q].ToString())
					{
						MessageBox.Show(string.Format("[{0}]的显示名称[{1}]和[{2}]的显示名称[{3}]相同了!", name3[p], pricename3[p], name3[q], pricename3[q]));
						tag = 1;
					}
					if (tag == 1) break;
				}
				if (tag == 1) break;
			}
			if (tag == 1) return;

			var list4 = ((DataGrid)Form.Grid4).DataSource;
			ArrayList pricename4 = new ArrayList();
			ArrayList name4 = new ArrayList();
			for (i = 0; i < list4.Count; i++)
			{
				pricename4.Add(((IHashObject)list4[i])["displayname"]);
				name4.Add(((IHashObject)list4[i])["pricename"]);
			}
			if (!CheckIsEmpty(pricename4))
			{
				MessageBox.Show("采购价格有显示名称为空的情况");
				return;
			}

			tag = 0;
			for (p = 0; p < pricename4.Count; p++)
			{
				int q = p + 1;
				for (q = p + 1; q < pricename4.Count; q++)
				{
					if (pricename4[p].ToString() == pricename4[q].ToString())
					{
						MessageBox.Show(string.Format("[{0}]的显示名称[{1}]和[{2}]的显示名称[{3}]相同了!", name4[p], pricename4[p], name4[q], pricename4[q]));
						tag = 1;
					}
					if (tag == 1) break;
				}
				if (tag == 1) break;
			}
			if (tag == 1) return;

			var list5 = ((DataGrid)Form.Grid5).DataSource;
			ArrayList pricename5 = new ArrayList();
			ArrayList name5 = new ArrayList();
			for (i = 0; i < list5.Count; i++)
			{
				pricename5.Add(((IHashObject)list5[i])["displayname"]);
				name5.Add(((IHashObject)list5[i])["pricename"]);
			}
			if (!CheckIsEmpty(pricename5))
			{
				MessageBox.Show("采购折扣有显示名称为空的情况");
				return;
			}

			tag = 0;
			for (p = 0; p < pricename5.Count; p++)
			{
				int q = p + 1;
				for (q = p + 1; q < pricename5.Count; q++)
				{
					if (pricename5[p].ToString() == pricename5[q].ToString())
					{
						MessageBox.Show(string.Format("[{0}]的显示名称[{1}]和[{2}]的显示名称[{3}]相同了!", name5[p], pricename5[p], name5[q], pricename5[q]));
						tag = 1;
					}
					if (tag == 1) break;
				}
				if (tag == 1) break;
			}
			if (tag == 1) return;

			// The five DataSource lists are read again and joined in grid order into one list.
			// Each row must be a HashObject for the cast to hold.
			var dSaleG = ((DataGrid)Form.Grid1).DataSource;
			var dSaleD = ((DataGrid)Form.Grid2).DataSource;
			var dCapD = ((DataGrid)Form.Grid3).DataSource;
			var dBuyG = ((DataGrid)Form.Grid4).DataSource;
			var dBuyD = ((DataGrid)Form.Grid5).DataSource;

			IList values = new HashObjectList();
			for (i = 0; i < dSaleG.Count; i++)
			{
				IHashObject row = (HashObject)dSaleG[i];
				values.Add(row);
			}
			for (i = 0; i < dSaleD.Count; i++)
			{
				IHashObject row = (HashObject)dSaleD[i];
				values.Add(row);
			}
			for (i = 0; i < dCapD.Count; i++)
			{
				IHashObject row = (HashObject)dCapD[i];
				values.Add(row);
			}
			for (i = 0; i < dBuyG.Count; i++)
			{
				IHashObject row = (HashObject)dBuyG[i];
				values.Add(row);
			}
			for (i = 0; i < dBuyD.Count; i++)
			{
				IHashObject row = (HashObject)dBuyD[i];
				values.Add(row);
			}
			Service.AutoDisableOwningForm = true;
			// The whole list goes in a single call. A result of -2 raises the concurrent-change
			// alert through CheckAlert, and Form.Close follows in the same callback.
			Service.SavePriceSettings(values,
									  result => {
									  UIUtils.CheckAlert(result == -2, "系统检测到并发操作，不予修改。关闭页面后请重试！");
									  Form.Close();
									  });
		}

		/// <summary>
		/// Returns false if any entry is null or empty, because Convert.ToString turns null into an
		/// empty string. An empty list returns true.
		/// </summary>
		private bool CheckIsEmpty(ArrayList array)
		{
			bool tag = true;
			for (int i = 0; i < array.Count; i++)
			{
				if (string.IsNullOrEmpty(Convert.ToString(array[i])))
				{
					tag = false;
				}
			}
			return tag;
		}

		/// <summary>
		/// After a cell change in Grid1, the selected row moves from operatestate 0 to 2. Rows at
		/// 1, which pubAdd adds, and rows already at 2 stay as they are. The value is unboxed as
		/// int, so operatestate must hold a boxed int.
		/// </summary>
		internal void doChange1(object sender, ColumnChangeEventArgs e)
		{
			IHashObject selectedData = Form.Grid1.SelectedRowData;
			if ((int)selectedData["operatestate"] == 0)
			{
				selectedData["operatestate"] = 2;
			}
		}
		
		/// <summary>
		/// Same as doChange1, for Grid2.
		/// </summary>
		internal void doChange2(object sender, ColumnChangeEventArgs e)
		{
			IHashObject selectedData = Form.Grid2.SelectedRowData;
			if ((int)selectedData["operatestate"] == 0)
			{
				selectedData["operatestate"] = 2;
			}
		}
		
		/// <summary>
		/// Same as doChange1, for Grid3.
		/// </summary>
		internal void doChange3(object sender, ColumnChangeEventArgs e)
		{
			IHashObject selectedData = Form.Grid3.SelectedRowData;
			if ((int)selectedData["operatestate"] == 0)
			{
				selectedData["operatestate"] = 2;
			}
		}
		
		/// <summary>
		/// Same as doChange1, for Grid4.
		/// </summary>
		internal void doChange4(object sender, ColumnChangeEventArgs e)
		{
			IHashObject selectedData = Form.Grid4.SelectedRowData;
			if ((int)selectedData["operatestate"] == 0)
			{
				selectedData["operatestate"] = 2;
			}
		}
		
		/// <summary>
		/// Same as doChange1, for Grid5.
		/// </summary>
		internal void doChange5(object sender, ColumnChangeEventArgs e)
		{
			IHashObject selectedData = Form.Grid5.SelectedRowData;
			if ((int)selectedData["operatestate"] == 0)
			{
				selectedData["operatestate"] = 2;
			}
		}
		#region 销售价格按钮事件

		/// <summary>
		/// Swaps the selected Grid1 row with the one above by writing each row's data into the
		/// other's position, then moves the selection so it follows the row. With the first row
		/// selected, preIndex is -1 and nothing happens.
		/// </summary>
		internal void doUpSale(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid1.SelectedRowIndex;
			int preIndex = rowIndex - 1;
			if (preIndex < 0 || preIndex >= Form.Grid1.RecordCount) return;
			IHashObject preRow = Form.Grid1.GetRowData(rowIndex);
			// Neither the moving row nor the row it would displace may be the retail price row, so
			// that row keeps its place in Grid1.
			UIUtils.CheckError(preRow.GetValue("pricename", "") == "零售价", "零售价不能搬移顺序");
			IHashObject row = Form.Grid1.GetRowData(preIndex);
			UIUtils.CheckError(row.GetValue("pricename", "") == "零售价", "零售价不能搬移顺序");
			Form.Grid1.ModifyRowData(rowIndex, row, true);
			Form.Grid1.ModifyRowData(preIndex, preRow, true);
			Form.Grid1.SelectedRowIndex = preIndex;
		}

		/// <summary>
		/// Mirror of doUpSale. A negative selection or the last row returns early; otherwise the
		/// row swaps with the one below.
		/// </summary>
		internal void doDownSale(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid1.SelectedRowIndex;
			int nextIndex = rowIndex + 1;
			if (rowIndex < 0 || nextIndex < 0 || nextIndex >= Form.Grid1.RecordCount) return;
			IHashObject preRow = Form.Grid1.GetRowData(rowIndex);
			UIUtils.CheckError(preRow.GetValue("pricename", "") == "零售价", "零售价不能搬移顺序");
			IHashObject row = Form.Grid1.GetRowData(nextIndex);
			UIUtils.CheckError(row.GetValue("pricename", "") == "零售价", "零售价不能搬移顺序");
			Form.Grid1.ModifyRowData(rowIndex, row, true);
			Form.Grid1.ModifyRowData(nextIndex, preRow, true);
			Form.Grid1.SelectedRowIndex = nextIndex;
		}
		/// <summary>
		/// The same swap as in Grid1, for Grid2 and without the retail price check.
		/// </summary>
		internal void doUpSaleD(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid2.SelectedRowIndex;
			int preIndex = rowIndex - 1;
			if (preIndex < 0 || preIndex >= Form.Grid2.RecordCount) return;
			IHashObject preRow = Form.Grid2.GetRowData(rowIndex);
			IHashObject row = Form.Grid2.GetRowData(preIndex);
			Form.Grid2.ModifyRowData(rowIndex, row, true);
			Form.Grid2.ModifyRowData(preIndex, preRow, true);
			Form.Grid2.SelectedRowIndex = preIndex;
		}

		internal void doDownSaleD(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid2.SelectedRowIndex;
			int nextIndex = rowIndex + 1;
			if (rowIndex < 0 || nextIndex < 0 || nextIndex >= Form.Grid2.RecordCount) return;
			IHashObject preRow = Form.Grid2.GetRowData(rowIndex);
			IHashObject row = Form.Grid2.GetRowData(nextIndex);
			Form.Grid2.ModifyRowData(rowIndex, row, true);
			Form.Grid2.ModifyRowData(nextIndex, preRow, true);
			Form.Grid2.SelectedRowIndex = nextIndex;
		}
		/// <summary>
		/// Purchase prices in Grid4 move with the same swap, and with no retail price check either.
		/// </summary>
		internal void doUpBuy(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid4.SelectedRowIndex;
			int preIndex = rowIndex - 1;
			if (preIndex < 0 || preIndex >= Form.Grid4.RecordCount) return;
			IHashObject preRow = Form.Grid4.GetRowData(rowIndex);
			IHashObject row = Form.Grid4.GetRowData(preIndex);
			Form.Grid4.ModifyRowData(rowIndex, row, true);
			Form.Grid4.ModifyRowData(preIndex, preRow, true);
			Form.Grid4.SelectedRowIndex = preIndex;
		}

		internal void doDownBuy(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid4.SelectedRowIndex;
			int nextIndex = rowIndex + 1;
			if (rowIndex < 0 || nextIndex < 0 || nextIndex >= Form.Grid4.RecordCount) return;
			IHashObject preRow = Form.Grid4.GetRowData(rowIndex);
			IHashObject row = Form.Grid4.GetRowData(nextIndex);
			Form.Grid4.ModifyRowData(rowIndex, row, true);
			Form.Grid4.ModifyRowData(nextIndex, preRow, true);
			Form.Grid4.SelectedRowIndex = nextIndex;
		}
		/// <summary>
		/// Purchase discounts in Grid5 move with the same swap.
		/// </summary>
		internal void doUpBuyD(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid5.SelectedRowIndex;
			int preIndex = rowIndex - 1;
			if (preIndex < 0 || preIndex >= Form.Grid5.RecordCount) return;
			IHashObject preRow = Form.Grid5.GetRowData(rowIndex);
			IHashObject row = Form.Grid5.GetRowData(preIndex);
			Form.Grid5.ModifyRowData(rowIndex, row, true);
			Form.Grid5.ModifyRowData(preIndex, preRow, true);
			Form.Grid5.SelectedRowIndex = preIndex;
		}

		internal void doDownBuyD(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid5.SelectedRowIndex;
			int nextIndex = rowIndex + 1;
			if (rowIndex < 0 || nextIndex < 0 || nextIndex >= Form.Grid5.RecordCount) return;
			IHashObject preRow = Form.Grid5.GetRowData(rowIndex);
			IHashObject row = Form.Grid5.GetRowData(nextIndex);
			Form.Grid5.ModifyRowData(rowIndex, row, true);
			Form.Grid5.ModifyRowData(nextIndex, preRow, true);
			Form.Grid5.SelectedRowIndex = nextIndex;
		}
		/// <summary>
		/// Commission rates in Grid3 move with the same swap.
		/// </summary>
		internal void doUpDX(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid3.SelectedRowIndex;
			int preIndex = rowIndex - 1;
			if (preIndex < 0 || preIndex >= Form.Grid3.RecordCount) return;
			IHashObject preRow = Form.Grid3.GetRowData(rowIndex);
			IHashObject row = Form.Grid3.GetRowData(preIndex);
			Form.Grid3.ModifyRowData(rowIndex, row, true);
			Form.Grid3.ModifyRowData(preIndex, preRow, true);
			Form.Grid3.SelectedRowIndex = preIndex;
		}

		internal void doDownDX(object sender, EventArgs e)
		{
			int rowIndex = Form.Grid3.SelectedRowIndex;
			int nextIndex = rowIndex + 1;
			if (rowIndex < 0 || nextIndex < 0 || nextIndex >= Form.Grid3.RecordCount) return;
			IHashObject preRow = Form.Grid3.GetRowData(rowIndex);
			IHashObject row = Form.Grid3.GetRowData(nextIndex);
			Form.Grid3.ModifyRowData(rowIndex, row, true);
			Form.Grid3.ModifyRowData(nextIndex, preRow, true);
			Form.Grid3.SelectedRowIndex = nextIndex;
		}
		#endregion




		/// <summary>
		/// Hands an existing form to the base class.
		/// </summary>
		public FuPriceConfigAction(FuPriceConfigForm form) : base(form) {}
		public FuPriceConfigAction() {}
		
		protected override FuPriceConfigForm CreateForm()
		{
			// Loads the layout from the gaml resource. The names Grid1 to Grid5 and the five
			// add-button names used above must exist in it.
			return GamlReader.LoadForm<FuPriceConfigForm>("Service/FuPriceConfig.gaml");
		}
	}
}
