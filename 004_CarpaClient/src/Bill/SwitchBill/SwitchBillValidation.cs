/*
 * Runs the save-time checks for a goods bill that has two linked detail grids, with separate rules
 * for VchType.出库单, 委外单, 直接转仓 and the remaining types. BeginInvoke wraps every check in a delegate
 * given to ExecuteInvoker. The checks run in a fixed order, and the first failure focuses a grid
 * or field, reports a message through e.NetworkFaildInvoke and stops. If every check passes,
 * e.Invoke is called. Rows of Form.Grid come from BillModel.BillDetials, and the second list comes
 * from either GoodsBill.proFinDetails or Form.Grid2.SaveData(). GetResultList links the two lists
 * through upnumber, and VerifyUseFulEnd compares a row's production and expiry dates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.SwitchBill
{
    /// <summary>
    /// Extends GoodsValidation with save-time checks for this bill. The checks are exposed through
    /// IExecuteInvoker, so a caller gets them as an invoker rather than a plain return value.
    /// </summary>
    public class SwitchBillValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// The bill goes to the GoodsValidation base. GoodsBill, Form and Action are used below but
        /// not declared in this class, so they come through that base.
        /// </summary>
        public SwitchBillValidation(GoodsBill bill) : base(bill) { }

        /// <summary>
        /// Builds the invoker but does not check anything itself; the checks run when the invoker
        /// runs the delegate. On each run, every path ends in exactly one callback: a return that
        /// follows NetworkFaildInvoke, or the final e.Invoke.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(e =>
            {

                IBillClientModel billModel = GoodsBill.BillModel;
                // The counterparty check applies when the bill's save state is Enabled, and for
                // 委外单 in any state. Inside it, 出库单 and 直接转仓 are exempt. For example, a 委外单 with an
                // empty BtypeID fails here even when saving is not Enabled.
                if (GoodsBill.Action.GoodsBillState.BillSaveState == BillSaveState.Enabled || (billModel.VchType == VchType.委外单))
                {
                    // CustomString.Empty decides emptiness. On failure, focus moves to the Btype
                    // field before the message is sent, so the user lands on the missing value.
                    if (CustomString.Empty(billModel.BtypeID) && billModel.VchType != VchType.出库单 && billModel.VchType != VchType.直接转仓)
                    {
                        Form.Btype.Focus(true);
                        e.NetworkFaildInvoke("必须输入往来单位！");
                        return;
                    }
                }
                #region 编辑状态都允许保存
                // title prefixes messages about Form.Grid rows, and gridTitle prefixes messages
                // about Form.Grid2 rows. For any VchType not listed, both stay string.Empty, so
                // those messages begin directly with the row text.
                string title = string.Empty;
                string gridTitle = string.Empty;
                switch (billModel.VchType)
                {
                    case VchType.出库单:
                        title = "出库商品";
                        break;
                    case VchType.委外单:
                        title = "委外商品";
                        break;
                    case VchType.直接转仓:
                        title = "入库商品";
                        break;
                }
                // 出库单 and 委外单 share one second-grid title, and 直接转仓 gets its own. This gridTitle
                // is also passed to VerifyUseFulEnd as its message prefix.
                if (billModel.VchType == VchType.出库单 || billModel.VchType == VchType.委外单)
                {
                    gridTitle = "入库商品";
                }
                if (billModel.VchType == VchType.直接转仓)
                {
                    gridTitle = "物料库商品";
                }
                // For 直接转仓, the second-grid rows are taken from GoodsBill.proFinDetails. Every
                // other type reads what Form.Grid2 currently holds through SaveData(). All later
                // loops over second-grid rows use this one list.
                IList gridList = billModel.VchType == VchType.直接转仓 ? GoodsBill.proFinDetails : Form.Grid2.SaveData();
                // 直接转仓 checks second-grid rows only through their link to a Form.Grid row (see
                // GetResultList). The other types check every second-grid row on its own after the
                // Form.Grid rows.
                if (billModel.VchType == VchType.直接转仓)
                {
                    // When saving is Enabled, only detail rows with a PtypeID are checked, and
                    // they get the full rule set. Rows without a product are skipped entirely.
                    if (Action.GoodsBillState.BillSaveState == BillSaveState.Enabled)
                    {
                        //明细表验证处理
                        for (int i = 0; i < billModel.BillDetials.Count; i++)
                        {
                            // BillDetials is indexed and cast, so every element must be an
                            // IBillDetailModel, or the cast throws InvalidCastException.
                            IBillDetailModel item = (IBillDetailModel)billModel.BillDetials[i];
                            if (!CustomString.Empty(item.PtypeID))
                            {
                                Form.Grid.Focus();
                                // For a multi-stock bill, a row needs its own KtypeID unless the
                                // bill-level KtypeID2 is set. RowIndex is 1-based, so RowIndex 3
                                // selects grid index 2 and puts focus on its kusercode column.
                                if (billModel.MutilStock && CustomString.Empty(item.KtypeID) && CustomString.Empty(billModel.KtypeID2))
                                {
                                    Form.Grid.Focus();
                                    Form.Grid.SetSelectedRowIndex(item.RowIndex - 1);
                                    Form.Grid.FocusSelectedRowColumn("kusercode");
                                    e.NetworkFaildInvoke(string.Format(title + "第{0}行多仓库录入错误！", item.RowIndex));
                                    return;
                                }
                                // Only negative values fail here; zero price and zero cost parts
                                // are accepted at this point.
                                if (item.Price < 0 || item.StuffTotal < 0 || item.MenTotal < 0 || item.ProdureTotal < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误！", item.RowIndex));
                                    return;
                                }
                                // The helper returns a message when the row's quantity data is not
                                // acceptable. A null or empty result means the row passes.
                                string msg = ClientBillUtils.CheckSaveBillDataQty(item.DetailData, GoodsBill.BillModel.VchType, Form.Grid.Name);
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(msg);
                                    return;
                                }
                                // Checked after the shared quantity helper, so a row failing both
                                // reports only the helper's message.
                                if (item.SideQty < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(title + "第{0}行副单位数量录入错误！", item.RowIndex));
                                    return;
                                }
                                // Price is tested again together with Total. Any negative Price
                                // was already rejected above, so in practice this line can only
                                // fail on a negative Total.
                                if (item.Total < 0 || item.Price < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(title + "第{0}行单价或金额录入错误！", item.RowIndex));
                                    return;
                                }
                                DateTime temptime;
                                // An empty ProduceDate is allowed; only text that
                                // DateTime.TryParse rejects fails. This message carries no title
                                // prefix.
                                if (!string.IsNullOrEmpty(item.ProduceDate) && !DateTime.TryParse(item.ProduceDate, out temptime))
                                {
                                    e.NetworkFaildInvoke(string.Format("第{0}行生产日期录入错误!", item.RowIndex));
                                    return;
                                }
                                //库位检查 kwmancode=1
                                if (SysData.TraDevVersion == 4 && VchTypeHelper.NoKwTypeVchtypes(billModel.VchType) == false
                                && item.DetailData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(item.KWtypeID))
                                {
                                    // Reached only when TraDevVersion is 4, NoKwTypeVchtypes does
                                    // not exempt the type, the row's kwmancode is 1 and KWtypeID
                                    // is empty. The message names the field by SysData.KwTypeName.
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", item.RowIndex, SysData.KwTypeName));
                                    return;
                                }
                                #region 检查两个grid的数量对应关系
                                string errorinfo = "";
                                // Compares the row's qty at 0-based index RowIndex - 1 on
                                // Form.Grid. On false, errorinfo is filled through ref and
                                // reported as is.
                                if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid, "qty", (int)GoodsBill.BillModel.VchType, item.RowIndex - 1, ref errorinfo))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(errorinfo);
                                    return;
                                }
                                // Only second-grid rows whose upnumber equals this row's UpNumber
                                // are checked in this branch. A second-grid row that matches no
                                // checked detail row is never looked at here.
                                IList updataList = GetResultList(item.UpNumber, gridList);
                                foreach (IHashObject curRow in updataList)
                                {
                                    Form.Grid2.Focus();
                                    // __rowIndex is 0-based, so it is shifted to a 1-based display
                                    // number and shifted back for grid calls. A missing key reads
                                    // as 0, which gives display row 1.
                                    int dataRowIndex = curRow.GetValue<int>("__rowIndex", 0) + 1;
                                    //验证
                                    string msg1 = ClientBillUtils.CheckSaveBillDataQty(curRow, GoodsBill.BillModel.VchType, Form.Grid2.Name, item.RowIndex);
                                    // This call passes item.RowIndex as an extra argument, which
                                    // the other calls to the same helper for the second grid do
                                    // not.
                                    if (!string.IsNullOrEmpty(msg1))
                                    {
                                        e.NetworkFaildInvoke(msg1);
                                        return;
                                    }
                                    // Messages here quote both the parent detail row and the
                                    // linked second-grid row. For example, detail row 2 with
                                    // __rowIndex 4 reports row 2 and row 5.
                                    if (curRow.GetValue<decimal>("sideqty", 0) < 0)
                                    {
                                        e.NetworkFaildInvoke(string.Format("第{0}行入库商品对应的物料库商品第{1}行副单位数量录入错误！", item.RowIndex, dataRowIndex));
                                        return;
                                    }

                                    string errorinfo1 = "";
                                    int gridIndex = 2;
                                    // Form.Grid2 rows are compared with the extra arguments 3 and
                                    // gridIndex 2. The first-grid calls omit both.
                                    if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid2, "qty", (int)GoodsBill.BillModel.VchType, dataRowIndex - 1, ref errorinfo1, 3, gridIndex))
                                    {
                                        Form.Grid2.Focus();
                                        e.NetworkFaildInvoke(errorinfo1);
                                        return;
                                    }
                                    // Called without msgPre, and it checks Form.Grid at the parent
                                    // row's index, so it runs once per linked second-grid row
                                    // against the same first-grid row.
                                    string msg2 = VerifyUseFulEnd(Form.Grid, item.RowIndex - 1);
                                    if (msg2 != string.Empty)
                                    {
                                        Form.Grid.Focus();
                                        e.NetworkFaildInvoke(msg2);
                                        return;
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    else//非编辑状态可以保存空行数据
                    {
                        // In any other save state, every detail row is checked, including rows
                        // without a product. Only negative values are rejected, so zero amounts
                        // pass.
                        for (int i = 0; i < billModel.BillDetials.Count; i++)
                        {
                            IBillDetailModel item = (IBillDetailModel)billModel.BillDetials[i];
                            Form.Grid.Focus();
                            if (item.Qty < 0)
                            {
                                e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误！", item.RowIndex));
                                return;
                            }
                            if (item.Total < 0 || item.Price < 0 || item.DiscountTotal < 0 || item.HanTaxTotal < 0)
                            {
                                e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误！", item.RowIndex));
                                return;
                            }
                            // A Discount of exactly 0 passes in this state; only negative values
                            // fail.
                            if (item.Discount < 0)
                            {
                                e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误,折扣必须大于0小于等于10！", item.RowIndex));
                                return;
                            }
                            //检查两个grid的数量对应关系
                            string errorinfo = "";
                            // The quantity correspondence check still runs for every row,
                            // including rows that have no product.
                            if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid, "qty", (int)GoodsBill.BillModel.VchType, item.RowIndex - 1, ref errorinfo))
                            {
                                Form.Grid.Focus();
                                e.NetworkFaildInvoke(errorinfo);
                                return;
                            }
                            // Same upnumber link as the Enabled branch: only second-grid rows tied
                            // to this detail row are checked.
                            IList updataList = GetResultList(item.UpNumber, gridList);
                            foreach (IHashObject curRow in updataList)
                            {
                                Form.Grid2.Focus();
                                int dataRowIndex = curRow.GetValue<int>("__rowIndex", 0) + 1;
                                //数量 总金额 单价
                                if (curRow.GetValue<decimal>("qty", 0) < 0 || curRow.GetValue<decimal>("total", 0) < 0 || curRow.GetValue<decimal>("price", 0) < 0)
                                {
                                    // Negative qty, total or price on a linked row fails. Zero
                                    // passes.
                                    e.NetworkFaildInvoke(string.Format("第{0}行入库商品对应的物料库商品第{1}行录入错误！", item.RowIndex, dataRowIndex));
                                    return;
                                }
                                //折扣
                                if (curRow.GetValue<decimal>("discounttotal", 0) < 0 || curRow.GetValue<decimal>("hantaxtotal", 0) < 0)
                                {
                                    // discounttotal and hantaxtotal read as 0 when absent, so a
                                    // missing value passes.
                                    e.NetworkFaildInvoke(string.Format("第{0}行入库商品对应的物料库商品第{1}行录入错误！", item.RowIndex, dataRowIndex));
                                    return;
                                }
                                if (curRow.GetValue<decimal>("discount", 0) < 0)
                                {
                                    // As with the first grid in this state, only a negative
                                    // discount fails.
                                    e.NetworkFaildInvoke(string.Format("第{0}行入库商品对应的物料库商品第{1}行录入错误，折扣必须大于0小于等于10！", item.RowIndex, dataRowIndex));
                                    return;
                                }
                                string errorinfo1 = "";
                                int gridIndex = 2;
                                // Uses the same Form.Grid2 arguments as the Enabled branch.
                                if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid2, "qty", (int)GoodsBill.BillModel.VchType, dataRowIndex - 1, ref errorinfo1, 3, gridIndex))
                                {
                                    Form.Grid2.Focus();
                                    e.NetworkFaildInvoke(errorinfo1);
                                    return;
                                }
                                // Unlike the Enabled branch, this checks the second-grid row
                                // itself and prefixes any message with gridTitle.
                                string msg3 = VerifyUseFulEnd(Form.Grid2, dataRowIndex - 1, gridTitle);
                                if (msg3 != string.Empty)
                                {
                                    Form.Grid2.Focus();
                                    e.NetworkFaildInvoke(msg3);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // All types other than 直接转仓 come here when saving is Enabled. Detail rows
                    // without a PtypeID are skipped, as in the 直接转仓 branch.
                    if (Action.GoodsBillState.BillSaveState == BillSaveState.Enabled)
                    {
                        //明细表验证处理
                        foreach (IBillDetailModel item in billModel.BillDetials)
                        {
                            if (!CustomString.Empty(item.PtypeID))
                            {
                                Form.Grid.Focus();
                                // 出库单 always runs the multi-stock check against the bill-level
                                // KtypeID.
                                if (billModel.VchType == VchType.出库单)
                                {
                                    if (billModel.MutilStock && CustomString.Empty(item.KtypeID) && CustomString.Empty(billModel.KtypeID))
                                    {
                                        Form.Grid.Focus();
                                        Form.Grid.SetSelectedRowIndex(item.RowIndex - 1);
                                        Form.Grid.FocusSelectedRowColumn("kusercode");
                                        e.NetworkFaildInvoke(string.Format(title + "第{0}行多仓库录入错误！", item.RowIndex));
                                        return;
                                    }
                                }
                                else
                                {
                                    // For other types, the multi-stock check is skipped for 委外单
                                    // and for products whose GetPtypeType is 1. The bill-level
                                    // warehouse used otherwise is KtypeID2 for 直接转仓 and KtypeID
                                    // for the rest.
                                    if (billModel.VchType != VchType.委外单 && AppUtilsClient.GetPtypeType(item.PtypeID) != 1)
                                    {
                                        string kuTypeID = billModel.VchType == VchType.直接转仓 ? billModel.KtypeID2 : billModel.KtypeID;
                                        if (billModel.MutilStock && CustomString.Empty(item.KtypeID) && CustomString.Empty(kuTypeID))
                                        {
                                            Form.Grid.Focus();
                                            Form.Grid.SetSelectedRowIndex(item.RowIndex - 1);
                                            Form.Grid.FocusSelectedRowColumn("kusercode");
                                            e.NetworkFaildInvoke(string.Format(title + "第{0}行多仓库录入错误！", item.RowIndex));
                                            return;
                                        }
                                    }
                                }
                                // Same shared quantity check as the 直接转仓 branch, applied to the
                                // detail row's DetailData.
                                string msg = ClientBillUtils.CheckSaveBillDataQty(item.DetailData, GoodsBill.BillModel.VchType, Form.Grid.Name);
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(msg);
                                    return;
                                }
                                if (item.SideQty < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(title + "第{0}行副单位数量录入错误！", item.RowIndex));
                                    return;
                                }
                                // Applies only outside 出库单 and 委外单. A row with an empty State must
                                // have Total, Price, DiscountTotal and HanTaxTotal all above zero,
                                // while a row with any State value skips this test. For example,
                                // Total 0 with an empty State fails.
                                if (billModel.VchType != VchType.出库单 && billModel.VchType != VchType.委外单)
                                {
                                    #region 判断是否是赠品，赠品可以0金额
                                    if (CustomString.Empty(item.State))
                                    {
                                        if (item.Total <= 0 || item.Price <= 0 || item.DiscountTotal <= 0 || item.HanTaxTotal <= 0)
                                        {
                                            e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误！", item.RowIndex));
                                            return;
                                        }
                                    }
                                    #endregion
                                }
                                if (billModel.VchType != VchType.出库单 && billModel.VchType != VchType.委外单)
                                {
                                    // When saving is Enabled, Discount must be strictly positive,
                                    // so 0 fails here even though it passes when saving is not
                                    // Enabled.
                                    if (item.Discount <= 0)
                                    {
                                        e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误,折扣必须大于0小于等于10！", item.RowIndex));
                                        return;
                                    }
                                }
                                // For 直接退货单 and 出库单, a product whose cost model is MutilBatch
                                // fails when GoodsNo is -9999.
                                if (billModel.VchType == VchType.直接退货单 || billModel.VchType == VchType.出库单)
                                {
                                    if ((CostModel)AppUtilsClient.GetCostModel(item.PtypeID) == CostModel.MutilBatch && item.GoodsNo == -9999)
                                    {
                                        e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误,所选商品没有指定批次！", item.RowIndex));
                                        return;
                                    }
                                }
                                // Checks that apply only to 委外单: non-negative price and total, a
                                // parseable ProduceDate, and a server-side check.
                                if (billModel.VchType == VchType.委外单)
                                {
                                    if (item.Total < 0 || item.Price < 0)
                                    {
                                        e.NetworkFaildInvoke(string.Format(title + "第{0}行单价或金额录入错误！", item.RowIndex));
                                        return;
                                    }
                                    DateTime temptime;
                                    if (!string.IsNullOrEmpty(item.ProduceDate) && !DateTime.TryParse(item.ProduceDate, out temptime))
                                    {
                                        e.NetworkFaildInvoke(string.Format("第{0}行生产日期录入错误!", item.RowIndex));
                                        return;
                                    }
                                    //检测是否在委外加工库录入数量
                                    SwitchBillPageServiceProxy serviceProxy = new SwitchBillPageServiceProxy();
                                    // A new proxy is created and a server call is made for each
                                    // detail row that has a product, passing the PtypeID and the
                                    // Btype field's value as a string. A false result fails with
                                    // this row's number.
                                    if (!serviceProxy.CheckComOth(item.PtypeID, CarpaClient.FormatData.
                                        ObjToString(this.Form.Btype.Value)))
                                    {
                                        e.NetworkFaildInvoke(string.Format("第{0}行商品在委外加工库没有数量！", item.RowIndex));
                                        return;
                                    }
                                }
                                // The storage-location check here is the same as in the 直接转仓
                                // branch, except that 委外单 skips it.
                                if (billModel.VchType != VchType.委外单 &&
                                    //库位检查 kwmancode=1
                                    SysData.TraDevVersion == 4 && VchTypeHelper.NoKwTypeVchtypes(billModel.VchType) == false
                                && item.DetailData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(item.KWtypeID))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", item.RowIndex, SysData.KwTypeName));
                                    return;
                                }
                                #region 检查两个grid的数量对应关系
                                string errorinfo = "";
                                // Runs only after all per-field checks above passed for this row.
                                if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid, "qty", (int)GoodsBill.BillModel.VchType, item.RowIndex - 1, ref errorinfo))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(errorinfo);
                                    return;
                                }
                                // Here VerifyUseFulEnd checks the detail row itself, without a
                                // message prefix.
                                string msg2 = VerifyUseFulEnd(Form.Grid, item.RowIndex - 1);
                                if (msg2 != string.Empty)
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(msg2);
                                    return;
                                }
                                #endregion
                            }
                        }
                        #region 验证gild2中的数据
                        // The second grid is checked only after every detail row passes. Every row
                        // in gridList is checked, whether or not it links to a detail row.
                        foreach (IHashObject curRow in gridList)
                        {
                            Form.Grid2.Focus();
                            int dataRowIndex = curRow.GetValue<int>("__rowIndex", 0) + 1;
                            // Bill-level fallback warehouse for second-grid rows: KtypeID2 for 出库单
                            // and KtypeID for 委外单. Other types skip the check when the row's
                            // ptypetype is 1.
                            if (billModel.VchType == VchType.出库单)
                            {
                                if (billModel.MutilStock && CustomString.Empty(curRow.GetValue<string>("ktypeid", string.Empty)) && CustomString.Empty(billModel.KtypeID2))
                                {
                                    Form.Grid2.Focus();
                                    Form.Grid2.SetSelectedRowIndex(dataRowIndex - 1);
                                    Form.Grid2.FocusSelectedRowColumn("kusercode");
                                    e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行多仓库录入错误！", dataRowIndex));
                                    return;
                                }
                            }
                            else if (billModel.VchType == VchType.委外单)
                            {
                                if (billModel.MutilStock && CustomString.Empty(curRow.GetValue<string>("ktypeid", string.Empty)) && CustomString.Empty(billModel.KtypeID))
                                {
                                    Form.Grid2.Focus();
                                    Form.Grid2.SetSelectedRowIndex(dataRowIndex - 1);
                                    Form.Grid2.FocusSelectedRowColumn("kusercode");
                                    // This 委外单 message has no gridTitle prefix, unlike the other
                                    // second-grid multi-stock messages.
                                    e.NetworkFaildInvoke(string.Format("第{0}行多仓库录入错误！", dataRowIndex));
                                    return;
                                }
                            }
                            else
                            {
                                if (curRow.GetValue<int>("ptypetype", 0) != 1 && billModel.VchType != VchType.委外单)
                                {
                                    if (billModel.MutilStock && CustomString.Empty(curRow.GetValue<string>("ktypeid", string.Empty)) && CustomString.Empty(billModel.KtypeID2))
                                    {
                                        Form.Grid2.Focus();
                                        Form.Grid2.SetSelectedRowIndex(dataRowIndex - 1);
                                        Form.Grid2.FocusSelectedRowColumn("kusercode");
                                        e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行多仓库录入错误！", dataRowIndex));
                                        return;
                                    }
                                }
                            }

                            //验证
                            string msg1 = ClientBillUtils.CheckSaveBillDataQty(curRow, GoodsBill.BillModel.VchType, Form.Grid2.Name);
                            if (!string.IsNullOrEmpty(msg1))
                            {
                                e.NetworkFaildInvoke(msg1);
                                return;
                            }
                            // An empty or missing sideqty string is taken as 0 before any decimal
                            // read. So only a value that is present and negative fails.
                            decimal sideqty = string.IsNullOrEmpty(curRow.GetValue<string>("sideqty")) ? 0 : curRow.GetValue<decimal>("sideqty", 0);
                            if (sideqty < 0)
                            {
                                e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行副单位数量录入错误！", dataRowIndex));
                                return;
                            }
                            // A row whose pstutas is empty needs positive total and price for
                            // every type except 委外单, which includes 出库单. For example, price 0 on
                            // an 出库单 row with an empty pstutas fails.
                            if (CustomString.Empty(curRow.GetValue<string>("pstutas", string.Empty)) && billModel.VchType != VchType.委外单)
                            {
                                if (curRow.GetValue<decimal>("total", 0) <= 0 || curRow.GetValue<decimal>("price", 0) <= 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行录入错误！", dataRowIndex));
                                    return;
                                }
                            }
                            if (billModel.VchType != VchType.出库单 && billModel.VchType != VchType.委外单)
                            {
                                #region 判断是否是赠品，赠品可以0金额
                                // The discount-total checks skip both 出库单 and 委外单, again excusing
                                // rows whose pstutas is set.
                                if (CustomString.Empty(curRow.GetValue<string>("pstutas", string.Empty)))
                                {
                                    if (curRow.GetValue<decimal>("discounttotal", 0) <= 0 || curRow.GetValue<decimal>("hantaxtotal", 0) <= 0)
                                    {
                                        e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行录入错误！", dataRowIndex));
                                        return;
                                    }
                                }
                                #endregion
                            }
                            if (billModel.VchType != VchType.出库单 && billModel.VchType != VchType.委外单)
                            {
                                // For types other than 出库单 and 委外单, a missing discount reads as 0
                                // and therefore fails.
                                if (curRow.GetValue<decimal>("discount", 0) <= 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行录入错误,折扣必须大于0小于等于10！", dataRowIndex));
                                    return;
                                }
                            }
                            // For 进货单 only, a row with costmodel 3 and goodsno -9999 fails.
                            if (billModel.VchType == VchType.进货单)
                            {
                                if (curRow.GetValue<int>("costmodel", 0) == 3 && curRow.GetValue<decimal>("goodsno", 0) == -9999)
                                {
                                    e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行录入错误,所选商品没有指定批次！", dataRowIndex));
                                    return;
                                }
                            }
                            //库位检查 kwmancode=1
                            if (SysData.TraDevVersion == 4 && VchTypeHelper.NoKwTypeVchtypes(billModel.VchType) == false
                            && curRow.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(curRow.GetValue<string>("kwtypeid", string.Empty)))
                            {
                                // The message uses the second-grid display row and carries no
                                // gridTitle prefix.
                                Form.Grid.Focus();
                                e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", dataRowIndex,SysData.KwTypeName));
                                return;
                            }
                            string errorinfo1 = "";
                            int gridIndex = 2;
                            // Runs after all field checks for this second-grid row, with the
                            // Form.Grid2 arguments 3 and 2.
                            if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid2, "qty", (int)GoodsBill.BillModel.VchType, dataRowIndex - 1, ref errorinfo1, 3, gridIndex))
                            {
                                Form.Grid2.Focus();
                                e.NetworkFaildInvoke(errorinfo1);
                                return;
                            }
                            // Checks this second-grid row's dates, with gridTitle as the prefix.
                            string msg3 = VerifyUseFulEnd(Form.Grid2, dataRowIndex - 1, gridTitle);
                            if (msg3 != string.Empty)
                            {
                                Form.Grid2.Focus();
                                e.NetworkFaildInvoke(msg3);
                                return;
                            }
                        }
                        #endregion
                    }
                    else//非编辑状态可以保存空行数据
                    {
                        // In any other save state, every detail row is checked, product or not.
                        // For 出库单, only Qty is tested among the values; amounts and discount are
                        // skipped.
                        foreach (IBillDetailModel item in billModel.BillDetials)
                        {
                            Form.Grid.Focus();
                            if (item.Qty < 0)
                            {
                                e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误！", item.RowIndex));
                                return;
                            }
                            if (billModel.VchType != VchType.出库单)
                            {
                                if (item.Total < 0 || item.Price < 0 || item.DiscountTotal < 0 || item.HanTaxTotal < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误！", item.RowIndex));
                                    return;
                                }
                                if (item.Discount < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(title + "第{0}行录入错误,折扣必须大于0小于等于10！", item.RowIndex));
                                    return;
                                }
                            }
                            //检查两个grid的数量对应关系
                            string errorinfo = "";
                            // Quantity correspondence and date order are still enforced for every
                            // row in this state.
                            if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid, "qty", (int)GoodsBill.BillModel.VchType, item.RowIndex - 1, ref errorinfo))
                            {
                                Form.Grid.Focus();
                                e.NetworkFaildInvoke(errorinfo);
                                return;
                            }

                            string msg2 = VerifyUseFulEnd(Form.Grid, item.RowIndex - 1);
                            if (msg2 != string.Empty)
                            {
                                Form.Grid.Focus();
                                e.NetworkFaildInvoke(msg2);
                                return;
                            }

                        }
                        // Every second-grid row is checked here as well. Negative qty, total or
                        // price fail for all types, while the discount fields are skipped for 出库单.
                        foreach (IHashObject curRow in gridList)
                        {
                            Form.Grid2.Focus();
                            int dataRowIndex = curRow.GetValue<int>("__rowIndex", 0) + 1;

                            //数量 总金额 单价
                            if (curRow.GetValue<decimal>("qty", 0) < 0 || curRow.GetValue<decimal>("total", 0) < 0 || curRow.GetValue<decimal>("price", 0) < 0)
                            {
                                e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行录入错误！", dataRowIndex));
                                return;
                            }
                            if (billModel.VchType != VchType.出库单)
                            {
                                //折扣
                                if (curRow.GetValue<decimal>("discounttotal", 0) < 0 || curRow.GetValue<decimal>("hantaxtotal", 0) < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行录入错误！", dataRowIndex));
                                    return;
                                }
                                if (curRow.GetValue<decimal>("discount", 0) < 0)
                                {
                                    e.NetworkFaildInvoke(string.Format(gridTitle + "第{0}行录入错误,折扣必须大于0小于等于10！", dataRowIndex));
                                    return;
                                }
                            }
                            //检查两个grid的数量对应关系
                            string errorinfo1 = "";
                            int gridIndex = 2;
                            // Same Form.Grid2 correspondence check as in the Enabled branch.
                            if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid2, "qty", (int)GoodsBill.BillModel.VchType, dataRowIndex - 1, ref errorinfo1, 3, gridIndex))
                            {
                                Form.Grid2.Focus();
                                e.NetworkFaildInvoke(errorinfo1);
                                return;
                            }
                            string msg3 = VerifyUseFulEnd(Form.Grid2, dataRowIndex - 1, gridTitle);
                            if (msg3 != string.Empty)
                            {
                                Form.Grid2.Focus();
                                e.NetworkFaildInvoke(msg3);
                                return;
                            }
                        }
                    }
                }
                #endregion
                // Reached only when no check above returned, and it is the single success
                // callback.
                e.Invoke();
            });
        }

        /// <summary>
        /// Walks the whole second-grid list in order and keeps the rows whose upnumber equals
        /// UpRowindex, returning a new list. For example, with upnumbers 1, 2 and 2 and UpRowindex
        /// 2, it returns the last two rows. A row without upnumber reads as 0, so it matches only
        /// when UpRowindex is 0.
        /// </summary>
        private IList GetResultList(int UpRowindex, IList grid2List)
        {
            // The result is a List<IHashObject>, and the foreach cast below requires every element
            // of grid2List to be an IHashObject.
            IList result = new List<IHashObject>();
            foreach (IHashObject row in grid2List)
            {
                if (row.GetValue<int>("upnumber", 0) == UpRowindex)
                {
                    result.Add(row);
                }
            }
            return result;
        }

        /// <summary>
        /// 生产日期 有效期至
        /// </summary>
        /// <param name="Agrid"></param>
        /// <returns>错误信息，无错误时为空</returns>
        private string VerifyUseFulEnd(DataGrid Agrid, int ARow, string msgPre = "")
        {
            // ARow is the 0-based grid index. Callers pass RowIndex - 1 for detail rows and
            // __rowIndex for second-grid rows.
            IHashObject curRow = Agrid.FindRowData(ARow);
      
            // Both values are trimmed, and the comparison happens only when both are non-empty. If
            // either date is blank, the row passes.
            string prodate = curRow.GetValue<string>("prodate", string.Empty).Trim();
            string usefulenddate = curRow.GetValue<string>("usefulenddate", string.Empty).Trim();
            // The message quotes the row's own __rowIndex + 1 rather than ARow, so it shows the
            // 1-based number stored in the row data.
            int rowindex = curRow.GetValue<int>("__rowIndex", 0) + 1;
            if (!CustomString.Empty(prodate) && !CustomString.Empty(usefulenddate))
            {
                // prodate goes straight to Convert.ToDateTime, which throws FormatException on
                // text it cannot parse; nothing here catches that exception.
                DateTime productdate = Convert.ToDateTime(prodate);
                // usefulenddate first passes through GetDateByMouth, and its result is then
                // converted to a DateTime.
                DateTime expirationdate = Convert.ToDateTime(ClientBillUtils.GetDateByMouth(usefulenddate));
                // Only an expiry strictly earlier than the production date fails. An expiry on the
                // same instant passes.
                if (expirationdate < productdate)
                {
                    // msgPre goes directly in front of the row text, so with the default empty
                    // prefix the message starts with the row number.
                    return string.Format("{0}第{1}行录入错误，有效期至不能小于生产日期!",msgPre, rowindex);
                }
            }
            return string.Empty;
        }
    }
}
