/*
 * Holds two handlers of the voucher bill page that act on what other dialogs return.
 * btnMarkError_Click sends the bill number and the dialog's markerror text to the service, and on
 * "ok" reloads the page once the message is closed. Form_GetCommonlySeletcActionHandle turns a
 * chosen template voucher into a new, editable voucher in the page's current period. It then
 * reapplies limits, recalculates prices, clears the print count and requests a flow number
 * asynchronously.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.SelectScheme;
using CarpaClient.Vch;
using CarpaServer.AC.Proxy;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AC
{
    public partial class VoucherBillAction : PageAction<VoucherBillForm, VoucherBillServiceProxy>, IVoucherService, IGoodsService
    {
        
        private void btnMarkError_Click(PageAction action) 
        {
            Service.doMarkError(((EditControl)Form.BillNumberId).Value.ToString(), action.Form.SaveData(false, true)["markerror"].ToString(),delegate(IHashObject result)
            {
                // Only "ok" and "error" are handled; any other type shows nothing.
                switch (result["type"].ToString())
                {
                    case "ok":
                        MessageBox.Show("标错成功！", delegate()
                        {
                            // The reload runs inside the message callback, so it happens after the
                            // user closes the message.
                            GetParamsForSimpleConditions();
                            Form.Refresh();
                        });
                        break;
                    case "error":
                        MessageBox.Show(result["message"].ToString());
                        break;
                }
            });
        }


        void Form_GetCommonlySeletcActionHandle(VoucherCommonlyTempSelectorAction action)
        {
            // This flag is cleared even when nothing was selected.
            accountLimitFlag = false;
            if (action.selectedData != null)
            {
                _modified = false;
                IHashObject FData = Service.GetVoucherCommonly(action.selectedData.GetValue<string>("billnumberid"));
                var hsPeriod = (((EditControl)Form.Period).Value as HashObject);
                // The template's period fields are replaced with the page's current period; fyear
                // 2024 with fperiod 3 gives the header "2024年 第 3 期".
                FData["aceditsysvoucher"] = 0;
                FData["aceditothervoucher"] = 0;
                FData["voucherlist"] = hsPeriod;
                FData["fyear"] = hsPeriod["fyear"];
                FData["hasperiod"] = hsPeriod["fperiod"];
                FData["currperiod"] = string.Format("{0}年 第 {1} 期", hsPeriod["fyear"].ToString(), hsPeriod["fperiod"].ToString());
                // Binding FData replaces the form data, and the controls are unlocked afterwards
                // so the copy can be edited.
                Form.DataSource = FData;
                Form.Grid.IsReadOnly = false;
                Form.BillDate.IsReadOnly = false;
                Form.VGId.IsReadOnly = false;
                Form.FlowNo.IsReadOnly = false;
                //凭证分流号可以编辑
                Form.FlowNo.IsEnabled = true;
                Form.Subsite.IsReadOnly = false;
                Form.AttachfileCount.IsReadOnly = false;
                //允许编辑附件
                Form.AttachfileCount.IsEnabled = true;
                Form.FComment.IsReadOnly = false;
                _refreshUI(true, true);
                //凭证头、明细可以编辑
                HeaderAndGridEnable();


                // The limit flag comes from the template's bill number and must be set before
                // SetAssistItemLimit reads it.
                assistitemLimitFlag = Service.CheckAssistItemInvokerTempLimit(action.selectedData.GetValue<string>("billnumberid"));
                SetAssistItemLimit();
                //复制凭证时隐藏编辑按钮
                Form.Modify.IsVisible = false;
                //重新计算复制业务数量单价
                InvokerTempCaculateBalancePrice();
                //清空打印数量值
                ClientBillUtils.ClearPrintCountControl(Form);
                //获取凭证分流点号
                Service.GetFlowNo((Form.Period.Value as HashObject).GetValue<int>("fyear"),
                                  (Form.Period.Value as HashObject).GetValue<int>("fperiod"),
                                  Convert.ToInt32(Form.VGId.Value),
                                  Form.Subsite.Value.ToString(),
                                  delegate(int result)
                                  {
                                      // The flow number for the form's year, period, VGId and
                                      // Subsite is written only when the service answers, after
                                      // this handler has returned.
                                      Form.FlowNo.Value = result;
                                  });
            }
        }

    }
}
