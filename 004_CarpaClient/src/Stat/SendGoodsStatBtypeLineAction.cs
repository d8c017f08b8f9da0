/*
 * Drives a paged report grid opened with start and end dates in its page parameters. On
 * initialization it writes those dates into a header label and masks three cost columns unless the
 * cost-price right is granted. Export and print are allowed only by their own Limit flags. A
 * detail command opens SendGoodsStatBtypeDetailAction for the selected row. The pager can be
 * reloaded either from a modal range filter or from a change of the unit selector.
 */
using System;

using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaClient.SelectScheme;
using Carpa.Collections;
using System.Windows.Browser;
using CarpaClient.Vch;
using System.Windows;
using Galbenia.Windows.Gaml;
using SelneFen.Stat;


namespace CarpaClient.Stat
{
    public class SendGoodsStatBtypeLineAction : ReportBasePager<SendGoodsStatBtypeLineForm, CarpaServer.Stat.Proxy.SendGoodsStatBtypeLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // A missing key yields an empty string, so with neither date present the label reads
            // "(至)".
            this.Form.lbldata.Text = "(" + PageParams.GetValue<string>("startDate", "") + "至" + PageParams.GetValue<string>("endDate", "") + ")";
            LimitSet();
        }

        /// <summary>
        /// An empty ReplaceText leaves the real values visible. "****" hides costprice, costtotal
        /// and invoicecosttotal from users without Limit.LIMIT_CHECKCOSTPRICE.
        /// </summary>
        public void LimitSet()
        {
            this.Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            this.Form.grid.Columns["invoicecosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_SALEREPORT_SENDPTYPESTATISTICS_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }

        internal void doShowDetail(object sender, EventArgs e)
        {
            // DetailTwoTraveler receives the dealbtypeid and typeid column names, the grid, a
            // newly created detail action and this form's action.
            new DetailTwoTraveler("dealbtypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(SendGoodsStatBtypeDetailAction)), this.Form.Action);
        }

        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
        }

        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject refreshParam = this.Form.grid.Pager.QueryParams;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BaseFilterRangeBtypeAction));
            action.ExecuteModal();
            // The Ok handler builds a fresh parameter set holding only usercode and fullname. Any
            // earlier query values are not carried into this refresh.
            action.Form.Ok += delegate(object isender, System.ComponentModel.CancelEventArgs ie)
            {
                IHashObject data = action.Form.SaveData();
                string usercode = data.GetValue<string>("usercode", string.Empty);
                // The dialog's dealbtypeid value is sent to the pager under the key "fullname".
                string fullname = data.GetValue<string>("dealbtypeid", string.Empty);
                IHashObject refreshparam = new HashObject();
                refreshparam["usercode"] = usercode;
                refreshparam["fullname"] = fullname;
                this.Form.grid.Pager.Refresh(refreshparam);
            };
        }

        internal void doonchange(object sender, EventArgs e)
        {
            IHashObject refreshparam = this.Form.SaveData();
            // The unit selector's value is added as a string under unitconvert on top of all saved
            // form inputs, so the reload keeps every other filter.
            refreshparam["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(refreshparam);
        }

        public SendGoodsStatBtypeLineAction(SendGoodsStatBtypeLineForm form) : base(form) { }

        public SendGoodsStatBtypeLineAction() { }

        protected override SendGoodsStatBtypeLineForm CreateForm()
        {
            return GamlReader.LoadForm<SendGoodsStatBtypeLineForm>("Stat/SendGoodsStatBtypeLine.gaml");
        }
    }
}
