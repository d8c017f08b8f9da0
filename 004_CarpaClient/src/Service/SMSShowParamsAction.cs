/*
 * Loads the SMSShowParams.gaml form and, on Initialize, places the text stored under "content" in
 * ServerContext into its template box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaServer.Service;
using CarpaClient;

namespace CarpaClient.Service
{
    public class SMSShowParamsAction : PageAction<SMSShowParamsForm, SMSShowParamsServiceProxy>
    {
        public SMSShowParamsAction(SMSShowParamsForm form) : base(form) { }
        public SMSShowParamsAction() { }
        protected override SMSShowParamsForm CreateForm()
        {
            return GamlReader.LoadForm<SMSShowParamsForm>("Service/SMSShowParams.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // ToString is called directly, so ServerContext must hold a non-null "content" value
            // when the form opens.
            Form.SMSTemplateParmas.Text = ServerContext["content"].ToString();
        }
    }
}
