using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;

// Written for the two-warehouse bills (the delivery, delivery-back, delivery-check, delivery-apply
// and inner transfer pages): the handlers and helpers their forms and actions call, each after its
// twin (doMPriceChange after doMQtyChange, doSelectionBeforeChangedTwo after doSelectionBeforeChanged
// and DoProduceModelBillAction.doSelectionBeforeChangedProduce, InvokeDeliveryBillControlReadOnly
// after InvokeAllotApplyBillControlReadOnly, doKtypeChangeImport after the actions' doKtypeChangeNew).

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>辅助计量单价改变(msaleprice)</summary>
        public void doMPriceChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.MPriceChange);
        }

        /// <summary>
        /// 离开一行前(调出、调入两个仓库的单据)：没有商品编号或名称的行清空，行上的调出仓库
        /// (ktypeid)和调入仓库(ktypeid2)留在行上
        /// </summary>
        public void doSelectionBeforeChangedTwo(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            IHashObject row = grid == null ? null : grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            if (!string.IsNullOrEmpty(row.GetValue<string>("usercode")) && !string.IsNullOrEmpty(row.GetValue<string>("fullname")))
                return;
            string[] stockFields = { "ktypeid", "kfullname", "ktypeid2", "kfullname2" };
            object[] stockValues = new object[stockFields.Length];
            for (int i = 0; i < stockFields.Length; i++)
                stockValues[i] = row.ContainsKey(stockFields[i]) ? row[stockFields[i]] : null;
            grid.ClearSelectedRowData();
            IHashObject cleared = grid.SelectedRowData;
            if (cleared == null) return;
            for (int i = 0; i < stockFields.Length; i++)
            {
                if (stockValues[i] != null && !string.IsNullOrEmpty(stockValues[i].ToString()))
                    cleared[stockFields[i]] = stockValues[i];
            }
            grid.ModifySelectedRowData(cleared);
        }

        /// <summary>
        /// 配送单据由申请单、配送单生成后，调出、调入仓库等与原单相关的控件为只读
        /// (与调拨申请单同样的控件)
        /// </summary>
        protected void InvokeDeliveryBillControlReadOnly(bool isReadOnly)
        {
            InvokeAllotApplyBillControlReadOnly(isReadOnly);
        }

        /// <summary>
        /// 导入明细后赋默认仓库：表头的调出或调入仓库(sender)连同它的默认货位写到各行，
        /// 与仓库改变(doKtypeChangeNew)相同，但不重取单据编号；表头没有仓库时各行不变
        /// </summary>
        protected void doKtypeChangeImport(object sender, EventArgs e)
        {
            SelectorEdit stock = sender as SelectorEdit;
            if (stock == null || stock.Value == null || string.IsNullOrEmpty(stock.Value.ToString()))
                return;
            ChangeGridKtype(stock);
        }
    }
}
