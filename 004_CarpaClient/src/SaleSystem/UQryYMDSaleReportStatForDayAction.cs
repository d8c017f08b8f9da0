/*
 * Runs a report page whose doStat sends the form's current data, unchecked, to the grid pager; the
 * form comes from its gaml layout.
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
    public class UQryYMDSaleReportStatForDayAction : PageAction<UQryYMDSaleReportStatForDayForm, UQryYMDSaleReportStatForDayServiceProxy>
    {
        #region 重载方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        /// <summary>
        /// Unlike the branch query pages, no dates or branch are checked, and the data is not
        /// cloned before the refresh.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject pageData = base.Form.SaveData();
            base.Form.grid.Pager.Refresh(pageData);
        }     
        public UQryYMDSaleReportStatForDayAction(UQryYMDSaleReportStatForDayForm form)
            : base(form)
        { }

        public UQryYMDSaleReportStatForDayAction()
        {}
       
        #region 重载方法
        /// <summary>
        /// Supplies the page's form by loading the named gaml layout.
        /// </summary>
        protected override UQryYMDSaleReportStatForDayForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQryYMDSaleReportStatForDayForm>("SaleSystem/UQryYMDSaleReportStatForDay.gaml");
        }
        #endregion
    }
}
