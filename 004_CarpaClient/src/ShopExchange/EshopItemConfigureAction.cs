/*
 * Edits the accounting settings of an online shop. Picking a shop loads its saved fee, income and
 * trading-unit choices into the pickers, or clears them when nothing is saved. Submitting checks
 * the required account first, then saves the form data through the service. The form closes only
 * when the save succeeds.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;


namespace CarpaClient.ShopExchange
{
    public class EshopItemConfigureAction : PageAction<EshopItemConfigureForm, CarpaServer.ShopExchange.Proxy.EshopItemConfigureServiceProxy>
    {
        public EshopItemConfigureAction(EshopItemConfigureForm form)
            : base(form)
        {
        }

        public EshopItemConfigureAction()
        {
        }

        protected override EshopItemConfigureForm CreateForm()
        {
            return GamlReader.LoadForm<EshopItemConfigureForm>("ShopExchange/EshopItemConfigure.gaml");
        }

        /// <summary>
        /// After base initialization, the payment and freight pickers are set to list fee types and
        /// the fee-received picker to list gathering types.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ((BaseTypeSelector)(object)Form.payfor.Selector).BillType = BaseTypeBillType.FEE;
            ((BaseTypeSelector)(object)Form.freight.Selector).BillType = BaseTypeBillType.FEE;
            ((BaseTypeSelector)(object)Form.getfee.Selector).BillType = BaseTypeBillType.GATHERING;

        }
        public void doSubmit(object sender, EventArgs e)
        {
            // The account check runs before the form data is read and sent to the service.
            CheckInfo();
            IHashObject o = Form.SaveData();
            Service.SaveItem(o, delegate(int ret)
                {
                    // A return value above zero counts as success. Zero or less shows the failure
                    // message and leaves the form open for another try.
                    if (ret > 0)
                    {
                        MessageBox.Show("设置成功！");
                        Form.Close();
                    }
                    else
                        MessageBox.Show("设置失败！");
                });
        }

        private void CheckInfo()
        {
            // The counter-account is required only when the accounting system is in use and the
            // service also reports it as required; otherwise an empty field passes.
            if (SysData.isuseacsystem)
            {
                if (Service.RequiredAtype())
                    UIUtils.CheckError(string.IsNullOrEmpty(Form.atypeid.Text), "请填写费用单的往来科目！");
            }
        }

        public void OnShopNameChange(object sender, EventArgs e)
        {
            // With no shop selected there is nothing to load, so every picker is cleared.
            if (Form.Eshop.Value == null)
            {
                LoadNull();
                return;
            }
            string shopid = Form.Eshop.Value.ToString();
            // Loading is asynchronous, so the pickers change only when the callback runs. A null
            // result clears them the same way an empty shop selection does.
            Service.LoadInfo(shopid, delegate(IHashObject result)
            {
                if (result != null)
                    LoadControl(result);
                else
                    LoadNull();
            });
        }

        /// <summary>
        /// Fills seven pickers, each with its id as Value and its name as Text. A missing key
        /// becomes an empty string, so a partly saved shop still leaves all seven pickers set.
        /// </summary>
        private void LoadControl(IHashObject obj)
        {
            Form.payfor.Value = obj.GetValue<string>("fyatypeid", string.Empty);
            Form.payfor.Text = obj.GetValue<string>("fyname", string.Empty);
            Form.getfee.Value = obj.GetValue<string>("sratypeid", string.Empty);
            Form.getfee.Text = obj.GetValue<string>("srname", string.Empty);
            Form.feeitem.Value = obj.GetValue<string>("feeatypeid", string.Empty);
            Form.feeitem.Text = obj.GetValue<string>("feename", string.Empty);
            Form.comeinitem.Value = obj.GetValue<string>("incomeid", string.Empty);
            Form.comeinitem.Text = obj.GetValue<string>("incomename", string.Empty);

            Form.sale.Value = obj.GetValue<string>("salebtypeid", string.Empty);
            Form.sale.Text = obj.GetValue<string>("salebtypename", string.Empty);
            Form.buyer.Value = obj.GetValue<string>("otherbuybtypeid", string.Empty);
            Form.buyer.Text = obj.GetValue<string>("otherbuybtypename", string.Empty);
            Form.mall.Value = obj.GetValue<string>("commonbtypeid", string.Empty);
            Form.mall.Text = obj.GetValue<string>("commonbtypename", string.Empty);
        }

        /// <summary>
        /// Clears the same seven pickers that LoadControl fills, so values from a previously chosen
        /// shop do not remain.
        /// </summary>
        private void LoadNull()
        {
            Form.payfor.Value = string.Empty;
            Form.payfor.Text = string.Empty;
            Form.getfee.Value = string.Empty;
            Form.getfee.Text = string.Empty;
            Form.feeitem.Value = string.Empty;
            Form.feeitem.Text = string.Empty;
            Form.comeinitem.Value = string.Empty;
            Form.comeinitem.Text = string.Empty;
            Form.sale.Value = string.Empty;
            Form.sale.Text = string.Empty;
            Form.buyer.Value = string.Empty;
            Form.buyer.Text = string.Empty;
            Form.mall.Value = string.Empty;
            Form.mall.Text = string.Empty;
        }

        /// <summary>
        /// Clears both the shown text and the stored value, so an emptied field keeps no old id
        /// behind it.
        /// </summary>
        public void doClearAtypeid(object sender, EventArgs e)
        {
            Form.atypeid.Text = string.Empty;
            Form.atypeid.Value = string.Empty;
        }
    }
}
