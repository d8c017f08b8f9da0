/*
 * Saves the text typed into ReportContent. doSave uploads it through the service under the
 * typename page parameter. When the server returns a file name, the browser is sent to a download
 * page for that file.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;


namespace CarpaClient.Account
{
    public class CheckReportCommonAction : PageAction<CheckReportCommonForm, CheckReportCommonServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

        }

        public void doSave(object sender, System.EventArgs e)
        {
           
                // typename is expected in PageParams. The delegate runs only after the upload
                // hands back the saved file name.
                Service.UploadText( Form.ReportContent.Text, PageParams["typename"].ToString(),
                    delegate(string filename)
                    {
                        BrowserUtils.Navigate("~/Vch/ExplainTextFileDownload.gspx?filename=" + filename);
                    });
            
            

        }


        public CheckReportCommonAction(CheckReportCommonForm form)
            : base(form)
        {
        }
        public CheckReportCommonAction()
            : base()
        {
        }
        protected override CheckReportCommonForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CheckReportCommonForm>("Account/CheckReportCommon.gaml");
        }
    }
}
