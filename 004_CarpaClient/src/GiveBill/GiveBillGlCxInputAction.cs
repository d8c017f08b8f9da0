using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.GiveBill.Proxy;

namespace CarpaClient.GiveBill
{
    /// <summary>
    /// The new query of the gift detail (GiveBillGlCxDetailAction opens it modally and reads the
    /// form's data on OK); the dates start at this month, as in GiveBillGlInputAction.
    /// </summary>
    public class GiveBillGlCxInputAction : PageAction<GiveBillGlCxInputForm, GiveBillGlCxInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
        }

        public GiveBillGlCxInputAction(GiveBillGlCxInputForm form) : base(form) { }

        public GiveBillGlCxInputAction() { }

        protected override GiveBillGlCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<GiveBillGlCxInputForm>("GiveBill/GiveBillGlCxInput.gaml");
        }
    }
}
