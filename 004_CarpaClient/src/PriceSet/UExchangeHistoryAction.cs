/*
 * Shows a paged history grid. doStat passes the form's current data to the pager as query
 * parameters, and Initialize adds nothing beyond the base class.
 */
using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaServer.PriceSet.Proxy;

namespace CarpaClient.PriceSet
{
    #region UExchangeHistoryAction
    public class UExchangeHistoryAction : PageAction<UExchangeHistoryForm, UExchangeHistoryServiceProxy>
    {
        #region override

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion


        internal void doStat(object sender, EventArgs e)
        {
            IHashObject pageParams = Form.SaveData();
            // No fields are checked before the query, so the refresh runs with whatever the form
            // holds.
            Form.grid.Pager.Refresh(pageParams);

        }
        public UExchangeHistoryAction(UExchangeHistoryForm form) :
            base(form)
        {
        }
        public UExchangeHistoryAction() : base()
        {
        }

        protected override UExchangeHistoryForm CreateForm()
        {
            return GamlReader.LoadForm<UExchangeHistoryForm>("PriceSet/UExchangeHistory.gaml");
        }
    }
    #endregion
}
