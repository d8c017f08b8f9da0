/*
 * Acts on the selected row of a warning grid through ArApUnWarnServiceProxy.Reset. doReset passes
 * execution type 2 with today's date. doDelay first asks for a date in a modal DelayWarnSetAction,
 * then passes type 1 with that date. Both send the row id, the pager's type query parameter and
 * warn type 2, and refresh the grid only when the callback reports true.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Selector;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;

namespace CarpaClient.Service {
	public class ArApUnWarnAction : PageAction<ArApUnWarnForm, ArApUnWarnServiceProxy> {
		public ArApUnWarnAction(ArApUnWarnForm form)
			: base(form) {
		}

		public ArApUnWarnAction() { }
		protected override ArApUnWarnForm CreateForm() {
			return GamlReader.LoadForm<ArApUnWarnForm>("Service/ArApUnWarn.gaml");
		}

		public override void Initialize() {
			base.Initialize();
		}

		//重新设置
		internal void doReset(object sender, EventArgs e) {
			IHashObject data = this.Form.grid.SelectedRowData;
			if (data == null)
				return;
			int id = data.GetValue<int>("id");
			int type = this.Form.grid.Pager.QueryParams.GetValue<int>("type");
			string typeid = data.GetValue<string>("typeid");
			int WarnType = 2;
			// Today's date goes as a yyyy-MM-dd string, and the row's typeid key is sent; doDelay
			// sends btypeid instead.
			this.Service.Reset(2, id, type, typeid, WarnType, DateTime.Today.ToString("yyyy-MM-dd"), re => {
				if (re) {
					this.Form.grid.Pager.Refresh();
				}
			});
			
		}

		//延期
		internal void doDelay(object sender, EventArgs e) {
			IHashObject data = this.Form.grid.SelectedRowData;
			if (data == null)
				return;
			DelayWarnSetAction page = new DelayWarnSetAction();
			page.ExecuteModal();
			// The handler uses the row captured when Delay was clicked, not whatever is selected
			// when Ok fires.
			page.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) => {
				IHashObject obj = page.Form.SaveData();
				string delaydate = obj.GetValue<string>("delaydate");
				string btypeid = data.GetValue<string>("btypeid");
				int exeType = 1;
				int id = data.GetValue<int>("id");
				int type = this.Form.grid.Pager.QueryParams.GetValue<int>("type");
				int WarnType = 2;
				this.Service.Reset(exeType, id, type, btypeid, WarnType, delaydate,re=> {
					if (re) {
						this.Form.grid.Pager.Refresh();
					}
				});
			};
		}
	}
}
