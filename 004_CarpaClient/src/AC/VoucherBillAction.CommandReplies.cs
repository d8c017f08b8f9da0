/*
 * Handles the server replies to the voucher page's state-changing commands: review, undo review,
 * reversal, posting, undo posting, void and undo void. Each reply is a hash whose "type" is
 * checked for "ok" or "error", and an error shows its "message". On success the review and posting
 * handlers wait for the user to close a message box, then reload the query parameters, refresh the
 * form and rebuild the floating status popup with the new bill state, while the void handlers only
 * reload and refresh. The reversal reply instead asks for confirmation and rewrites the page
 * parameters so the refreshed form becomes a prefilled reversing voucher.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Silverlight;
using System.Collections;
using Carpa.Net;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.AC
{
    public partial class VoucherBillAction : PageAction<VoucherBillForm, VoucherBillServiceProxy>,CarpaClient.Vch.IVoucherService,CarpaClient.Vch.IGoodsService
    {
        /// <summary>
        /// 复核页面
        /// </summary>
        /// <param name="result"></param>
        private void doProduceRevieweDRresults(IHashObject result)
        {
            // Only "ok" and "error" are acted on; any other type leaves the page unchanged.
            if (result["type"].ToString()== "ok")
            {
                // The refresh steps run in the message box callback, so the page reloads only
                // after the user closes the success message.
                MessageBox.Show("复核成功！",()=>{
                    GetParamsForSimpleConditions();
                    this.Form.Refresh();
                    isCreateVoucherFloatingControl = false;
                    FloatingControlImplement.CreatePopupVoucherReCheck(this.Form, BillState.复核);
                });
            }
            else if (result["type"].ToString()== "error")
            {
                MessageBox.Show(result["message"].ToString());
            }
        }

        /// <summary>
        /// 反复核页面
        /// </summary>
        /// <param name="result"></param>
        private void doProduceReReviewResults(IHashObject result)
        {
            if (result["type"].ToString() == "ok")
            {
                MessageBox.Show("反复核成功！", () =>
                {
                    GetParamsForSimpleConditions();
                    this.Form.Refresh();
                    isCreateVoucherFloatingControl = false;
                    // Mirrors the review handler but rebuilds the popup with 未复核, returning the
                    // voucher to the unreviewed state.
                    FloatingControlImplement.CreatePopupVoucherReCheck(this.Form, BillState.未复核);
                });
            }
            else if (result["type"].ToString() == "error")
            {
                MessageBox.Show(result["message"].ToString());
            }
        }

        /// <summary>
        /// 冲凭证
        /// </summary>
        private void doDecreaseVoucherResults(IHashObject result)
        {
            // An error ends here; any other type, even an unrecognised one, goes on to the
            // reversal confirmation.
            if (result["type"].ToString() == "error")
            {
                MessageBox.Show(result["message"].ToString());
                return;
            }
            else
            {
                MessageBoxConfirm.ConfirmOk("您确定要冲销凭证？", () =>
                {

                    // Captured before the parameters are rebuilt and the form refreshed, so the
                    // original remark carries over to the reversing voucher.
                    string comment = ((EditControl)this.Form.FComment).Value.ToString();
                    IList bills = ((DataGrid)this.Form.Grid).SaveData();
                    // For each entry the explain gets a reversal prefix: period 3, voucher group
                    // text 记, flow number 5 and an empty explain give "红冲第3期记-5凭证-", and TrimEnd
                    // then drops the trailing dash; it also drops any dashes the original explain
                    // ended with.
                    foreach (IHashObject bill in bills)
                    {
                        /*分录摘要*/
                        bill["explain"] = ("红冲第" + ((EditControl)this.Form.BillFPeriod).Value.ToString() + "期" + ((EditBase)this.Form.VGId).Text + "-" + ((EditBase)this.Form.FlowNo).Text + "凭证-" + bill.GetValue<string>("explain", "")).TrimEnd('-');
                        // Every amount is negated so the new entries cancel the original, for
                        // example a lendprice of 100 becomes -100.
                        decimal balanceprice = -1 * bill.GetValue<decimal>("balanceprice", 0);
                        decimal lendprice = -1 * bill.GetValue<decimal>("lendprice", 0);
                        decimal loanprice = -1 * bill.GetValue<decimal>("loanprice", 0);
                        bill["balanceprice"] = balanceprice;
                        // A zero debit or credit is stored as null instead of "0" and nonzero ones
                        // as strings, while balanceprice stays a decimal.
                        bill["lendprice"] = lendprice == 0 ? null : lendprice.ToString();
                        bill["loanprice"] = loanprice == 0 ? null : loanprice.ToString();
                    }

                    // Checked before Clear, which would otherwise erase the keys showing the page
                    // was opened from a query.
                    bool isquery = this.Form.PageParams.ContainsKey("queryconditions")
                                || this.Form.PageParams.ContainsKey("queryauditatype");

                    // Clearing drops every earlier parameter, so the refreshed form loads from
                    // only the values set below, with the negated entries in frombilldoredword.
                    this.Form.PageParams.Clear();
                    this.Form.PageParams["frombilldoredword"] = bills;
                    this.Form.PageParams["billid"] = ((EditControl)this.Form.BillNumberId).Value.ToString();
                    this.Form.PageParams["billdate"] = ((EditControl)this.Form.BillDate).Value.ToString();
                    this.Form.PageParams["lendtotal"] = this.Form.lendtotal.Text;
                    this.Form.PageParams["sourcebill"] = "";
                    this.Form.PageParams["stypeid"] = ((EditControl)this.Form.Subsite).Value;
                    this.Form.PageParams["sfullname"] = ((EditBase)this.Form.Subsite).Text;
                    this.Form.PageParams["vgid"] = ((EditControl)this.Form.VGId).Value;
                    this.Form.PageParams["comment"] = comment;
                    // doredword is sent only for pages opened through query conditions or an audit
                    // type.
                    if (isquery)
                        this.Form.PageParams["doredword"] = 1;
                    this.Form.Refresh();

                    (this.Form as UserControl).Dispatcher.BeginInvoke(
                            () =>
                            {
                                // Queued on the dispatcher so the menu is updated after the
                                // Refresh call above has returned rather than during it.
                                this.showMenuItem();
                            });
                });
            }


        }

        /// <summary>
        /// Completion handler that only refreshes the menu items.
        /// </summary>
        private void doComplete()
        {
            showMenuItem();
        }
        /// <summary>
        /// 记账凭证
        /// </summary>
        /// <param name="result"></param>
        private void doTallyResults(IHashObject result)
        {
            if (result["type"].ToString() == "ok")
            {
                MessageBox.Show("记账成功！", () =>
                {
                    GetParamsForSimpleConditions();
                    this.Form.Refresh();
                    isCreateVoucherFloatingControl = false;
                    // Posting rebuilds the tally popup rather than the review popup, with the 记账
                    // state.
                    FloatingControlImplement.CreatePopupVoucherTally(this.Form, BillState.记账);
                });
            }
            else if (result["type"].ToString() == "error")
            {
                MessageBox.Show(result["message"].ToString());
            }
        }
        /// <summary>
        /// 反记账
        /// </summary>
        private void doRedoTallyResults()
        {
            ((WebServiceProxy)this.Service).ShowWaiting(this.Form, "请稍候...");
            // This overload sends the request itself: it shows a waiting indicator, passes the
            // bill number to VoucherConvertBatchPass and handles the reply the same way as the
            // IHashObject overload below.
            Service.VoucherConvertBatchPass(((EditControl)this.Form.BillNumberId).Value.ToString(), (result) =>
            {
                if (result["type"].ToString() == "ok")
                {
                    MessageBox.Show("反记账成功！", () =>
                    {
                        GetParamsForSimpleConditions();
                        this.Form.Refresh();
                        isCreateVoucherFloatingControl = false;
                        // Undo posting puts the popup back at 未复核, not at 复核.
                        FloatingControlImplement.CreatePopupVoucherTally(this.Form, BillState.未复核);
                    });
                }
                else if (result["type"].ToString() == "error")
                {
                    MessageBox.Show(result["message"].ToString());
                }
            });
        }
        /// <summary>
        /// 反记账回调
        /// </summary>
        /// <param name="result"></param>
        private void doRedoTallyResults(IHashObject result)
        {
            if (result["type"].ToString() == "ok")
            {
                MessageBox.Show("反记账成功！", () =>
                {
                    GetParamsForSimpleConditions();
                    this.Form.Refresh();
                    isCreateVoucherFloatingControl = false;
                    // Same state as the request-sending overload, so both undo-posting paths leave
                    // the page alike.
                    FloatingControlImplement.CreatePopupVoucherTally(this.Form, BillState.未复核);
                });
            }
            else if (result["type"].ToString() == "error")
            {
                MessageBox.Show(result["message"].ToString());
            }
        }
        /// <summary>
        /// 关闭当前页面
        /// </summary>
        private void doCloseCurrentForm()
        {
            // Closing is handed entirely to doCanceledMethod.
            doCanceledMethod();
            
        }
        /// <summary>
        /// 作废凭证
        /// </summary>
        /// <param name="result"></param>
        private void doVoidResults(IHashObject result)
        {
            // Unlike review and posting, voiding only reloads the query parameters and refreshes;
            // the floating popup is not rebuilt.
            if (result["type"].ToString() == "ok")
            {
                MessageBox.Show("作废成功！", () =>
                {
                    GetParamsForSimpleConditions();
                    this.Form.Refresh();
                });
            }
            else if (result["type"].ToString() == "error")
            {
                MessageBox.Show(result["message"].ToString());
            }
        }

        /// <summary>
        /// 反作废凭证
        /// </summary>
        /// <param name="result"></param>
        private void doReVoidResults(IHashObject result)
        {
            // Same handling as voiding: refresh only, with no popup rebuild and no flag reset.
            if (result["type"].ToString() == "ok")
            {
                MessageBox.Show("反作废成功！", () =>
                {
                    GetParamsForSimpleConditions();
                    this.Form.Refresh();
            
                });
            }
            else if (result["type"].ToString() == "error")
            {
                MessageBox.Show(result["message"].ToString());
            }
        }

    }
}
