/*
 * Runs a price-history query page. CreateForm loads the form from its GAML layout. doStat reads
 * the form's inputs and refreshes the grid's pager with them as the query, unless the start date
 * is later than the end date.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceSet.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.PriceSet
{
    public class UPriceHistoryAction : PageAction<UPriceHistoryForm, UPriceHistoryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doStat(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.SaveData();
            // On a reversed range a message is shown and the refresh is skipped, so the grid keeps
            // the rows it already had.
            if (Convert.ToDateTime(queryParams.GetValue<string>("startdate", "")) > Convert.ToDateTime(queryParams.GetValue<string>("enddate", "")))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            Form.grid.Pager.Refresh(queryParams);
        }
        public UPriceHistoryAction(UPriceHistoryForm form)
            : base(form) { }

        public UPriceHistoryAction() : base() { }
        protected override UPriceHistoryForm CreateForm()
        {
            return GamlReader.LoadForm<UPriceHistoryForm>(@"PriceSet/UPriceHistory.gaml");
        }
    }
}
