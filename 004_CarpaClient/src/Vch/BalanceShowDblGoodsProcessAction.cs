/*
 * Page action for the goods-process balance form, loaded from its gaml file. Initialize swaps the
 * first two children of pMain when GoodsBillType is BillType.委外发料. The cell-rendering handler
 * turns negative quantities red. The grid handler replaces price and total values, and their
 * footers, with "****" for rows of the two outsourced bill types.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System;
using CarpaServer;


namespace CarpaClient.Vch {
	public class BalanceShowDblGoodsProcessAction : PageAction<BalanceShowDblGoodsProcessForm, BalanceShowDblGoodsProcessServiceProxy> {
		public BalanceShowDblGoodsProcessAction(BalanceShowDblGoodsProcessForm form) : base(form) {
		}

		public BalanceShowDblGoodsProcessAction() {
		}

		protected override BalanceShowDblGoodsProcessForm CreateForm() {
			return GamlReader.LoadForm<BalanceShowDblGoodsProcessForm>("Vch/BalanceShowDblGoodsProcess.gaml");
		}

		public override void Initialize() {
			base.Initialize();
			// Only the form-level bill type decides the swap; other types keep the gaml order.
			if ((BillType)Form.GoodsBillType.Value == BillType.委外发料) {
				Form.pMain.SwapDisplayOrder(0, 1);
			}
		}

		public void OnCellRendering(object sender, DataGridCellRenderingEventArgs e) {
			var data = (IHashObject)e.RowData;
			var qty = data.GetValue<decimal?>("qty");
			// Rows with a null or non-negative qty keep their default colour.
			if (!(qty != null && qty < 0)) return;
			var cellfield = e.Column.DataField;
			// Colouring is limited to the fields in the list passed to CheckExists.
			if (!cellfield.CheckExists("qty,totalmoney,completeqty,completetotal")) return;
			e.TextColor = "red";
		}

		public void doGridSetReplaceText(object sender, EventArgs e) {
			var NoCost = (bool)Form.NoCost.Value;
			// Masking happens only when NoCost is false.
			if (NoCost) return;
			bool isNoCost = false;
			XWGrid xgrid = sender as XWGrid;
			var xdataSource = xgrid.DataSource;
			// The values are overwritten in the grid's data items themselves.
			foreach (IHashObject dataitem in xdataSource) {
				if (dataitem == null) continue;
				var billtype = (BillType)dataitem["billtype"];
				if (!(BillType.委外发料 == billtype || BillType.委外退料 == billtype)) continue;
				dataitem["taxprice"] = "****";
				dataitem["totalmoney"] = "****";
				dataitem["completetotal"] = "****";
				isNoCost = true;
			}
			// Footers are masked only if at least one row was masked; a grid with no such rows
			// keeps its footer totals.
			if (!isNoCost) return;
			xgrid.Columns["completetotal"].FooterReplaceText = "****";
			xgrid.Columns["totalmoney"].FooterReplaceText = "****";
		}
	}
}
