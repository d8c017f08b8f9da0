/*
 * Input dialog for a btype binding report. doConfirm reads the form data and saves it as the
 * default scheme when the user configuration asks. It then either closes with DoOk when the page
 * parameter notre is 1, or hands the data to ActionFormEvent.doExecuteMdiClose together with a new
 * BindbtypeAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Belvovel.Proxy;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Belvovel
{
	public class BindbtypeInputAction : ReportBasePager<BindbtypeInputForm, BindbtypeInputServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
        
		internal void doConfirm(object sender, EventArgs e)
		{
            // The data is read before the scheme is saved and the form is closed, so the report
            // receives the form state at confirm time.
            var data = base.Form.SaveData(false, true);
			if (UserConfig.saveinput)
				schemeEvent.DefaultSchemeRegClick(true);
			if (base.PageParams.GetValue<int>("notre") == 1)
				base.Form.DoOk();
			else
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New<BindbtypeAction>(), data, base.Form);
		}

		public BindbtypeInputAction(BindbtypeInputForm form)
			: base(form)
		{
		}

		public BindbtypeInputAction()
		{
		}

		protected override BindbtypeInputForm CreateForm()
		{
			return GamlReader.LoadForm<BindbtypeInputForm>("Belvovel/BindbtypeInput.gaml");
		}
	}
}
