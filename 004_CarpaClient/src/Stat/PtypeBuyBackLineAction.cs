/*
 * Drives the product buy-back line report page. It loads its form from a GAML file and fills the
 * date boxes from the page parameters. It masks three money columns unless cost-price viewing is
 * allowed, and gates export and print on buy-back permissions. A selected row drills into a detail
 * page that inherits this page's filters, and the unit selector re-queries the grid.
 */
namespace CarpaClient.Stat
{
	using System;
	using System.Windows.Browser;
	using CarpaClient;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaClient.Plug;
	using CarpaServer.Stat.Proxy;

	public class PtypeBuyBackLineAction : ReportBasePager<PtypeBuyBackLineForm, PtypeBuyBackLineServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Expects the caller to supply startdate and enddate in PageParams; they are shown as
			// given, not re-parsed.
			this.Form.startdate.Text = base.PageParams["startdate"].ToString();
			this.Form.enddate.Text = base.PageParams["enddate"].ToString();
			// With LIMIT_CHECKCOSTPRICE false, these three amount columns display "****" instead
			// of their values.
			this.Form.grid.Columns["taxtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["inmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["backmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
		}

		public override bool ExportLimit()
		{
			return Limit.LIMIT_PTYPE_BUYBACK_QUERY_EXPORT;
		}

		public override bool PrintLimit()
		{
			return Limit.LIMIT_PTYPE_BUYBACK_QUERY_PRINT;
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipLineTraveler().Set(sender, e);
		}

		public void doShowDetail(object sender, EventArgs e)
		{ 
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.BuyBackDetailBaseAction));
            IHashObject pageParams = new HashObject();
            pageParams["KTypeID"] = PageParams["ktypeid"].ToString();
            pageParams["Stypeid"] = PageParams["stypeid"].ToString();
            // The red flag goes onto the grid's own query parameters rather than into the hash
            // passed to the detail page.
            Form.grid.Pager.QueryParams["red"] = PageParams["red"];
            // Copying this page's parameters in after the two renamed keys lets the detail page
            // also receive the dates, the unit and the other filters.
            this.PageParams.CopyTo(pageParams);
            action.PageParams = pageParams;
            new DetailTwoTraveler("parid","typeid").ShowDetail(Form.grid, action, Form.Action);
		}

		public void doonchange(object sender, EventArgs e)
		{
			// Storing the unit in PageParams, not just sending it, means later drill-downs (which
			// copy PageParams) use the same unit.
			base.PageParams["unitType"] = this.Form.unit.Value;
			this.Form.grid.Pager.Refresh(base.PageParams);
		}

		public PtypeBuyBackLineAction(PtypeBuyBackLineForm form) : 
				base(form)
		{
		}

		public PtypeBuyBackLineAction()
		{
		}

		protected override PtypeBuyBackLineForm CreateForm()
		{
			return GamlReader.LoadForm<PtypeBuyBackLineForm>("Stat/PtypeBuyBackLine.gaml");
		}
	}
}
