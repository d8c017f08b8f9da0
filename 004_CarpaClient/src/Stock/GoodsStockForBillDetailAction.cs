/*
 * Drives a stock detail page listing goods by bill. On initialize and on each statistics request,
 * the form's saved data goes to FzGetBefQty, and the returned "@dQty" is shown in CurrQty. The
 * statistics handler also checks the date range and passes the quantity and "@dTotal" into the
 * grid pager refresh. Another handler opens the voucher of the selected grid row. Row rendering is
 * handed to ShowRowRenderingTraveler.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using Galbenia.Windows.Gaml;

using CarpaServer.Stock.Proxy;
using CarpaClient.vch;
namespace CarpaClient.Stock
{
    public class GoodsStockForBillDetailAction : PageAction<GoodsStockForBillDetailForm, GoodsStockForBillDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pm = Form.SaveData();
            IHashObject para1 = Service.FzGetBefQty(pm);
            // A missing "@dQty" reads as 0, so CurrQty shows zero rather than staying blank. The
            // double is converted to decimal before DecimalExt formats it.
            Form.CurrQty.Text = DecimalExt.toString(Convert.ToDecimal(para1.GetValue<double>("@dQty", 0)));
        }
        #region 凭证查流水
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            string vchtype = row["vchtype"].ToString();

            // vchcode is unboxed straight to int, so the row must hold it as an int. Together with
            // vchtype it identifies the bill that ShowBill opens.
            int vchcode = (int)row["vchcode"];
            vch.VchUtils_OperateBill.ShowBill(vchtype, vchcode);

        }
        #endregion
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Equal dates pass, so a single-day range is allowed; only a start after the end is
            // rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            IHashObject pm = Form.SaveData();
            IHashObject para1 = Service.FzGetBefQty(pm);
            Form.CurrQty.Text = DecimalExt.toString(Convert.ToDecimal(para1.GetValue<double>("@dQty", 0)));
            // The opening quantity and total are added to pm as strings, so the paged query gets
            // them along with the rest of the saved form data.
            pm["CurrQty"] = para1["@dQty"].ToString();
            pm["CurrTotal"] = para1["@dTotal"].ToString();
            Form.grid.Pager.Refresh(pm);

        }
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        
            
        }
		public GoodsStockForBillDetailAction(GoodsStockForBillDetailForm form)
            : base(form)
		{
		}

		public GoodsStockForBillDetailAction()
		{
		}

		protected override GoodsStockForBillDetailForm CreateForm()
		{
			return GamlReader.LoadForm<GoodsStockForBillDetailForm>("Stock/GoodsStockForBillDetail.gaml");
		}
    }
}
