/*
 * Drives a two-tab viewer for capital vouchers, where one tab shows the outgoing voucher and the
 * other the incoming one, each in an embedded page. Choosing a tab calls doCapitalLableClick. That
 * method first copies the form's page parameters into that tab's page, with the matching voucher
 * id as BillnumberId. It then reloads the tab with one of two voucher layouts, chosen by
 * SysData.NewVoucherShow.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.AC.Proxy;

namespace CarpaClient.AC
{
    public class AccessVoucherForCapitalAction : PageAction<AccessVoucherForCapitalForm, AccessVoucherForCapitalServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Any tab not named CapitalOutTab counts as the incoming tab, so selecting
            // CapitalInTab leads to GetCapitalInParams and a refresh of CapitalInUrl.
            Form.VoucherPage.Selected += (sender, e) =>
            {
                if (Form.VoucherPage.SelectedTab.Name.Equals("CapitalOutTab"))
                {
                    doCapitalLableClick(false, "out");
                }
                else
                    doCapitalLableClick(false, "in");
            };

            // At most one tab is hidden here: when voucheridin is missing, the in tab is hidden
            // and voucheridout is not checked at all.
            if (!Form.PageParams.ContainsKey("voucheridin"))
            {
                Form.CapitalInTab.IsVisible = false;
            }
            else if (!Form.PageParams.ContainsKey("voucheridout"))
            {
                Form.CapitalOutTab.IsVisible = false;
            }


        }

        /// <summary>
        /// isLoadPage only changes which parameters are prepared, and when true they are the
        /// outgoing ones; the page that is refreshed still follows inOrOut, which defaults to out.
        /// </summary>
        public void doCapitalLableClick(bool isLoadPage,string inOrOut="out")
        {

            if (isLoadPage)
            {
                GetCapitalOutParams();
            }
            else
            {
                if (inOrOut.Equals("in"))
                {
                    GetCapitalInParams();
                }
                   else
                {
                    GetCapitalOutParams();
                }
            }

            if (SysData.NewVoucherShow)
            {
                if (inOrOut.Equals("in"))
                {
                    Form.CapitalInUrl.Refresh("~/AC/SpecialtyUIVoucherBill.xaml", Form.CapitalInUrl.PageParams);
                }
                else { Form.CapitalOutUrl.Refresh("~/AC/SpecialtyUIVoucherBill.xaml", Form.CapitalOutUrl.PageParams); }
            }
            else
            {
                if (inOrOut.Equals("in"))
                {
                    Form.CapitalInUrl.Refresh("~/AC/VoucherBill.gaml", Form.CapitalInUrl.PageParams);
                }
                else { Form.CapitalOutUrl.Refresh("~/AC/VoucherBill.gaml", Form.CapitalOutUrl.PageParams); }
            }


        }

        private void GetCapitalOutParams() { 
            // Any BillnumberId left in the page parameters is removed first, so the Add below does
            // not meet an existing key.
            if (Form.PageParams.ContainsKey("BillnumberId"))
            {
                Form.PageParams.Remove("BillnumberId");
            }

            string str_BillnumberId = Form.PageParams.GetValue<string>("voucheridout");
            Form.CapitalOutUrl.PageParams = Form.PageParams;
            Form.CapitalOutUrl.PageParams.Add("BillnumberId", str_BillnumberId);
            Form.CapitalOutUrl.PageParams["vouchertype"] = "capital";
        }

        private void GetCapitalInParams()
        {
            if (Form.PageParams.ContainsKey("BillnumberId"))
            {
                Form.PageParams.Remove("BillnumberId");
            }

            // Same steps as GetCapitalOutParams, but the id is read from voucheridin and the
            // parameters go to CapitalInUrl.
            string str_BillnumberId = Form.PageParams.GetValue<string>("voucheridin");
            Form.CapitalInUrl.PageParams = Form.PageParams;
            Form.CapitalInUrl.PageParams.Add("BillnumberId", str_BillnumberId);
            Form.CapitalInUrl.PageParams["vouchertype"] = "capital";
        }

      

        public AccessVoucherForCapitalAction(AccessVoucherForCapitalForm form) : base(form) { }
        public AccessVoucherForCapitalAction() { }
        protected override AccessVoucherForCapitalForm CreateForm()
        {
            AccessVoucherForCapitalForm form = Galbenia.Windows.Gaml.GamlReader.LoadForm<AccessVoucherForCapitalForm>("AC/AccessVoucherForCapital.gaml");
            return form;
        }
    }
}
