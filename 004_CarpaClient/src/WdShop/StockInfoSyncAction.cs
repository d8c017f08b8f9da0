/*
 * Manages warehouse sync with an online shop from a grid of warehouses. Four handlers join the
 * typeid values of the selected rows into a comma list and pass it to one service call each:
 * warehouse sync, delete, stock upload or serial sync. The stock download handler opens a separate
 * page for a single warehouse instead. SelectChange keeps the indexes of ticked rows in _indexs,
 * and doDelete sorts them to update the deleted rows in place. A successful sync or a view toggle
 * clears them.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.WdShop;
using CarpaServer.WdShop.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.WdShop;
using System.Collections;
using CarpaClient.Base;

namespace CarpaClient.WdShop
{
    public class StockInfoSyncAction : PageAction<StockInfoSyncForm, StockInfoSyncServiceProxy>
    {
        /// <summary>
        /// Holds the grid row indexes of checked rows as a comma string, in the order they were
        /// checked, e.g. "3,1"; it is empty when none are recorded.
        /// </summary>
        private string _indexs = string.Empty;
        /// <summary>
        /// The flag is static, so all instances share it and it keeps its toggled value while the
        /// process runs; it starts as true.
        /// </summary>
        public static bool displayAll = true;
        
        public override void Initialize()
        {
            base.Initialize();
            // The serial sync button appears only when serial number management is enabled in
            // UserConfig.
            Form.btnSerialSync.IsVisible = UserConfig.mngSerial;
        }
        /// <summary>
        /// 同步按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSync(object sender, EventArgs e)
        {
            //DataGrid继承自Control
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList dataList = grid.SelectedItems;
            UIUtils.CheckError(dataList.Count == 0, "请勾选需要同步的仓库！");

            string typeids = string.Empty;
            foreach (HashObject data in dataList)
            {
                // Each id gets a trailing comma, e.g. "5,7,", which Trim(',') strips before the
                // service call.
                typeids += string.Format("{0},", data.GetValue<string>("typeid"));
            }
            string[] arrindex = _indexs.Split(',');
            string[] indexs = bubbleSort(arrindex);
            Service.DoSyncService(typeids.Trim(','), success =>
            {
                if (success)
                {
                    // On success the recorded indexes are cleared and the current page reloads, so
                    // old row positions are not reused.
                    _indexs = string.Empty;
                    Form.grid.Pager.RefreshPage();
                    MessageBox.Show("仓库信息同步成功！");
                }
                else
                {
                    MessageBox.Show("仓库货位信息同步失败！");
                }
            });

        }
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDelete(object sender, EventArgs e)
        {
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList dataList = grid.SelectedItems;
            UIUtils.CheckError(dataList.Count == 0, "请勾选需要删除的仓库！");

            string typeids = string.Empty;
            foreach (HashObject data in dataList)
            {
                typeids += string.Format("{0},", data.GetValue<string>("typeid"));
            }
            // Sorting turns "3,1" into ["1","3"] in place; with nothing recorded the split yields
            // one empty entry, which the sort leaves untouched because no comparison runs.
            string[] indexArr = bubbleSort(_indexs.Split(','));
            Service.DoDeleteService(typeids.Trim(','), result =>
                {           
                    int i = 0;               
                    
                    if (result)
                    {
                        MessageBox.Show("仓库信息删除成功！");
                        // The i-th selected row is written back at the i-th smallest recorded
                        // index with issync cleared; e.g. selected items X and Y with indexes
                        // "3,1" update rows 1 and 3 in that order.
                        foreach (IHashObject data in dataList)
                        {
                            data["issync"] = "";
                            Form.grid.ModifyRowData(Convert.ToInt32(indexArr[i]), data, true);
                            i++;
                        }
                    }
                    else
                    {
                        MessageBox.Show("仓库信息不存在或在使用中，删除失败！");
                    }

                });
        }

        /// <summary>
        /// 上传库存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void HStockSync(object sender, EventArgs e)
        {
            //DataGrid继承自Control
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList dataList = grid.SelectedItems;
            UIUtils.CheckError(dataList.Count == 0, "请勾选需要同步的仓库！");

            string typeids = string.Empty;
            foreach (HashObject data in dataList)
            {
                typeids += string.Format("{0},", data.GetValue<string>("typeid"));
            }
            string sum = typeids.Trim(',');
            // The outcome is only reported; the grid is not refreshed after a stock upload.
            Service.DoHandleSyncService(sum, success =>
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

        /// <summary>
        /// 下载库存按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DStockSync(object sender, EventArgs e)
        {
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList dataList = grid.SelectedItems;
            UIUtils.CheckError(dataList.Count == 0, "请勾选需要上传商品库存的仓库！");
            // Exactly one warehouse must be selected, because only the first row's typeid is
            // passed on.
            UIUtils.CheckError(dataList.Count  > 1, "请仅勾选一个仓库进行商品库存同步！");
            
            string typeid = ((HashObject)dataList[0]).GetValue<string>("typeid");
            // The stock page is created through the object factory and opened modally, with the
            // warehouse id passed as ktypeid.
            var action = ObjectFactory.Create<PageAction>(typeof(StockPtypeInfoAction));
            action.PageParams["ktypeid"] = typeid;
            action.ExecuteModal();
        }
        /// <summary>
        /// 显示/全部仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DisplayAllStock(object sender, EventArgs e)
        {
            HashObject data = new HashObject();
            // Toggling flips the view, and the button then names the view it would switch to; with
            // displayAll on, it offers the online-shop warehouses.
            displayAll = !displayAll;
            if (displayAll)
                Form.btnDisplayAllStock.Text = "显示网店仓库";
            else
                Form.btnDisplayAllStock.Text = "显示全部仓库";
            data["displayAll"] = displayAll;
            // Row indexes from the previous listing are discarded, because the reload passes
            // displayAll to the pager and replaces the rows.
            _indexs = string.Empty;
            Form.grid.Pager.RefreshPage(data);
        }

        internal void doQueryCond(object sender, EventArgs e)
        {
           
        }

        internal void doRefresh(object sender, EventArgs e)
        {
        }



        #region sort
        /// <summary>
        /// 数组int型冒泡排序
        /// </summary>
        /// <param name="arrSort">排序数组</param>
        /// <returns></returns>
        private string[] bubbleSort(string[] arrSort)
        {
            // Sorts the strings by integer value in place by swapping and returns the same array;
            // e.g. ["10","2","7"] becomes ["2","7","10"], where string order would put "10" first.
            // Every entry must parse as an integer once two or more are present.
            string temp;

            for (int i = 0; i < arrSort.Length; i++)
            {
                for (int j = i + 1; j < arrSort.Length; j++)
                {

                    if (Convert.ToInt32(arrSort[j]) < Convert.ToInt32(arrSort[i]))
                    {
                        temp = arrSort[j];
                        arrSort[j] = arrSort[i];
                        arrSort[i] = temp;
                    }

                }
            }
            return arrSort;

        }
        #endregion
        /// <summary>
        /// 获取序号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {

            IHashObject data = (IHashObject)e.RowData;
            bool stockcheck = data.GetValue<bool>("stockcheck");
            string temp;
            string[] itemArr;

            // A check appends the row index: starting empty, checking rows 3 then 1 gives "3,1".
            if (stockcheck)
            {
                _indexs = string.IsNullOrEmpty(_indexs) ? e.RowIndex.ToString() : (_indexs + "," + e.RowIndex.ToString());
            }
            else
            {
                temp = string.Empty;
                itemArr = _indexs.Split(',');
                // Unchecking rebuilds the list without any entry equal to the row index, so
                // removing row 3 from "3,1" gives "1"; all duplicates of that index are removed.
                foreach (string item in itemArr)
                {
                    if (item.ToString() != e.RowIndex.ToString()) 
                        temp = string.IsNullOrEmpty(temp) ? item.ToString() : (temp + "," + item.ToString());
                }
                _indexs = temp;
                    
            }
        }
        /// <summary>
        /// 标记已删除行记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void showblue(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows with no data are skipped before the cast.
            if (e.RowData == null)
                return;
            // Only rows whose deleted value is 1 get the stop colour; the others keep the default
            // text colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// 同步仓库序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SerialSync(object sender, EventArgs e)
        {
            //DataGrid继承自Control
            DataGrid grid = Form.GetControl<DataGrid>("grid");
            IList dataList = grid.SelectedItems;
            UIUtils.CheckError(dataList.Count == 0, "请勾选需要同步序列号的仓库！");

            string typeids = string.Empty;
            foreach (HashObject data in dataList)
            {
                typeids += string.Format("{0},", data.GetValue<string>("typeid"));
            }

            // Serial sync sends the same comma list format as the other handlers and only reports
            // the outcome.
            Service.DoSerialSync(typeids.Trim(','), success =>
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

        public StockInfoSyncAction(StockInfoSyncForm form)
            : base(form)
        {
        }

        public StockInfoSyncAction()
        {
        }


        protected override StockInfoSyncForm CreateForm()
        {
            return GamlReader.LoadForm<StockInfoSyncForm>("WdShop/StockInfoSync.gaml");
        }
    }
}
