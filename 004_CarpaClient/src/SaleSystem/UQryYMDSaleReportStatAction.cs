/*
 * Runs a sales report page. doStat refreshes the grid pager with the form data without any date
 * checks, and doShowMonth and doShowDay each open a new page in an MDI window.
 */
using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UQryYMDSaleReportStatAction : PageAction<UQryYMDSaleReportStatForm, UQryYMDSaleReportStatServiceProxy>
    {
        #region 重载方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        /// <summary>
        /// No validation is done here: whatever the form holds goes straight to the pager, without
        /// a clone.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject pageData = base.Form.SaveData();
            base.Form.grid.Pager.Refresh(pageData);
        }

        /// <summary>
        /// No PageParams are assigned before ExecuteMDI, so this call hands none of this form's
        /// data to the month page.
        /// </summary>
        internal void doShowMonth(object sender, EventArgs e)
        {
            PageAction uQryYMDSaleReportStatForMonthAction = new UQryYMDSaleReportStatForMonthAction();
            uQryYMDSaleReportStatForMonthAction.ExecuteMDI();
        }

        /// <summary>
        /// Works like doShowMonth, but opens the day page.
        /// </summary>
        internal void doShowDay(object sender, EventArgs e)
        {
            PageAction uQryYMDSaleReportStatForDayAction = new UQryYMDSaleReportStatForDayAction();
            uQryYMDSaleReportStatForDayAction.ExecuteMDI();
        }

        public UQryYMDSaleReportStatAction(UQryYMDSaleReportStatForm form)
            : base(form)
        { }

        public UQryYMDSaleReportStatAction()
        {}
     
        #region 重载方法
        protected override UQryYMDSaleReportStatForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQryYMDSaleReportStatForm>("SaleSystem/UQryYMDSaleReportStat.gaml");
        }
        #endregion
    }
}
