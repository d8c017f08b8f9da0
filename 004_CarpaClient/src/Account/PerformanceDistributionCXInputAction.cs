/*
 * Gathers conditions for a distribution query. On confirm it either just confirms (notre 1) or
 * opens PerformanceDistributionCXAction with the saved data. Initialize sets the default
 * month-to-date range and shows the stype panel only when SysData.IfSType is set.
 */
using System;
using System.Data;
using System.IO;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;
using System.Windows.Controls;
using System.Windows;


namespace CarpaClient.Account
{
	public class PerformanceDistributionCXInputAction :
		ReportBasePager<PerformanceDistributionCXInputForm, PerformanceDistributionCXInputServiceProxy>
	{

		public override void Initialize()
		{
			base.Initialize();
			Form.startdate.Text = SysData.MothFirstDay;
			Form.enddate.Text   = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
		}
		
		public void doConfirm(object sender, System.EventArgs e)
		{
			IHashObject inputDatas = Form.SaveData(false, true);
            // typeid mirrors etypeid, and a missing or empty value becomes an empty string, so
            // typeid is never null.
            inputDatas["typeid"] = string.IsNullOrEmpty(inputDatas.GetValue<string>("etypeid")) ? "" : inputDatas.GetValue<string>("etypeid");

            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // With notre 1 the method ends after DoOk. Otherwise the saved data, typeid included,
            // goes to the report page through doExecuteMdiClose together with this form.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PerformanceDistributionCXAction)), inputDatas, Form);
		}
	
		#region Create

		public PerformanceDistributionCXInputAction(PerformanceDistributionCXInputForm form) : base(form)
		{
		}

		public  PerformanceDistributionCXInputAction():base()
		{
			
		}

		protected override PerformanceDistributionCXInputForm CreateForm()
		{
			return GamlReader.LoadForm<PerformanceDistributionCXInputForm>("Account/PerformanceDistributionCXInput.gaml");
		}
		#endregion
	}
}
