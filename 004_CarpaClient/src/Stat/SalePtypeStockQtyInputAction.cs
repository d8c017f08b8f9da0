/*
 * Sets up the input form for a paged report and confirms it. Initialization fills the date range
 * from SysData and shows the stype panel only when SysData.IfSType is set. Confirming optionally
 * stores the inputs as the default scheme, then closes the form with OK. CreateForm loads the
 * layout from a GAML file.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stat
{
    public class SalePtypeStockQtyInputAction : ReportBasePager<SalePtypeStockQtyInputForm, CarpaServer.Stat.Proxy.SalePtypeStockQtyInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The range defaults to SysData.MothFirstDay through SysData.CruDate, so the user sees
            // a ready range without typing dates.
            this.Form.startdate.Value = SysData.MothFirstDay;
            this.Form.enddate.Value = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // The scheme is registered before DoOk, so the current inputs are stored while the
            // form is still open.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            this.Form.DoOk();
        }

        public SalePtypeStockQtyInputAction(SalePtypeStockQtyInputForm form) : base(form) { }

        public SalePtypeStockQtyInputAction() { }

        protected override SalePtypeStockQtyInputForm CreateForm()
        {
            return GamlReader.LoadForm<SalePtypeStockQtyInputForm>("Stat/SalePtypeStockQtyInput.gaml");
        }
    }

}
