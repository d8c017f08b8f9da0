/*
 * 页面动作 CarpaClient.Account.DepYfCxDwDetailAction
 * 应付款统计分析报表的操作
 */
namespace CarpaClient.Account {
	using System;
	using System.Windows;
	using System.Windows.Browser;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.Account.Proxy;

	/// <summary>
	/// Detail report page with a sortable, paged grid. Row rendering, hover tips, sorting and bill
	/// opening are each handed to a helper traveler object, which is given the grid or the event.
	/// The two zero-quantity handlers re-query the grid's pager with a different showredword value.
	/// Once the refresh finishes, they swap which of the two toggle buttons is visible.
	/// </summary>
	public class DepYfCxDwDetailAction : PageAction<DepYfCxDwDetailForm, DepYfCxDwDetailServiceProxy> {


		/* 
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.Initialize()
		 * 初始化
		 */
		public override void Initialize() {
			base.Initialize();
		}


		/* 
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.doSort(sender, e)
		 * 按单据日期排序,按单据编号排序,按单据类型排序,按经手人排序,按单据真实过账顺序排序
		 */
		public void doSort(object sender, EventArgs e) {
			// The three comma lists pair up by position: the first label sorts on b.billdate with
			// index 0 and the last on b.id with index 4, so an entry added to one list needs a
			// matching entry in the others.
			string txtvalues = "按单据日期排序,按单据编号排序,按单据类型排序,按经手人排序,按单据真实过账顺序排序";
			string keys = "b.billdate,b.billcode,b.billtype,b.etypeid,b.id";
			string indexs = "0,1,2,3,4";
			string msg = "选中即按升序排列";
			string colspan = "1";
			new SortNormalTraveler(txtvalues,keys,indexs,msg,colspan).Sort(Form.grid);
		}

		/*
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.doShowBill(sender, e)
		 * 点击真实过账顺序列时,直接弹出单据
		 */
		public void doShowBill(object sender, EventArgs e) {
			// Column index 0 is passed along with the audit-bill mode.
			new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
		}


		/*
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.doRowMouseEnter(sender, e)
		 * 行的悬浮提示
		 */
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
			new SetTipDetailTraveler().Set(sender,e);
		}
	  
		/*
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.doRowRendering(sender, e)
		 * 数据加载行前事件
		 */
		public void doRowRendering(object sender, DataGridRowRenderingEventArgs e) {
			new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
		}


		/*
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.doHiddenZeroQty(sender, e)
		 * 隐藏零值数量
		 */
		public void doHiddenZeroQty(object sender, EventArgs e) {
		  // Starting from a clone of the current query params keeps every other filter and changes
		  // only showredword for the refresh.
		  IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
		  queryParams["showredword"] = "0";//(查询参数)
		  // The button swap is passed as the refresh callback, so it happens only after the
		  // reload.
		  Form.grid.Pager.Refresh(queryParams,AfterZeroQtyHidden);
		}

		/*
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.doShowZeroQty(sender, e)
		 * 显示零值数量
		 */
		public void doShowZeroQty(object sender, EventArgs e) {
		  IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
		  queryParams["showredword"] = "1";//(查询参数)
		  Form.grid.Pager.Refresh(queryParams,AfterZeroQtyShown);
		}


		/* 
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction(form)
		 * 构造函数
		 */
		public DepYfCxDwDetailAction(DepYfCxDwDetailForm form): base(form) {}

		/* 
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction()
		 * 构造函数
		 */
		public DepYfCxDwDetailAction() {}

		/* 
		 * 方法 CarpaClient.Account.DepYfCxDwDetailAction.CreateForm()
		 * 创建窗体
		 */
		protected override DepYfCxDwDetailForm CreateForm() {
			return GamlReader.LoadForm<DepYfCxDwDetailForm>("Account/DepYfCxDwDetail.gaml");
		}
		// 零值数量隐藏后切换按钮
		private void AfterZeroQtyHidden() {
		   Form.btnHiddenZero.IsVisible = false;
		   Form.btnShowZero.IsVisible = true;
		}
		// 零值数量显示后切换按钮
		private void AfterZeroQtyShown() {
		   Form.btnHiddenZero.IsVisible = true;
		   Form.btnShowZero.IsVisible = false;
		}
	} 
}
