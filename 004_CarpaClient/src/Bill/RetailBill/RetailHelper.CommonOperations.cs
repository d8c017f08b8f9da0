/*
 * Helper methods that drive the retail-sale screen through the shared retailBillAction object.
 * They open the member gain and payment dialog, recompute the grid totals and the wiped amount,
 * reset the bill and gain state, restore or remove promotion rows, append gift rows, and fill the
 * bill header for saving. ShowLeoGain's Ok handler converts the dialog rows and passes them to
 * SaveDlyAccountToServer. The server callback then either runs the after-save check or reloads an
 * empty retail bill, depending on the caller's "atag". CalcTotal sets FCutTotal and FRealTotal,
 * which SaveToDlyNdx later copies into the header, so totals must be recalculated before the
 * header is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using CarpaServer.Proxy;
using System.Windows.Browser;
using Newtonsoft.Json.Linq;
using Galbenia.Windows.Common;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using PassVchBillServiceProxy = CarpaServer.Bill.RetailBill.Proxy.PassVchBillServiceProxy;
using PassRetailClient = SelneFen.Bill.RetailBill.PassRetailClient;

namespace CarpaClient.Bill.RetailBill
{
    public partial class RetailHelper
    {
        #region 会员信息相关接口
        /// <summary>
        /// Clears the change state, loads the dialog's page parameters from the current bill (gain
        /// total, save card, comment, formatted whole-bill discount, retail and backup voucher
        /// codes from newBillData) and the cash list, then opens the dialog modally.
        /// </summary>
        public void ShowLeoGain(IList accountList, IHashObject data, IHashObject newBillData)
        {
            retailBillAction.ZlClear = false;
            retailBillAction.ZlTotal = 0;
            LeoGainAction leoGainAction = new LeoGainAction();
            leoGainAction.TargetForm = retailBillAction.Form;
            leoGainAction.PageParams["vchtype"] = (int)retailBillAction.vchType;
            leoGainAction.PageParams["canEdit"] = true;
            leoGainAction.PageParams["total"] = retailBillAction.FTempgain;
            leoGainAction.PageParams["saveCardId"] = retailBillAction.nSaveCardID;
            leoGainAction.PageParams["saveoption"] = SysData.RetailSaveOption;
            leoGainAction.PageParams["product_trade"] = 0;
            leoGainAction.PageParams["retailvchcode"] = newBillData["vchcode"];
            leoGainAction.PageParams["bakvchcode"] = newBillData["bakvchcode"];
            leoGainAction.PageParams["comment"] = retailBillAction.FComment;
            leoGainAction.PageParams["allminustotal"] = FormatData.FormatTotal(retailBillAction.FAllMinusTotal);
            leoGainAction.CashList = retailBillAction.CashList;
            leoGainAction.ExecuteModal();
            // The receipt promotion text is built only when a whole-bill comment exists and the
            // bill is not a return; otherwise it is emptied so an earlier message does not print.
            if (retailBillAction.FComment != "" && retailBillAction.vchType != VchType.RETAILRETURN)
            {
                string comm = "整单" + retailBillAction.FComment + ",优惠" + FormatData.FormatTotal(retailBillAction.FAllMinusTotal) + "元";
                // When the single-line text is longer than 38 characters, it is rebuilt with a
                // line break before the discount part so it fits the receipt width.
                if (comm.Length > 38)
                {
                    comm = "整单" + retailBillAction.FComment + ",\n优惠" + FormatData.FormatTotal(retailBillAction.FAllMinusTotal) + "元";
                }
                retailBillAction.PromotionMessage = comm;
             }//小票打印会员所获得的优惠信息;
            else
            {
                retailBillAction.PromotionMessage = "";
            }
            // On Ok, the dialog's gain and change amounts are stored, and FdupGain is set to 1.
            // The grid rows are converted to account rows, and each row's goodsno and retailprice
            // are blanked. These rows replace CashList and are then saved for multi-payment and to
            // the server; the accountList argument is overwritten here.
            leoGainAction.Form.Ok += delegate(object sender2, CancelEventArgs e2)
              {
                  retailBillAction.FTempgain = FormatData.FormatTotal((decimal?)leoGainAction.gain);
                  retailBillAction.FdupGain = 1;
                  retailBillAction.ZlTotal = FormatData.FormatTotal(FormatData.ObjToDecimal(leoGainAction.Form.ZlMoney.Text));
                  accountList = SaveToDlyA(newBillData, leoGainAction.Form.grid.SaveData());
                  foreach (IHashObject a in accountList)
                  {
                      a["goodsno"] = string.Empty;
                      a["retailprice"] = 0;
                  }
                  retailBillAction.CashList = accountList;
                  retailBillAction.VipMultDataSource = leoGainAction.VipMultDataSource;
                  SaveToDlyAForMultPay(accountList, newBillData, retailBillAction.VipMultDataSource);
                  SaveDlyAccountToServer(data, newBillData, accountList);
                  retailBillAction.Form.InputCode.Text = string.Empty;
                  retailBillAction.Form.InputCode.Focus(true);
              };
            // On Cancel, auto-promotion rows are restored, gift rows are removed, the gain
            // variables are reset, and focus returns to the code input.
            leoGainAction.Form.Cancel += delegate(object sender1, CancelEventArgs e1)
            {
                ClearPromotypePtype(false);
                ClearVarData();
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
            };
        }

        /// <summary>
        /// Resets the gain bookkeeping fields to zero. The change amount (ZlTotal) is zeroed only
        /// when ZlClear is false, so a reset or member removal with ZlClear set keeps the shown
        /// change.
        /// </summary>
        public void ClearVarData()
        {
            retailBillAction.FSaveDupData = 0;
            retailBillAction.FGainFlag = 0;
            retailBillAction.FdupGain = 0;
            retailBillAction.FTempgain = 0;
            //重置和删除会员时不清空整款
            if (!retailBillAction.ZlClear)
            {
                retailBillAction.ZlTotal = 0;
            }
        }
        #endregion 会员信息相关接口
        #region 零售相关公用接口
        /// <summary>
        /// Reloads an empty retail bill (type RETAIL, code 0) and zeroes the gain, change and
        /// cost-price input state, including ZlClear, so the next CalcTotal hides the change field.
        /// </summary>
        public void ResetRetailStatus()
        {
            retailBillAction.ZlClear = false;
            retailBillAction.havePtype = false;
            retailBillAction.LoadBillData(VchType.RETAIL, 0);
            retailBillAction.FGainFlag = 0;
            retailBillAction.FdupGain = 0;
            retailBillAction.FTempgain = 0;
            retailBillAction.ZlTotal = 0;
            retailBillAction.FInputcostPricestr = string.Empty;
        }
        //统计计算
        public void CalcTotal()
        {
            XWGrid grid = retailBillAction.Form.Grid;//明细网格

            // qty, total and discounttotal come from the grid's column summaries. The discount
            // column name is resolved through the grid's column configuration. discoutTotal is the
            // amount taken off by discounts (total minus discounted total).
            decimal? autototal = 0;
            decimal? qty = FormatData.FormatQty(((DataGrid)grid).Columns["qty"].SummaryValue);
            decimal? total = FormatData.FormatTotal(((DataGrid)grid).Columns["total"].SummaryValue);
            decimal? discounttotal = FormatData.FormatTotal(((DataGrid)grid).Columns[ClientBillUtils.VchColConGetFeild("discounttotal", grid)].SummaryValue);
            decimal? discoutTotal = total - discounttotal;
            // When reading a backup bill, the payable amount comes from the stored FCutTotal
            // instead of the automatic rounding rule, so the saved wipe amount is kept.
            if (retailBillAction.billCurrentState == BillCurrentState.CUR_STATE_BAK_READ)
            {
                autototal = discounttotal - retailBillAction.FCutTotal;
            }
            else
            {
                // Otherwise GetAutoCutTotal rounds the discounted total. For a hung bill,
                // MaWipeMoney is recovered as the part of the stored FCutTotal beyond that
                // automatic rounding.
                autototal = FormatData.FormatTotal(Convert.ToDecimal(ClientBillUtils.GetAutoCutTotal(Convert.ToDecimal(discounttotal))));
                if (retailBillAction.fHangBill)
                {
                    retailBillAction.MaWipeMoney = retailBillAction.FCutTotal - (discounttotal - autototal).Value;
                }
                // With manual wipe-zero enabled, the manual part is also subtracted. For example,
                // if discounttotal is 105.37, rounding gives 105.30 and MaWipeMoney is 0.30, then
                // autototal is 105.00 and FCutTotal becomes 0.37.
                if (SysData.RetailMWipeZero)
                {
                    autototal -= retailBillAction.MaWipeMoney;
                }
            }

            // FCutTotal holds the whole amount wiped (automatic plus manual), and FRealTotal holds
            // the amount actually due. Both are later copied into the bill header.
            retailBillAction.FCutTotal = FormatData.FormatTotal(discounttotal - autototal);
            retailBillAction.FRealTotal = FormatData.FormatTotal(autototal);
            retailBillAction.Form.HjQty.Text = FormatData.FormatQty(qty).ToString();
            retailBillAction.Form.HjTotal.Text = FormatData.FormatTotal(total).ToString();
            retailBillAction.Form.DiscoutTotal.Text = FormatData.FormatTotal(discoutTotal).ToString();
            retailBillAction.Form.MaWipeMoney.Text = FormatData.FormatTotal(retailBillAction.FCutTotal).ToString();
            // The due and change fields are filled only once the bill has a product. The label
            // reads 实收 for sales and 实付 for other voucher types.
            if (retailBillAction.havePtype)
            {
                retailBillAction.Form.ShTotalName.Text = retailBillAction.vchType == VchType.RETAIL ? "实收：" : "实付：";
                retailBillAction.Form.ShTotal.Text = FormatData.FormatTotal(autototal).ToString();
                // Change is shown when it is positive or when ZlClear asks to keep it. Otherwise
                // the field is blanked instead of showing 0.
                if (retailBillAction.ZlTotal > 0 || retailBillAction.ZlClear)
                {
                    retailBillAction.Form.ZlTotal.Text = retailBillAction.ZlTotal.ToString();
                }
                else
                {
                    retailBillAction.Form.ZlTotal.Text = "";
                }
            }
            // The pole display always receives the payable amount, even when the on-screen fields
            // are not updated.
            retailBillAction.Form.Pos.ScreenOut(PosSet.SHOWTOTAL, FormatData.FormatTotal(autototal).ToString());
        }
        //清数据
        public void ClearPromotypePtype(bool clearBillPromoVchcode = true)
        {
            // Return bills keep their promotion data untouched.
            if (retailBillAction.vchType == VchType.RETAILRETURN)
                return;
            retailBillAction.FPromoVchcode = 0;
            retailBillAction.FBillState = "";
            retailBillAction.FComment = "";
            retailBillAction.FAllMinusTotal = 0;

            IList listData = retailBillAction.Form.Grid.SaveData();
            // The loop runs backwards because rows are removed from listData inside it. A forward
            // loop would skip the row after each removal.
            for (int i = listData.Count - 1; i >= 0; i--)
            {
                IHashObject data = listData[i] as IHashObject;
                if (data != null && !CustomString.Empty(data.GetValue<string>("ptypeid", string.Empty)))
                {
                    // Rows changed by an automatic promotion (gainflag 1) get their promotion
                    // code, status, memo, discount total and discount back from the old* fields.
                    // The old* fields are then reset, with olddiscount set to 1, meaning no
                    // discount. RowComput then recomputes the row from the restored discount.
                    if (data.GetValue<int>("gainflag", 0) == 1)//自动促销商品恢复
                    {
                        data["promovchcode"] = data.GetValue<int>("oldbillpromovchcode", 0);
                        data["pstutas"] = data.GetValue<string>("oldpstutas", "");
                        data["vchmemo"] = data.GetValue<string>("oldcomment", "");
                        data["discounttotal"] = data.GetValue<double>("olddiscounttotal", 0);
                        data["discount"] = data.GetValue<double>("olddiscount", 0);
                        data["oldbillpromovchcode"] = 0;
                        data["oldpstutas"] = "";
                        data["oldcomment"] = "";
                        data["olddiscounttotal"] = 0;
                        data["olddiscount"] = 1;
                        data["gainflag"] = 0;
                        data["isalone"] = 0;
                        ClientBillUtils.RowComput(data, "discount");
                    }
                    // Rows with a non-zero promotype are gift rows added by a promotion and are
                    // deleted outright, including restored ones.
                    if (data.GetValue<int>("promotype", 0) != 0)//删除非销售类促销赠送的商品
                    {
                        listData.Remove(data);
                    }
                }
            }
            // The grid is redrawn from the edited list, so both the removals and the restored
            // values appear.
            retailBillAction.Form.Grid.Refresh(listData);
        }

        //清数据，POS提供的清数据接口
        public void ClearDlyRetailData(IHashObject billData)
        {
            // Asks the server to clear stored retail detail for the bill identified by its retail
            // and backup voucher codes. Missing keys are sent as 0.
            retailBillAction.FGainFlag = 0;
            retailBillAction.IsKeyPress = false;
            PassVchBillServiceProxy proxy = new PassVchBillServiceProxy();
            IHashObject data = new HashObject();
            data["saveoption"] = SysData.RetailSaveOption;
            data["product_trade"] = billData.GetValue<int>("product_trade", 0);
            data["retailvchcode"] = billData.GetValue<int>("retailvchcode", 0);
            data["bakvchcode"] = billData.GetValue<int>("bakvchcode", 0);
            proxy.ClearDlyRetailData(data);
        }

        //设置赠送商品明细
        public void SetPosPtypeSel(IList posList)
        {
            // Each checked entry becomes a new grid row marked as a value-added gift (加值赠), with
            // its promotion code and type, discount 1 and the current member card. Unchecked
            // entries are skipped.
            foreach (IHashObject data in posList)
            {
                IHashObject sendData = new HashObject();
                if (data.GetValue<bool>("checked", false))
                {
                    ClientBillUtils.SetPtypeValue(sendData, data.GetValue<string>("ptypeid", string.Empty), data.GetValue<int>("unit", 0), true);
                    // Only when TraDevVersion is 4 does the row carry a location id. The location
                    // code and name are filled from the base-info cache when that id is found.
                    if (SysData.TraDevVersion == 4)
                    {
                        sendData["kwtypeid"] = data.GetValue<string>("kwtypeid", string.Empty);
                        IHashObject kwtype = XWClientBaseInfoCache.GetRowData("kwtype", data.GetValue<string>("kwtypeid", string.Empty));
                        if (kwtype != null)
                        {
                            sendData["kwusercode"] = kwtype.GetValue<string>("kwusercode", string.Empty);
                            sendData["kwfullname"] = kwtype.GetValue<string>("kwfullname", string.Empty);
                        }
                    }
                    decimal qty = FormatData.GetHashObject<decimal>(data, "promoqty", 0);
                    // The gift quantity is capped at 1,000,000,000.
                    sendData["qty"] = qty > 1000000000 ? 1000000000 : qty;
                    sendData["pstutas"] = "加值赠";
                    sendData["promovchcode"] = data["vchcode"];
                    sendData["promotype"] = data["promotype"];
                    sendData["discount"] = 1;
                    sendData["vipcardid"] = retailBillAction.FVipNo;
                    sendData["retailprice"] = data.GetValue<decimal>("preprice4", 0);//对于优惠赠送商品取促销价
                    // The promotion's added total is written into whichever column the grid maps
                    // to "total". RowComput then derives the row's other amounts from that total.
                    sendData[ClientBillUtils.VchColConGetFeild("total", retailBillAction.Form.Grid)] = data["promoaddtotal"];
                    ClientBillUtils.RowComput(sendData, ClientBillUtils.VchColConGetFeild("total", retailBillAction.Form.Grid));
                    retailBillAction.Form.Grid.AppendRowData(sendData);
                }
            }
            // Totals are recalculated once, after all gift rows are appended.
            CalcTotal();
        }
        //查找指定行下对应的商品行，用于赠品会减少重算总计问题
        public int FindPtypeRow(string ptypeid, int unit, int row)
        {
            // Returns -1 when no row from index row onward has the same product id and unit.
            int rowindex = -1;
            IList listData = retailBillAction.Form.Grid.SaveData();
            for (int i = row; i < listData.Count; i++)//从发生优惠的当前处理行开始找，满足活动的赠可以连续赠
            {
                IHashObject data = listData[i] as IHashObject;
                if (data.GetValue<string>("ptypeid", string.Empty) == ptypeid && unit == data.GetValue<int>("unit", 0))
                {
                    // The returned value is the row's stored "__rowIndex", not the loop position
                    // i.
                    rowindex = data.GetValue<int>("__rowIndex", 0);
                    break;
                }
            }
            return rowindex;
        }
        //保存到dlyA表
        public void SaveDlyAccountToServer(IHashObject data, IHashObject newBillData, IList accountList)
        {
            // The save is asynchronous, so everything below runs in the callback after the server
            // answers.
            retailBillAction.Service.SaveRetailDlyA(accountList, delegate(int returnValue)
            {
                // A negative return value clears the gain variables and shows the failure message.
                // The code below still runs afterwards.
                if (returnValue < 0)
                {
                    ClearVarData();
                    CheckErrorClearText((returnValue < 0), "保存失败");
                }
                // The display shows the amount paid minus the amount due. For example, if
                // FTempgain is 100 and ShTotal shows 87.50, the display shows 12.50.
                decimal modiferCash = FormatData.FormatTotal(retailBillAction.FTempgain - FormatData.StringToTotal(retailBillAction.Form.ShTotal.Text, 0));
                retailBillAction.Form.Pos.ScreenOut(PosSet.SHOWSHOULI, modiferCash.ToString());
                // "atag" chooses the follow-up. 1 shows the change and runs the after-save check
                // on the new bill. 2 resets the page to a retail voucher, saves the grid layout
                // and loads an empty bill. Any other value does nothing more.
                int smallticket = data.GetValue<int>("atag", 0);
                if (smallticket == 1)
                {
                    retailBillAction.Form.ZlTotal.Text = retailBillAction.ZlTotal == 0 ? "" : retailBillAction.ZlTotal.ToString();
                    PassRetailClient trade_new = new PassRetailClient(retailBillAction);
                    trade_new.CheckSaveAfterBill(newBillData);
                }
                else if (smallticket == 2)
                {
                    retailBillAction.IsKeyPress = false;

   
                    retailBillAction.Form.PageParams["vchtype"] = (int)VchType.RETAIL;
                    retailBillAction.Form.Grid.SaveGridConfig();
                    retailBillAction.Form.Refresh();
                    retailBillAction.LoadBillData(VchType.RETAIL, 0);
                }
            });
        }

        //单据数据转换
        public void SaveToDlyNdx(IHashObject data)
        {
            // Copies the current bill state from retailBillAction into the header fields of data.
            // Details are the grid rows as they stand, and total is FRealTotal from the last
            // CalcTotal.
            data["saveoption"] = SysData.RetailSaveOption;

            data["date"] = retailBillAction.ServerDateTime;
            data["number"] = retailBillAction.Form.lblOrder.Text;
            data["btypeid"] = retailBillAction.btypeid;
            data["etypeid"] = retailBillAction.etypeid;
            data["ktypeid"] = retailBillAction.ktypeid;
            data["vchtype"] = (int)retailBillAction.vchType;
            data["details"] = retailBillAction.Form.Grid.SaveData();
            // The summary is computed from data after the fields above have been filled.
            data["summary"] = ClientBillUtils.GetComment(data);
            data["comment"] = string.Empty;
            data["inputno"] = UserInfo.UserID;
            data["draft"] = retailBillAction.nDraft;
            data["total"] = retailBillAction.FRealTotal;
            data["vipcardid"] = retailBillAction.FVipNo;
            data["vipdiscount"] = FormatData.FormatDiscountPer(retailBillAction.FVipDis);
            data["defdiscount"] = FormatData.FormatDiscountPer(retailBillAction.FDefDis);
            data["worknum"] = retailBillAction.fWorkNum;//班次
            data["savecardid"] = retailBillAction.nSaveCardID;
            data["savemenid"] = retailBillAction.menID;
            data["promovchcode"] = 0;
            data["pstutas"] = 0;
            data["retailvchcode"] = 0;
            data["bakvchcode"] = 0;
            data["vchtypestate"] = 2;//销售类
            // These assignments come after the zeros set above. The header therefore ends with
            // FPromoVchcode and the bill state converted by BillStateToInt.
            data["promovchcode"] = retailBillAction.FPromoVchcode;
            data["pstutas"] = ClientBillUtils.BillStateToInt(retailBillAction.FBillState);
        }



        #endregion 零售相关公用接口
    }
}
