/*
 * Drives a paged invoice report. The page parameter "type" decides between the sale and the buy
 * variant for print permission, export permission and the grid's column configuration. It also
 * sets the branch label at startup and opens a detail page for a chosen row.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Silverlight;
using GProgressBar;
using CarpaClient.Utils;
using CarpaClient.Account;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Proxy = CarpaServer.Invoice.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Invoice
{
    public partial class InVoiceHkLineBaseAction : ReportBasePager<CarpaClient.Invoice.InVoiceHkLineBaseForm, Proxy.InVoiceHkLineBaseServiceProxy>
    {
		public override void Initialize()
		{
			base.Initialize();
			// An empty sfullname falls back to the generic branch label. The label is shown only
			// when SysData.IfSType is set.
			this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
			this.Form.stype.IsVisible = SysData.IfSType;
		}
		public override bool PrintLimit()
		{
			// Only "sale" picks the sale permissions. Any other value, including an empty one,
			// falls through to the buy permissions.
			string type = this.PageParams["type"].ToString();
			if (type == "sale")
				return Limit.LIMIT_INVOICE_SALEMONEYQUERY_PRINT;
			else
				return Limit.LIMIT_INVOICE_BUYMONEYQUERY_PRINT;

		}
		public override bool ExportLimit()
		{
			string type = this.PageParams["type"].ToString();
			if (type == "sale")
				return Limit.LIMIT_INVOICE_SALEMONEYQUERY_EXPORT;
			else
				return Limit.LIMIT_INVOICE_BUYMONEYQUERY_EXPORT;
		}
        public void doShowDetail(object sender, EventArgs e)
        {

            // The row's btypeid and typeid are handed to the detail page through the traveler, and
            // the page is built by the object factory rather than with new.
            new DetailTwoTraveler("btypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(InVoiceHkDetailBaseAction)));
			}
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipDirectDetailTraveler().Set(sender, e);
		}
		public void doLoading(object sender, EventArgs e)
		{
			string type = this.PageParams["type"].ToString();
			// Config 2 is used for "sale" and config 1 for everything else. It must be set while
			// the grid loads so the matching column layout applies.
			int configid = 1;

			if (type == "sale")
			{
				configid = 2;
			}

			this.Form.grid.ConfigID = configid;
		}

    public InVoiceHkLineBaseAction(CarpaClient.Invoice.InVoiceHkLineBaseForm form) : base(form) { }

public InVoiceHkLineBaseAction() { }

protected override CarpaClient.Invoice.InVoiceHkLineBaseForm CreateForm()
        {
	        return GamlReader.LoadForm<CarpaClient.Invoice.InVoiceHkLineBaseForm>("Invoice/InVoiceHkLineBase.gaml");
        }
}
}
