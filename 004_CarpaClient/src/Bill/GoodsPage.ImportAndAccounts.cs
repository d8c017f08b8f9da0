/*
 * Handles several commands on a goods bill page. These are merging duplicate goods rows, importing
 * rows from an external bill, switching the shown goods code, opening read-only detail dialogs,
 * opening the attachment dialog, and keeping settlement-account amounts in step with the totals.
 * Merging works out a one-letter Indef value ("S" or "I") for each grid from the voucher type and
 * queues the base-class merge on that grid's dispatcher. Import clamps quantities and prices,
 * builds one hash object per row and passes the whole set to RowDataToGrid. Code switching toggles
 * GoodsBillState.BPuserCodeState, then asks BillService for partner-specific codes and updates the
 * rows in the asynchronous callback. The account handlers rewrite the "total" entry of the
 * multi-account lists so that only the entry for the selected account carries an amount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GProgressBar;
using CarpaClient.Other;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    using Math = System.Math;
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        #region 事件
        /// <summary>
        /// 商品合并
        /// </summary>
        public override void DoPtypeMergerLast()
        {
            // Bills in the 审核 or 提交 state are left as they are, so merging only happens while the
            // bill is still editable.
            if (GoodsBillState.BillCurrentState == BillCurrentState.审核 || GoodsBillState.BillCurrentState == BillCurrentState.提交)
            {
                return;
            }
            /*
             * 已启用【零售单据调取订单执行】
               已启用【批发单据调取订单执行】
             * 不允许合并商品。
             */
            if (SysCon.SysBuyDDOrder && VchTypeHelper.BuyDDOrderVchtypes(VchModel.VchType) ||
                SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(VchModel.VchType))
            {
                // The condition is passed as a literal true, so the error is reported whenever the
                // enclosing order-execution test matches this voucher type.
                UIUtils.CheckError(true, "配置了【单据调取订单执行】，不能合并！");
            }

            // This is the default value. The blocks below overwrite it in sequence, so when a
            // voucher type belongs to several helper groups, the last matching block decides.
            var Indef = "S";

            // Voucher types in the apply, buy, ComFins and ProdFins groups switch to "I".
            if (VchTypeHelper.BillApplys(VchModel.VchType) || VchTypeHelper.BillBuys(VchModel.VchType)
                || VchTypeHelper.BillComFins(VchModel.VchType) || VchTypeHelper.BillProdFins(VchModel.VchType))
            {
                Indef = "I";
            }
            if (VchTypeHelper.BillChanges(VchModel.VchType))
            {

                // Within change bills, only these three types switch to "I". Every other change
                // type keeps the value set above.
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.零售异动退货单, VchType.批发异动退货单, VchType.生产补货单))
                {
                    Indef = "I";
                }
            }

            if (VchTypeHelper.BillComOths(VchModel.VchType))
            {
                //通用出库单，借报出库单合并商品条码进行判定
                if (VchModel.VchType == VchType.通用出库单)
                {
                    Indef = "I";                    
                }
            }
            //借出单，借出的入库单 转 入库的，出库的是出库单
            if (VchTypeHelper.BillLends(VchModel.VchType))
            {
                // Lend bills pick their value here. Types accepted by SelectJobVchtypes, and 借出出单,
                // use "S"; every other lend type uses "I".
                if (VchTypeHelper.SelectJobVchtypes(VchModel.VchType) || VchModel.VchType == VchType.借出出单)
                {
                    Indef = "S"; // 借出商品入库
                }
                else
                {
                    Indef = "I";                    
                }
                // Lend bills merge Grid inside this block with the value chosen just above.
                PtypeMergerGridLast(Form.Grid, Indef);
            }
            if (VchTypeHelper.BillOrders(VchModel.VchType))
            {
                // For order, ration and sale groups, only types rejected by SelectJobVchtypes are
                // forced to "I". Types it accepts keep whatever Indef already holds.
                if (!VchTypeHelper.SelectJobVchtypes(VchModel.VchType))
                {
                    Indef = "I";
                }
            }

            if (VchTypeHelper.BillProdDraws(VchModel.VchType))
            {
                //生产领料单，生产领料单退货单，合并条码进行判定
                if (VchModel.VchType == VchType.生产领料单)
                {
                    Indef = "I";
                }
            }

            if (VchTypeHelper.BillRations(VchModel.VchType))
            {
                if (!VchTypeHelper.SelectJobVchtypes(VchModel.VchType))
                {
                    Indef = "I";
                }
            }
            if (VchTypeHelper.BillSales(VchModel.VchType))
            {
                if (!VchTypeHelper.SelectJobVchtypes(VchModel.VchType))
                {
                    Indef = "I";
                }
            }
            // Every voucher type outside the produce and switch groups merges Grid with the
            // computed value. 加工单 also merges Grid2 with the same value.
            if (!VchTypeHelper.BillProduces(VchModel.VchType) && !VchTypeHelper.BillSwitchs(VchModel.VchType))
            {
                PtypeMergerGridLast(Form.Grid, Indef);
                if (VchModel.VchType == VchType.加工单)
                {
                    PtypeMergerGridLast(Form.Grid2, Indef);
                }
            }

            // Produce bills ignore Indef: Grid always merges with "S" and Grid2 with "I".
            if (VchTypeHelper.BillProduces(VchModel.VchType))
            {

                //生产加工单
                PtypeMergerGridLast(Form.Grid, "S");
                PtypeMergerGridLast(Form.Grid2, "I");
            }
            // Switch bills choose a value per grid. Grid uses "I" only for 拆分单, and Grid2 uses "I"
            // only for 组装单. For example, a 组装单 merges Grid with "S" and Grid2 with "I".
            if (VchTypeHelper.BillSwitchs(VchModel.VchType))
            {
                if (VchModel.VchType == VchType.拆分单)
                {
                    Indef = "I";
                }
                else
                {
                    Indef = "S";
                }
                PtypeMergerGridLast(Form.Grid, Indef);
                if (VchModel.VchType == VchType.组装单)
                {
                    Indef = "I";
                }
                else
                {
                    Indef = "S";
                }
                PtypeMergerGridLast(Form.Grid2, Indef);
            }
        }
        /// <summary>
        /// The base merge is queued with BeginInvoke rather than run inline. DoPtypeMergerLast
        /// therefore returns before any grid is merged, and queued merges run in the order they
        /// were requested.
        /// </summary>
        public void PtypeMergerGridLast(XWGrid grid, string Indef)
        {
            grid.Dispatcher.BeginInvoke(() =>
            {
                base.PtypeMergerGridLast(grid, Indef);
            });
        }

        #region 单据导入

        /// <summary>
        /// 单据导入
        /// </summary>        
        internal void DoBillImport(object sender, EventArgs e)
        {
            // This is the same order-execution test used by merging; here it shows a message box
            // and stops the import.
            if (SysCon.SysBuyDDOrder && VchTypeHelper.BuyDDOrderVchtypes(VchModel.VchType) || SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(VchModel.VchType))
            {
                GraspMessageBox.Show("只能调订单执行");
                return;
            }
            // The focused control is captured before the import dialog opens so that focus can be
            // put back afterwards.
            var eb = Form.FocusedControl;
            // The selected grid is passed to the import component as "Up" or "Down". The reply's
            // Grid value is mapped back, except that 物料需求单 always fills Grid2.
            var direction = GoodsBillState.SelectGridName == "Grid" ? "Up" : "Down";

            // 取得导入单据的数据
            var billdata = ImportBillOcx.ImportBill(UserInfo.UserID, VchModel.VchType, direction);

            // A null result skips filling the grid, but focus is still restored below.
            if (billdata != null)
            {
                var gridName = billdata.Grid == "Up" && VchModel.VchType != VchType.物料需求单 ? "Grid" : "Grid2";
                BillImportData(billdata, Form.FindControl<XWGrid>(gridName));
            }

            // When nothing had focus beforehand, the currently selected grid receives focus
            // instead.
            if (eb == null)
            {
                (Form.FindControl<XWGrid>(GoodsBillState.SelectGridName) as DataGrid).Focus();
            }
            else eb.Focus();
        }

        /// <summary>
        /// 将数据显示到表格中
        /// </summary>
        internal virtual void BillImportData(ImportBillData billdata, XWGrid grid)
        {
            // The two filter flags make each filter message appear at most once per import, after
            // the loop, instead of once per dropped row.
            var rows = new HashObjectList();
            var qtyerr = false;
            var isFilterBranch = false;
            var isFilterHeadBranch = false;


            foreach (var i2 in billdata.DataList)
            {
                // This filter applies only when MenType is 1. For BuyInStockVchtypes, rows whose
                // ptypeid starts with "99999" are dropped. For 分店采购单 and 分店销售单, only rows starting
                // with "99999" are kept.
                if (SysData.MenType == 1 && VchTypeHelper.BuyInStockVchtypes(VchModel.VchType) && i2.Ptypeid.Substring(0, 5).Equals("99999"))
                {
                    isFilterBranch = true;
                    continue;
                }
                else if (SysData.MenType == 1)
                {
                    if (VchType.分店采购单 == VchModel.VchType || VchType.分店销售单 == VchModel.VchType)
                    {
                        if (!i2.Ptypeid.Substring(0, 5).Equals("99999"))
                        {
                            isFilterHeadBranch = true;
                            continue;
                        }
                    }
                }

                var qty = i2.Qty;
                var price = i2.Price;

                // Quantity and price are each clamped to the range -1,000,000,000 to
                // 1,000,000,000. For example, a qty of 2,000,000,000 becomes 1,000,000,000, while
                // a qty of -5 is unchanged.
                qty = qty < 1000000000 ? (qty < -1000000000 ? -1000000000 : qty) : 1000000000;
                price = price < 1000000000 ? (price < -1000000000 ? -1000000000 : price) : 1000000000;
                var total = qty * price;
                // The product can still exceed the limit even after clamping. For example, qty
                // 50,000 × price 30,000 = 1,500,000,000. In that case qty is reset to 1 and the
                // price is kept, and the warning is shown only for the first such row.
                if (total > 1000000000 || total < -1000000000)
                {
                    qty = 1;
                    if (!qtyerr)
                    {
                        GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                        qtyerr = true;
                    }
                }
                // Quantity and price go into the row as strings, built from the clamped values.
                var grow = new HashObject
                               {
                                   {"ptypeid", i2.Ptypeid},
                                   {"qty", qty.ToString()},
                                   {"price", price.ToString()},
                                   {"uname", i2.Uname}
                               };
                if (!string.IsNullOrEmpty(i2.Uname))
                {
                    // The unit code is looked up only when a unit name came with the row.
                    grow["ucode"] = ClientBillUtils.GetReUnitBaseInfo(i2.Ptypeid, i2.Uname);
                }
                if (SysData.TraDevVersion == 1)
                {
                    // sideqty is copied only when TraDevVersion is 1. preprice4 is copied for
                    // every row.
                    grow["sideqty"] = i2.SideQty;
                }
                grow["preprice4"] = i2.PrePrice4;

                
                // Rows going to the lower grid carry flag 1.
                if (grid.Name == "Grid2") grow["flag"] = 1;
                ClientBillUtils.SetPtypeValue(grow);
                rows.Add(grow);
            }

            if (isFilterBranch)
            {
                GraspMessageBox.Show("已过滤掉总店商品！");
            }
            if (isFilterHeadBranch)
            {
                GraspMessageBox.Show("已过滤掉非总店商品！");
            }

            // If every row was filtered out, or the list was empty, the grid is left untouched.
            // Any filter messages have already been shown by this point.
            if (rows.Count == 0) return;
            // All collected rows are written to the target grid in a single call, starting at
            // index 0.
            RowDataToGrid(rows, 0, grid, true);
        }
       
        #endregion

        #region 多套条码切换
        /// <summary>
        /// 切换多套条码
        /// </summary>
        internal void DoPtypeCodeSwith(object sender, EventArgs e)
        {
            // The command does nothing while the switch button is hidden.
            if (!Form.PtypeCodeSwith.IsVisible)
            {
                return;
            }
            Form.Btype.Focus(true);
            // Both grids are checked, so frozen columns in Grid2 block switching even when Grid2
            // is hidden.
            UIUtils.CheckError(Form.Grid.FrozenColumnCount > 0, "列锁定时，不能使用商品多套编号。");
            UIUtils.CheckError(Form.Grid2.FrozenColumnCount > 0, "列锁定时，不能使用商品多套编号。");

            // IsKeyPressed is cleared first. The same empty test is then passed to CheckError,
            // which reports the missing partner.
            if (string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)))
            {
                Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(Form.Btype.Value)), "往来单位为空，不能使用商品多套编号！");
            }

            // The state flips between 0 and 1 on every call. PtypeBCodeSwith reads it to decide
            // which code goes into multpusercode.
            GoodsBillState.BPuserCodeState = (GoodsBillState.BPuserCodeState == 0) ? 1 : 0;
            // Grid2 is refreshed only when it is visible; Grid is always refreshed.
            if (Form.Grid2.IsVisible)
            {
                PtypeBCodeSwith(Form.Grid2);
            }

            PtypeBCodeSwith(Form.Grid);
        }

        /// <summary>
        /// 如果修改供应商就重新获取商品对应往来的供应商编码
        /// </summary>
        /// <param name="grid">商品明细</param>
        /// <param name="isBtypeChange">切换的方式 true为修改往来单位 false为修改供应商编号方式的按钮</param>
        public override void PtypeBCodeSwith(XWGrid grid, bool isBtypeChange = false, bool isPrint = false)
        {
            //1、显示往来供应商编号时候 多套编号默认往来供应商编号
            //2、显示供应商编码时候 默认往来供应商编号

            var details = grid.SaveData(true);
            // The request holds one entry per saved row, in row order. The callback pairs
            // result[i] with details[i], so that order must be preserved.
            IList<IHashObject> paramList = new List<IHashObject>();
            foreach (HashObject item in details)
            {
                IHashObject param = new Carpa.Collections.HashObject();
                param["szptypeid"] = item["ptypeid"];
                param["szbtypeid"] = FormatData.ObjToString(Form.Btype.Value);
                param["nstate"] = 1;
                param["szusercode"] = item["pusercode"];
                paramList.Add(param);
            }
            HashObject ht = new HashObject();
            ht["List"] = paramList;
            // The server call is asynchronous. Row updates, the print flag and the column swap all
            // happen only when the callback runs.
            BillService.GetBtypePuserCode(ht, result =>
            {
                for (int i = 0; i < details.Count; i++)
                {
                    var goodsInfo = details[i] as HashObject;
                    var btypeInfo = result[i] as HashObject;
                    // bcode takes the server's szusercode when it is non-empty, and falls back to
                    // the row's own pusercode otherwise.
                    goodsInfo["bcode"] = btypeInfo.GetValue<string>("szusercode", string.Empty).Empty() ? goodsInfo["pusercode"].ToString() : btypeInfo.GetValue<string>("szusercode", string.Empty);
                    // With state 0, multpusercode gets pusercode; with state 1, it gets bcode.
                    goodsInfo["multpusercode"] = GoodsBillState.BPuserCodeState == 0 ? goodsInfo.GetValue<string>("pusercode", string.Empty) : goodsInfo["bcode"];
                    // When isPrint is true, ModifyRowData is skipped, so only the detail objects
                    // returned by SaveData receive the new values.
                    if (!isPrint)
                        grid.ModifyRowData((int)goodsInfo["__rowIndex"], goodsInfo);
                }

                // This page flag is set after every server reply, whatever the call mode.
                Form.PageParams["iscodeforprint"] = true;

                // Only the button path swaps columns. A partner change (isBtypeChange true)
                // refreshes the values but keeps the current column visibility.
                if (!isBtypeChange)
                {
                    // The visibility of bcode and pusercode is exchanged: whichever column was
                    // shown becomes hidden. DesignVisible is changed together with IsVisible.
                    var isPuserCodeColumn = grid.Columns["bcode"].IsVisible;
                    if (grid.FindColumn("bcode") != null)
                    {
                        grid.FindColumn("bcode").IsVisible = !isPuserCodeColumn;
                        grid.FindColumn("bcode").DesignVisible = !isPuserCodeColumn;
                    }
                    if (grid.FindColumn("pusercode") != null)
                    {
                        grid.FindColumn("pusercode").IsVisible = isPuserCodeColumn;
                        grid.FindColumn("pusercode").DesignVisible = isPuserCodeColumn;
                    }
                }
            }
            );
        }
        #endregion

        #region 基础数据查看
        /// <summary>
        /// 商品资料
        /// </summary>
        internal void DoPtypeDetail(object sender, EventArgs e)
        {
            var action = new PtypeEditAction();
            // The row comes from the selected grid. For 组装合单 and 零售换货单 with Grid selected, the
            // selected row of Grid2 is used instead.
            var row = (Form.FindControl<XWGrid>(GoodsBillState.SelectGridName) as DataGrid).SelectedRowData;
            if (VchType.组装合单 == VchModel.VchType && GoodsBillState.SelectGridName == "Grid")
                row = (Form.Grid2 as DataGrid).SelectedRowData;
            if (VchType.零售换货单 == VchModel.VchType && GoodsBillState.SelectGridName == "Grid")
                row = (Form.Grid2 as DataGrid).SelectedRowData;

            // The dialog opens only when a non-empty row is selected.
            if (row == null || row.Count == 0)
                return;

            // In item bills, rows with typestate 1 are rejected before any dialog opens.
            if (VchTypeHelper.IsItemBill(VchModel.VchType))
                UIUtils.CheckError(row.GetValue<int>("typestate", 0) == 1, "组合商品不能查看商品详情！");

            action.PageParams["typeid"] = row["ptypeid"];
            action.PageParams["mode"] = BaseTypePageStatus.查看;
            action.PageParams["readonly"] = true;
            // The goods dialog opens on tab 3 when TraDevVersion is 4, and on tab 2 otherwise.
            action.Form.PtypeInfo.SelectedTabIndex = (SysData.TraDevVersion == 4) ? 3 : 2;
            action.ExecuteModal();
        }

        /// <summary>
        /// 往来单位资料
        /// </summary>
        internal void DoBtypeDetail(object sender, EventArgs e)
        {
            var action = new BtypeEditAction();
            // No dialog opens when no partner is chosen.
            if (string.IsNullOrEmpty(Form.Btype.Value.ToString())) return;
            action.PageParams["typeid"] = Form.Btype.Value.ToString();
            action.PageParams["mode"] = BaseTypePageStatus.查看;
            action.PageParams["readonly"] = true;
            action.ExecuteModal();
        }

        /// <summary>
        /// 职员资料
        /// </summary>
        internal void DoEmployDetail(object sender, EventArgs e)
        {
            var action = new EtypeEditAction();
            // The employee id is read through ObjToString, and an empty id returns without opening
            // a dialog.
            var typeid = FormatData.ObjToString(Form.Etype.Value);
            if (typeid.Empty()) return;
            action.PageParams["typeid"] = typeid;
            action.PageParams["mode"] = BaseTypePageStatus.查看;
            action.PageParams["readonly"] = true;
            action.ExecuteModal();
        }
        #endregion

        #region 自定义字段
        internal void DoCustom(object sender, EventArgs e)
        {

        }
        #endregion

        #region 单据附件
        internal void DoAttachment(object sender, EventArgs e)
        {
            var action = new BillAttachmentAction();
            action.PageParams["vchcode"] = VchModel.VchCode;
            action.PageParams["vchtype"] = VchModel.VchType;
            action.PageParams["guid"] = GoodsBillState.Guid;
            // The dialog is given the bill's voucher code, voucher type and GoodsBillState.Guid.
            action.ExecuteModal();

            //最近一个窗体关闭再执行命令
            action.Form.Closed += (sender1, e1) =>
            {
                // hasAttach becomes true when the attachment grid holds at least one row at close,
                // and false when it is empty.
                var result = action.Form.grid.SaveData();
                GoodsBill.hasAttach = !(result.Count==0);
            };
        }
        #endregion

        #region 账户金额时，金额默认与结算金额统一
        /// <summary>
        /// 结算账户改变
        /// </summary>
        internal void DoAtypeChange(object sender, EventArgs e)
        {          
            // Each list entry whose atypeid matches the selected account gets total set to
            // GatherTotal.Value. Every other entry loses its total key, so amounts never linger on
            // a previously selected account.
            var list = Form.MultAccount.Value as IList;
            if (list != null)
            {
                foreach (HashObject item in list)
                {
                    if (Convert.ToString(Form.Atype.Value) == item.GetValue<string>("atypeid"))
                        item["total"] = Form.GatherTotal.Value;
                    else if (item.ContainsKey("total"))
                        item.Remove("total");
                }
            }

            //监测人民币账户，存在小数位，取2位小数，囤在前端作绝对的平分 ，ALTER-2453
            if (Form.Atype.Value != null && Form.Atype.Value.ToString() == "000010000400003")
            {     
                // For the account with this fixed id, and for any account CheckWxAtype accepts,
                // the text is rounded to two decimals. Math.Round rounds halves to even, so
                // "12.345" becomes "12.34" and "12.355" becomes "12.36". Empty text becomes "0".
                var GatherTotal = string.IsNullOrEmpty(Form.GatherTotal.Text) ? 0 : Convert.ToDecimal(Form.GatherTotal.Text);
                GatherTotal = Math.Round(GatherTotal, 2);
                Form.GatherTotal.Text = GatherTotal.ToString();
            }else if(Form.Atype.Value != null && BillService.CheckWxAtype(Form.Atype.Value.ToString())){
                //微信账户
                var GatherTotal = string.IsNullOrEmpty(Form.GatherTotal.Text) ? 0 : Convert.ToDecimal(Form.GatherTotal.Text);
                GatherTotal = Math.Round(GatherTotal, 2);
                Form.GatherTotal.Text = GatherTotal.ToString();
            }
        }
        #endregion

        #region 手续费账户: 账户金额时，金额默认与手续费应付统一
        /// <summary>
        /// 手续费账户改变
        /// </summary>
        internal void DoFeeAccountChange(object sender, EventArgs e)
        {
            //监测人民币账户，存在小数位，取2位小数，囤在前端作绝对的平分 ，ALTER-2453
            if (Form.FeeAccount.Value != null && Form.FeeAccount.Value.ToString() == "000010000400003")
            {
                // This applies the same two-decimal rounding to FeePayTotal. Unlike DoAtypeChange,
                // this handler does not touch the FeeMultAccount list.
                var GatherTotal = string.IsNullOrEmpty(Form.FeePayTotal.Text) ? 0 : Convert.ToDecimal(Form.FeePayTotal.Text);
                GatherTotal = Math.Round(GatherTotal, 2);
                Form.FeePayTotal.Text = GatherTotal.ToString();
            }
            else if (Form.FeeAccount.Value != null && BillService.CheckWxAtype(Form.FeeAccount.Value.ToString()))
            {
                var GatherTotal = string.IsNullOrEmpty(Form.FeePayTotal.Text) ? 0 : Convert.ToDecimal(Form.FeePayTotal.Text);
                GatherTotal = Math.Round(GatherTotal, 2);
                Form.FeePayTotal.Text = GatherTotal.ToString();
            }          
        }
        #endregion

        #region 账户金额与金额合计统一
        /// <summary>
        /// 账户金额改变
        /// </summary>
        internal void DoTotalChange(object sender, EventArgs e)
        {
            // The sender's name selects the field set. "FeePayTotal" uses FeeMultAccount,
            // FeeAccount and FeePayTotal; any other name uses MultAccount, Atype and GatherTotal.
            var Name = (sender as Control).Name;
            var list = Name == "FeePayTotal" ? Form.FeeMultAccount.Value as IList : Form.MultAccount.Value as IList;
            if (list != null)
            {
                foreach (HashObject item in list)
                {
                    if (Convert.ToString(Name == "FeePayTotal" ? Form.FeeAccount.Value : Form.Atype.Value) == item.GetValue<string>("atypeid"))
                        item["total"] = Name == "FeePayTotal" ? Form.FeePayTotal.Value : Form.GatherTotal.Value;
                    else if (item.ContainsKey("total"))
                        item.Remove("total");
                }
            }

            //监测人民币账户，存在小数位，取2位小数，囤在前端作绝对的平分 ，ALTER-2453
            if (Name == "GatherTotal" && Form.Atype.Value != null && Form.Atype.Value.ToString() == "000010000400003")
            {
                var GatherTotal = string.IsNullOrEmpty(Form.GatherTotal.Text) ? 0 : Convert.ToDecimal(Form.GatherTotal.Text);
                GatherTotal = Math.Round(GatherTotal, 2);
                Form.GatherTotal.Text = GatherTotal.ToString();
            }else if(Name == "GatherTotal" && Form.Atype.Value != null && BillService.CheckWxAtype(Form.Atype.Value.ToString())){
                //微信账户
                var GatherTotal = string.IsNullOrEmpty(Form.GatherTotal.Text) ? 0 : Convert.ToDecimal(Form.GatherTotal.Text);
                GatherTotal = Math.Round(GatherTotal, 2);
                Form.GatherTotal.Text = GatherTotal.ToString();
            }

             //监测人民币账户，存在小数位，取2位小数，囤在前端作绝对的平分 ，ALTER-2453
             if (Name == "FeePayTotal"
                        && Form.FeeAccount.Value != null && Form.FeeAccount.Value.ToString() == "000010000400003")
             {
                 // This is the fee-side counterpart of the rounding above, applied to FeePayTotal
                 // under the same account tests.
                 var GatherTotal = string.IsNullOrEmpty(Form.FeePayTotal.Text) ? 0 : Convert.ToDecimal(Form.FeePayTotal.Text);
                 GatherTotal = Math.Round(GatherTotal, 2);
                 Form.FeePayTotal.Text = GatherTotal.ToString();
             }
             else if (Name == "FeePayTotal"
                        && Form.FeeAccount.Value != null && BillService.CheckWxAtype(Form.FeeAccount.Value.ToString()))
             {
                 var GatherTotal = string.IsNullOrEmpty(Form.FeePayTotal.Text) ? 0 : Convert.ToDecimal(Form.FeePayTotal.Text);
                 GatherTotal = Math.Round(GatherTotal, 2);
                 Form.FeePayTotal.Text = GatherTotal.ToString();
             }
        }
        #endregion

        #endregion

    }
}
