/*
 * Shows a dialog for explanation text. Saving uploads the typed text with the report name of the
 * form's print action, and when the service answers with a file name the browser goes to the
 * download page for that file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    public class ExplainTextDialogAction : PageAction<ExplainTextDialogForm, ExplainTextDialogServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doSave(object sender, EventArgs e)
        {
            // Navigation sits in the callback, so it runs only after the upload has returned the
            // name.
            Service.UploadText(Form.explaintxt.Text,Form.printaction.ReportName,filename =>
            {
                Galbenia.Windows.Controls.BrowserUtils.Navigate("~/Vch/ExplainTextFileDownload.gspx?filename=" + filename);
            });
        }

        public ExplainTextDialogAction(ExplainTextDialogForm form)
            :base(form)
        { 

        }

        public ExplainTextDialogAction()
        { 
        
        }
        
        protected override ExplainTextDialogForm CreateForm()
        {
            return GamlReader.LoadForm<ExplainTextDialogForm>("Vch/ExplainTextDialog.gaml");
        }
    }
}
