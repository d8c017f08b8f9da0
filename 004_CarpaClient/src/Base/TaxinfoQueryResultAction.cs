/*
 * Backs the tax-info list page by acting on the grid's selected row. Edit and view both tag the
 * row with an actiontype and turn the taxtype text into 0 or 1. They then copy the row into the
 * page params of a TaxInfoEditAction and open it modally. Delete asks for confirmation, calls the
 * service with the row's taxid and reloads the current page. Query hands the grid to a
 * FilterTraveler keyed "taxinfo".
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base { 
    /// <summary>
    /// 税务资料列表Page action。
    /// </summary>
    public class TaxinfoQueryResultAction : PageAction<TaxinfoQueryResultForm, CarpaServer.Base.Proxy.TaxinfoQueryResultServiceProxy> {

        public TaxinfoQueryResultAction(TaxinfoQueryResultForm form) : base(form) {
        }

        public TaxinfoQueryResultAction() {
        }

        protected override TaxinfoQueryResultForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<TaxinfoQueryResultForm>("Base/TaxinfoQueryResult.gaml");
        }

        public override void Initialize() {
			base.Initialize();
        }
		#region 事件响应
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
			bool isUsed = false;
			new SetTipBaseTraveler(isUsed).SetTipBase(sender, e);
		}
		public void doRowDbClick(object sender, System.EventArgs e) {
			// Double-click opens the same read-only view as the toolbar view button.
			doRead(sender, e);
		}
		public void doEdit(object sender, System.EventArgs e) {
			// 打开编辑页面，双击列表行或工具栏‘编辑’按钮时触发
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null) return;
            
            PageAction action = ObjectFactory.Create<PageAction>(typeof(TaxInfoEditAction));
			
			// 设置数据源。
			data["actiontype"] = "edit";//标记该action从编辑页面进入
            // "价内税" becomes 0, and any other value, a missing one included, becomes 1. The change
            // is made on data before CopyTo, so the edit page receives the number and not the
            // text.
            data["taxtype"] = data.GetValue<string>("taxtype") == "价内税" ? 0 : 1;
			
			data.CopyTo(action.PageParams);
			action.ExecuteModal();
			// The handler is attached after ExecuteModal returns and reloads the current pager
			// page once the edit form closes.
			action.Form.Closed += delegate(object sender1, System.EventArgs e1) {
				Form.grid.Pager.RefreshPage();
			};
		}
		public void doQueryCond(object sender, System.EventArgs e) {
			// 条件过滤，点击工具栏查询按钮时触发
			FilterTraveler filterTraveler = new FilterTraveler("taxinfo");
			filterTraveler.Filter(Form.grid);
		}

		public void doDelete(object sender, System.EventArgs e) {
            bool result;
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null) return;
			// 2.3.1. 检查点 - 记录是否已被使用
			result = false;
			if (result) {
				MessageBox.Show("该税务资料已经被使用，不能删除", delegate() {
				});
			} else {
				// 2.3.2. 删除确认对话框，确认删除
				string sq = string.Format("确定删除编号为<{0}>的税务资料信息？\n\n注意：若确定删除，会对已经引用该税务资料的商品和单据产生影响", data.GetValue<string>("usercode"));
				MessageBoxConfirm.ConfirmOk(sq, delegate() {
					// 2.3.3. 交由Service层执行删除
					Service.Delete(data.GetValue<int>("taxid"), delegate (bool bl) {
						MessageBox.Show("删除成功！");
                        Form.grid.Pager.RefreshPage();
					});
				});
			}
		}
		public void doRead(object sender, System.EventArgs e) {
			// 打开编辑页面，双击列表行或工具栏‘查看按钮’按钮时触发

			IHashObject data = Form.grid.SelectedRowData;
			if (data == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(TaxInfoEditAction));
			
			// 设置数据源。
			data["actiontype"] = "read";//标记该action从编辑页面进入
            // Same taxtype conversion as doEdit, but applied to the page params only; no refresh
            // is hooked on close, since viewing changes nothing.
			
			data.CopyTo(action.PageParams);
            // This is set after CopyTo, so it replaces the taxtype text that was copied from the
            // row.
            action.PageParams["taxtype"] = data.GetValue<string>("taxtype") == "价内税" ? 0 : 1;
			action.ExecuteModal();
		}
		#endregion
    }
}
