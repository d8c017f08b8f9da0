using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 微店订单与ERP订单核对: opened from the order download page (BillCheck); the query button
    /// refreshes the grid with the filter type, the date range and whether only unmatched orders
    /// are shown.
    /// </summary>
    public class WdErpOrderCompareAction : PageAction<WdErpOrderCompareForm, WdErpOrderCompareServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
        }

        internal void doQueryCond(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            Form.grid.Pager.Refresh(param);
        }

        public WdErpOrderCompareAction(WdErpOrderCompareForm form)
            : base(form)
        {
        }

        public WdErpOrderCompareAction()
        {
        }

        protected override WdErpOrderCompareForm CreateForm()
        {
            return GamlReader.LoadForm<WdErpOrderCompareForm>("WdShop/WdErpOrderCompare.gaml");
        }
    }
}
