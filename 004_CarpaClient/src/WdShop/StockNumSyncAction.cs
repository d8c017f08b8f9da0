/*
 * Lists shop stock rows in a grid and sends selected items to the service for stock-number or
 * serial-number synchronisation. Both sync handlers build a comma-separated list of typeid values
 * from the selected rows and show the boolean callback result in a message box. SelectChange keeps
 * the stockcheck mark consistent across rows with the same goodsusercode. doQueryCond refreshes
 * the grid with the filter values, turning the stock selector's index into a name from the
 * service's comma-separated stock list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Collections;
using Carpa.Net;

namespace CarpaClient.WdShop
{
    public class StockNumSyncAction : PageAction<StockNumSyncForm, CarpaServer.WdShop.Proxy.StockNumSyncServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }  
        internal void HStockSync(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IList list = grid.SelectedItems;
            // With no rows selected, the message asks the user to tick the stock to sync.
            UIUtils.CheckError(list.Count==0,"请勾选需要同步的库存！");
            // The list starts with a comma so each id can be searched as ",id,", which skips
            // duplicates. Selected typeids A, B, A give ",A,B,", sent with its leading and
            // trailing commas.
            string str=",";
            foreach(HashObject objInfo in list)
            {
                if (str.Contains(","+objInfo.GetValue<string>("typeid")+",")) continue;
                str+=string.Format("{0},", objInfo.GetValue<string>("typeid"));
            }
            Service.DoSyncService(str, (success) =>
            {
                if (success)
                {
                    MessageBox.Show("库存信息同步成功！");
                }
                else
                {
                    MessageBox.Show("库存信息同步失败！");
                }
            });
        }
        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            // The changed row's stockcheck is copied to every other row with the same
            // goodsusercode; a row with an empty code changes nothing.
            IHashObject info = this.Form.grid.SelectedRowData;
            string goodsusercode = info.GetValue<string>("goodsusercode", string.Empty);
            if (goodsusercode == string.Empty) return;
            for (int i = this.Form.grid.DataSource.Count,j=0; j < i; j++)
            {
                IHashObject tempinfo = this.Form.grid.GetRowData(j);
                if (goodsusercode == tempinfo.GetValue<string>("goodsusercode") && this.Form.grid.SelectedRowIndex != j)
                {
                    // The row is copied into a new object, its stockcheck is replaced, and the
                    // copy is written back through ModifyRowData.
                    IHashObject tinfo = new HashObject();
                    tempinfo.CopyTo(tinfo);
                    tinfo["stockcheck"] = info.GetValue<bool>("stockcheck");
                    this.Form.grid.ModifyRowData(j, tinfo, true);
                }
            }
        }
        internal void doQueryCond(object sender, EventArgs e)
        {
                string usercode = this.Form.edUsercode.Value.ToString();
                string fullname = this.Form.edfullname.Value.ToString();
                // The stock list is fetched synchronously and split on commas, and StockName.Value
                // is used as an index into it: "s1,s2" with value 1 gives "s2".
                string[] sarr = this.Service.GetStockString().Split(',');
                IHashObject info = new HashObject();
                info["edUsercode"] = usercode;
                info["edfullname"] = fullname;
                info["stockname"] = sarr[Convert.ToInt32(Form.StockName.Value)];
                info["showNumnotmatch"] = this.Form.showNumnotmatch.IsChecked;
                this.Form.grid.Pager.Refresh(info);
        }
        internal void SerialSync(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IList list = grid.SelectedItems;
            UIUtils.CheckError(list.Count == 0, "请勾选需要同步的商品！");
            string str = string.Empty;
            foreach (HashObject objInfo in list)
            {
                // Duplicates are not removed here, and the trailing comma is trimmed: A, B, A give
                // "A,B,A".
                str += string.Format("{0},", objInfo.GetValue<string>("typeid"));
            }
            this.Service.DoSerialSync(str.Trim(','), (success) =>
            {
                if (success)
                {
                    MessageBox.Show("序列号信息同步成功！");
                }
                else
                {
                    MessageBox.Show("序列号信息同步失败！");
                }
            });
        }
        public StockNumSyncAction(StockNumSyncForm form) : base(form) { }
        public StockNumSyncAction() { }
        protected override StockNumSyncForm CreateForm()
        {
            return GamlReader.LoadForm<StockNumSyncForm>("WdShop/StockNumSync.gaml");
        }
    }
}
