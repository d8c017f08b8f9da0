/*
 * Paged report of bill details whose mode comes from the ntype page parameter. ntype "0" selects
 * one pair of export and print limits and grid config 1; any other value selects the other pair
 * and config 2. It also opens bills in audit mode and shows row tooltips.
 */
#pragma warning disable 1591
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    public class PTypeJsCxDetailAction : ReportBasePager<PTypeJsCxDetailForm, CarpaServer.Account.Proxy.PTypeJsCxDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The stypeid column is shown only when the system-wide SysData.IfSType flag is set.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            // Any ntype other than "0", such as "1", falls through to the second limit. ToString
            // has no null guard, so ntype must be present.
            if (PageParams["ntype"].ToString() == "0")
                return CarpaClient.Limit.LIMIT_PTYP_SKJSFX_EXPORT;

            return CarpaClient.Limit.LIMIT_PTYP_FKJSFX_EXPORT;
        }
        public override bool PrintLimit()
        {
            if (PageParams["ntype"].ToString() == "0")
                return CarpaClient.Limit.LIMIT_PTYP_SKJSFX_PRINT;

            return CarpaClient.Limit.LIMIT_PTYP_FKJSFX_PRINT;
        }
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the current row's bill in audit mode, passing 0 to the traveler unchanged.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        public void doFormLoading(object sender, EventArgs e)
        {
            // Uses the same ntype test as the limits, so grid config 1 always pairs with the first
            // limit set and config 2 with the second.
            Form.grid.ConfigID = PageParams["ntype"].ToString()=="0" ? 1 : 2;

        }

        public PTypeJsCxDetailAction(PTypeJsCxDetailForm form)
            : base(form)
        {
        }

        public PTypeJsCxDetailAction()
        {
        }

        protected override PTypeJsCxDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeJsCxDetailForm>("Account/PTypeJsCxDetail.gaml");
        }

    }
}
