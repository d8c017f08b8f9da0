/*
 * Drives saving a goods bill from the client: it sends the bill's hash to the goods service, then
 * reacts to each result the server returns. An "ok" result finishes the save and reports to the
 * caller. Other results open a confirmation, password, cost-price or selection dialog. When the
 * user accepts, a pass flag, check index or other value is written into the same shared data_ hash
 * and Run submits again, so flags build up across rounds. Run must be called first, because every
 * handler depends on the data_ hash and the after-save callback it stores.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Collections;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;

using CarpaServer.Common.Proxy;

using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public class SaveRunner
    {
        /// <summary>
        /// Goods service used for saving, fetching new bill codes, bill auditing and showing the
        /// waiting indicator; it is distinct from the local PageAction variables named action in
        /// several handlers.
        /// </summary>
        IGoodsService action;
        /// <summary>
        /// Bill UI whose form, grids, code box, comment, explain and draft fields are read and
        /// updated as results come in.
        /// </summary>
        GoodsBillUI Pack;
        /// <summary>
        /// The single request hash shared by every handler; resubmissions send this same object
        /// again, so any flag set here stays set for all later rounds.
        /// </summary>
        IHashObject data_;
        /// <summary>
        /// Callback invoked with the bill, the request hash and the result once a save finishes,
        /// and also on errors for some bill types.
        /// </summary>
        DAfterSaveRunner AfterSaveRunner;
        /// <summary>
        /// Captured in Run so the stopwatch entry in Saved is saved under the bill type and code of
        /// the latest submission.
        /// </summary>
        int billTypeID;
        string billCode;
        /// <summary>
        /// Backing counter for savecount, which counts automatic re-code attempts in Recode.
        /// </summary>
        int fbk;
        public int savecount
        {
            get { return fbk; }
            set { fbk = value; }
        }
        /// <summary>
        /// Only stores the service and UI; nothing is sent until Run is called.
        /// </summary>
        public SaveRunner(IGoodsService action, GoodsBillUI pack)
        {
            this.action = action;
            this.Pack = pack;
        }

        /// <summary>
        /// Entry point for the first save and for every resubmission after a dialog is accepted;
        /// each call replaces the stored hash and callback before it sends the request.
        /// </summary>
        public void Run(IHashObject data_, DAfterSaveRunner AfterSaveRunner)
        {
            this.AfterSaveRunner = AfterSaveRunner;
            this.data_ = data_;
            // Re-enables the bill form before the waiting indicator is shown on it.
            Pack.Form.IsEnabled = true;  // 切换焦点到单据窗口
            action.ShowWaiting(Pack.Form, "正在保存");
            Helper.StopWatchLogClient stopWatchClient = Helper.StopWatchLogClient.GetSingleton();
            stopWatchClient.Start();
            //为stopwatch data_传值
            if (!data_.ContainsKey("stopwatchForTest"))
                data_.Add("stopwatchForTest", stopWatchClient.Time);

            billTypeID = data_.GetValue<int>("billtype");
            billCode = data_.GetValue<string>("billcode");

            // The request runs asynchronously; its result list comes back to Saved, which may call
            // Run again.
            action.Save(data_, new WebServiceSucceedEventHandler<IList>(Saved));
        }

        /// <summary>
        /// Handles each entry in the server's result list in order and sends it to a handler chosen
        /// by its type string; a type not matched here is ignored with no message.
        /// </summary>
        void Saved(IList resultList)
        {
            for (int i = 0; i < resultList.Count; i++)
            {
                Bill bill = new Bill();
                // A fresh Bill is rebuilt from data_ for each result, so every handler works on a
                // typed copy while its changes to data_ reach the next submission.
                bill.FromHash(data_);

                SaveResult result = new SaveResult();
                result.FromHash((IHashObject)resultList[i]);

                if (result.type == "ok")
                {
                    Finalize(bill, data_, result);
                }
                else if (result.type == "error" || result.type == "hint")
                {
                    DealError(bill, result);
                }
                else if (result.type == "billconfirm")
                {
                    BillConfirm(bill, result);
                }
                else if (result.type == "recode")
                {
                    Recode(result);
                }
                else if (result.type == "inputcostprice")
                {
                    doGridCostPriceInput(bill, result);
                }
                else if (result.type == "auditingconfirm")
                {
                    AuditConfirm(bill, result);
                }
                else if (result.type == "toplowpriceconfirm")
                {
                    TopLowPriceBillConfirm(bill, result);
                }
                else if (result.type == "virtualstockconfirm")
                {
                    CreateVirtualStockConfirm(bill, result);
                }
                else if (result.type == "licenceconfirm")
                {
                    CreateLicenceConfirm(bill, result);
                }
                else if (result.type == "templatemessage")
                {
                    CreateAuditingTempLateMessage(bill, result);
                }
                else if (result.type == "stockalarm")
                {
                    AlarmStockLimitationMsg((IHashObject)resultList[i]);
                    // A stock alarm ends processing at once: any later results are skipped and the
                    // stopwatch below is not stopped for this round.
                    return;
                }
                else if (result.type == "packetcheck")
                {
                    PacketCheckConfirm(bill, result);
                }
                else if (result.type == "checkbuyorsalemindiscount")
                {
                    MinDiscountConfirm(bill, result);
                }
                //代金券相关
                else if (result.type == "couponcheck")
                {
                    CouponCheckConfirm(bill, result);
                }
            }
            // Reached after every result is handled, even if some handler has started a dialog or
            // a new save that is still running.
            Helper.StopWatchLogClient stopwatchClient = Helper.StopWatchLogClient.GetSingleton();
            stopwatchClient.StopAndSave(billTypeID, billCode);
        }
        /// <summary>
        /// Shows the minimum-discount details in a modal dialog; its Ok handler is empty, so this
        /// result never leads to a resubmission from here.
        /// </summary>
        public void MinDiscountConfirm(Bill bill, SaveResult result)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(MinDiscountAction));
            action.Form.ShowCloseButton = false;
            action.PageParams["data"] = result.mindiscountdetail;
            action.ExecuteModal();
            action.Form.Ok += (sender, e) =>
            {
            };
        }
        /// <summary>
        /// Asks whether to go on despite the cost check; accepting sets packetpass in data_ and
        /// submits again, while declining ends the save.
        /// </summary>
        void PacketCheckConfirm(Bill data, SaveResult result)
        {
            Galbenia.Windows.Common.MessageBox.Confirm("单据出入库成本不一致，是否继续过账？", ifConfirm =>
            {
                if (ifConfirm)
                {
                    data_["packetpass"] = true;
                    Run(data_, AfterSaveRunner);
                }
            });
        }
        //代金券相关
        void CouponCheckConfirm(Bill data, SaveResult result)
        {
            // Same resubmit-on-accept pattern as the packet check, using the couponpass flag.
            Galbenia.Windows.Common.MessageBox.Confirm("兑换商品价税合计不等于使用的兑换券出库金额，是否允许结算。\n 点是时，继续结算，点否，返回到操作界面即可。", ifConfirm =>
            {
                if (ifConfirm)
                {
                    data_["couponpass"] = true;
                    Run(data_, AfterSaveRunner);
                }
            });
        }
        /// <summary>
        /// Uses the raw result hash, not SaveResult, to read the msg list and the inout value for
        /// the alarm dialog.
        /// </summary>
        void AlarmStockLimitationMsg(IHashObject data)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Vch.AlarmOrTips.AlarmStockLimitationAction));
            action.Form.ShowCloseButton = false;
            action.PageParams["data"] = data.GetValue<IList>("msg");
            action.PageParams["inout"] = data.GetValue<int>("inout");
            action.ExecuteModal();
            // On Ok the stock alarm check is marked as passed and the bill is submitted again; the
            // Closed handler does nothing, so closing the dialog ends the save.
            action.Form.Ok += (sender_, e_) =>
            {
                data_["isStockAlarmCheckPass"] = true;
                Run(data_, AfterSaveRunner);
            };
            action.Form.Closed += (sender_, e_) =>
            {
            };
        }

        /// <summary>
        /// Shows the server's error or hint text; only for the listed bill types is the after-save
        /// callback also invoked, so the caller can react even though the save did not succeed.
        /// </summary>
        void DealError(Bill data, SaveResult result)
        {
            UIUtils.CheckAlert(true, result.message);
            if (data.billtype == 11 || data.billtype == 305 || data.billtype == 140 || data.billtype == 17 || data.billtype == 21 || data.billtype == 187)
            {
                AfterSaveRunner.Invoke(data, data_, result);
            }
        }

        void AuditConfirm(Bill data, SaveResult result)
        {
            // UIUtils.Confirm returns the user's answer directly, and BillAuditing is called with
            // that answer whether it is yes or no.
            bool confirmResult = UIUtils.Confirm(result.message);
            action.BillAuditing(confirmResult, result.billindextype, Convert.ToInt32(result.billnumberid), delegate
            {
                // The success text is added only when the user agreed to submit for audit;
                // otherwise the message passed to Finalize is empty.
                string message = "";
                if (confirmResult)
                    message = "单据已经提交审核！    \n";

                // Setting flag to 0 makes Finalize use its save wording rather than its posting
                // wording.
                data.flag = 0;
                result.relategivebill = false;   //此方法是提交审核，据审核通过生成单据，不做控制
                result.message = message;
                Finalize(data, data_, result);
            });
        }

        /// <summary>
        /// Appends a continue question to the server message; flag 0 picks the save wording, any
        /// other flag picks the posting wording.
        /// </summary>
        void BillConfirm(Bill data, SaveResult result)
        {
            string ifsave;
            ifsave = "\n请问是否继续{0}，[ 取消] 则退到单据编辑。\n";
            result.message += string.Format(ifsave, data.flag == 0 ? "保存？\n\n[ 确定] 则保存" : "过账？\n\n[ 确定] 则继续过账");
            Galbenia.Windows.Common.MessageBox.Confirm(result.message,
                               ifConfirm =>
                {
                    if (ifConfirm)
                    {
                        // Returning the server's checkindex in the request on accept tells the
                        // next round which check the user has already confirmed.
                        data_["checkindex"] = result.checkindex;
                        Run(data_, AfterSaveRunner);
                    }
                });
        }
        /// <summary>
        /// Handles a price-limit warning in three ways: a blocking alert, a confirmation followed
        /// by a password, or a confirmation followed straight away by a resubmit.
        /// </summary>
        void TopLowPriceBillConfirm(Bill data, SaveResult result)
        {
            //验证密码：最低售价控制，最高采购价控制
            //情况1：严格按照最低售价卖 | 最高进价控制严格执行，高于最高进价，不允许采购
            // 有上面选项时，后面验证《最低售价|最高采购价 控制密码》
            //情况2：提示，是否继续 //不需要验证密码
            bool ifsale = false;
            // Bill types in this list are treated as the sale side and checked against the low
            // sale price settings; every other type uses the top buy price settings.
            if (data.billtype == 11 ||
                data.billtype == 305 ||
                data.billtype == 300 ||
                data.billtype == 160 ||
                data.billtype == 140 ||
                data.billtype == 141 ||
                data.billtype== 402)
            {
                ifsale = true;
            }
            else
            {
                ifsale = false;
            }
            //如果设置的是[不允许销售]或[不允许采购]:[不允许保存]还[不允许过账]的提示一致
            if ((ifsale && UserConfig.LowSalePriceCheck == 4) || (!ifsale && UserConfig.TopBuyPriceCheck == 4))
            {
                string ifsave;
                ifsave = data.flag == 0 ? "不允许保存！" : "不允许过账！";
                UIUtils.CheckAlert(true, result.message + "\n" + ifsave);
            }
            else
            {
                string ifsave;
                ifsave = "\n请问是否继续{0}，[ 取消] 则退到单据编辑。\n";
                result.message += string.Format(ifsave, data.flag == 0 ? "保存？\n\n[ 确定] 则保存" : "过账？\n\n[ 确定] 则继续过账");
                Galbenia.Windows.Common.MessageBox.Confirm(result.message,
                                   ifConfirm =>
                                   {
                                       //如果确认则判断
                                       if (ifConfirm)
                                       {
                                           // A setting of 3 on the matching side requires the
                                           // control password before resubmission; for example, a
                                           // sale-side bill with LowSalePriceCheck 3 goes to the
                                           // password dialog, while with any value other than 3 or
                                           // 4 it resubmits at once.
                                           if (UserConfig.LowSalePriceCheck == 3 && ifsale)
                                           {
                                               TopLowPricePassWordCheck(data, result, ifsale);
                                           }
                                           else if (UserConfig.TopBuyPriceCheck == 3 && !ifsale)
                                           {
                                               TopLowPricePassWordCheck(data, result, ifsale);
                                           }
                                           else
                                           {
                                               data_["checkindex"] = result.checkindex;
                                               Run(data_, AfterSaveRunner);
                                           }
                                       }
                                   });
            }
        }
        /// <summary>
        /// Asks for the sale or buy control password from UserConfig, plus a comment; the side
        /// chosen by ifsale sets the expected password, the dialog title and the explain text.
        /// </summary>
        void TopLowPricePassWordCheck(Bill data, SaveResult result, bool ifsale)
        {
            string password = string.Empty;
            string title = string.Empty;
            string explain = string.Empty;
            if (ifsale)
            {
                password = UserConfig.LowSalePriceCheckPassWord;
                title = "请输入最低售价控制密码";
                explain = "本张单据有低于最低售价销售的商品";
            }
            else
            {
                password = UserConfig.TopBuyPriceCheckPassWord;
                title = "请输入最高进价控制密码";
                explain = "本张单据有高于最高进价采购的商品";
            }
            MessagePromptPassWordAction action = ObjectFactory.Create<MessagePromptPassWordAction>(typeof(MessagePromptPassWordAction));
            IHashObject pageParams = new HashObject();
            // Makes the password dialog also show a comment box, whose value is read when Ok is
            // pressed.
            pageParams["ifneedcomment"] = true;
            action.PageParams = pageParams;
            action.Form.Title = title;
            action.ExecuteModal();
            action.Form.Ok += (sender_, e_) =>
            {
                string returnpassword = Convert.ToString(action.Form.PassWordEdit.Value);
                string returnComment = Convert.ToString(action.Form.Comment.Value);
                // Plain string comparison with the configured password; on a match the checkindex,
                // explain text and row comment are written into data_ before resubmitting.
                if (returnpassword == password)
                {
                    data_["checkindex"] = result.checkindex;
                    data_["explain"] = explain;
                    // Also shows the explain text in the bill's own explain field, so the UI
                    // matches what is sent.
                    Pack.Explain.Value = explain;
                    //对客户点击认证的验证密码输入备注时,将备注set到所在行
                    SetDetailsComment(data_, returnComment, result.checkindex);
                    Run(data_, AfterSaveRunner);
                }
                else
                {
                    //密码错误重新登入密码验证
                    if (UIUtils.Confirm("密码错误，请重试？\n"))
                    {
                        // A wrong password with retry chosen opens a fresh dialog by calling this
                        // method again; declining ends the save.
                        TopLowPricePassWordCheck(data, result, ifsale);
                    }
                }
            };
        }
        /// <summary>
        /// 对客户点击认证的验证密码输入备注时,将备注set到所在行
        /// </summary>
        void SetDetailsComment(IHashObject data_, string returnComment, int checkindex)
        {
            IList details;
            IHashObject detail;
            DataGrid grid;
            // checkindex counts rows over both detail lists, so the index is shifted by the other
            // list's length. For example, a CString160 bill with 3 detailsin rows and checkindex 5
            // updates detailsout[2].
            if (Pack.BillType == BillType.CString160)
            {
                details = ObjectUtils.ArrayToList((IList)data_["detailsout"]);
                IList detailsIn = ObjectUtils.ArrayToList((IList)data_["detailsin"]);
                detail = (IHashObject)details[checkindex - detailsIn.Count];
                detail["base"] = returnComment;
                grid = Pack.GridOut;
            }
            else if (Pack.BillType == BillType.CString161)
            {
                details = ObjectUtils.ArrayToList((IList)data_["detailsin"]);
                IList detailsOut = ObjectUtils.ArrayToList((IList)data_["detailsout"]);
                detail = (IHashObject)details[checkindex - detailsOut.Count];
                detail["base"] = returnComment;
                grid = Pack.GridIn;
            }
            else
            {
                // All other bill types index their single details list directly with checkindex.
                details = ObjectUtils.ArrayToList((IList)data_["details"]);
                detail = (IHashObject)details[checkindex];
                detail["base"] = returnComment;
                grid = Pack.Grid;
            }
            // The row is redrawn at the __rowIndex stored in the detail hash, not at the list
            // position used above.
            grid.ModifyRowData(detail.GetValue<int>("__rowIndex"), detail, true);
        }
        /// <summary>
        /// Handles a duplicate bill code: either a new code is fetched and saved again at once, or
        /// the user is asked first, depending on AlertBillCodeRepeat.
        /// </summary>
        void Recode(SaveResult result)
        {
            if (!UserConfig.AlertBillCodeRepeat)
            {
                // The counter goes up before each automatic request and is checked in the
                // callback: from 0, the third attempt reaches 3, which is above 2, so the counter
                // is reset to 0 and the save is aborted.
                savecount += 1;
                action.GetNewBillCode(
                data_,
                delegate(IHashObject r)
                {
                    if (savecount > 2)
                    {
                        savecount = 0;
                        throw new AbortException("系统自动生成单据失败，请用户自行修改本单据的流水号或修改单据编号生成规则！");
                    }
                    // A null code aborts the save and an empty code aborts as well; only a
                    // non-empty code is written to the form data source, the code box and data_
                    // before saving again.
                    if (r["billcode"] != null)
                    {
                        if (r["billcode"].ToString() == "")
                            throw new AbortException("单据编号为空！请检查数据再提交！");
                        string billCode = r["billcode"].ToString();
                        Pack.Form.DataSource["billcode"] = billCode;
                        Pack.BillCode.Value = billCode;
                        data_["billcode"] = billCode;
                        action.ShowWaiting(Pack.Form, "正在保存");//此处显示，是为了让用户知道已经在保存！
                        // Calls the service Save directly instead of Run, so the stopwatch and
                        // stored callback stay as they were.
                        action.Save(data_, new WebServiceSucceedEventHandler<IList>(Saved));
                    }
                    else
                    {
                        throw new AbortException("自动更新单据编号失败！请检查数据再提交！");
                    }
                }
                );
            }
            else
            {
                // The added text explains both choices; this path never touches savecount, so it
                // can run any number of times.
                result.message += "[ 确定] 则将由系统自动修改本单据编号\n\n[ 取消] 则需由您自行修改本单据编号！\n注意：若由导入或手动修改单据编号引起的编号重复，可能会导致点[确定]后系统无法自动生成新编号，请点击[取消]手动修改单据编号！";
                string message = result.message;
                Galbenia.Windows.Common.MessageBox.Confirm(message,
                    ifConfirm =>
                    {
                        if (ifConfirm)
                        {
                            // Same fetch-and-save steps as the automatic path, minus the attempt
                            // limit.
                            action.GetNewBillCode(
                   data_,
                   delegate(IHashObject r)
                   {
                       if (r["billcode"] != null)
                       {
                           if (r["billcode"].ToString() == "")
                               throw new AbortException("单据编号为空！请检查数据再提交！");
                           string billCode = r["billcode"].ToString();
                           Pack.Form.DataSource["billcode"] = billCode;
                           Pack.BillCode.Value = billCode;
                           data_["billcode"] = billCode;
                           action.ShowWaiting(Pack.Form, "正在保存");//此处显示，是为了让用户知道已经在保存！
                           action.Save(data_, new WebServiceSucceedEventHandler<IList>(Saved));
                       }
                       else
                       {
                           throw new AbortException("自动修改单据编号失败！请检查数据再提交！");
                       }
                   }
                   );
                        }
                    });
            }
        }
        /// <summary>
        /// Lets the user enter a cost price the server asked for, either through a grid dialog or a
        /// single numeric prompt, then saves again.
        /// </summary>
        void doGridCostPriceInput(Bill data, SaveResult info)
        {
            string detailStr = "details";
            //获取主或者辅表的details或者detailsout
            string columname = "出库仓库";
            GoodsBillUI form = Pack;
            //出/入库单，混合成本调价&混合成本结转
            if (info.inoutflag == "O" && form.GridOut != null || data.billtype == 178)
            {
                detailStr = "detailsout";
            }
            else if (info.inoutflag == "I" && form.GridIn != null)
            {
                detailStr = "detailsin";
                columname = "入库仓库";
            }
            else if (data.billtype == 126) { columname = "入库仓库"; }
            else
            {
                if (form.Grid != null)
                {
                    detailStr = "details";
                }
            }


            CostPriceInputAction action = ObjFty.NewT<CostPriceInputAction>();
            action.PageParams["data"] = data_;
            action.PageParams["detailStr"] = detailStr;
            action.PageParams["columname"] = columname;
            // CombineData decides whether the grid dialog is used; if it returns false, the
            // single-value prompt below is used instead.
            if (action.CombineData())
            {
                action.ExecuteModal();
                CostPriceInputForm form_ = action.Form;
                form_.Ok += delegate(object sender, System.ComponentModel.CancelEventArgs e)
                {
                    // The grid dialog's Ok saves data_ again through the service with no further
                    // changes made here.
                    this.action.Save(data_, new WebServiceSucceedEventHandler<IList>(Saved));
                };
            }
            else
            {
                string message = info.message;
                decimal? value = null;
                // The prompt rounds to the configured price digit count.
                int countDigit = DigitConfig.GetRountDigit(DigitType.Price);
                bool isFocus = false;
                Galbenia.Windows.Common.MessageBox.Prompt(message, value, countDigit, isFocus, returnValue =>
                {
                    // An empty or negative entry offers a retry that reopens this whole flow;
                    // declining either retry ends the save.
                    if (returnValue == null)
                    {
                        if (UIUtils.Confirm("您没有输入任何内容或内容为空格，请确认后重试？\n"))
                        {
                            this.doGridCostPriceInput(data, info);
                        }
                    }
                    else if (returnValue < 0 && returnValue != null)
                    {
                        if (UIUtils.Confirm("您输入的成本数据不能小于 0，请确认后重试？\n"))
                        {
                            this.doGridCostPriceInput(data, info);
                        }
                    }
                    else
                    {
                        //如果输入的成本是零的话，需要提示可否继续过账。
                        if (returnValue == 0)
                        {
                            // A zero cost needs an extra confirmation, and declining ends the save
                            // without submitting.
                            if (!UIUtils.Confirm("您输入的成本数据是 0，是否继续过账？\n"))
                                return;
                        }

                        // The list is chosen again on the typed Bill, and this time bill type 196
                        // can pick details_PType, so detailStr may differ from the one given to
                        // the grid dialog.
                        IList<BillDetail> details = data.details;
                        if (info.inoutflag == "O" && form.GridOut != null || data.billtype == 178)
                        {
                            details = data.detailsout;
                            detailStr = "detailsout";
                        }
                        else if (info.inoutflag == "I" && form.GridIn != null)
                        {
                            details = data.detailsin;
                            detailStr = "detailsin";
                        }
                        else if (data.billtype == 196)
                        {
                            details = data.details_PType;
                            detailStr = "details_PType";
                        }
                        else if (form.Grid != null)
                        {
                            details = data.details;
                            detailStr = "details";
                        }

                        string ktypeid = "";
                        for (int i = 0, Count = details.Count; i < Count; i++)
                        {
                            // CString188 bills match on ktypeid2 instead of ktypeid.
                            if (form.BillType == BillType.CString188)
                            {
                                ktypeid = details[i].ktypeid2;
                            }
                            else
                            {
                                ktypeid = details[i].ktypeid;
                            }
                            // Every row with the requested user code and warehouse gets the
                            // entered cost, not just the first one.
                            if (details[i].usercode == info.usercode && ktypeid == info.ktypeid)
                            {
                                details[i].inputcostprice = returnValue;
                                if (form.BillType == BillType.CString16)
                                {
                                    // For CString16 bills the price and total are also reset, for
                                    // example 12.5 times qty 4 gives a total of 50.
                                    details[i].price = returnValue;
                                    details[i].total = returnValue * details[i].qty;
                                }
                                if (returnValue == 0)
                                {
                                    // Marks rows whose cost was set to zero by hand.
                                    details[i].handzerocost = 1;
                                }

                                // Writes the row back into the hash at the same index i, so the
                                // typed list and the data_ list must hold rows in the same order.
                                details[i].FillHash((IHashObject)((IList)data_[detailStr])[i]);//将单据中的指定成本值写回DATA_！
                            }
                        }
                        // Copies the changed Bill back into data_ before the new save request.
                        data.FillHash(data_);
                        this.action.Save(data_, new WebServiceSucceedEventHandler<IList>(Saved));
                    }
                });
            }
        }

        /// <summary>
        /// Linear search that returns true when chkBillType occurs in the array, false otherwise,
        /// including when the array is empty.
        /// </summary>
        bool CheckExists(BillType chkBillType, BillType[] arrBillType)
        {
            foreach (BillType billType in arrBillType)
            {
                if (billType == chkBillType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Bills of these three types skip the comment fill-in in Finalize.
        /// </summary>
        public bool IfStockBill(BillType billType)
        {
            return CheckExists(billType, new BillType[] { BillType.CString412, BillType.CString413, BillType.CString414 });
        }

        /// <summary>
        /// Finishes a good save: it fills empty UI fields from the result, builds the success
        /// message and then calls the after-save callback, either right away or once the message
        /// box is closed.
        /// </summary>
        void Finalize(Bill data, IHashObject data_, SaveResult result_)
        {
            
            string message;
            // Server values fill the comment and checker boxes only when they are empty, cut to
            // 256 bytes, so text typed by the user is kept.
            if (!IfStockBill(Pack.BillType) && string.IsNullOrEmpty(Pack.Comment.Text))
                Pack.Comment.Text = StringUtils.SubstringByByte(result_.comment, 0, 256);
            if (string.IsNullOrEmpty(Pack.Checke.Text))
                Pack.Checke.Text = StringUtils.SubstringByByte(result_.checke??"", 0, 256);
            if (Pack.BillNumberId != null)
                Pack.BillNumberId.Value = result_.billnumberid;
            // When the request carries a bill code, it goes at the front of the success message;
            // otherwise nothing is put there.
            string billcode = string.IsNullOrEmpty(data_.GetValue<string>("billcode")) ? "" : "编号为：" + data_.GetValue<string>("billcode") + "的";
            if (data.flag == 0)
            {
                // IndexOf returns -1 when the text is missing, so the default success line is
                // added unless the server message starts with that text; a message that does start
                // with it is shown alone.
                if (result_.message.IndexOf("生成单据") != 0)
                {
                    message = billcode+"单据保存成功!   \n" + result_.message;
                }
                else
                {
                    message = string.IsNullOrEmpty(result_.message) ? billcode+"单据保存成功!   \n" : result_.message;
                }
                //在保存单据时，判断这个单据是否为草稿
                if (Pack.Draft != null)
                    Pack.Draft.Value = true;//提示保存是有再保存，就会涉及到跟新，所以不存在上传草稿，
            }
            else
            {
                // The posted-message wording depends on the bill type, and for CString195 also on
                // flag being 2; every other case uses the general posting text.
                if (Pack.BillType == BillType.CString195 && data.flag == 2)
                {
                    message = string.Format(billcode+"单据进厂成功！\t\n{0}", result_.message);

                }
                else if (Pack.BillType == BillType.CString196)
                {
                    message = string.Format(billcode+"单据结算成功！\t\n{0}", result_.message);

                }
                else
                {
                    message = string.Format(billcode+"单据审核过账成功！\t\n{0}", result_.message);
                }
                //在保存单据时，判断这个单据是否为草稿
                if (Pack.Draft != null)
                    Pack.Draft.Value = false;//后面过帐的话，如果是草稿，应该要保存任然没有上传草稿，
            }

            //不需要提示,直接保存成功
            if (UserConfig.AfterSaveNoAlert && Pack.BillType != BillType.CString188 && Pack.BillType != BillType.CString187)
                AfterSaveRunner(data, data_, result_);
            else Galbenia.Windows.Common.MessageBox.Show(message, delegate { AfterSaveRunner(data, data_, result_); });
        }

        /// <summary>
        /// Shows a virtual stock dialog built from a copy of the request plus the server's stock
        /// table; Ok sets bVirtualStockCheck and submits again.
        /// </summary>
        void CreateVirtualStockConfirm(Bill data, SaveResult result)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VirtualStockPromptAction));
            action.Form.ShowCloseButton = false;
            data_.CopyTo(action.PageParams);
            action.PageParams.Add("virtualstocktable", result.virtualstocktable);
            action.ExecuteModal();

            action.Form.Ok += (sender_, e_) =>
            {                                
                data_["bVirtualStockCheck"] = true;
                Run(data_, AfterSaveRunner);
            };
            // The empty Closed handler means closing without Ok ends the save flow.
            action.Form.Closed += (sender_, e_) =>
            {
            };
        }

        /// <summary>
        /// Opens a template selection dialog with a copy of the request; on Ok the chosen atid is
        /// read from the action's saved data and sent in the next submission.
        /// </summary>
        void CreateLicenceConfirm(Bill data, SaveResult result)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.AuditingTemplateSelectAction));
            action.Form.ShowCloseButton = false;
            data_.CopyTo(action.PageParams);
            action.ExecuteModal();

            action.Form.Ok += (sender_, e_) =>
            {
                // The sender is the dialog form, and its Action is cast back to reach saveTheData.
                var a = (Form)sender_;
                var b = (CarpaClient.AC.AuditingTemplateSelectAction)(object)a.Action;
                data_["atid"] = b.saveTheData["atid"];
                Run(data_, AfterSaveRunner);
            };
            action.Form.Closed += (sender_, e_) =>
            {
            };
        }

        /// <summary>
        /// Asks the user whether to go on without a matching template; accepting sets
        /// templatemessage to "1" in data_ and submits again.
        /// </summary>
        void CreateAuditingTempLateMessage(Bill data, SaveResult result)
        {
            Galbenia.Windows.Common.MessageBox.Confirm("没有相应的凭证模板！",
                        (p) =>
                        {
                            if (p)
                            {
                                data_["templatemessage"] = "1";
                                Run(data_, AfterSaveRunner);
                            }
                        }
                        );
        }
    }
}
