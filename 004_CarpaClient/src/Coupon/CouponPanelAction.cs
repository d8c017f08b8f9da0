/*
 * Coupon panel form whose handlers forward to a CouponPanelRunner and pass along DealedGrid. Both
 * are assigned from outside this class, and both must be set before the events fire. The panel
 * also marks rows flagged ifred in red and shows a delete hint on rows.
 */
using System;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Serialization;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Coupon {
	public class CouponPanelAction : PageAction<CouponPanelForm> {
		/// <summary>
		/// Never assigned in this class, so a caller has to set it.
		/// </summary>
		public CouponPanelRunner CouponPanelRunner;
		DataGrid _DealedGrid;

		public DataGrid DealedGrid {
		  get { return _DealedGrid; }
		  set { _DealedGrid = value; }
		}

		public override void Initialize() {
			base.Initialize();


		}
		
		public void DoMultInputCoupon(object sender, EventArgs e) {
			CouponPanelRunner.MultInputCoupon(DealedGrid);
		}
		
		public void DoGridRowDeleted(object sender, EventArgs e) {
			CouponPanelRunner.DoGridRowDeleted(sender, DealedGrid);
		}
		
		//删除表格中整行的优惠券编码
		public void DoDeletAllCoupon(object sender, EventArgs e) {
			// The runner deletes the row's coupon codes only after the user confirms.
			MessageBox.Confirm("请确认是否全部删除该行的券编码？", result => {
				if (result) {
					CouponPanelRunner.DoDeletAllCoupon(sender, DealedGrid);
				}
			});
		}

		public void DoRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
			// The shift+delete hint is shown only while the delete column is visible.
			if (Form.CouponGrid.FindColumn("delete").IsVisible) {
				e.Hint = "shift+delete键删除光标所在行";
			}
		}
		
		public void DoRedRow(object sender, DataGridCellRenderingEventArgs e) {
			var rd = (IHashObject)e.RowData;
			if (rd == null) {
				return;
			}
			// A missing ifred counts as false; other rows get a null colour, so no explicit colour
			// is set on them.
			if (rd.GetValue<bool>("ifred", false)) {
				e.TextColor = "red";
			} else {
				e.TextColor = null;
			}	
		}
		
		public CouponPanelAction(CouponPanelForm form): base(form) { }

		public CouponPanelAction() : base() { }

		protected override CouponPanelForm CreateForm() {
			return GamlReader.LoadForm<CouponPanelForm>("Coupon/CouponPanel.gaml");
		}
	}
}
