/*
 * Page action for a gathered order bill list, with its form loaded from
 * Vch/J_GatherOrderBillBase.gaml. doLoading picks the grid configuration from the type page
 * parameter. doQueryCond narrows the paged grid to a goods range.
 */
#region using
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Utils;
#endregion
namespace CarpaClient.Vch
{
    public class J_GatherOrderBillBaseAction : PageAction<J_GatherOrderBillBaseForm, J_GatherOrderBillBaseServiceProxy>
    {
        public J_GatherOrderBillBaseAction(J_GatherOrderBillBaseForm form) : base(form)
        {
        }

        public J_GatherOrderBillBaseAction()
        {
        }

        protected override J_GatherOrderBillBaseForm CreateForm()
        {
            return GamlReader.LoadForm<J_GatherOrderBillBaseForm>("Vch/J_GatherOrderBillBase.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doQueryCond(object sender, EventArgs e)
        {
            // The callback copies the pager's current query, adds the chosen userCode and
            // fullName, and refreshes with it, so the other filters are kept.
            CommonHelper.GetBasePtypeFilterRange("ptype", (usercode, fullname) =>
            {
                IHashObject query = this.Form.grid.Pager.QueryParams.Clone();
                query["userCode"] = usercode;
                query["fullName"] = fullname;
                this.Form.grid.Pager.Refresh(query);
            });
        }

        public void doLoading(object sender, EventArgs e)
        {
            // A missing type counts as "sale" and gives configuration 0; any other type gives 1.
            Form.grid.ConfigID = PageParams.GetValue<string>("type", "sale") == "sale" ? 0 : 1;
        }
    }
}
