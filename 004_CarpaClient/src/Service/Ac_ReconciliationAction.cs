/*
 * Sets up a paged reconciliation report whose form is loaded from a GAML file. On initialization
 * it fills the form from page parameters and shows or hides parts of the grid from system
 * settings. The page's "type" parameter picks between receivable and payable throughout: it sets
 * the opening-balance column caption and decides which permission governs export and printing.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service.Proxy;
using CarpaClient.Utils;
using CarpaClient.Service;

namespace CarpaClient.Service
{
    public class Ac_ReconciliationAction : ReportBasePager<Ac_ReconciliationForm, Ac_ReconciliationServiceProxy>
    {
        #region PageAction 成员
        public override void Initialize()
        {
            base.Initialize();
            Form.stypename.Text = PageParams.GetValue<string>("sfullname");
            Form.stypePanel.IsVisible = SysData.IfSType;
            // A "type" of "1" gives the receivable-opening caption; any other value gives the
            // payable one, matching the permission choice below.
            Form.grid.Columns["arap"].Caption = PageParams["type"].ToString() == "1" ? "应收期初" : "应付期初";
            // These four columns share one switch, so they appear or vanish together with the
            // foreign-currency setting.
            Form.grid.Columns["cfullname"].IsVisible = SysData.IsForeignCurrency;
            Form.grid.Columns["acinitotal"].IsVisible = SysData.IsForeignCurrency;
            Form.grid.Columns["arapinitotal"].IsVisible = SysData.IsForeignCurrency;
            Form.grid.Columns["difference"].IsVisible = SysData.IsForeignCurrency;
        }
        #region 权限控制
        public override bool ExportLimit()
        {
            return PageParams["type"].ToString() == "1" ? Limit.LIMIT_INI_AR_REPORT : Limit.LIMIT_INI_AP_REPORT;
        }


        public override bool PrintLimit()
        {
            return PageParams["type"].ToString() == "1" ? Limit.LIMIT_INI_AR_PRINT : Limit.LIMIT_INI_AP_PRINT;
        }
        #endregion
        #endregion

        public Ac_ReconciliationAction(Ac_ReconciliationForm form)
            : base(form)
        {
        }
		public Ac_ReconciliationAction()
			: base()
		{
		}

        /// <summary>
        /// The form is read from the GAML resource path, so renaming that file breaks page
        /// creation.
        /// </summary>
        protected override Ac_ReconciliationForm CreateForm()
        {
            //打开gaml.xml文件
            return GamlReader.LoadForm<Ac_ReconciliationForm>("Service/Ac_Reconciliation.gaml");
        }
    }
}
