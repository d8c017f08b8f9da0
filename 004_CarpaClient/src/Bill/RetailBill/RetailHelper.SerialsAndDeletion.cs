/*
 * Turns scanned strings and row serial details into retail bill rows, changes a row's unit, and
 * deletes either the whole bill or one product. Each method works on the grid owned by
 * retailBillAction: it reads SelectedRowData or a serial lookup result, edits the hash, and writes
 * it back with ModifySelectedRowData. Serial lookups go through GetPtypeSNInput. A single match is
 * applied at once, while several matches open SnCodeSelectorAction and are applied through
 * SetPtypeData in its Ok handler. SetPtypeData marks records with issn = 1, which ToComputerData
 * checks before copying serial fields into a row. Confirmations and modal actions pass their
 * outcome to callbacks, so follow-up work such as refocusing InputCode and recalculating
 * promotions runs inside them.
 */
using System.Windows;
using CarpaClient.Other;
using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaClient.Common;
using System.Collections.Generic;
using System;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Tc;
using System.Windows.Browser;

using CarpaServer.Bill.Proxy;
using CarpaServer.Base.Proxy;
using Carpa.Silverlight;
using System.Collections;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using PassVchBillServiceProxy = CarpaServer.Bill.RetailBill.Proxy.PassVchBillServiceProxy;

namespace CarpaClient.Bill.RetailBill
{
    public partial class RetailHelper
    {
        #region 序列号选择弹出，模式【S】、【I】
        /// <summary>
        /// Fills the page parameters of GetSnEditAction from the row and the bill state, then shows
        /// it modally; ZERO_SALE bills open it in mode S, and all other voucher types in mode I.
        /// </summary>
        public void PopUpSnCodeWindow(int rowIndex, DataGrid grid, IHashObject rowData)
        {
            // 对应独立出来的业务Action
            GetSnEditAction action = new GetSnEditAction();
            action.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid");

            // “零售开单(12)”
            if (retailBillAction.vchType == VchType.ZERO_SALE)
            {
                // “序列号查询窗口.序列号录入模式[S]”
                action.PageParams["mode"] = "S";
            }
            else
            {
                // “序列号查询窗口.序列号录入模式[I]”
                action.PageParams["mode"] = "I";
            }

            action.PageParams["pgmancode"] = rowData.GetValue<string>("pgmancode", string.Empty);
            action.PageParams["snmancode"] = rowData.GetValue<string>("snmancode", string.Empty);

            action.PageParams["sndetails"] = rowData.GetValue<IList>("sndetails", null);
            action.PageParams["qty"] = rowData.GetValue<decimal>("qty", 0);

            // Overwrites the ptypeid set at the top, so a row without ptypeid now yields an empty
            // string rather than the plain default.
            action.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid", "");

            // 序列号开单仓库ID
            action.PageParams["ktypeid"] = retailBillAction.ktypeid;

            // 序列号开单网络和对象列表名称
            action.PageParams["gridName"] = grid.Name;
            action.PageParams["vchtype"] = rowData.GetValue<int>("vchtype", 0);

            // Bills in view or edit state open the window with "V", and any other state with "W".
            action.PageParams["view"] = (retailBillAction.billCurrentState == BillCurrentState.VIEW_STATE || retailBillAction.billCurrentState == BillCurrentState.EDIT_STATE) ? "V" : "W";

            action.PageParams["type"] = 1;
            action.PageParams["costprice"] = rowData.GetValue<decimal>("costprice", 0);

            action.PageParams["blockno"] = rowData.GetValue<string>("blockno", string.Empty);
            action.PageParams["prodate"] = rowData.GetValue<string>("prodate", string.Empty);
            action.PageParams["usefulenddate"] = rowData.GetValue<string>("usefulenddate", string.Empty);
            // Replaces the row's vchtype set above, so the window receives the bill's voucher
            // type, not the row's.
            action.PageParams["vchtype"] = (int)retailBillAction.vchType;

            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
            };
        }
        #endregion

        #region 兼容原生零售带出序列号

        //兼容原生零售带出序列号
        private bool BarcodeEqualsSn(GetSnEditAction action, IHashObject rowData)
        {
            // Looks up serials whose number equals the row's ubarcode. The vchtype and ktypeid
            // come from the action's PageParams, so they must be filled before this is called.
            System.Collections.IList snData = snProxy.GetPtypeSNInput(action.PageParams.GetValue<string>("vchtype"), action.PageParams.GetValue<string>("ktypeid", string.Empty), rowData.GetValue<string>("ubarcode", string.Empty), null);

            
            if (snData == null || snData.Count == 0)
            {
                return false;
            }

            // Only exactly one match is applied; several matches return false just like none,
            // leaving the row untouched.
            if (snData.Count == 1)
            {
                IHashObject data = snData[0] as IHashObject;
                // The matched serial record becomes the new row, with product and warehouse fields
                // filled from its own ptypeid, uccode and ktypeid.
                ClientBillUtils.SetPtypeValue(data, data.GetValue<string>("ptypeid", string.Empty), data.GetValue<int>("uccode", 0), true);
                ClientBillUtils.SetKtypeValue(data, data.GetValue<string>("ktypeid", string.Empty));

                // The scanned barcode becomes the record's only serial detail, already checked,
                // with quantity 1.
                IHashObject linshi = new HashObject();
                linshi["snno"] = rowData.GetValue<string>("ubarcode", string.Empty);
                linshi["checked"] = true;
                linshi["sndemo"] = "";
                IList sndetails = new List<IHashObject>();
                sndetails.Add(linshi);
                data["sndetails"] = sndetails;

                //数量
                data["qty"] = 1;

                // 单据类型
                data["vchtype"] = (int)retailBillAction.vchType;

                // 从序列号带出来的成本
                ClientBillUtils.SetMixQty(data, "", 0, -1, 1);

                // 成本，单价赋值
                data["costprice"] = data.GetValue<decimal>("price", 0);
                // The price is read into costprice first and only then cleared, so the serial's
                // price ends up as cost while the sale price starts at 0 with discount 1.
                data["price"] = 0;

                data["discount"] = 1;
                // 带出的序列号
                data["sncodesp"] = rowData.GetValue<string>("ubarcode", string.Empty);

                // 编辑模式下修改行数据
                retailBillAction.Form.Grid.ModifySelectedRowData(data);

                // The whole selected row has been replaced by the serial record built above.
                return true;
            }

            return false;
        }
        #endregion

        #region 档次二 序列号选择弹框

        /// <summary>
        /// PopupSNCodeSelectorWindow
        /// </summary>
        /// <param name="snStr"></param>
        /// <param name="weight"></param>
        public bool PopupSNCodeSelecter(string snStr, decimal weight = 0)
        {
            // Returns true when snStr was taken as a serial number, and false when the caller
            // should treat it some other way.
            bool issn = false;

            // Serial lookup runs only when SysData.TraDevVersion is 3 and the bill is not
            // ZERO_SKIP.
            if(SysData.TraDevVersion != 3)
            {
                return issn;
            }

            if (retailBillAction.vchType == VchType.ZERO_SKIP)
            {
                return issn;
            }

            // Only the exact empty string is rejected here. A non-empty string is trimmed for the
            // lookup, while the untrimmed snStr is what SetPtypeData stores as the serial.
            if (snStr == "")
            {
                return issn;
            }

            SnCodeSelectorAction snAction = new SnCodeSelectorAction();

            // The voucher type is passed as its integer value in text form.
            IList snData = snAction.Service.GetPtypeSNInput(((int)retailBillAction.vchType).ToString(), retailBillAction.ktypeid, snStr.Trim(), null);

            
            if (snData == null || snData.Count == 0)
            {
                return issn;
            }

            // A single match fills the row at once without showing the picker.
            if (snData.Count == 1)
            {             
                SetPtypeData((IHashObject)snData[0], snStr);
                return true;
            }

            // Several matches go to the picker together with the scanned code and the voucher
            // type.
            snAction.PageParams["snData"] = snData;
            snAction.PageParams["snCode"] = snStr;
            snAction.PageParams["vchtype"] = (int)retailBillAction.vchType;
            snAction.ExecuteModal();
            snAction.Form.Ok += (sender1, e1) =>
            {
                // The row chosen in the picker goes through the same SetPtypeData path as a single
                // match.
                IHashObject row = snAction.ReturnData;
                SetPtypeData(row, snStr);
            };
            // The method returns true once the picker has been opened; the chosen row is applied
            // only when its Ok event fires.
            issn = true;

            return issn;
        }

        #endregion

        #region 序列号确认使用后将数据回写序列号数组的方法，模式【I】
        /// <summary>
        /// Completes a serial record so it can enter the bill. Setting issn = 1 flags it for
        /// ToComputerData; product, warehouse, expiry date and cost are filled, and snStr becomes
        /// its only checked serial detail.
        /// </summary>
        public void SetPtypeData(IHashObject item, string snStr = "")
        {
            // 序列号转入模式
            item["issn"] = 1;

            ClientBillUtils.SetPtypeValue(item, item.GetValue<string>("ptypeid", string.Empty), item.GetValue<int>("uccode", 0), true);
            ClientBillUtils.SetKtypeValue(item, item.GetValue<string>("ktypeid", string.Empty));

            // 计算商品有效期
            string outfacturydate = item.GetValue<string>("outfactorydate", string.Empty);
            string usefulenddate = item.GetValue<string>("usefulenddate", string.Empty);
            // CalcProAndUsefulendDate works on the two dates by ref, and only the usefulenddate
            // result is written back to the item.
            ClientBillUtils.CalcProAndUsefulendDate(item.GetValue<string>("ptypeid", string.Empty), ref outfacturydate, ref usefulenddate);
            item["usefulenddate"] = usefulenddate;

            // 序列号带出成本价
            item["costprice"] = FormatData.FormatPrice(item.GetValue<decimal>("price", 0));

            // 加入单据序列号细单数组
            IHashObject linshi = new HashObject();
            // With the default snStr, the detail entry carries an empty serial number.
            linshi["snno"] = snStr;
            linshi["checked"] = true;
            linshi["sndemo"] = "";
            IList sndetails = new List<IHashObject>();
            sndetails.Add(linshi);
            item["sndetails"] = sndetails;

            // 零售带序列号数量为1
            if (item.GetValue<decimal>("snmancode", 0) == 1)
            {
                // Products with snmancode 1 carry quantity 1 for the one scanned serial.
                item["qty"] = 1;
            }

            LoadPtypeInfo(item, 1, 1, 0);
        }
        #endregion

        #region 由序列号获得相应数据后转入录入条形码的方法
        public void ToComputerData(IHashObject row, IHashObject data)
        {
            // Only records flagged by SetPtypeData (issn = 1) are copied; any other data leaves
            // the row unchanged.
            if (data.GetValue<int>("issn", 0) == 1)
            {
                // 有效期
                row["prodate"] = data.GetValue<string>("outfactorydate", "");
                // “零售开单”的制单编号和制单顺序避免连续清空的问题
                row["goodsno"] = data.GetValue<int>("goodsorder", 0);
                // Batch fields are renamed on the way (outfactorydate to prodate, goodsorder to
                // goodsno, jobnumber to blockno) and written back into data too, so both hashes
                // hold the same values under the row's key names.
                row["blockno"] = data.GetValue<string>("jobnumber", "");
                data["prodate"] = row["prodate"];
                data["goodsno"] = row["goodsno"];
                data["blockno"] = row["blockno"];

                row["usefulenddate"] = data.GetValue<string>("usefulenddate", "");

                // 带入序列号细单数组
                row["sndetails"] = data["sndetails"];

                // 序列号带出成本价
                row["costprice"] = data.GetValue<string>("costprice");

                // 零售序列号数量为1
                if (row.GetValue<decimal>("snmancode", 0) == 1)
                {
                    row["qty"] = 1;
                }
            }
        }

        /// <summary>
        /// 零售序列号带进数据到序列号数据集和行数据
        /// </summary>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        public void MargeSnCode(IHashObject oldData, IHashObject newData)
        {
            // Merges the serial details of oldData into newData by snno. Both rows must carry
            // sndetails, because a missing list comes back null and the loops would throw.
            IList oldSnData = oldData.GetValue<IList>("sndetails", null);
            IList newSnData = newData.GetValue<IList>("sndetails", null);
            IList newSnData2 = new List<IHashObject>();
            foreach (IHashObject oldsn in oldSnData)
            {
                   bool flag = false;
                  foreach (IHashObject newsn in newSnData)
                  {
                      string snno = oldsn.GetValue<string>("snno", "");
                      string snno2 = newsn.GetValue<string>("snno", "");

                      bool oldsnchecked = oldsn.GetValue<bool>("checked", false);
                      bool newsnchecked = newsn.GetValue<bool>("checked", false);

                      // Every entry of the new list with the same snno ends up checked if either
                      // side was checked.
                      if (snno == snno2)
                      {
                          newsn["checked"] = oldsnchecked || newsnchecked ? true : false;
                          flag = true;
                      }
                  }
                  if (!flag)
                  {
                      // Old entries with no match are buffered and appended after the scan. For
                      // example, old [A checked, B] and new [A unchecked, C checked] give new [A
                      // checked, C checked, B unchecked].
                      newSnData2.Add(oldsn);
                  }
            }

            foreach (IHashObject newsn in newSnData2)
            {
                newSnData.Add(newsn);
            }
           
            // For snmancode 1, the quantity is recounted as the number of checked serials, so the
            // example above gives qty 2.
            if (newData.GetValue<int>("snmancode", 0) == 1)
            {
                int qty = 0;
                foreach (IHashObject rowSnData in newSnData)
                {
                    bool check = rowSnData.GetValue<bool>("checked", false);
                    if (check)
                    {
                        qty++;
                    }
                }
                newData["qty"] = qty;
            }
        }

        #endregion

        #region 零售修改商品数量
        public void ChangeUnit()
        {
            // The operator limit is checked before any row data is read.
            CheckErrorClearText(!Common.LimitUtils.Limit(860, OperatorLimit.VIEW_EXE, 0), "您没有“修改商品单位【查看执行】”权限！");

            IHashObject data = retailBillAction.Form.Grid.SelectedRowData;

            // Nothing happens when no row is selected.
            if (data == null || data.Count == 0)
            {
                return;
            }
            /// <summary>
            /// 序列号商品不能修改商品单位
            /// </summary>
            CheckErrorClearText(SysData.TraDevVersion == 3 && data.GetValue<int>("snmancode", 0) != 0, "对不起,序列号商品的商品单位不能修改。");

            /// <summary>
            /// 零售明细码商品不能修改商品单位
            /// </summary>
            CheckErrorClearText(SysData.TraDevVersion == 2 && data.GetValue<int>("pgmancode", 0) != 0, "对不起,明细码商品的商品单位不能修改。");

            // Serial products are refused only when TraDevVersion is 3, and detail-code products
            // only when it is 2, before the unit picker opens.
            BillPtypeUnitAction action = new BillPtypeUnitAction();
            action.PageParams["ptypeid"] = data["ptypeid"];
            action.PageParams["pfullname"] = data["pfullname"];
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // 备份原先行数据
                IHashObject linshi = retailBillAction.Form.Grid.SelectedRowData.Clone(false);

                // Tcform中selectedrowdata
                IHashObject bakData = action.Form.Grid.SelectedRowData;

                // The chosen unit must have a positive conversion rate.
                CheckErrorClearText(bakData.GetValue<decimal>("urate", 0) <= 0, "所选的商品辅助单位不存在或单位关系为0,请重新选择！");

                data["uname"] = bakData["unit1"];
                data["urate"] = bakData["urate"];

                data["vchtype"] = (int)retailBillAction.vchType;

                // The unit code drives both the unit field and the barcode lookup for that unit,
                // and both happen before GetOneTrackPrice reprices the row.
                data["unit"] = bakData.GetValue<int>("ucode", 0);

                // 修改单位时同步更新ubarcode
                data["ubarcode"] = proxy.GetBarcodeUnitOne(data.GetValue<string>("ptypeid", string.Empty), bakData.GetValue<int>("ucode", 0), data.GetValue<string>("kwtypeid", string.Empty));
                
                // 修改商品单位更改商品价格
                GetOneTrackPrice(data);

                // The retailprice comes from the chosen unit's preprice4, not from the tracked
                // price.
                data["retailprice"] = FormatData.FormatPrice(bakData.GetValue<decimal>("preprice4", 0));

                // GridRowData is loaded from data, recalculated by QtyChange and written back, so
                // the derived columns follow the new unit and price.
                CalculateHandler.GridRowData rowData = new CalculateHandler.GridRowData();
                rowData.FromHash(data);

                // Guards the amount after repricing. For example, qty 200 at price 6,000,000 gives
                // 1,200,000,000, which is above 1,000,000,000, so the copy of the row taken when
                // Ok fired, before any field above changed, is put back.
                if (data.GetValue<decimal>("qty") * data.GetValue<decimal>("price") > (decimal)1E+09)
                {
                    retailBillAction.Form.Grid.ModifySelectedRowData(linshi);
                    UIUtils.CheckError(true, "运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
                }
                GridCalculateHelper.QtyChange(rowData);
                rowData.FillHash(data);
                retailBillAction.Form.Grid.ModifySelectedRowData(data);
                // The input box is cleared, and promotions are recalculated with empty product and
                // unit ids.
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.CalcPromoSingFullQty("", "");               
            };
        }
        #endregion

        #region 删除单据
        public void DeleteTheVch()
        {
            // Cancelling only clears and refocuses InputCode, leaving the bill as it is.
            GraspMessageBox.Confirm("您确定要删除单据吗？", (ask) =>
            {
                if (ask == false)
                {
                    retailBillAction.Form.InputCode.Text = string.Empty;
                    retailBillAction.Form.InputCode.Focus(true);
                    return;
                }

                // A retail sale with both a WeChat trade number and a merchant id has its WeChat
                // payment cancelled first. When that fails, the alert names the trade number so it
                // can be cancelled by hand.
                if (retailBillAction.vchType == VchType.ZERO_SALE && !string.IsNullOrEmpty(((EditControl)retailBillAction.Form.WxOutTradeNo).Value.ToString()) && !string.IsNullOrEmpty(((EditControl)retailBillAction.Form.WxMchID).Value.ToString()))
                {                 
                    PassVchBillServiceProxy proxy = new PassVchBillServiceProxy();
                    bool isCancleWxPay = proxy.CancleWxPay(((EditControl)retailBillAction.Form.WxOutTradeNo).Value.ToString(), (int)retailBillAction.vchType, ((EditControl)retailBillAction.Form.WxMchID).Value.ToString());
                    UIUtils.CheckAlert(true, isCancleWxPay ? "该笔微信支付订单未正常过账，微信付款信息已撤销！" : "该笔微信支付订单未正常过账，微信付款信息自动撤销失败，请手动至微信后台取消！商户订单号：" + ((EditControl)retailBillAction.Form.WxOutTradeNo).Value.ToString());
                }

                // Alipay payments are cancelled the same way, but only when the system setting
                // alipay is "1".
                if (SysData.GetSysData("alipay").ToString() == "1" && retailBillAction.vchType == VchType.ZERO_SALE && !string.IsNullOrEmpty(((EditControl)retailBillAction.Form.AliOutTradeNo).Value.ToString()))
                {
                    PassVchBillServiceProxy proxy = new PassVchBillServiceProxy();
                    bool isCancleAliPay = proxy.CancleAliPay(((EditControl)retailBillAction.Form.AliOutTradeNo).Value.ToString(), (int)retailBillAction.vchType);
                    UIUtils.CheckAlert(true, isCancleAliPay ? "该笔支付宝支付订单未正常过账，支付宝付款信息已撤销！" : "该笔支付宝支付订单未正常过账，支付宝付款信息自动撤销失败，请手动至支付宝后台取消！商户订单号：" + ((EditControl)retailBillAction.Form.AliOutTradeNo).Value.ToString());
                }
                // The bill is then reset: the open state is cleared, the voucher type is set back
                // to ZERO_SALE whatever it was, the grid layout is saved, and the form is
                // refreshed and reloaded.
                retailBillAction.billOpenState = BillOpenState.NULL;

                retailBillAction.Form.PageParams["vchtype"] = (int)VchType.ZERO_SALE;
                retailBillAction.Form.Grid.SaveGridConfig();
                retailBillAction.Form.Refresh();
                retailBillAction.LoadBillData(VchType.ZERO_SALE, 0);
                // 删除单据后光标回到InputCode
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
            });
        }
        #endregion

        #region 删除商品
        public void DeletePtype()
        {
            // Limit 856 is checked before the selected row is read.
            CheckErrorClearText(!Common.LimitUtils.Limit(856, OperatorLimit.VIEW_EXE, 0), "您没有“删除商品【查看执行】”权限！");

            /// <summary>
            /// 防止非数据编辑时rowdata为null
            /// </summary>
            IHashObject data = retailBillAction.Form.Grid.SelectedRowData;
            // A missing row, or one without ptypeid, just clears and refocuses the input.
            if(data == null || Galbenia.Windows.Common.CustomString.Empty(data.GetValue<string>("ptypeid")))
            {
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);
                return;
            }

            // The product name is captured now for the prompt.
            string pfullname = data.GetValue<string>("pfullname", string.Empty);
            GraspMessageBox.Confirm("您确定要删除商品" + pfullname + "吗？", (ask) =>
            {
                if (ask == false)
                {
                    retailBillAction.Form.InputCode.Text = string.Empty;
                    retailBillAction.Form.InputCode.Focus(true);

                    return;
                }

                /// <summary>
                /// 指定删除行的索引进行删除
                /// </summary>
                retailBillAction.Form.Grid.DeleteRow(retailBillAction.Form.Grid.SelectedRowIndex);

                // 由非编辑状态引起的有焦点恢复问题
                retailBillAction.Form.Grid.GridInsertRowAt(retailBillAction.Form.Grid.RowCount - 1);
                // After the deletion, a row is inserted at the last index and the input box is
                // cleared and focused.
                retailBillAction.Form.InputCode.Text = string.Empty;
                retailBillAction.Form.InputCode.Focus(true);

                // 促销重新计算
                string ptypeid = data.GetValue<string>("ptypeid", string.Empty);
                string unit = data.GetValue<string>("unit", string.Empty);
                // Here data still refers to the row captured before deletion, so its ptypeid and
                // unit are still there to recalculate promotions for the removed product.
                retailBillAction.CalcPromoSingFullQty(ptypeid, unit);
                SetHangBtnText();
            });

        }
        #endregion

    }
}
