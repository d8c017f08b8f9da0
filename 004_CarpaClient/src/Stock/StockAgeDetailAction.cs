/*
 * Runs the stock age detail page. It loads the form layout from its gaml file and fills the header
 * fields from the sfullname page parameter when the page starts. It hands grid events to helper
 * travelers: row hover shows tip details, and the bill command opens bills.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight.Framework;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    public class StockAgeDetailAction : Galbenia.Windows.Controls.PageAction<StockAgeDetailForm, StockAgeDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty sfullname falls back to a fixed caption; any other value is shown
            // unchanged.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stock.Text = PageParams["sfullname"].ToString() == "" ? "全部仓库" : PageParams["sfullname"].ToString();
            Form.stock.Text = PageParams["sfullname"].ToString() == "" ? "全部商品" : PageParams["sfullname"].ToString();
            // The stype field is visible only when SysData.IfSType is true.
            Form.stype.IsVisible = SysData.IfSType;
        }

        internal void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Passes the grid to ShowBillTraveler in AuditBill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public StockAgeDetailAction(StockAgeDetailForm form)
            : base(form)
        {
        }

        public StockAgeDetailAction()
        {
        }

        protected override StockAgeDetailForm CreateForm()
        {
            // The returned form provides the stype, stock and grid controls that the methods above
            // use.
            return GamlReader.LoadForm<StockAgeDetailForm>("Stock/StockAgeDetail.gaml");
        }


    }
}
