/*
 * Input page for a usage-count report. It fills a default date range, and on confirm it reads the
 * form and adds nflag from the radio choice. It then either closes with OK or opens
 * SysGnUseCountAction with those values.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Service.Proxy;
using CarpaClient.Utils ;

namespace CarpaClient.Service
{
	public class SysGnUseCountInputAction : ReportBasePager<SysGnUseCountInputForm, SysGnUseCountInputServiceProxy >
	{
		public override void Initialize()
		{
			base.Initialize();
			
			// The start and end dates default to SysData.MothFirstDay and SysData.CruDate.
			this.Form.startdate.Text = SysData.MothFirstDay;
			this.Form.enddate.Text = SysData.CruDate;

		}
		
		internal void doConfirm(object sender, EventArgs e)
		{
			IHashObject obj = this.Form.SaveData(false, true);
			string flag = "1";
			// nflag is "1" when rad1 is checked and "2" otherwise.
			if (this.Form.rad1.IsChecked )
			{
				flag = "1";
			}
			else
			{
				flag = "2";
			}
			obj["nflag"] = flag;
			 
			// With notre equal to 1 the form closes through DoOk. Otherwise the values are copied
			// into a new SysGnUseCountAction's page parameters, that page opens as MDI, and this
			// form closes.
			if (PageParams.GetValue<int>("notre") == 1)
			{
				this.Form.DoOk();
			}
			else
			{
				PageAction action = ObjFty.New<SysGnUseCountAction>();
				obj.CopyTo(action.PageParams);
				action.ExecuteMDI();
				this.Form.Close();
			}
		}

		public SysGnUseCountInputAction(SysGnUseCountInputForm form)
			: base(form)
		{
		}
		public SysGnUseCountInputAction()
		{
		}
		
		protected override SysGnUseCountInputForm  CreateForm()
		{
			return GamlReader.LoadForm<SysGnUseCountInputForm>("Service/SysGnUseCountInput.gaml");
		}
    }
}
