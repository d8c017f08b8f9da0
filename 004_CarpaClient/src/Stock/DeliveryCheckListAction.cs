/*
 * Delivery bill list. The user can accept or return the selected bill, whole or in part, open the
 * bill, and open a whole-bill acceptance query. The user can also toggle whether zero-quantity
 * rows are shown. Accept and return share one flow: a three-button prompt, then an employee picker
 * for the whole case or a bill page for the partial case. In both cases the row data is copied
 * into the next action's parameters. Selection changes enable or disable the two buttons based on
 * bill state.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock {
	/// <summary>
	/// 配送单查询操作类
	/// </summary>
	public class DeliveryCheckListAction : ReportBasePager<DeliveryCheckListForm, DeliveryCheckListServiceProxy> {

		public DeliveryCheckListAction(DeliveryCheckListForm form) : base(form) {
		}

		public DeliveryCheckListAction() {
		}

		protected override DeliveryCheckListForm CreateForm() {
			return GamlReader.LoadForm<DeliveryCheckListForm>("Stock/DeliveryCheckList.gaml");
		}

		#region Override Methods 覆盖方法
		public override void Initialize() {
			base.Initialize();
		}

		#endregion
		#region 单据操作
		/// <summary>
		/// 整单验收
		/// </summary>        
		internal void doInput(object sender, System.EventArgs e) {
			var action = ObjectFactory.Create<PageAction>(typeof(DeliveryCheckQueryAction));
			action.ExecuteModal();
		}
		/// <summary>
		/// 门店配送退货单
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doDeliveryBack(object sender, System.EventArgs e) {
			// Without a selected, non-empty row there is no bill to return.
			var data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
		    var billcode = data.GetValue<string>("billcode", "");
			MessageBox.Ask("请您确认是否对门店配送单{#单据编号"+billcode+"}进行退货？\r\n"+
                           "[整单退货]则自动将单据的未完成数量转为门店配送退货单并保存过账；\r\n[部分退货]则跳转到门店配送退货单界面修改退货数量；\r\n[取消]则不做任何操作；", new string[] { "整单退货", "部分退货", "取消" }, true, result => {
				// result is the pressed button's index: 0 whole return, 1 partial return, 2
				// cancel. -1 is handled the same as cancel.
				if (result == -1 || result == 2)
					return;
				if (result == 0) {
					var action = ObjectFactory.Create<PageAction>(typeof(SelectETypeAction));
					// type is written into the row data before the copy, so the employee picker
					// receives it along with the bill fields.
					data["type"] = "back";
					data.CopyTo(action.PageParams);
					// 选择完业务员触发方法执行
					action.ExecuteModal();
					// After the picker's Ok, the list reloads so the bill's new state shows.
					action.Form.Ok+=(sender1, e1) => {
						Form.grid.Pager.Refresh();
					};
				}
				if (result == 1) {
					var action = ObjectFactory.Create<PageAction>(typeof(DeliveryBackBillAction));
					// For a partial return the bill page gets checkway 1 and DraftReadOnly 0. It
					// also gets BillnumberId from billnumberid, which is -1 when the row has no
					// such key.
					data["checkway"] = "1";
					data["DraftReadOnly"] = 0;
					data["BillnumberId"] = data.GetValue<int>("billnumberid", -1);
					data.CopyTo(action.PageParams);
					ActionFormEvent afevent = new ActionFormEvent();
					afevent.doExecuteMDI(action, this.PageParams, this.Form);
					// The selected row index is passed with the grid so that row can be refreshed
					// when the bill page closes.
					afevent.doClosedRefreshPage(this.Form.grid, action, this.Form.grid.SelectedRowIndex);
				}
			});
		}
		/// <summary>
		/// 门店配送验收单
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doDeliveryCheck(object sender, System.EventArgs e) {
			var data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
            var billcode = data.GetValue<string>("billcode","");
            MessageBox.Ask("请您确认是否对门店配送单{#单据编号" + billcode + "}进行验收？\r\n" +
                           "[整单验收]则自动将单据的未完成数量转为验收单并过账；\r\n[部分验收]则跳转到配送验收单界面修改验收数量；\r\n[取消]则不做任何操作；", new string[] { "整单验收", "部分验收", "取消" }, true, result => {
				// Same button indexes as the return prompt: 0 whole, 1 partial, 2 or -1 do
				// nothing.
				if (result == -1 || result == 2)
					return;
				if (result == 0) {
					var action = ObjectFactory.Create<PageAction>(typeof(SelectETypeAction));
					data["type"] = "check";
					data.CopyTo(action.PageParams);
					action.ExecuteModal();
					// 选择完业务员后，触发其Ok事件后执行页面刷新
					action.Form.Ok+=(sender1, e1) => {
						Form.grid.Pager.Refresh();
					};
				}
				if (result == 1) {
					var action = ObjectFactory.Create<PageAction>(typeof(DeliveryCheckBillAction));
					data["checkway"] = "1";
					// Unlike the return flow, no DraftReadOnly key is set for the acceptance bill
					// page.
					data["BillnumberId"] = data.GetValue<int>("billnumberid", -1);
					data.CopyTo(action.PageParams);
					ActionFormEvent afevent = new ActionFormEvent();
					afevent.doExecuteMDI(action, this.PageParams, this.Form);
					afevent.doClosedRefreshPage(this.Form.grid, action, this.Form.grid.SelectedRowIndex);
				}
			});
		}
		#endregion
        #region 显示单据

        /// <summary>
        /// 显示单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowBill(object sender, System.EventArgs e)
        {
            var traveler = new ShowBillTraveler(EShowBillModel.AuditBill);

            // Opens the bill of the grid's selected row; the second argument is the bill type.
            traveler.ShowBill(Form.grid, 0);

        }

        #endregion
		
		/// <summary>
		/// 隐藏零数量显示提示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doHiddenZeroQty(object sender, System.EventArgs e) {
			// Only showredword changes in a clone of the current query, so the other filters are
			// kept. The button swap runs in the refresh callback.
			IHashObject _params = Form.grid.Pager.QueryParams.Clone();
			_params["showredword"] = "0";
			Form.grid.Pager.Refresh(_params, () => {
				Form.btnHiddenZero.IsVisible = false;
				Form.btnShowZero.IsVisible = true;
			});
		}

		/// <summary>
		/// 显示零数量提示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doShowZeroQty(object sender, System.EventArgs e) {
			// Mirror of doHiddenZeroQty with showredword 1; after either method runs, exactly one
			// of the two toggle buttons is visible.
			IHashObject _params = Form.grid.Pager.QueryParams.Clone();
			_params["showredword"] = "1";
			Form.grid.Pager.Refresh(_params, () => {
				Form.btnHiddenZero.IsVisible = true;
				Form.btnShowZero.IsVisible = false;
			});
		}

		internal void doOnSelectionChanged(object sender, System.EventArgs e) {
			var data = Form.grid.SelectedRowData;
			if (data == null || data.Count <= 0)
				return;
			// A bill whose state is exactly 验收过账完成 can be neither accepted nor returned. A missing
			// billstate reads as empty and leaves both buttons enabled.
			if (data.GetValue<string>("billstate", "")=="验收过账完成") {
				Form.DeliveryCheck.IsEnabled = false;
				Form.DeliveryBack.IsEnabled = false;
			}
			else {
				Form.DeliveryCheck.IsEnabled = true;
				Form.DeliveryBack.IsEnabled = true;
			}
		}
	}
}
