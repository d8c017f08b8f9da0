/*
 * Builds and drives a sales report grid: one fixed set of product, category, colour, size and
 * auxiliary-attribute columns, then one column group per account set returned by the service.
 * Columns that start hidden are registered during initialization. The query option strings
 * "dlistfield" and "ddistdetailfield" then decide which columns are visible on each refresh. The
 * number of category levels shown comes from the "ptypecategory" query value. Just before binding,
 * the row count decides whether visible "$"-named columns merge equal cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.SysUtils;
using DalreMex;
using DalreMex.Base;
using DalreMex.SysUtils;
using Control = System.Windows.Controls.Control;

namespace CarpaClient.Report {
	public class PtypeSelloutAction : ReportTemplateAction {

		/// <summary>
		/// Registers the columns that start hidden, then subscribes to the grid's load and
		/// before-bind events, so base initialization must already have created this.Grid.
		/// </summary>
		public override void Initialize() {
			base.Initialize();

			//其他默认隐藏不需要显示的列
			this.RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
			this.RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
			this.RptGridColInitVisibleStateRegister.Add("ptypeid", false);
			this.RptGridColInitVisibleStateRegister.Add("assist1", false);
			this.RptGridColInitVisibleStateRegister.Add("assist2", false);
			this.RptGridColInitVisibleStateRegister.Add("assist3", false);
			this.RptGridColInitVisibleStateRegister.Add("assist4", false);
			this.RptGridColInitVisibleStateRegister.Add("assist5", false);
			this.RptGridColInitVisibleStateRegister.Add("assist6", false);
			this.RptGridColInitVisibleStateRegister.Add("assist7", false);
			this.RptGridColInitVisibleStateRegister.Add("assist8", false);
			this.RptGridColInitVisibleStateRegister.Add("colorid", false);
			this.RptGridColInitVisibleStateRegister.Add("sizeid", false);

			//固定列数据变更事件处理
			this.Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
			this.Grid.Loaded += new RoutedEventHandler(Grid_Loaded);


		}

		#region 事件处理

		/// <summary>
		/// On load, the grid starts with only the first category level visible, and only when that
		/// column is an XWBaseInfoColumn; query options widen this later.
		/// </summary>
		private void Grid_Loaded(object sender, RoutedEventArgs e) {
			// Both the key and the candidate are wrapped in commas so only whole names match; the
			// candidate is lowercased first.
			string dlhKey = ",ptypeid1,";
			DrpGrid DrpGrid = sender as DrpGrid;
			DrpGrid.ClearVisibleColumns();
			foreach (Column column in DrpGrid.Columns) {
				if (column is XWBaseInfoColumn && dlhKey.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1) {
					DrpGrid.AddVisibleColumn(column.DataField);
				}
			}
		}

		/// <summary>
		/// Casts DataSource to ICollection, so the source must implement it.
		/// </summary>
		private void Grid_BeforeDataBind(object sender, EventArgs e) {
			int count = ((ICollection)this.Grid.DataSource).Count; //数据条数
			foreach (Column column in this.Grid.Columns) {
				// Merging is enabled only for visible columns whose name contains "$" and only
				// when there are rows; every other column has merging switched off.
				if (column.IsVisible && column.ColumnName.Contains("$") && count != 0) column.AutoMerge = true;
				else column.AutoMerge = false;
			}
			// The default row count ends up equal to the data row count, so an empty source gives
			// zero rows.
			this.Grid.DefaultRowCount = count==0?0:count;
		}

		#endregion


		#region 重载

		/// <summary>
		/// Account sets come from GetMainZT; when none exist the user is told to set a default one,
		/// and the grid still gets the fixed columns with no account-set groups.
		/// </summary>
		protected override void InitRptGridColumns(XWGrid grid) {

			#region 计算帐套列

			IList ztList = base.Service.GetMainZT();
			if(ztList.Count==0) Galbenia.Windows.Common.MessageBox.Show("当前无默认帐套，请设置默认帐套");
			// Fixed base-info columns: three category levels, product, colour, size and eight
			// auxiliary attributes, each showing a code and name field or the attribute itself.
			var columnCollection = new List<TorvoDexColumnBase> {
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="ptypeid1", DisplayCaptions="商品类别1编号,商品类别1名称",DisplayFields = "pusercode,pfullname",
					 ColumnName = "ptypeid1", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="ptypeid2", DisplayCaptions="商品类别2编号,商品类别2名称",DisplayFields = "pusercode,pfullname",
					 ColumnName = "ptypeid2", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="ptypeid3", DisplayCaptions="商品类别3编号,商品类别3名称",DisplayFields = "pusercode,pfullname",
					 ColumnName = "ptypeid3", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="ptypeid", DisplayFields = "pusercode,pfullname",
					 ColumnName = "ptype", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="pctype", DataField="colorid", DisplayFields = "pcusercode,pcfullname",
					 ColumnName = "colorid", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="pstype", DataField="sizeid", DisplayFields = "psusercode,psfullname",
					 ColumnName = "sizeid", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist1", DisplayFields = "assist1",
					 ColumnName = "assist1", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist2", DisplayFields = "assist2",
					 ColumnName = "assist2", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist3", DisplayFields = "assist3",
					 ColumnName = "assist3", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist4", DisplayFields = "assist4",
					 ColumnName = "assist4", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist5", DisplayFields = "assist5",
					 ColumnName = "assist5", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist6", DisplayFields = "assist6",
					 ColumnName = "assist6", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist7", DisplayFields = "assist7",
					 ColumnName = "assist7", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() },
				   new TorvoDexColumnBase{ TypeName="ptype", DataField="assist8", DisplayFields = "assist8",
					 ColumnName = "assist8", IsVisible = true,ColumnType = typeof(XWBaseInfoColumn).ToString() }
			
			};
			// Each account set's five measure fields get its list index as a suffix. For example,
			// the second set yields saleqty1, percentquantity1, saleprice1, total1 and
			// percentttl1, so the data fields must follow the same order as ztList.
			for (int k = 0; k < ztList.Count; k++) {
				IHashObject item = (IHashObject)ztList[k];
				var ztColumn = new TorvoDexColumnBase {
					Caption = item.GetValue<string>("projztname"),
					ColumnName = item.GetValue<string>("projztname"),
					IsVisible = true,
					ColumnType = typeof(Galbenia.Windows.Controls.Column).ToString(),
					Children = new List<TorvoDexColumnBase> { 
						 new TorvoDexColumnBase{ Caption="销售数量", DataField="saleqty"+k.ToString(), DecimalScale=AppUtils.Pub_Qty, RoundMode=AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(NumberColumn).ToString() },
						 new TorvoDexColumnBase{ Caption="数量占比", DataField="percentquantity"+k.ToString(), DecimalScale=AppUtils.Pub_Qty, RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof(NumberColumn).ToString() },
						 new TorvoDexColumnBase{ Caption="均价", DataField="saleprice"+k.ToString(), DecimalScale=AppUtils.Pub_Qty, RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof(NumberColumn).ToString() },
						 new TorvoDexColumnBase{ Caption="金额", DataField="total"+k.ToString(), DecimalScale=AppUtils.Pub_Qty, RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof(NumberColumn).ToString() },
						 new TorvoDexColumnBase{ Caption="金额占比", DataField="percentttl"+k.ToString(), DecimalScale=AppUtils.Pub_Qty, RoundMode=AppUtils.DataDigits.Digits_QtyRound, IsVisible = true,ColumnType = typeof(NumberColumn).ToString() }
				}};
				columnCollection.Add(ztColumn);
			}
			// The fixed columns and the account-set groups are handed to the grid together in this
			// order.
			FzDrpGridUtils.AppendColumnByUser(grid, columnCollection);
			#endregion
		}


		/// <summary>
		/// Fills the chart X-axis choices from the dimensions chosen in "dlistfield", keeping only
		/// keys known to typeDict, which holds "branchid" alone.
		/// </summary>
		public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queryParams) {
			//数据：selector 1, 选择维度 2, 汇总类型（不同表格，主表或者明细表）
			IHashObject typeDict = new HashObject();
			typeDict.Add(new string[] { "branchid" }, new object[] { "机构" });
			var result = new HashObjectList();

			// The category option is stripped before splitting. For example,
			// "ptypecategory,branchid" becomes ",branchid", the empty entry is dropped, and one
			// branch choice is produced.
			string ptypedetailfield = queryParams.GetValue<string>("dlistfield", "").Replace("ptypecategory", "");
			foreach (var k in ptypedetailfield.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)) {
				if (typeDict.ContainsKey(k)) {
					// "branchid" gives "bcfullname" to match the branch data.
					result.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { typeDict.GetValue<string>(k), k, k == "branchid" ? "bcfullname" : string.Format("{0}fullname", k.Substring(0, 1)) }));
				}
			}
			// The product choice is always appended last, so the list never ends up empty.
			result.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { "商品", "ptypeid", "pfullname" }));
			selector.DataSource = result;
			// Because the product entry is always present, the first item is selected.
			selector.SelectedIndex = result.Count > 0 ? 0 : -1;
		}

		/// <summary>
		/// Leaves the Y-axis selector unchanged for this report.
		/// </summary>
		public override void InitChartYSelectorItems(XWGrid grid, IHashObject queryParams) {
		}

		/// <summary>
		/// 界面刷新 前调用
		/// </summary>
		/// <param name="grid"></param>
		protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams) {
			(grid as DrpGrid).ClearVisibleColumns();	//显隐列初始化全部隐藏  
			string ptypedetailfield = queryParams.GetValue<string>("dlistfield", "");
			// A separator is added only when "dlistfield" is non-empty. For example,
			// "ptypeid1,branchid" with "colorid" gives "ptypeid1,branchid,colorid", while an empty
			// first part gives just "colorid".
			string jf = string.IsNullOrEmpty(ptypedetailfield) ? "" : ",";
			ptypedetailfield = string.Format("{0}{1}{2}", ptypedetailfield, jf, queryParams.GetValue<string>("ddistdetailfield", ""));

			foreach (Column column in grid.Columns) {
				// Zero values in every number column show as blank.
				if (column is NumberColumn) (column as NumberColumn).DisplayEmptyForZero = true; //数值字段在为0时显示为空即kong ''
				// Whole names of the joined option string are matched, so "ptypeid" is not found
				// inside "ptypeid1".
				if (column.DataField != null && string.Format(",{0},", ptypedetailfield).IndexOf(string.Format(",{0},", column.DataField.ToLower().Trim())) >= 0) {
					// Base-info columns go through the visibility register and the grid's visible
					// list; other columns are switched directly and through
					// SetCommonColumnVisible. Columns without a DataField only get IsVisible
					// changed.
					if (column is XWBaseInfoColumn) {
						this.ChangeRptGridColumnVisibleState(column.DataField, true);
						(grid as DrpGrid).AddVisibleColumn(column.DataField);
					} else {
						column.IsVisible = true;
						if (column.DataField != null) (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
					}

				} else {
					// Hidden base-info columns are only marked in the register; they are not
					// removed individually, since the visible list was already cleared.
					if (column is XWBaseInfoColumn) this.ChangeRptGridColumnVisibleState(column.DataField, false);
					else {
						column.IsVisible = false;
						if (column.DataField != null) (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
					}

				}

				//动态获取维度体系 显隐
				if (ptypedetailfield.IndexOf("ptypecategory") != -1) {
					// When category dimensions are requested, the number of checked categories
					// sets how many category levels appear, with at least one.
					string[] ptypecategories = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
					// Only eight-character names containing "ptypeid", that is ptypeid1 to
					// ptypeid3, are treated as levels. The digit at index 7 is the level number.
					// For example, "ptypecategory" set to "1,2" gives 2, so ptypeid1 and ptypeid2
					// are shown; an empty value gives 1, so only ptypeid1 is shown.
					if (column.DataField != null && column.DataField.IndexOf("ptypeid") != -1 && column.DataField.Length == 8) {
						var ctlength = ptypecategories.Length == 0 ? 1 : ptypecategories.Length;
						if (Convert.ToInt32(column.DataField.Substring(7, 1)) <= ctlength) {
							(grid as DrpGrid).AddVisibleColumn(column.DataField);
							this.ChangeRptGridColumnVisibleState(column.DataField, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the query dialog's defaults. It needs controls keyed "dlistfield" and
		/// "ptypecategory" and a checkbox keyed "dlistfield", otherwise the dictionary lookups
		/// throw.
		/// </summary>
		protected override void QueryItemExtHandler(System.Collections.Generic.Dictionary<string, Control> queryControlDict,
			System.Collections.Generic.Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict) {
			IHashObject cgColumns = new HashObject(new string[] { "ptypecategory" }, new object[] { "" });//维度体系
			var dlh_DataGrid = queryControlDict["dlistfield"] as Galbenia.Windows.Controls.DataGrid;
			// Marks the category dimension as checked in the data returned by SaveData; other rows
			// keep their state.
			var dlh_Data = dlh_DataGrid.SaveData();
			foreach (IHashObject item in dlh_Data) {
				if (cgColumns.ContainsKey(item.GetValue<string>("value", ""))) {
					item["checked"] = true;
				}
			}
			//显示系统类别字段值 
			Galbenia.Windows.Controls.CheckBoxList cgDataGrid = queryControlDict["ptypecategory"] as Galbenia.Windows.Controls.CheckBoxList;
			// The first category level is preselected, and the dimension checkbox is ticked so the
			// option takes part in the query.
			cgDataGrid.Value = new object[] { "1" };
			queryCheckBoxDict["dlistfield"].IsChecked = true;

		}

		/// <summary>
		/// Every combination of query values is accepted for this report.
		/// </summary>
		protected override bool ValidationQueryValue(Dictionary<string, Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict) {
			return true;
		}
		#endregion
	}
}
