/*
 * Validates an ask-quote bill before saving. GetValidator fills the caller's list in a fixed
 * order: the whole-bill check, the VchPatChLimit check, one AskQuoteBillDetailValidation per
 * detail row, then a date check. While building that list it also reports any two rows that share
 * PtypeID and UCode. Each validator's BeginInvoke signals failure by throwing an Exception with a
 * user message, often after focusing the offending control, and returns null when everything
 * passes.
 */
using System;
using Galbenia.Windows.Common;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.AskQuoteBill
{
    /// <summary>
    /// 询价单
    /// </summary>
    public class AskQuoteBill : BaseBill
    {
        public AskQuoteBill(IBillBasePage<GoodsBasePageAction> billBase, AskQuoteBillModel t)
            : base(billBase, t)
        {
        }

        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            list.Add(new AskQuoteBillValidation(this));
            list.Add(new VchPatChLimit(this));
            
            // i counts the rows already visited, so the inner loop compares the current row only
            // with earlier rows. If rows 1 and 3 share PtypeID and UCode, the check fires while
            // handling row 3 and names both rows by RowIndex.
            int i = 0;
            foreach (IBillDetailModel detailModel in this.BillModel.BillDetials)
            {
                this.AddDetailValidator(detailModel, list);
                for (int j = 0; j < i; j++)
                {
                    //同商品需验证 VCH-421
                    var model = this.BillModel.BillDetials[j] as IBillDetailModel;
                    if (detailModel.PtypeID == model.PtypeID &&
                        detailModel.UCode == model.UCode)
                    {
                        // This duplicate check runs at once, while the list is still being built,
                        // not later inside a validator's BeginInvoke.
                        UIUtils.CheckError(true, string.Format("第{0}行与第{1}行的商品相同，商品单位也相同，不能保存！", model.RowIndex, detailModel.RowIndex));
                    }
                }
                i++;
            }
            list.Add(new DateTimeValidation(this));
            return list;
        }

        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            list.Add(new AskQuoteBillDetailValidation(this, model));
        }
    }

    /// <summary>
    /// 询价单模型验证处理类
    /// </summary>
    public class AskQuoteBillValidation : GoodsValidation, IExecuteInvoker
    {
        public AskQuoteBillValidation(GoodsBill bill)
            : base(bill)
        { }

        /// <summary>
        /// The checks run in order and the first failure throws, so the user sees one message at a
        /// time: empty detail list, bill number, partner unit, start date after end date, bill
        /// year, status, then the CkPrice choice.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel billModel = base.GoodsBill.BillModel;

            if (billModel.BillDetials.Count == 0)
            {
                throw new Exception("表格无有效数据！");
            }

            if (CustomString.Empty(billModel.BillNumber))
            {
                base.Form.BillNumber.Focus(true);
                throw new Exception("单据编号不能为空！");
            }

            if (CustomString.Empty(billModel.BtypeID))
            {
                base.Form.Btype.Focus(true);
                throw new Exception("往来单位不能为空！");
            }

            // Both dates go through Convert.ToDateTime; equal dates pass, and only a start
            // strictly after the end is refused.
            if (Convert.ToDateTime((billModel as AskQuoteBillModel).StartDate) > Convert.ToDateTime((billModel as AskQuoteBillModel).EndDate))
            {
                base.Form.StartDate.Focus(true);
                throw new Exception("开始日期不能大于结束日期！");
            }


            //VCH-831: 如果录单日期比上一笔录单日期大2年则不能保存
            BillWebServiceProxy service = new BillWebServiceProxy();
            // A new proxy is created and asked for the last bill date on every run of this
            // validator.
            string lastBillDate = service.GetLastDate();
            // Compares only the year parts. A bill dated 2 or more years after the last saved bill
            // is refused, and if the server returns no last date the year check is skipped.
            if (!string.IsNullOrEmpty(lastBillDate) &&
                Convert.ToInt32(AppUtilsClient.CopyStr(Convert.ToDateTime(billModel.BillDate).ToString("yyyy-MM-dd"), 0, 4)) - Convert.ToInt32(AppUtilsClient.CopyStr(lastBillDate, 0, 4)) >= 2)
                throw new Exception("您的录单日期有严重错误，不能保存！");

            // SelectedIndex -1 means nothing is chosen; unlike most other checks here, this one
            // throws without moving focus.
            if (((Galbenia.Windows.Controls.DropDownEdit)base.Form.StatusType).SelectedIndex == -1)
            {
                throw new Exception("状态不能为空！");
            }

            if (base.Form.CkPrice.SelectedIndex == -1)
            {
                base.Form.CkPrice.Focus(true);
                throw new Exception(base.Form.CkPrice.Label + "不能为空！");
            }

            return null;
        }
    }

    /// <summary>
    /// 询价单明细模型验证类
    /// </summary>
    public class AskQuoteBillDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public AskQuoteBillDetailValidation(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) { }

        /// <summary>
        /// Gift rows skip the price and amount checks, so a free item may carry 0, but no row may
        /// have a negative reference price. The quantity check is left to
        /// ClientBillUtils.CheckSaveBillDataQty, where an empty message means the row passed.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {            
            //VCH-704
            if (!base.BillDetailModel.Gifts)
            {
                if (base.BillDetailModel.Price <= 0)
                {
                    throw new Exception(string.Format("第{0}行商品录入的单价有误或为0，请修改！", base.BillDetailModel.RowIndex));
                }

                if (base.BillDetailModel.Total <= 0)
                {
                    throw new Exception(string.Format("第{0}行商品金额有误或为0，请修改单价或数量！", base.BillDetailModel.RowIndex));
                }              
            }
            if (base.BillDetailModel.ScPrice < 0)
            {
                throw new Exception(string.Format("第{0}行商品参考单价为负，请修改！", base.BillDetailModel.RowIndex));
            }

            string message = ClientBillUtils.CheckSaveBillDataQty(base.BillDetailModel.DetailData,
                                              base.GoodsBill.BillModel.VchType,
                                              base.Form.Grid.Name, 0);
            if (!string.IsNullOrEmpty(message))
            {
                base.Form.Grid.Focus();
                throw new Exception(message);
            }

            return null;
        }
    }
}
