/*
 * Drives a detail query page. doStat checks both dates, refreshes the paged grid with the form's
 * saved fields, and then fetches a balance into a text box. doShowBill opens the voucher behind
 * the selected row. Row rendering is passed to ShowRowRenderingTraveler.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.vch;
using Carpa.Net;
using Galbenia.Windows.Gaml;



namespace CarpaClient.Account
{
    public class CashBankAccountDetailAction : PageAction<CashBankAccountDetailForm, CashBankAccountDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        //查询
        internal void doStat(Object sender, EventArgs e)
        {
            // Both dates must be present before they are compared. A start equal to the end
            // passes. Any failure only shows a message and runs no query.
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
                IHashObject queryParams = Form.SaveData();
                // The balance request runs in the callback given to Refresh and takes ctypeid,
                // atypeid and startdate from the same saved parameters, so the balance and the
                // rows share one filter. The returned string goes straight into the balance box.
                Form.grid.Pager.Refresh(queryParams, () =>
                {
                    Service.GetBalanceValue( queryParams.GetValue<string>("ctypeid")  , queryParams.GetValue<string>("atypeid")   
                        ,queryParams.GetValue<string>("startdate"), delegate(string balance)
                    {
                        Form.balance.Text = balance;
                    });
                });    
            }
        }

        //单据查看
        internal void doShowBill(Object sender, EventArgs e)
        {     
            // Nothing happens when no row is selected. Otherwise the row's vchtype and vchcode
            // pick the bill to open.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            string vchtype = data["vchtype"].ToString();
            int vchcode = (Int32)data["vchcode"];

            VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public CashBankAccountDetailAction(CashBankAccountDetailForm form) : base(form) { }
        public CashBankAccountDetailAction() { }
        protected override CashBankAccountDetailForm CreateForm()
        {
            return GamlReader.LoadForm<CashBankAccountDetailForm>("Account/CashBankAccountDetail.gaml");
        }
    }
}
