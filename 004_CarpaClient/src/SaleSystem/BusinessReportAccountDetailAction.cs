/*
 * Runs an account detail report over a date range. Initialize switches the balance label and the
 * column captions to quantity wording when the server context flag is XSQTY. doStat validates the
 * dates, then refreshes the grid and requests the balance value for the same query snapshot. A
 * selected row opens its source bill, and row styling is handed to ShowRowRenderingTraveler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaClient.vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using Carpa.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SaleSystem
{
    public class BusinessReportAccountDetailAction : PageAction<BusinessReportAccountDetailForm, BusinessReportAccountDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // ServerContext must contain flag, because ToString on a missing value fails. With
            // XSQTY, both the label and ReportField of the balance control become 此前余量.
            if (ServerContext["flag"].ToString() == "XSQTY")
            {
                Form.balance.Label = "此前余量：";
                Form.balance.ReportField = "此前余量";
                Form.grid.Columns["total"].Caption = "发生量";
                Form.grid.Columns["yue"].Caption = "余量";
            }
        }

        /// <summary>
        /// Only the first failed check is reported: missing start date, then missing end date, then
        /// a start date later than the end date.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            { 
                // The cloned snapshot is shared by the pager and the balance call, so later edits
                // on the form do not change either request.
                IHashObject queryParams = Form.SaveData().Clone();
                // The lambda passed to Refresh reads flag, startdate, enddate and ctypeid as
                // strings from the snapshot and puts the returned text into the balance control.
                Form.grid.Pager.Refresh(queryParams, () =>
                    {
                        Service.GetBalanceValue(queryParams.GetValue<string>("flag"), queryParams.GetValue<string>("startdate"), queryParams.GetValue<string>("enddate"), queryParams.GetValue<string>("ctypeid"),
                           delegate(string balance)
                           {
                               Form.balance.Text = balance;
                           });
                    } );
            }
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            var vchtype = rowData["vchtype"].ToString();
            // The unboxing cast needs vchcode stored as a boxed int; another numeric type such as
            // a long makes the cast throw.
            int vchcode = (int)rowData["vchcode"];
            VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public BusinessReportAccountDetailAction(BusinessReportAccountDetailForm form)
            : base(form)
        {
        }

        public BusinessReportAccountDetailAction() { }

        protected override BusinessReportAccountDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BusinessReportAccountDetailForm>("SaleSystem/BusinessReportAccountDetail.gaml");
        }

    }

}
