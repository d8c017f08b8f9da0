/*
 * Drives the condition dialog for an invoice report. It sets up selectors and panels from page
 * parameters and system settings, keeps the bill-type field in step with the business category,
 * and on confirm opens InVoiceKpTjQueryBaseAction in the MDI area with the dialog's saved values.
 * Category 0 lists sale or purchase bill types, and category 1 lists provisional-receipt or
 * issued-goods bill types. doBillSelect and doywChange build the same lists: one for the selector
 * page, the other as the field's default value and text.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System;
using Galbenia.Common;
using CarpaServer.Invoice.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Invoice
{
    public class InVoiceKpConditionInputAction : ReportBasePager<InVoiceKpConditionInputForm, InVoiceKpConditionInputServiceProxy>
    {
        public override void Initialize()
        {
            // For the buy report the ptype selector gets the parameter flag=3, and this is
            // assigned before base.Initialize runs.
            if (this.PageParams.GetValue<string>("type") == "buy")
            {
                this.Form.ptype.Params = "flag=3";
            }
            inputtype = this.PageParams.GetValue<string>("inputtype", string.Empty);
            base.Initialize();
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            // Category 1 is chosen when SysData.IsInvoice is true, otherwise 0; doBillSelect and
            // doywChange later compare this value as the text "0" or "1".
            this.Form.ywtype.Value = SysData.IsInvoice ? 1 : 0;
        }

        /// <summary>
        /// 确定按钮的单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // SaveData(false, true) gathers the dialog values into the hash that becomes the query
            // page's parameters, and inputtype is copied over from this page's own parameters.
            IHashObject param = this.Form.SaveData(false, true);
     
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(InVoiceKpTjQueryBaseAction));
            param["inputtype"] = this.PageParams.GetValue<string>("inputtype", string.Empty);

            pageAction.PageParams = param;
            pageAction.ExecuteMDI();


            // When the user setting saveinput is on, the current inputs are stored as the default
            // scheme before DoOk closes the dialog.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            this.Form.DoOk();
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            // Codes and names are paired comma-joined lists in the same order; for example, a sale
            // with the combination flag on gives 11,45,305,141,160,215,12,46. If ywtype is neither
            // 0 nor 1, both lists stay empty.
            string billType = string.Empty;
            string billName = string.Empty;
            SelectorEdit edit = (SelectorEdit)sender;
            string selectBillType = edit.Value.ToString();
            // The sale or purchase choice is read from the form's type field here, while the
            // category-1 branch below reads type from the page parameters.
            string type = this.Form.type.Value.ToString();
            //业务类别：发票
            if (this.Form.ywtype.Value.ToString() == "0")
            {
                //销售
                if (type == "sale")
                {
                    billType = "11,45,305,141,160,215";//销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单
                    billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                    if (SysData.CombinAtionProduct)
                    {
                        billType += ",12,46";
                        billName += ",组合品销售出库单,组合品销售退货单";
                    }
                }
                else
                {
                    //购买
                    billType = "34,6,161,145";//采购入库单,采购退货单,采购换货单,受托代销结算单
                    billName = "采购入库单,采购退货单,采购换货单,受托代销结算单";
                }
            }
            //业务类别：深加工
            if (this.Form.ywtype.Value.ToString() == "1")
            {
                if (this.PageParams.GetValue<string>("type") == "buy")
                {
                    billType = "400,401";//暂估入库单,暂估退货单
                    billName = "暂估入库单,暂估退货单";
                }
                else
                {
                    billType = "402,403";//发出商品出库单,发出商品退货单
                    billName = "发出商品出库单,发出商品退货单";
                }
            }
            IHashObject obj = this.ServerContext["obj"] as IHashObject;
            // The BillConfig.gaml selector page receives the allowed codes, their names and the
            // field's current value as its page parameters.
            edit.SelectorPageParams["billType"] = billType;
            edit.SelectorPageParams["billName"] = billName;
            edit.SelectorPageParams["selectBillType"] = selectBillType;
            edit.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Handling of the picked bill types is handed to BillTypeSelectorSelectedTraveler.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        internal void doywChange(object sender, EventArgs e)
        {
            //业务类别：发票
            if (this.Form.ywtype.Value.ToString() == "0")
            {
                string billType = string.Empty;
                string billName = string.Empty;
                // Here the sale or purchase choice comes from SaveData rather than the type field,
                // and the combination check uses SysData.Iscombinationproduct; the result is
                // written straight into the billtype field's value and text.
                IHashObject obj = this.Form.SaveData();
                string type = obj.GetValue<string>("type");
                //销售
                if (type == "sale")
                {
                    billType = "11,45,305,141,160,215";//销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单
                    billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                    if (SysData.Iscombinationproduct)
                    {
                        billType += ",12,46";
                        billName += ",组合品销售出库单,组合品销售退货单";
                    }
                }
                else
                {
                    //购买
                    billType = "34,6,161,145";//采购入库单,采购退货单,采购换货单,受托代销结算单
                    billName = "采购入库单,采购退货单,采购换货单,受托代销结算单";
                }
                this.Form.billtype.Value = billType;
                this.Form.billtype.Text = billName;
            }
            //业务类别：深加工
            if (this.Form.ywtype.Value.ToString() == "1")
            {
                if (this.PageParams.GetValue<string>("type") == "buy")
                {
                    this.Form.billtype.Value = "400,401";//暂估入库单,暂估退货单
                    this.Form.billtype.Text = "暂估入库单,暂估退货单";
                }
                else
                {
                    this.Form.billtype.Value = "402,403";//发出商品出库单,发出商品退货单
                    this.Form.billtype.Text = "发出商品出库单,发出商品退货单";
                }
            }
        }

        public InVoiceKpConditionInputAction(InVoiceKpConditionInputForm form) : base(form) { }

        public InVoiceKpConditionInputAction() { }

        protected override InVoiceKpConditionInputForm CreateForm()
        {
            return GamlReader.LoadForm<InVoiceKpConditionInputForm>("Invoice/InVoiceKpConditionInput.gaml");
        }
    }
}
