/*
 * Paged delivery route report. Initialize copies the date range and the two warehouse names from
 * the page parameters into the header. Two limit flags gate export and print. Both grid handlers
 * open a DeliveryDetailQueryAction for the grid through DetailTwoTraveler.
 */
using System;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaServer.Pos.Proxy;
using ZalmeZa.Pos.Proxy;

namespace CarpaClient.Pos
{
    /// <summary>
    /// 送货路线统计
    /// </summary>
    public class DeliveryLineAction : ReportBasePager<DeliveryLineForm, DeliveryLineServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = PageParams.GetValue<string>("startdate", "");
            Form.enddate.Text = PageParams.GetValue<string>("enddate", "");
            // For every user id except "00001", each warehouse label becomes the name in 【】, or
            // 【所辖仓库】 when the name is empty. For example, kfullname "Main" gives "【Main】". For
            // "00001" the labels keep their loaded text.
            if (UserInfo.UserID != "00001")
            {
                Form.ktypeid1.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("kfullname1", "")) ? "【所辖仓库】" : "【" + PageParams.GetValue<string>("kfullname1", "") + "】";
                Form.ktypeid.Text = string.IsNullOrEmpty(PageParams.GetValue<string>("kfullname", "")) ? "【所辖仓库】" : "【" + PageParams.GetValue<string>("kfullname", "") + "】";
            }
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT;
        }

        internal void doShowDetail(object sender, EventArgs e)
        {
            // DetailTwoTraveler is built with the names "ptypeid" and "typeid" and receives the
            // grid, a new detail action and this form's Action.
            new
                DetailTwoTraveler("ptypeid", "typeid").ShowDetail(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DeliveryDetailQueryAction), new object[0]), Form.Action);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Does the same as doShowDetail, so both events lead to the same detail page.
            new
              DetailTwoTraveler("ptypeid", "typeid").ShowDetail(Form.grid, CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DeliveryDetailQueryAction), new object[0]), Form.Action);
           
        }

        public DeliveryLineAction(DeliveryLineForm form)
            : base(form)
        {
        }

        public DeliveryLineAction()
        {
        }

        protected override DeliveryLineForm CreateForm()
        {
            return GamlReader.LoadForm<DeliveryLineForm>("Pos/DeliveryLine.gaml");
        }
    }
}
