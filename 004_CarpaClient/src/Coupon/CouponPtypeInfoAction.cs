/*
 * Maintains a grid of coupon product lines and accepts it only when its cost total matches the
 * coupon amount. Initialize reads that amount from the page param couponprice. The three
 * column-change handlers write the edited value of quantity, price or cost total into the row,
 * derive one of the other two and push the row back to the grid. On confirm, the cost total column
 * summary must equal the coupon amount; if it does, the saved grid rows go into GridData and the
 * form closes with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaClient.Vch;
using CarpaServer.Coupon.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Galbenia.Windows.Common;


namespace CarpaClient.Coupon
{
	public class CouponPtypeInfoAction : PageAction<CouponPtypeInfoForm, CouponPtypeInfoServiceProxy>
	{
        /// <summary>
        /// Stays 0 until Initialize reads the page param; doConfirm compares the grid total against
        /// it.
        /// </summary>
        private decimal couponprice = 0;
        private IList grid;
        /// <summary>
        /// Null until a confirm succeeds, then holds the rows saved from the grid.
        /// </summary>
        public IList GridData { get { return grid; } set { grid = value; } }

		public override void Initialize()
		{
			base.Initialize();
            couponprice = PageParams.GetValue<decimal>("couponprice", 0);
		}
        internal void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // A row that is not a HashObject becomes an empty one, so the Count check below skips
            // it and the grid is not touched.
            var data = e.RowData as HashObject ?? new HashObject();
            if (data.Count > 0)
            {
                // Clearing the quantity empties the cost total and leaves the price as it was.
                if (e.Value == null)
                {
                    data["costtotal"] = null;
                }
                else
                {
                    var newQty = Convert.ToDecimal(e.Value);
                    data["qty"] = newQty;
                    var old_price = data.GetValue<decimal?>("price");
                    var old_ctotal = data.GetValue<decimal?>("costtotal");

                    // A known price wins: qty 3 with price 2.5 gives cost total 7.5. With no
                    // price, a cost total of 10 and qty 4 give price 2.5. A zero quantity with no
                    // price leaves the price unset rather than dividing by zero.
                    if (old_price != null)
                        data["costtotal"] = newQty * old_price;
                    else if (old_ctotal != null && newQty != 0)
                        data["price"] = old_ctotal / newQty;
                }
                // Writes the changed row back so the grid shows the derived value.
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, data, true);
            }

        }
        internal void doCostPriceChange(object sender, ColumnChangeEventArgs e)
        {
            var data = e.RowData as HashObject ?? new HashObject();
            if (data.Count > 0)
            {
                if (e.Value == null)
                {
                    data["costtotal"] = null;
                }
                else
                {
                    var newPrice = Convert.ToDecimal(e.Value);
                    data["price"] = newPrice;
                    var old_qty = data.GetValue<decimal?>("qty");
                    var old_ctotal = data.GetValue<decimal?>("costtotal");

                    // Quantity takes precedence: qty 2 with price 4 gives cost total 8. With no
                    // quantity, a total of 12 and price 3 give qty 4.
                    if (old_qty != null)
                        data["costtotal"] = old_qty * newPrice;
                    else if (old_ctotal != null && newPrice != 0)
                        data["qty"] = old_ctotal / newPrice;
                }
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, data, true);
            }
        }
        internal void doCostTotalChange(object sender, ColumnChangeEventArgs e)
        {
            var data = (e.RowData as HashObject) ?? new HashObject();
            if (data.Count > 0)
            {
                // Clearing the cost total empties the price and keeps the quantity.
                if (e.Value == null)
                {
                    data["price"] = null;
                }
                else
                {
                    var newCostTotal = Convert.ToDecimal(e.Value);
                    data["costtotal"] = newCostTotal;
                    var old_qty = data.GetValue<decimal?>("qty");
                    var old_price = data.GetValue<decimal?>("price");

                    // The total is split by a nonzero quantity first: total 9 with qty 3 gives
                    // price 3. Only without a usable quantity does a nonzero price give qty =
                    // total / price.
                    if (old_qty != null && old_qty != 0)
                        data["price"] = newCostTotal / old_qty;
                    else if (old_price != null && old_price != 0)
                        data["qty"] = newCostTotal / old_price;
                }
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, data, true);
            }
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            //判断券单价总额
            decimal ctotal = Form.GridPtype.Columns["costtotal"].SummaryValue ?? 0;
            // A null summary counts as 0. With a coupon of 100 and a summary of 95, the message
            // shows, the form stays open and GridData is unchanged.
            if (ctotal != couponprice)
            {
                MessageBox.Show("商品总金额与优惠券金额不等！请确认。");
                return;
            }
            // GridData is filled before DoOk, so it already holds the rows when the form reports
            // OK.
            GridData = (Form.GridPtype.SaveData());
            Form.DoOk();
        }

        internal void doCancel(object sender, EventArgs e)
        {
            Form.Close();
        }
        public CouponPtypeInfoAction(CouponPtypeInfoForm form) : base(form)
		{

		}

		public CouponPtypeInfoAction()
		{

		}

		protected override CouponPtypeInfoForm CreateForm()
		{
			// The form layout comes from the gaml resource at this path.
			return GamlReader.LoadForm<CouponPtypeInfoForm>("Coupon/CouponPtypeInfo.gaml");
		}
	}
}
