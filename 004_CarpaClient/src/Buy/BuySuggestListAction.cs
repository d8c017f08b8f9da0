/*
 * Drives the purchase suggestion list page. It checks the date range before reloading the grid.
 * When a row's comparison-period sales value changes, it has the server recompute that row. Rows
 * with a positive suggested quantity become a purchase order. The formula page and the
 * order-settings page both open modally. Their Ok events call back into this page: the formula
 * page reruns the search, and the settings page sends the filtered rows with its ctypeid and
 * ktypeid to SetSaveOrder. Row deletion is always cancelled, so grid rows change only through
 * queries and server recomputation.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Net;
using CarpaClient.Selector;
using CarpaServer.Buy.Proxy;
using System.Collections;
using CarpaClient.vch;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.Buy
{
	/// <summary>
	/// 采购方案表操作界面类. 
	/// </summary>
	public class BuySuggestListAction : PageAction<BuySuggestListForm, BuySuggestListServiceProxy>
	{
		
		/// <summary>
		/// 本动作类的构造函数.
		/// </summary>
		public BuySuggestListAction(BuySuggestListForm form)
			: base(form)
		{
		}

		/// <summary>
		/// 不带参的构造函数.
		/// </summary>
		public BuySuggestListAction()
		{
			
		}
		
		/// <summary>
		/// 动作初始化。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			
			SelectorUtils.SetSelectorEditParentId(Form.sOtype1, "1");
			SelectorUtils.SetSelectorEditParentId(Form.sOtype2, "2");
		}

		internal void doSearch(System.Object sender, System.EventArgs e)
		{
			IHashObject condition = Form.SaveData();
			// The form's saved values hold the range as startdate and enddate. A start later than
			// the end stops the query with a message, while equal dates pass.
			if (condition.GetValue<DateTime>("startdate") > condition.GetValue<DateTime>("enddate"))
			{
				MessageBox.Show("开始日期不能大于结束日期");
				return;
			}
			// The whole condition object goes to the pager, which reloads the grid named "grid"
			// from it.
			Form.GetControl<DataGrid>("grid").Pager.Refresh(condition);
		}
		/// <summary> 
		/// 提交做公式
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doGongshi(System.Object sender, System.EventArgs e)
		{
			PageAction chf = new BuySuggestExpressionAction();
			chf.ExecuteModal();
			Form chForm = chf.Form;
			// The Ok handler reuses this method's sender and arguments to rerun doSearch, so after
			// the formula is submitted the grid reloads with the page's current conditions.
			chForm.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
			{
				doSearch(sender, e);//提交公式后直接查询吧
			});
		}
		/// <summary> 
		/// 保存品种明细数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doSaveOrder(System.Object sender, System.EventArgs e)
		{
			// The timeout is raised before any server call in this method, so it also covers the
			// SetSaveOrder request sent later from the Ok handler.
			Service.Timeout = 600;
			UIUtils.CheckError(Form.grid.RecordCount == 0, "无数据,无法生成订单！");
			IList gridData = Form.grid.SaveData();
			UIUtils.CheckError(gridData == null, "无数据,无法生成订单！");
			IList gridDataFilted = new HashObjectList();//过滤后的提交数据
			// index counts every grid row, skipped ones included, so the row number in the error
			// message matches the grid position. For example, quantities 5, 0, 3 give indexes 1,
			// 2, 3 and keep rows 1 and 3.
			int index = 0;
			foreach (HashObject item in gridData)
			{
				index++;
				if (item.GetValue<double>("jycgl") <= 0)
				{
					continue;
				}
				// A quantity of 1000000 or more halts the whole save through CheckError, naming
				// the row number and the product's full name; 999999 passes.
				UIUtils.CheckError(item.GetValue<Decimal>("jycgl") >= new Decimal(1000000), String.Format("第{0}行，商品『{1}』中，颜色尺码明细『采购建议量』应该< 1000000 ", index, item.GetValue<String>("ptypeid_pfullname")));
				// Only the five fields the order needs are copied into a new row object, so the
				// submitted list holds these copies rather than the grid's own rows.
				HashObject rowData = new HashObject();
				rowData["btypeid1"] = item["btypeid1"];
				rowData["jycgl"] = item["jycgl"];
				rowData["ptypeid"] = item["ptypeid"];
				rowData["pctypeid"] = item["pctypeid"];
				rowData["pstypeid"] = item["pstypeid"];
				gridDataFilted.Add(rowData);
			}
			// Two cases stop the save before the order settings page opens: an empty result, where
			// every quantity is zero or negative, and more than 10000 kept rows.
			UIUtils.CheckError(gridDataFilted.Count == 0, "无采购量，无法生成采购订单！");
			UIUtils.CheckError(gridDataFilted.Count > 10000, "数据量过大，请缩小查询范围后重新生成采购订单！");
			//生成采购订单
			PageAction page = new BuySuggestOrderSetAction();
			page.ExecuteModal();
			Form chForm = page.Form;
			chForm.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
			{
				// The settings form's ctypeid and ktypeid are read when Ok fires, and the filtered
				// list captured above is sent with them. The server's reply string is shown as
				// returned.
				IHashObject condition = page.Form.SaveData();//查询条件保存
				Service.SetSaveOrder(gridDataFilted, condition.GetValue<String>("ctypeid"), condition.GetValue<String>("ktypeid"),
					(String ret) => { MessageBox.Show(ret); });
			});
		}
		/// <summary> 
		/// 对照期销量录入检查
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doDzqxlChange(System.Object sender, ColumnChangeEventArgs e)
		{
			IHashObject rowData2 = Form.grid.SelectedRowData;
			IHashObject rowData = e.RowData as IHashObject;
			// Rows that are not IHashObject are ignored.
			if (rowData == null) return;
				// A cleared value is stored as 0 before recomputation, so the server receives a
				// number instead of null or an empty string.
				if (rowData["dzqxl"] == null || rowData["dzqxl"].ToString() == "")
				{
					rowData["dzqxl"] = 0;
					this.Service.GetRowSource(rowData, (IHashObject newRowData) =>
					{
						Form.grid.ModifyRowData(e.RowIndex, newRowData);
					});
				}
				else if (rowData.GetValue<Double>("dzqxl") > 1000000)
				{
					// Values above 1000000 or below -1000000 only show a warning and skip
					// recomputation, leaving the row as typed. The bounds themselves, such as
					// exactly 1000000, still recompute.
					MessageBox.Show("对照期销量必须为<1000000的值,值过大将无法计算");
				}
				else if (rowData.GetValue<Double>("dzqxl") < -1000000)
				{
					MessageBox.Show("对照期销量必须为>-1000000的值,值过大将无法计算");
				}
				else
				{
					// In-range values go to GetRowSource, and the returned row replaces the edited
					// one at e.RowIndex.
					this.Service.GetRowSource(rowData, (IHashObject newRowData) =>
					{
						Form.grid.ModifyRowData(e.RowIndex, newRowData);
					});
				}
		}
		/// <summary>
		/// 测试数据
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doTest(System.Object sender, System.EventArgs e)
		{
			var condition = this.Form.SaveData();
			if (condition.GetValue<System.DateTime>("startdate") > condition.GetValue<System.DateTime>("enddate"))
			{
				MessageBox.Show("开始日期不能大于结束日期");
				return;
			}
			// Unlike doSearch, this reload passes a callback. Once the page loads, a non-empty
			// data source is sent to GetDataSource and the grid is refreshed with the list it
			// returns; an empty page makes no second call.
			Form.GetControl<DataGrid>("grid").Pager.Refresh(condition, () =>
			{
				var DataSource = Form.grid.DataSource;
				if (DataSource == null || DataSource.Count <= 0) return;
				Service.GetDataSource(DataSource, (IList newData) =>
				{
					Form.grid.Refresh(newData);
				});
			});
		}
		/// <summary>
		/// 阻止删除选中行
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void SelectedRowDeleting(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Every delete request is cancelled, with no condition checked.
			e.Cancel = true;
		}

		/// <summary>
		/// 加载业务GAML模型
		/// </summary>
		/// <returns></returns>
		protected override BuySuggestListForm CreateForm()
		{
			// The form layout comes from the Buy/BuySuggestList.gaml model.
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuySuggestListForm>("Buy/BuySuggestList.gaml");
		}
		
	}
}
