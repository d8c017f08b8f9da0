/*
 * Input page that collects a date range, then either hands the data back to the page that opened
 * it or opens the GiveBillGlCxAction display page with it. Initialize fills the range from the
 * first day of the month to the current date. The PageParams value "notre" chooses the path.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.GiveBill.Proxy;
using System.Windows.Browser;
using CarpaClient.Plug;

namespace CarpaClient.GiveBill
{
    public class GiveBillGlInputAction : ReportBasePager<GiveBillGlInputForm, GiveBillGlInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
        }
        /// <summary>
        /// The saved scheme is registered only when UserConfig.saveinput is set. Whichever path
        /// runs, it receives the same Data object.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject Data = Form.SaveData();

            // Both keys are blanked after SaveData, so whatever the form held for them is never
            // passed on.
            Data["stypeid"] = "";
            Data["sfullname"] = "";
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // With notre = 1 the data goes back through the form's own Ok, as a caller that opened
            // this page modally expects.
            if (PageParams.GetValue<int>("notre") == 1)
            {

                Form.DataSource = Data;
                Form.DoOk();
            }
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(GiveBillGlCxAction)), Data, Form);
           


        }
    
        public GiveBillGlInputAction(GiveBillGlInputForm form) : base(form) { }
        public GiveBillGlInputAction() { }
        protected override GiveBillGlInputForm CreateForm()
        {

            return GamlReader.LoadForm<GiveBillGlInputForm>("GiveBill/GiveBillGlInput.gaml");
        }
    }
}
