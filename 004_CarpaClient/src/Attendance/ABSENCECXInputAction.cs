/*
 * Input page for the ABSENCECX query. Initialize fills default dates, and on confirm the page
 * either finishes itself or opens the ABSENCECXAction report with the entered values. The "notre"
 * flag in the parameters this page received picks between those two paths.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.Attendance
{
    public class ABSENCECXInputAction : ReportBasePager<ABSENCECXInputForm, CarpaServer.Attendance.Proxy.ABSENCECXInputServiceProxy>
    {
        public override void Initialize()
        {
            
            
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;   
            Form.enddate.Text = SysData.CruDate;
            // The stype panel is shown only when SysData.IfSType is true.
            Form.stypePanel.IsVisible= SysData.IfSType; 
        }
        public void doConfirm(object sender, EventArgs e)
        {

            // This local PageParams holds the form's values and hides the inherited property, so
            // the check below has to name base.PageParams explicitly.
            IHashObject PageParams = Form.SaveData(false,true);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // When notre is 1, the form just completes through DoOk. Any other value opens the
            // report page with the saved values as its parameters.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ABSENCECXAction)), PageParams, Form);
            }
        }


        public ABSENCECXInputAction(ABSENCECXInputForm form) : base(form)
        {
        }

        public ABSENCECXInputAction()
        {
        }

        protected override ABSENCECXInputForm CreateForm()
        {
            return GamlReader.LoadForm<ABSENCECXInputForm>("Attendance/ABSENCECXInput.gaml");
        }
    }
}
