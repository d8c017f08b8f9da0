/*
 * Moves operators between two grids. btnAdd sends the typeid of the row selected in selectgrid to
 * AddOperator, and btnRemove sends the operatorid of the row selected in grid to DeleteOperator.
 * Each call refreshes both grids in its callback, so both lists are reloaded after the change.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Selector;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Service {
	public class ProjoperatorAction : PageAction<ProjoperatorForm,ProjoperatorServiceProxy> {
		public ProjoperatorAction(ProjoperatorForm form)
			: base(form) {
		}

		public ProjoperatorAction() { }
		protected override ProjoperatorForm CreateForm() {
			return GamlReader.LoadForm<ProjoperatorForm>("Service/Projoperator.gaml");
		}

		public override void Initialize() {
			base.Initialize();
		}

		internal void btnAdd(object sender, EventArgs e) {
			IHashObject row = this.Form.selectgrid.SelectedRowData;
			// Nothing is sent when no row is selected or the row's typeid value is null.
			if (row != null && null != row["typeid"]) {
				this.Service.AddOperator(row.GetValue<string>("typeid"),  ()=> {
					this.Form.grid.Pager.Refresh(); 
					this.Form.selectgrid.Pager.Refresh();
				});
			}
		}

		internal void btnRemove(object sender, EventArgs e) {
			IHashObject row = this.Form.grid.SelectedRowData;
			if (row != null && null != row["operatorid"]) {
				this.Service.DeleteOperator(row.GetValue<string>("operatorid"), () => {
					this.Form.selectgrid.Pager.Refresh();
					this.Form.grid.Pager.Refresh();
				});
			}
		}

	}
}
