/*
 * Shows a customer query dialog with a date range; on confirm it reads the form's values and
 * closes with OK only when both dateStart and dateEnd are present.
 */
using System;
using System.Windows;
using CarpaServer.Crm;
using CarpaServer.Crm.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Crm
{
    public class CustomerQueryAction : PageAction<CustomerQueryForm, CustomerQueryServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }


        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // A missing start or end date shows an error and leaves the dialog open; only presence
            // is checked here, not the order of the dates.
            if (data["dateStart"] == null || data["dateEnd"] == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("日期输入错误!");
            }
            else
                Form.DoOk();

        }

        public CustomerQueryAction(CustomerQueryForm form) : base(form) { }
        public CustomerQueryAction() { }

        protected override CustomerQueryForm CreateForm()
        {
            return (CustomerQueryForm)GamlReader.LoadForm<CustomerQueryForm>("Crm/CustomerQuery.gaml");
        }


    }
}
