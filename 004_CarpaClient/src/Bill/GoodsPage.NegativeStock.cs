/*
 * Runs permission checks for stock debits and asks the user to confirm negative stock while rows
 * from a list are placed into a grid one at a time by index. DebitCheck tests the form's ptype
 * against a list, then the user's storage and bill-type debit rights. NegConfirmMessage shows a
 * confirm box, and the answer either restarts barcode entry, skips to the next row through
 * RowDataToGrid, continues through LoopRowDataToGrid, or asks again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using System.Windows.Controls;
using GraspControls;
namespace CarpaClient.Bill
{
    /// <summary>
    /// 商品单据
    /// </summary>
    /// <typeparam name="S"></typeparam>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : Carpa.Net.WebServiceProxy
    {
        #region member methods
        protected override bool DebitCheck(IList ptypeList, IDictionary data)
        {
            // Ptypes not in the list need no check, so they are allowed at once.
            if (!ptypeList.Contains(this.Form.Ptype.GetInnerValue<IDictionary>())) return true;
            var opttype = Form.Opttype.GetInnerValue<string>(true);
            var stypeStorage = Form.Stype.GetInnerValue<string>("storage", null);

            // Both the storage right and the bill-type right must pass; either one failing returns
            // false.
            if (!SessionContext.User.Security.Storage.CheckDebit(stypeStorage, opttype))
            {
                return false;
            }
            if (!SessionContext.User.Security.BillType.CheckDebit(GoodsBill.BillType, opttype))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 单据扫描
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        /// <param name="ptypeObj"></param>
        /// <param name="data"></param>
        /// <param name="grid"></param>
        /// <param name="isImport"></param>
        protected void LoopRowDataToGrid(IList list, int index, IDictionary ptypeObj, IDictionary data, DataGrid grid, bool isImport)
        {
            // Example: with 3 rows and index 2, index + 1 is 3, so no further row is added.
            if (index + 1 >= ((ICollection)list).Count)
            {
                return ;//扫描完成
            }

            RowDataToGrid(list, index + 1, grid, isImport);
        }

        /// <summary>
        /// 负库存处理
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index"></param>
        /// <param name="ptypeObj"></param>
        /// <param name="data"></param>
        /// <param name="grid"></param>
        /// <param name="isImport"></param>
        protected void NegConfirmMessage(IList list, int index, IDictionary ptypeObj, IDictionary data, DataGrid grid, bool isImport)
        {
            Action<bool> act = o =>
            {
                // In barcode-entry mode, barcode entry runs again whatever the user chose, and no
                // further rows are walked here.
                if (Form.Dhorder.GetInnerValue<string>("operatetype", string.Empty) == "entryBarcode")
                {
                    DoBarCodeEntry(Form.BarCodeEntry, new EventArgs());//是扫描状态的负库存
                    return;
                }
                // On cancel the current row is passed over and the next one, if any, goes to
                // RowDataToGrid.
                if (!o)
                {
                    //取消
                    if ((index + 1) >= ((ICollection)list).Count)
                        return;//扫描完成
                    RowDataToGrid(list, index + 1, grid, isImport);
                    return;
                }
                //确认
                string msg = data["msg"] as string;
                // On confirm, "Neg" moves on to the next row; any other msg shows the same
                // confirmation again with the same arguments.
                if (msg == "Neg")
                {
                    LoopRowDataToGrid(list, index, ptypeObj, data, grid, isImport);
                }
                else
                {
                    NegConfirmMessage(list, index, ptypeObj, data, grid, isImport);
                }
            };
            // A fixed default text is shown when data["error"] is missing or not a string.
            GraspMessageBox.Confirm(data["error"] as string ?? "没有错误信息", ok => act(ok));
        }
        #endregion
    }
}
