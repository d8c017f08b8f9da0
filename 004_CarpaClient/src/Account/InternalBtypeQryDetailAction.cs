/*
 * Shows a detail query for two branches passed in by the opening page, over a date range.
 * Initialize copies the page parameters into both the data controller and the read-only selector
 * controls. doSerach checks the dates, asks the service for a before-total, cuts it to the
 * configured number of decimals for display, and then refreshes the grid pager with the same
 * parameter table. doShowBill opens the voucher for the selected row, and SelectedRowDeleted
 * cancels any row deletion.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Selector;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using CarpaClient.vch;

namespace CarpaClient.Account
{
    public class InternalBtypeQryDetailAction : PageAction<InternalBtypeQryDetailForm, InternalBtypeQryDetailServiceProxy>
    {
        public InternalBtypeQryDetailAction(InternalBtypeQryDetailForm form)
            : base(form)
        { 
        }

        public InternalBtypeQryDetailAction()
        { 
        }

        protected override InternalBtypeQryDetailForm CreateForm()
        {
            // Builds the form from its gaml layout at this path.
            return GamlReader.LoadForm<InternalBtypeQryDetailForm>("Account/InternalBtypeQryDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // Each branch is written to the data controller and to its selector, so the form data
            // and the visible text match. The selectors are then locked to the caller's choice. A
            // null bcfullname or bcfullname2 makes ToString throw.
            Form.DataController.SetValue("branchid", PageParams["branchid"]);
            Form.DataController.SetValue("bcfullname",PageParams["bcfullname"]);
            Form.BCtype.Value = PageParams["branchid"];
            Form.BCtype.Text = PageParams["bcfullname"].ToString();
            Form.BCtype.IsReadOnly = true;

            Form.DataController.SetValue("branchid2", PageParams["branchid2"]);
            Form.DataController.SetValue("bcfullname2", PageParams["bcfullname2"]);
            Form.BCtype2.Value = PageParams["branchid2"];
            Form.BCtype2.Text = PageParams["bcfullname2"].ToString();
            Form.BCtype2.IsReadOnly = true;
            // The dates are only prefilled here. doSerach reads them back from the controls, so
            // any change the user makes takes effect.
            Form.startdate.Value = PageParams["startdate"];
            Form.enddate.Value = PageParams["enddate"];
        }
  
        internal void doShowBill(object sender, EventArgs e)
        {

            IHashObject row = Form.Grid.SelectedRowData;//获取光标所在行

            // With no selected row nothing happens.
            if (row == null)
                return;
            string vchtype = row["vchtype"].ToString();
            // The unboxing cast needs a boxed int, so a long or decimal vchcode throws
            // InvalidCastException.
            int vchcode = (int)row["vchcode"];

            VchUtils_OperateBill.ShowBill(vchtype, vchcode);



        }
  
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Only rows backed by an IHashObject go to the shared rendering helper. Any other row
            // data keeps the default look.
            if (e.RowData as IHashObject != null)
                new ShowRowRenderingTraveler().ShowRowRendering(sender, e);

        }

        //查询
        internal void doSerach(object sender, EventArgs e)
        {
            // The three checks run in order and stop at the first one that alerts. Focus moves to
            // the field to correct, and the query is not sent.
            if (UIUtils.CheckAlert(Form.startdate.Value == null || string.IsNullOrEmpty(Form.startdate.Value.ToString()), "请选择开始日期！"))
            {
                Form.startdate.Focus();
            }
            
            else if (UIUtils.CheckAlert(Form.enddate.Value == null || string.IsNullOrEmpty(Form.enddate.Value.ToString()), "请选择结束日期！"))
            {
                Form.enddate.Focus();
            }
            
            else if (UIUtils.CheckAlert(Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value), "开始日期不能大于结束日期！"))
            {
                Form.startdate.Focus();
            }
            else
            {
                // The same table feeds GetBeforeTotal and then, with beforetotal added, the pager
                // refresh. The grid query therefore gets the same before-total that the header
                // shows.
                IHashObject pagerParas = new HashObject();
                pagerParas.Add("branchid",Form.BCtype.Value);
                pagerParas.Add("branchid2", Form.BCtype2.Value);
                pagerParas.Add("startdate", Form.startdate.Value);
                pagerParas.Add("enddate", Form.enddate.Value);
                // redword is sent as the string "1" or "0", not as a boolean.
                if (Form.redword.IsChecked)
                    pagerParas.Add("redword", "1");
                else
                    pagerParas.Add("redword", "0");
                decimal beforeTotal = Service.GetBeforeTotal(pagerParas);
                pagerParas.Add("beforetotal", beforeTotal);
                // Convert.ToString uses the current culture, so under a comma decimal separator
                // the string has no point and is shown whole.
                string sbeforeTotal = Convert.ToString( beforeTotal);
                string digitsTotal=string.Empty;
                // For 12.34567 with a digit count of 2, Split gives "12" and "34567". The fraction
                // and the count go to AppUtils.Left, and its result follows the point. A value
                // with no point is shown unchanged, and an empty string shows "0".
                if(!string.IsNullOrEmpty(sbeforeTotal)&&sbeforeTotal.Contains("."))
                {
                 string[] values=sbeforeTotal.Split('.');
                 int digits=Service.GetTotalDigits();
                 digitsTotal=values[0]+"."+AppUtils.Left(values[1],digits);
                }
                else if(!string.IsNullOrEmpty(sbeforeTotal)&&!sbeforeTotal.Contains("."))
                    digitsTotal=sbeforeTotal;
                else
                    digitsTotal="0";

                Form.BeforeTotal.Text = digitsTotal;
                // The refresh runs only after the header total is set.
                Form.Grid.Pager.Refresh(pagerParas);  
                
            }   
        }


        //不允许误操作行
        internal void SelectedRowDeleted(object sender,CancelEventArgs e)
        {
            // Cancelling every delete request keeps the rows of the query result in the grid.
            e.Cancel = true;
        }

       
    }
}
