/*
 * Checks a member card against the server's limits before a goods bill continues. BeginInvoke
 * returns null when the form's card id is "0" or empty, so no check runs. Otherwise its invoker
 * sends the card id and the bill total to CheckHighLimit, then continues or stops with a message
 * depending on the server's answer.
 */
using CarpaClient;
using CarpaClient.Bill;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows;
using SelneFen;
using SelneFen.Common;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Bill
{
    public class VipCardValidation : GoodsValidation, IExecuteInvoker
    {
        public VipCardValidation(GoodsBill bill)
            : base(bill)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            var model = GoodsBill.BillModel;

            if (Convert.ToString(Form.lblVipCardID.Value) == "0" || CustomString.Empty(Convert.ToString(Form.lblVipCardID.Value)))
            {
                return null;
            }
            else
            {
                return new ExecuteInvoker(e =>
                {
                    IHashObject parameter = new HashObject();
                    decimal? thisTotal;
                    // Drug bills use the total column; other bill types use the tax-inclusive
                    // hantaxtotal column.
                    if (model.BillType != BillType.DrugsBill)
                    {
                        thisTotal = FormatData.FormatTotal(Form.Grid.Columns[Action.TargetPageAction.VchColConGetFeild("hantaxtotal")].SummaryValue);
                    }
                    else
                    {
                        thisTotal = FormatData.FormatTotal(Form.Grid.Columns[Action.TargetPageAction.VchColConGetFeild("total")].SummaryValue);
                    }
                    parameter["vipcardid"] = Convert.ToString(Form.lblVipCardID.Value);
                    parameter["dtotal"] = thisTotal;
                    parameter["dlimittotal"] = 0d;
                    parameter["dsumtotal"] = 0d;
                    GoodsBill.BillWebService.CheckHighLimit(parameter, result =>
                    {
                        decimal dlimittotal = result.GetValue<decimal>("@dlimittotal", new decimal(0));
                        decimal dsumtotal = result.GetValue<decimal>("@dsumtotal", new decimal(0));

                        // For SaleBill only the checkvip flag matters; the result code and limits
                        // are ignored.
                        if (model.VchType == VchType.SaleBill)
                        {
                            if (!result.GetValue<bool>("checkvip", false))
                            {
                                e.NetworkFaildInvoke("该会员卡为非法卡！如有疑问，请与会员卡管理中心联系！");
                                return;
                            }
                            else
                            {
                                e.Invoke();
                                return;
                            }
                        }
                        // Codes -1, -2 and -3 each stop the chain with a message. Any other code
                        // continues, including the default 0 when the key is missing.
                        int hasvip = result.GetValue<int>("result", 0);
                        if (hasvip == -1)
                        {

                            // The excess shown is accumulated spending minus the limit: a limit of
                            // 1000 with 1200 accumulated shows 200.
                            e.NetworkFaildInvoke(string.Format("该会员卡已经超出其最高消费限额！\n最高限额：{0}\n累计消费：{1}\n本次消费：{2}\n超额：{3}",
                                FormatData.FormatTotal(dlimittotal), FormatData.FormatTotal(dsumtotal), thisTotal, FormatData.FormatTotal(dsumtotal - dlimittotal)));
                            return;
                        }
                        else if (hasvip == -2)
                        {
                            e.NetworkFaildInvoke("该会员卡为非法卡！如有疑问，请与会员卡管理中心联系！");
                            return;
                        }
                        else if (hasvip == -3)
                        {
                            e.NetworkFaildInvoke("该会员卡已经超出其最高消费次数的限制！");
                            return;
                        }
                        else
                        {
                            e.Invoke();
                        }
                    });
                });
            }
        }
    }
}
