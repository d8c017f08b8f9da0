/*
 * Starting page for the web-shop setup, where each button either uploads base data, downloads
 * logistics data, or opens another page. The stock and employee buttons open a selector, and the
 * rows the user returns are passed to the service's UploadBaseInfo under "ktype" or "etype". The
 * service's reply message is then shown. The product button and the two settings buttons open
 * another page and then close this form.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using Carpa.Collections;


namespace CarpaClient.WebShop
{
    public class DztInitFormAction : PageAction<DztInitFormForm, CarpaServer.WebShop.Proxy.DztInitFormServiceProxy>
    {
        public DztInitFormAction(DztInitFormForm form)
            : base(form)
        {
        }

        public DztInitFormAction()
        {
        }

        protected override DztInitFormForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DztInitFormForm>("WebShop/DztInitForm.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
      
        }

        internal void UpStockClick(object sender, EventArgs e)
        {
            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                // Nothing is uploaded when the selector is cancelled or returns no rows.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    return;

                System.Collections.IList data = selecteddata.GetValue<System.Collections.IList>("returndata");
                // UploadBaseInfo returns its result message directly, so this handler waits for
                // the upload before showing it.
                string msg = this.Service.UploadBaseInfo("ktype", data);
                Galbenia.Windows.Common.MessageBox.Show(msg);

            }, "K", "3", "", true, true, "00001", "", true);
           
        }

        internal void UpEtypeClick(object sender, EventArgs e)
        {
            SelectorUtils.NoControlCallSelector((sender1, e1, selecteddata) =>
            {
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0)
                    return;

                System.Collections.IList data = selecteddata.GetValue<System.Collections.IList>("returndata");
                string msg = this.Service.UploadBaseInfo("etype", data);
                Galbenia.Windows.Common.MessageBox.Show(msg);

            }, "E", "0", "", true, true, "00001", "", true);

        }

        internal void UpPtypeClick(object sender, EventArgs e)
        {
            PageAction ptypeAction = new UploadPtypeAction();
            // Opens the product upload page in the MDI area and then closes this setup form.
            ptypeAction.ExecuteMDI();
            Form.Close();
        }

     

        internal void DownBtypeClick(object sender, EventArgs e)
        {
            string msg = this.Service.GetEshopLogistics();
            Galbenia.Windows.Common.MessageBox.Show(msg);
        }

        internal void GzSettingClick(object sender, EventArgs e)
        {
            PageAction action = new ApplyAppFromWebShopAction();
            // Tag 3 opens the shared settings page on its work-settings section; tag 4 below opens
            // it on other settings.
            action.PageParams["tag"] = 3; //工作设置

            action.ExecuteModal();
            this.Form.Close();
        }

        internal void QtSettingClick(object sender, EventArgs e)
        {
            PageAction action = new ApplyAppFromWebShopAction();
            action.PageParams["tag"] = 4;  //其它设置
            action.ExecuteModal();
            this.Form.Close();
        }
    }
}
