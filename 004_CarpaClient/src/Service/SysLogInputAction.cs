/*
 * Turns the all checkbox on a GAML-loaded log input form into a "1" or "0" flag in ifall, then
 * confirms the form.
 */
using CarpaClient.Controls;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
    public class SysLogInputAction : PageAction<SysLogInputForm,CarpaServer.Service.Proxy.SysLogInputServiceProxy>
    {
        public SysLogInputAction(SysLogInputForm form)
            : base(form)
        {
        }

        public SysLogInputAction()
        {
        }

        protected override SysLogInputForm CreateForm()
        {
            return GamlReader.LoadForm<SysLogInputForm>("Service/SysLogInput.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doConfirm(object sender, EventArgs e)
		{
		    // Convert.ToBoolean treats a null value as false, so an unset box writes "0". The text
		    // must be set before DoOk so that the confirmed form carries it.
		    if (Convert.ToBoolean(Form.all.Value))
		        Form.ifall.Value = "1";
		    else
                Form.ifall.Value = "0";
            Form.DoOk();
		}




    }
}
