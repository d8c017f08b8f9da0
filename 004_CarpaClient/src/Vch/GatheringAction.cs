/*
 * Runs a payment collection form. On load it fills the pay account and the receiving account from
 * server context values. On confirm it validates the entered amount and fields, compares the
 * amount with what the bill still allows, and charges a scanned pay code through the WeChat or
 * Alipay service call chosen by the GatherTag value. A successful charge is recorded with SavePay,
 * after which Form.DoOk runs. An order number left in WxPayOrder or AliPayOrder marks a pending
 * charge that DoQueryOrder later confirms and records the same way. Service replies are strings
 * split on '^': part one is a status, part two an order number or message.
 */
using System;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
namespace CarpaClient.Vch
{
    /// <summary>
    /// Page action pairing GatheringForm with GatheringServiceProxy; Form and Service used below
    /// come from the PageAction base.
    /// </summary>
    public class GatheringAction : PageAction<GatheringForm, GatheringServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doFormLoaded(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a missing payinfoid into 0, which is not -1, so this block
            // also runs when the key holds null.
            if (Convert.ToInt32(ServerContext["payinfoid"]) != -1)
            {
                // DisplayField is assigned before SetValue, so the following SetValue stores the
                // name under that just-assigned key; the receiving account block below repeats
                // this order.
                Form.PayInfo.DisplayField = ServerContext["fullname"] as string;
                Form.DataController.SetValue(Form.PayInfo.DataField, ServerContext["payinfoid"]);
                Form.DataController.SetValue(Form.PayInfo.DisplayField, ServerContext["fullname"] as string);
                Form.PayInfo.Value = ServerContext["payinfoid"];
            }
            // Here the skip value is 0 rather than -1, so a null nid also skips the block.
            if (Convert.ToInt32(ServerContext["nid"])!=0)
            {
                Form.GatherAccount.DisplayField = ServerContext["afullname"] as string;
                Form.DataController.SetValue(Form.GatherAccount.DataField, ServerContext["nid"]);
                Form.DataController.SetValue(Form.GatherAccount.DisplayField, ServerContext["afullname"] as string);
                Form.GatherAccount.Value = ServerContext["nid"];
            }
            
        }
        #region 确定操作
        /// <summary>
        /// Reads every field as a string first, then validates, then (for WeChat) resolves any
        /// pending order before charging; the order of the checks decides which message the user
        /// sees first.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            {
                decimal moneytry = 0;
               
                // ToString is called directly on these values, while the optional fields below map
                // null to an empty string.
                string account = Form.GatherAccount.Value.ToString();
                string paycode = Form.PayCode.Value.ToString();
                string billId = Form.BillNumberId.Value.ToString();
                string billCode = Form.BillCode.Value.ToString();
                string btypeId = Form.Btypeid.Value.ToString();//订单类型
                string stypeId = Form.Stypeid.Value == null ? "" : Form.Stypeid.Value.ToString();//客户Id
                string payinfo = Form.PayInfo.Value == null ? "" : Form.PayInfo.Value.ToString();//支付账户
                string payinfotext = Form.PayInfo.Text == null ? "" : Form.PayInfo.Text.ToString();//支付账户
                decimal surmoney = decimal.Parse(Form.AfterPreference.Value.ToString());
             
                // A null, non-numeric, zero or negative amount all lead to the same message; a
                // failed TryParse leaves moneytry at 0.
                if (Form.Money.Value == null || !decimal.TryParse(Form.Money.Value.ToString(), out moneytry) || moneytry <= 0)
                {
                    UIUtils.CheckError(true, "请输入正确的金额");
                }
                // The decimal places are counted from the printed amount: 12.345 prints as
                // "12.345", the part after the point is "345", and 3 > 2 fails; 12.5 passes.
                if (moneytry.ToString().Split('.').Length > 1)
                {
                    UIUtils.CheckError(moneytry.ToString().Split('.')[1].Length > 2, "金额的小数位数不能超过2位");
                }
                UIUtils.CheckError(paycode == "", "请输入支付码");
                UIUtils.CheckError(account == "", "请选择收款账户");
                // The prompt text is built from ServerContext["payname"] with any full-width colon
                // removed.
                UIUtils.CheckError(payinfo == "", string.Format("请选择{0}", ServerContext["payname"].ToString().Replace("：", "")));

                // Prall is fetched for every bill but only used when the condition below holds.
                decimal Prall = Service.GetOverrunPrice(int.Parse(billId), int.Parse(btypeId));
                //除了采购入库，采购单已作，或者销售出库都要校验
                if (btypeId == "305" || (Service.GetPayMentSreceived() == 1 && btypeId == "11"))
                {
                    // surmoney minus Prall is the room left for this payment. With surmoney 100,
                    // Prall 60 and moneytry 50, the result is -10, so the check fails; moneytry 40
                    // gives 0 and passes.
                    if (surmoney - Prall - moneytry < 0)
                    {
                        UIUtils.CheckError(true, "待支付金额加上已支付金额大于单据金额,请重新输入");
                    }
                }
                string gatherway = Form.GatherTag.Value.ToString();//支付类型
                string wxpayorder = Form.WxPayOrder.Value == null ? "" : Form.WxPayOrder.Value.ToString();
                string alipayorder = Form.AliPayOrder.Value == null ? "" : Form.AliPayOrder.Value.ToString();
                // A WeChat order number left from an earlier attempt is queried first. Any status
                // other than SUCCESS clears it so a new charge can proceed, while SUCCESS keeps it
                // and trips the check below.
                if (gatherway == "2")
                {
                    if (!string.IsNullOrEmpty(wxpayorder))
                    {
                        var result = Service.WxQueryOrder(wxpayorder, stypeId, payinfo);
                        if (result.Split('^')[0] == "SUCCESS")
                        {
                        }
                        else
                        {
                            Form.WxPayOrder.Value = "";
                            wxpayorder = "";
                        }
                    }
                    UIUtils.CheckError(!string.IsNullOrWhiteSpace(wxpayorder), "此笔交易已发送微信处理中，请点击【验证是否支付】按钮来获取最新的支付状态！");
                }
                if (gatherway == "1")
                {
                    // Alipay has no query here, so any stored Alipay order number trips this
                    // check.
                    UIUtils.CheckError(!string.IsNullOrWhiteSpace(alipayorder), "此笔交易已发送支付宝处理中，请点击【验证是否支付】按钮来获取最新的支付状态！");
                }
                // Builds "usercode,account;amount;"; with the ".00" format, 5 prints as "5.00" and
                // 0.5 as ".50".
                string desc = string.Format("{0},{1};{2};", Form.UserCode.Value.ToString(), Form.GatherAccount.Value.ToString(), moneytry.ToString(".00"));
               
                // Timestamp to the millisecond, passed to WxPay only.
                string time = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                if (gatherway == "2")
                {          
                    string re = Service.WxPay(desc, moneytry.ToString("f2"), paycode, time, stypeId, payinfo);      
                    // The order number is stored before the status is checked, so a USERPAYING
                    // reply leaves it in place for DoQueryOrder and for the pending-order check on
                    // the next confirm.
                    Form.WxPayOrder.Value = re.Split('^')[1];
                    if (re.Split('^')[0] == "SUCCESS")
                    {
                        // The amount is passed twice, and the final argument 2 matches the WeChat
                        // GatherTag value; the Alipay path passes 1.
                        Service.SavePay(billId, account, payinfotext, moneytry.ToString("f2"), moneytry.ToString("f2"), btypeId, re.Split('^')[1],2);
                        MessageBox.Show("支付成功", () => { Form.DoOk(); });
                    }
                    else
                    {
                        if (re.Split('^')[0] == "USERPAYING")
                        {
                            UIUtils.CheckError(true, "扫码成功，等待客户支付中，请通过<验证是否支付>按钮查询支付状态。");
                        }
                        else
                        {
                            UIUtils.CheckError(true, "支付失败!请检查你设置的账号或者支付码是否正确");
                        }
                      
                    }
                }
                else if (gatherway == "1")
                {
                    // Alipay takes the bill code instead of the description and timestamp used by
                    // WxPay.
                    string re = Service.AlipayPay(billCode, paycode, moneytry.ToString("f2"), stypeId, payinfo);
                    Form.AliPayOrder.Value = re.Split('^')[1];
                   
                    if (re.Split('^')[0] == "SUCCESS")
                    {
                        Service.SavePay(billId, account, payinfotext, moneytry.ToString("f2"), moneytry.ToString("f2"), btypeId,
                            re.Split('^')[1],1);
                        MessageBox.Show("支付成功", () => { Form.DoOk(); });
                    }
                    else
                    {
                        // Only a FAIL status gets the account-or-code message; any other
                        // non-success status gets the pay-code message.
                        if (re.Split('^')[0] == "FAIL")
                        {
                            UIUtils.CheckError(true, "支付失败!请检查你设置的账号或者支付码是否正确");
                        }
                        else
                        {
                            UIUtils.CheckError(true, "请检查你的支付码是否正确");
                        }
                    }

                }
            }
        }

        #endregion
        #region 查询订单
        /// <summary>
        /// Confirms a pending order by querying its stored number. A GatherTag of null or anything
        /// other than 2 takes the Alipay path.
        /// </summary>
        public void DoQueryOrder(object sender, EventArgs e)
        {
            if (Form.GatherTag.Value != null && Convert.ToInt32(Form.GatherTag.Value) == 2)//判断是否微信支付
            {
                string wxpayorder = Form.WxPayOrder.Value == null ? "" : Form.WxPayOrder.Value.ToString();
                string stypeId = Form.Stypeid.Value == null ? "" : Form.Stypeid.Value.ToString();//客户Id
                string payinfo = Form.PayInfo.Value == null ? "" : Form.PayInfo.Value.ToString();//支付账户
                string payinfotext = Form.PayInfo.Text == null ? "" : Form.PayInfo.Text.ToString();//支付账户
                UIUtils.CheckError(string.IsNullOrWhiteSpace(wxpayorder), "未找到需要查询的订单号");
                UIUtils.CheckError(payinfo == "", "请选择支付账户");
                var re = Service.WxQueryOrder(wxpayorder, stypeId, payinfo);
                if (re.Split('^')[0] == "SUCCESS")
                {
                    decimal moneytry = 0;
                  
                    string account = Form.GatherAccount.Value.ToString();
                    string billId = Form.BillNumberId.Value.ToString();
                    string btypeId = Form.Btypeid.Value.ToString();//订单类型
                    // The amount recorded is whatever Money holds now, re-read at query time
                    // rather than taken from the original charge; a failed parse records 0.
                    decimal.TryParse(Form.Money.Value.ToString(), out moneytry);
                    Service.SavePay(billId, account, payinfotext, moneytry.ToString("f2"), moneytry.ToString("f2"), btypeId,wxpayorder,2);
                    MessageBox.Show("支付成功", () => { Form.DoOk(); });
                }
                else
                {
                    // On a non-success reply, its second part is used as the error message.
                    UIUtils.CheckError(true, re.Split('^')[1]);
                }
            }
            else
            {
                string alipayorder = Form.AliPayOrder.Value == null ? "" : Form.AliPayOrder.Value.ToString();
                string stypeId = Form.Stypeid.Value == null ? "" : Form.Stypeid.Value.ToString();//客户Id
                string payinfo = Form.PayInfo.Value == null ? "" : Form.PayInfo.Value.ToString();//支付账户
                string payinfotext = Form.PayInfo.Text == null ? "" : Form.PayInfo.Text.ToString();//支付账户
                UIUtils.CheckError(string.IsNullOrWhiteSpace(alipayorder), "未找到需要查询的订单号");
                UIUtils.CheckError(payinfo == "", "请选择支付账户");
                var re = Service.AlipayQueryOrder(alipayorder, stypeId, payinfo);
                if (re.Split('^')[0] == "SUCCESS")
                {
                    decimal moneytry = 0;

                    string account = Form.GatherAccount.Value.ToString();
                    string billId = Form.BillNumberId.Value.ToString();
                    string btypeId = Form.Btypeid.Value.ToString();//订单类型
                    decimal.TryParse(Form.Money.Value.ToString(), out moneytry);
                    Service.SavePay(billId, account, payinfotext, moneytry.ToString("f2"), moneytry.ToString("f2"), btypeId, alipayorder,1);
                    MessageBox.Show("支付成功", () => { Form.DoOk(); });
                }
                else
                {
                    UIUtils.CheckError(true, re.Split('^')[1]);
                }
            }
        }
        #endregion
        #region 支付账户change事件
        /// <summary>
        /// Runs only when both the pay account and the gather type are non-empty, since both are
        /// converted to int for the config lookup.
        /// </summary>
        internal void doPayAccountChange(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Convert.ToString(Form.PayInfo.Value))&& !string.IsNullOrEmpty(Convert.ToString(Form.GatherTag.Value)))
            {
                IHashObject o = Service.GetPayConfigInfo(Convert.ToInt32(Form.GatherTag.Value), Convert.ToInt32(Form.PayInfo.Value));
                // Needs the nid key present and both nid and afullname non-null; otherwise the
                // receiving account display and value are cleared.
                if (o.ContainsKey("nid") && o["nid"] != null && o["afullname"] != null)
                {
                    Form.GatherAccount.DisplayField = o.GetValue<string>("afullname", string.Empty);
                    // GetValue supplies 0 or an empty string as the default when a value cannot be
                    // read.
                    Form.DataController.SetValue(Form.GatherAccount.DataField,o.GetValue<int>("nid", 0) );
                    Form.DataController.SetValue(Form.GatherAccount.DisplayField, o.GetValue<string>("afullname", string.Empty));
                    Form.GatherAccount.Value = o.GetValue<int>("nid", 0);
                }
                else
                {
                    Form.GatherAccount.DisplayField = null;
                    Form.GatherAccount.Value = null;
                }             
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The form-taking constructor passes an existing form to the base; the parameterless one
        /// leaves form creation to the base, which can use CreateForm.
        /// </summary>
        public GatheringAction(GatheringForm form) : base(form) { }
        public GatheringAction() { }
        #endregion
        #region 创建Form
        protected override GatheringForm CreateForm()
        {
            // Builds the form from the GAML layout at Vch/Gathering.gaml.
            return GamlReader.LoadForm<GatheringForm>("Vch/Gathering.gaml");
        }
        #endregion







    }
}
