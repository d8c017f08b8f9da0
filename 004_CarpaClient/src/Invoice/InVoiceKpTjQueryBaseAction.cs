/*
 * Backs an invoice report page whose behaviour comes from the page parameters supplied by its
 * caller. The type parameter splits sale from the other side: it picks the grid configuration and
 * the print and export permission flags, and it is passed on to the condition-input dialog. Row
 * double-click and hover hand off to shared traveler helpers for details and tooltips.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Invoice
{
	public class InVoiceKpTjQueryBaseAction: ReportBasePager<InVoiceKpTjQueryBaseForm, CarpaServer.Invoice.Proxy.InVoiceKpTjQueryBaseServiceProxy>
	{  
		public override void Initialize()
		{
			base.Initialize();
			// The header reads startdate, then 至, then enddate, using the raw parameter values.
			Form.repLabel.Text = PageParams["startdate"].ToString() + "至" + PageParams["enddate"] ;
			// An empty sfullname falls back to a fixed caption; otherwise the name is shown as is.
			Form.stype.Text = PageParams["sfullname"].ToString() == ""?"所辖分支机构":PageParams["sfullname"].ToString();
			Form.stype.IsVisible = SysData.IfSType;
			Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(Form.btnPrint);
		}
		public override bool PrintLimit()
		{
			// Any type other than exactly "sale" is treated as the buy side, here and in
			// ExportLimit and doLoading.
			string type = PageParams["type"].ToString();
			if(type == "sale")
				return Limit.LIMIT_INVOICE_SALEBILLQUERY_PRINT;
			else
				return Limit.LIMIT_INVOICE_BUYBILLQUERY_PRINT;
		}
		
		public override bool ExportLimit()
		{
			string type = PageParams["type"].ToString();
			if(type == "sale")
				return Limit.LIMIT_INVOICE_SALEBILLQUERY_EXPORT ;
			else
				return	Limit.LIMIT_INVOICE_BUYBILLQUERY_EXPORT;
		}
		
		public void doAfterDataBind(object sender,EventArgs e)
		{
		}
		
		public void doShowBill(object sender,EventArgs e)
		{
			new DetailTwoTraveler("btypeid","typeid").ShowDetail(Form.grid,Plug.ObjectFactory.Create<PageAction>(typeof(InVoiceKpTjQueryDetailBaseAction)));
		}
			
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			SetTipDirectDetailTraveler traveler = new SetTipDirectDetailTraveler();
			traveler.Set(sender,e);
				
		}
		public void doInput(object sender,EventArgs e)
		{
			PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(InVoiceKpConditionInputAction));
			action.PageParams["type"] = Form.type.Value ;
			action.PageParams["inputtype"] = PageParams["inputtype"];
			action.ExecuteModal();
		}
		
		public void doLoading(object sender,EventArgs e)
		{
			string type = PageParams["type"].ToString();
			// Sale uses grid configuration 2 and everything else uses 1, so the initial 1 is
			// always overwritten.
			int config = 1;
			if(type == "sale")
				config = 2;
			else
				config = 1;
			Form.grid.ConfigID = config;
		}
		
		
		public InVoiceKpTjQueryBaseAction(InVoiceKpTjQueryBaseForm form) : base(form) { }
		public InVoiceKpTjQueryBaseAction() { }
		
		protected override InVoiceKpTjQueryBaseForm CreateForm()
		{
			return GamlReader.LoadForm<InVoiceKpTjQueryBaseForm>("Invoice/InVoiceKpTjQueryBase.gaml");
		}
	}
}
