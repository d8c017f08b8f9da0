// Written after the handlers beside it (GoodsBillAction.FormHandlers, .Members): the handlers that the allot, exchange, packet, give and repair bill forms wire and no file holds.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// 换货、拆装单一侧的仓库改变：该仓库对应表格(按控件名 StockIn/StockOut)各行改为新仓库并重填货位，
        /// 再同另一侧的 doKtypeChange。
        /// </summary>
        public void doStockChangeCargoSpace(object sender, EventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            if (edit != null && edit.Value != null)
                ChangeGridKtype(edit);
            doKtypeChange(sender, e);
        }

        /// <summary>
        /// 参考成本价栏：没有参考成本价权限(LIMIT_REFERENCE_COSTPRICE)时显示为****。
        /// </summary>
        public void doNoCostDisplayTextByReferprice(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (!Limit.LIMIT_REFERENCE_COSTPRICE && e.RowData != null)
            {
                e.Text = "****";
            }
        }

        /// <summary>
        /// 维修属性栏改变：属性为1的行不用货位，货位清空(同 RepairChangeBillAction.doGridCellBeginEdit)；
        /// 其余的行按仓库重填唯一货位，再重取该行的可用库存。
        /// </summary>
        public void WxPropertyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            currentGrid = e.Column.OwningGrid;
            if (row.GetValue<string>("wxproperty", "0") == "1")
            {
                row["cargoid"] = string.Empty;
                row["cargofullname"] = string.Empty;
            }
            else
            {
                _InitFillCargoKidByChange(row, row);
            }
            RefreshEditedRowAccount(e);
        }
    }
}
