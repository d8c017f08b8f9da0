/*
 * Paged customer-analysis line report. Initialization sets the print button's visibility through
 * the shared helper and hides the message label when SysData.ProInfo is "4". Export and print are
 * tied to the customer-analysis query limits.
 */
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Account;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;


namespace CarpaClient.Account
{
    /// <summary>
    /// 「BtypeAnalyseQueryLineBase页面Action类」
    /// </summary>
    public class BtypeAnalyseQueryLineBaseAction : ReportBasePager<BtypeAnalyseQueryLineBaseForm, BtypeAnalyseQueryLineBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.PrintButtonVisible(base.Form.btnPrint);
            this.Form.lblshowmessage.IsVisible = SysData.ProInfo != "4";
        }
        /// <summary>
        /// Export and print permissions for this report come from the two customer-analysis limit
        /// flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPE_ANALYSE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPE_ANALYSE_QUERY_PRINT;
        }

        #region 方法
        public BtypeAnalyseQueryLineBaseAction(BtypeAnalyseQueryLineBaseForm form) : base(form) { }
        public BtypeAnalyseQueryLineBaseAction() { }
        protected override BtypeAnalyseQueryLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeAnalyseQueryLineBaseForm>("Account/BtypeAnalyseQueryLineBase.gaml");
        }
        #endregion
    }
}
