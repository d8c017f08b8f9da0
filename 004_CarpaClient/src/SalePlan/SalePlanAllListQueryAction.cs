/*
 * Handles the query-condition page for the sale plan list. Confirming it either opens the list
 * page with the entered conditions or, when opened with notre "1" as a re-query dialog, closes
 * through DoOk so the caller handles the result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Base.Proxy;
using CarpaServer.SalePlan.Proxy;
using Carpa.Silverlight;

namespace CarpaClient.SalePlan
{
	public class SalePlanAllListQueryAction : ReportBasePager<SalePlanAllListQueryForm, SalePlanAllListQueryServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		#region [确定]
		public void doConfirm(object sender, EventArgs e)
		{
			// The list action gets the form's saved values as its PageParams before either branch
			// runs.
			var action = ObjectFactory.Create<PageAction>(typeof(SalePlanAllListAction));
			action.PageParams = Form.SaveData();
			// When the user config asks to save input, the entered conditions are registered as
			// the default scheme.
			if (UserConfig.saveinput)
			{
				schemeEvent.DefaultSchemeRegClick(true);
			}
			
			// notre is compared as the string "1". Any other value, or none, opens the list in an
			// MDI window and closes this page.
			if (PageParams.GetValue("notre") == "1")
				Form.DoOk();
			else
			{
				action.ExecuteMDI();
				Form.Close();
			}
		}
		#endregion

		public SalePlanAllListQueryAction(SalePlanAllListQueryForm form) : base(form)
		{ }

		public SalePlanAllListQueryAction()
		{ }

		protected override SalePlanAllListQueryForm CreateForm()
		{
			return GamlReader.LoadForm<SalePlanAllListQueryForm>("SalePlan/SalePlanAllListQuery.gaml");
		}
	}
}
