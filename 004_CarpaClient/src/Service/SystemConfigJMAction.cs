/*
 * Saves franchise configuration entered on a GAML-loaded form. doOk collects the form data and
 * forces selfhelp to 0. It then passes the data to the service's Save. When Save answers, its
 * callback alerts with the success result and closes the form.
 */
using CarpaClient.Controls;
using Galbenia.Windows.Common;
using System;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa;
using System.Windows;
using System.Security.Cryptography;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Service
{
	/// <summary>
	/// 加盟配置Action
	/// </summary>
    public class SystemConfigJMAction : PageAction<SystemConfigJMForm,CarpaServer.Service.Proxy.SystemConfigJMServiceProxy>
    {
        public SystemConfigJMAction(SystemConfigJMForm form)
            : base(form)
        {
        }

        public SystemConfigJMAction()
        {
        }

        protected override SystemConfigJMForm CreateForm()
        {
            return GamlReader.LoadForm<SystemConfigJMForm>("Service/SystemConfigJM.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
		}





		internal void doOk(object sender, EventArgs e)
		{
			var PageParams = Form.SaveData();
            // selfhelp is always sent as 0 and overrides any value the form saved under that key.
            PageParams["selfhelp"] = 0;
			// The form closes only inside the callback, once the save has answered.
			Service.Save(PageParams, (success) =>
			{
				
					UIUtils.CheckAlert(success, "加盟配置保存成功！");
					Form.Close();
				
			});
		}

    }
}
