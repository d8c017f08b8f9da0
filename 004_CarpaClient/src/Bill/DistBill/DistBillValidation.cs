/*
 * Checks a distribution bill before saving and hands the result back as a deferred step for an
 * executor. The step checks the loading info box first. Then each row of the upper grid must have
 * at least one matching detail row, and every matching detail must have a positive distribution
 * quantity. The first failure moves focus to the faulty cell, reports an error and stops. Only a
 * full pass calls the executor to continue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CarpaClient.Bill;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill.DistBill
{
    public class DistBillValidation : GoodsValidation, IExecuteInvoker
    {
        public DistBillValidation(GoodsBill bill)
            : base(bill)
        { }
        public ExecuteInvoker BeginInvoke()
        {
            BillModel bill = GoodsBill.BillModel;
            // Every failure path calls NetworkFaildInvoke and returns without e.Invoke(), so the
            // next step in the chain runs only when all checks pass.
            ExecuteInvoker mExceInvoker = delegate(Executor e)
            {
                // The loading info is required only while its box is shown; a hidden box is never
                // checked.
                if (Form.Zctype.IsVisible && CustomString.Empty(Form.Zctype.Text.ObjToString()))
                {
                    Form.Zctype.Focus();
                    e.NetworkFaildInvoke("装车信息不能为空！");
                    return;
                }

                List<distEntity> GridSum = (GoodsBill.BillModel as DistBillModel).GridSum;
                // Details from every distribution entity are flattened into one list, so each
                // upper row is matched against all detail rows and not just the ones now shown in
                // the lower grid.
                System.Collections.IList sumData = GetAllSumData(GridSum);              //思路改为用总数据来判断。
                string newColumns = Form.Grid.FocusedColumn.Name;
                // If no column has focus, focus falls back to the number column when an error is
                // shown.
                if (newColumns == "")
                    newColumns = "number";

                System.Collections.IList dataSource1 = Form.Grid.SaveData();            //检查不能为空。
                foreach (IHashObject d in dataSource1)
                {
                    int upvchcode = d.GetValue<int>("fromvchcode");
                    int upvchtype = d.GetValue<int>("fromvchtype");
                    int upRowindex = d.GetValue<int>("__rowIndex", 0);
                    // Details are matched to an upper row by the pair fromvchcode and fromvchtype.
                    // For example, an upper row with code 15 and type 7 matches only details that
                    // hold both of those values.
                    var dataSource = sumData.TransformList().Where(a => a.GetValue<int>("fromvchcode") == upvchcode && a.GetValue<int>("fromvchtype") == upvchtype).ToList();
                    // An upper row with no matching detail fails. If GridSum is empty, the first
                    // saved row fails here.
                    if (dataSource.Count <= 0)
                    {
                        Form.DistPage.SelectedTabIndex = 0;
                        Form.Grid.FocusSelectedRowColumn(newColumns);
                        Form.Grid.SelectedRowIndex = upRowindex;
                        e.NetworkFaildInvoke("下表格不能为空！");
                        return;
                    }


                    foreach (var hash in dataSource)
                    {
                        // An empty or missing distqty counts as 0. So "" or "0" fails, "-2" fails,
                        // and "3" passes.
                        decimal qty = string.IsNullOrEmpty(hash.GetValue<string>("distqty", string.Empty)) ? 0 : hash.GetValue<decimal>("distqty", 0);
                        if (qty <= 0)
                        {
                            Form.DistPage.SelectedTabIndex = 0;
                            Form.Grid.Focus();
                            Form.Grid.SelectedRowIndex = upRowindex;
                            Form.Grid2.Focus();
                            Form.Grid2.SelectedRowIndex = hash.GetValue<int>("__rowIndex", 0);
                            // The move to the distqty cell is queued on the dispatcher, so it runs
                            // after the row selection above has been applied.
                            Form.Grid2.Dispatcher.BeginInvoke(
                                    () =>
                                    {
                                        Form.Grid2.FocusSelectedRowColumn("distqty");
                                    });

                            // __rowIndex starts at 0, so 1 is added to show a row number that
                            // starts at 1; index 4 is shown as row 5.
                            e.NetworkFaildInvoke("第" + (hash.GetValue<int>("__rowIndex") + 1) + "行录入错误,配货数量不能为零或负数！");
                            return;
                        }
                    }
                }
                e.Invoke();
            };
            return mExceInvoker;
        }

        /// <summary>
        /// 取得所有data
        /// </summary>
        /// <param name="GridSum"></param>
        /// <returns></returns>
        private System.Collections.IList GetAllSumData(List<distEntity> GridSum)
        {
            System.Collections.IList dataSource = new List<IHashObject>();
            foreach (var list in GridSum)
            {
                foreach (var hash in list.details)
                {
                    dataSource.Add(hash);
                }
            }
            return dataSource;
        }

        /// <summary>
        /// 查找配货返回单主表sumRowindex
        /// </summary>
        /// <param name="ARetErrFromVchtype"></param>
        /// <param name="ARetErrFromVchcode"></param>
        /// <returns></returns>
        private int FindRowindex_Up(System.Collections.IList data, int ARetErrFromVchtype, int ARetErrFromVchcode)
        {
            int Index = -1;
            foreach (IHashObject hash in data)
            {
                int upvchcode = hash.GetValue<int>("vchcode", 0);
                int upvchtype = hash.GetValue<int>("vchtype", 0);
                if (ARetErrFromVchcode == upvchcode && ARetErrFromVchtype == upvchtype)
                {
                    return (Index = hash.GetValue<int>("__rowIndex", 0));
                }
            }
            return Index;
        }

        /// <summary>
        /// 查找明细返回单主表sumRowindex
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ARetErrFromVchtype"></param>
        /// <param name="ARetErrFromVchcode"></param>
        /// <returns></returns>
        private int FindRowindex_Down(System.Collections.IList data, int ARetErrFromVchtype, int ARetErrFromVchcode, int ARetErrFromDlyOrder)
        {
            int Index = -1;
            foreach (IHashObject hash in data)
            {
                int upvchcode = hash.GetValue<int>("ordercode", 0);
                int upvchtype = hash.GetValue<int>("ordervchtype", 0);
                int dulyorder = hash.GetValue<int>("orderdlycode", 0);
                if (ARetErrFromVchcode == upvchcode && ARetErrFromVchtype == upvchtype && ARetErrFromDlyOrder == dulyorder)
                {
                    return (Index = hash.GetValue<int>("__rowIndex", 0));
                }
            }
            return Index;
        }


    }
}
