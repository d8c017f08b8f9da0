/*
 * Batch-sets payment items on POS terminals: the form collects bank card, cash, pass type, Alipay
 * and WeChat Pay values, and doOk validates them, builds one request and, after confirmation,
 * sends it through Service.SetBankCard. SetType "0" targets the rows passed in
 * PageParams["selecteditems"]; any other value sends the filter values from PageParams instead.
 * When the result message is dismissed Form.DoOk is called whether the call succeeded or not,
 * which lets the page that opened this form refresh its grid on Ok.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using System.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class PosBankCardSetAction : PageAction<PosBankCardSetForm, PosBankCardSetServiceProxy>
    {
        public PosBankCardSetAction(PosBankCardSetForm form)
            : base(form)
        {
        }

        public PosBankCardSetAction()
        {
        }

        protected override PosBankCardSetForm CreateForm()
        {
            return GamlReader.LoadForm<PosBankCardSetForm>("Base/PosBankCardSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // gbtype is hidden, yet its value is still sent later as dealbtypeid; PassType is
            // fixed at 1 and locked.
            this.Form.gbtype.IsVisible = false;
            this.Form.PassType.Value = 1;
            this.Form.PassType.IsEnabled = false;
        }
        public void doOk(object sender, EventArgs e)
        {
            IList selectItems = PageParams.GetValue<IList>("selecteditems");
            string settype = Form.SetType.Value.ToString();
            //判断至少勾选了一个
            bool isitemcanset = false;
            if (this.Form.BankCard.Value != null && !string.IsNullOrEmpty(this.Form.BankCard.Value.ToString())) isitemcanset = true;
            if (this.Form.Cash.Value != null && !string.IsNullOrEmpty(this.Form.Cash.Value.ToString())) isitemcanset = true;
            // PassType counts as set unless it is "-1", so with the locked value 1 from Initialize
            // this condition alone makes the at-least-one check pass.
            if (this.Form.PassType.Value != null && this.Form.PassType.Value.ToString() != "-1") isitemcanset = true;
            if (this.Form.Alipay.Value != null && !string.IsNullOrEmpty(this.Form.Alipay.Value.ToString())) isitemcanset = true;
            if (this.Form.WxPay.Value != null && !string.IsNullOrEmpty(this.Form.WxPay.Value.ToString())) isitemcanset = true;
            UIUtils.CheckError(!isitemcanset, "请选择至少一项批量设置项目");
            if (settype == "0")
            {
                // Selection mode needs at least one row and rejects the whole batch if any
                // selected row has state "2", the stopped state.
                UIUtils.CheckError(selectItems.Count == 0, "请勾选需要设置的POS终端");
                foreach (IHashObject data in selectItems)
                {
                    UIUtils.CheckError(data.GetValue<string>("state") == "2", "选中的POS终端中包含停用的POS终端，请重新选择");
                }
            }
            HashObjectList posArr = new HashObjectList();
            IHashObject sendData = new HashObject();
            sendData["settype"] = settype;
            // BankCard and Cash are sent as strings; an empty field is sent as an empty string.
            sendData["bankcardid"] = Convert.ToString(this.Form.BankCard.Value);
            sendData["cashid"] = Convert.ToString(this.Form.Cash.Value);
            // The remaining values go in exactly as the controls hold them, without string
            // conversion.
            sendData["passtype"] = this.Form.PassType.Value;
            sendData["alipayid"] = this.Form.Alipay.Value;
            sendData["wxpayid"] = this.Form.WxPay.Value;
            sendData["dealbtypeid"] = this.Form.gbtype.Value;
            // Selection mode sends one posid/fullname pair per row; otherwise the five filter
            // values come from PageParams, each defaulting to "", and posArr stays empty but is
            // still sent as selecteditems.
            if (settype == "0")
            {
                foreach (object item in selectItems)
                {
                    IHashObject data = (IHashObject)item;
                    IHashObject posObj = new HashObject();
                    posObj["posid"] = data.GetValue<string>("posid");
                    posObj["fullname"] = data.GetValue<string>("fullname");
                    posArr.Add(posObj);
                }
            }
            else
            {
                sendData["usercode"] = PageParams.GetValue<string>("usercode", "");
                sendData["fullname"] = PageParams.GetValue<string>("fullname", "");
                sendData["kusercode"] = PageParams.GetValue<string>("kusercode", "");
                sendData["kfullname"] = PageParams.GetValue<string>("kfullname", "");
                sendData["isshowstop"] = PageParams.GetValue<string>("isshowstop", "");
            }
            sendData["selecteditems"] = posArr;
            // The confirmation names the selected rows for type "0" and all current rows
            // otherwise, and warns that items already set will be replaced.
            string cfmstr = string.Format("请确认是否更新{0}？此操作将替换已设置的项目！", settype == "0" ? "选中的信息" : "当前所有信息");
            MessageBox.ConfirmOk(cfmstr, () =>
            {
                Service.SetBankCard(sendData, (result) =>
                {
                    MessageBox.Show(result ? "批量设置项目成功" : "批量设置项目失败", () =>
                    {
                        Form.DoOk();
                    });
                });
            });
        }
    }
}
