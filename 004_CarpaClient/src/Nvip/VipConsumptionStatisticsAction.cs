/*
 * Member consumption statistics report built on ReportBasePager, with its form loaded from a GAML
 * file. Its handlers let the user re-enter the criteria, open a per-card detail or a summary
 * detail page, and create an adjustment bill. PageParams holds the current criteria: doInput
 * overwrites them with the dialog's saved data, and both detail handlers copy them into the page
 * they open, so the detail pages query the same range the report shows.
 */
using System;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Nvip;
using CarpaServer.Nvip.Proxy;
namespace CarpaClient.Nvip

 
{
	public class VipConsumptionStatisticsAction : ReportBasePager<VipConsumptionStatisticsForm,VipConsumptionStatisticsServiceProxy> 
	{
		#region »ů´ˇ
        public override void Initialize()
        {
            base.Initialize();
            // The Adjust control, and with it doAdjust, is visible only when
            // Limit.LIMIT_VIP_XFTZ_BILL is true.
            Form.Adjust.IsVisible = Limit.LIMIT_VIP_XFTZ_BILL;
        }

        /// <summary>
        /// Export and print rights come from this report's own Limit flags, read each time the base
        /// class asks.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_HYXFJE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_HYXFJE_QUERY_PRINT;
        }
 
		#endregion
		#region ąąÔě
		public VipConsumptionStatisticsAction(VipConsumptionStatisticsForm form) : base(form){}
		public VipConsumptionStatisticsAction(){}
		#endregion

		#region ĘŻłőĘŞ
		protected override VipConsumptionStatisticsForm CreateForm()
		{
			// The layout is read from Nvip/VipConsumptionStatistics.gaml each time a form is
			// created.
			return GamlReader.LoadForm<VipConsumptionStatisticsForm>("Nvip/VipConsumptionStatistics.gaml");
		}
		#endregion

        #region ŐŁłŁ
        internal void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(VipConsumptionStatisticsInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject model = action.Form.SaveData();
                // The saved criteria overwrite the matching PageParams keys, the date fields are
                // updated to show them, and the grid reloads from the same Url with the new model.
                model.CopyTo(this.PageParams);
                Form.startdate.Text = model["startdate"].ToString();
                Form.enddate.Text = model["enddate"].ToString();
                Form.Refresh(Form.Url, model);
            };
        }

        internal void doConsumptionDetail(object sender, EventArgs e)
        {
            var rowModel = Form.grid.SelectedRowData;
            // Nothing opens when no grid row is selected.
            if (rowModel == null) return;
            IHashObject model = new HashObject();
            var action = ObjectFactory.Create<PageAction>(typeof(VipConsumptionDetailAction));
            // The page starts from the report criteria, then adds the selected card's id and code,
            // its opening money and points (beginmoney and begincent, stored as inimoney and
            // inijf), and its cqxf and cqjf values.
            this.PageParams.CopyTo(model);
            model["vipcardid"] = rowModel["vipcardid"];
            model["vipcardcode"] = rowModel["vipcardcode"];
            model["inimoney"] = rowModel["beginmoney"];
            model["inijf"] = rowModel["begincent"];
            model["cqxf"] = rowModel["cqxf"];
            model["cqjf"] = rowModel["cqjf"];
            action.PageParams = model;

            action.ExecuteMDI();
        }
        internal void doSummaryDetail(object sender, EventArgs e)
        {
            var rowModel = Form.grid.SelectedRowData;
            if (rowModel == null) return;

            var action = ObjectFactory.Create<PageAction>(typeof(VipConsumptionSummaryDetailAction));
            // Unlike the per-card detail, only the report criteria are passed; the selected row
            // merely has to exist.
            this.PageParams.CopyTo(action.PageParams);

            action.ExecuteMDI();
        }

        internal void doAdjust(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(VipXftzBillAction));
            action.PageParams["nid"] = "0";
            action.PageParams["ntype"] = "1";
            action.ExecuteModal();
            // Ties the bill dialog's confirmation to a refresh of this report's grid through the
            // shared ActionFormEvent helper.
            new ActionFormEvent().doOkRefreshPage<VipXftzBillForm,VipXftzBillServiceProxy>(Form.grid, action, 0);
        }
        #endregion

    }
}
