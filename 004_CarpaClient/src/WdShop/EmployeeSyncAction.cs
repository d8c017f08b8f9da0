/*
 * Drives a grid page that syncs and deletes employees. doSync and doDelete join the typeid of each
 * selected row into a comma-separated string, pass it to the service, and refresh the grid when
 * the callback reports success. SelectChange maintains _indexs, a comma-separated list of row
 * indexes whose employeecheck box is ticked, adding an index on check and removing it on uncheck.
 * Both actions also split that list and sort it numerically with bubbleSort. showblue colours rows
 * flagged as deleted or stopbuy.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 职员同步
    /// </summary>
    public class EmployeeSyncAction : PageAction<EmployeeSyncForm, EmployeeSyncServiceProxy>
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 职员索引
        /// </summary>
        private string _indexs = string.Empty;

        /// <summary>
        /// 执行
        /// </summary>
        internal void doSync(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IList selectList = grid.SelectedItems;
            // With no row ticked, CheckError raises the prompt to select employees.
            UIUtils.CheckError(selectList.Count == 0, "请勾选需要同步的职员！");
            string ids = string.Empty;
            // Each row appends its typeid plus a comma. For example, typeids A and B give "A,B,",
            // and Trim(',') below strips the trailing comma before sending.
            foreach (HashObject itemdr in selectList)
            {
                ids += string.Format("{0},", itemdr.GetValue<string>("typeid"));
            }
            // If no row has been ticked through SelectChange, _indexs is empty and splits into one
            // empty entry, which bubbleSort returns without any comparison.
            string[] indexArr = bubbleSort(_indexs.Split(','));
            // The lambda receives the service's boolean result. On success the grid is reloaded
            // through its pager's RefreshPage.
            Service.DoSyncService(ids.Trim(','), (result =>
            {
                if (result == true)
                {
                    MessageBox.Show("职员信息同步成功！");
                    this.Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("职员信息同步失败！");
                }
            }));
        }

        /// <summary>
        /// 数组排序
        /// </summary>
        /// <param name="arrSort">数组</param>
        /// <returns>数组</returns>
        private string[] bubbleSort(string[] arrSort)
        {
            // Sorts in place as an exchange sort: for each slot i, any later entry with a smaller
            // integer value is swapped into it. For example, ["3","1","2"] becomes [1,3,2] after
            // i=0 and [1,2,3] after i=1. The returned array is the one passed in. An entry that is
            // not an integer makes Convert.ToInt32 throw once two or more entries are compared.
            string tmpStr;
            for (int i = 0; i < arrSort.Length; i++)
            {
                for (int j = i + 1; j < arrSort.Length; j++)
                {
                    if (Convert.ToInt32(arrSort[j]) < Convert.ToInt32(arrSort[i]))
                    {
                        tmpStr = arrSort[j];
                        arrSort[j] = arrSort[i];
                        arrSort[i] = tmpStr;
                    }
                }
            }
            return arrSort;
        }

        /// <summary>
        /// 启用停用
        /// </summary>
        internal void OnOff(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 执行
        /// </summary>
        internal void doDelete(object sender, EventArgs e)
        {
            // Mirrors doSync but calls DoDeleteService. Its failure message says that some
            // employees do not exist or are in use on the e-commerce platform.
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IList selectList = grid.SelectedItems;
            UIUtils.CheckError(selectList.Count == 0, "请勾选需要删除的职员！");
            string ids = string.Empty;
            foreach (HashObject itemdr in selectList)
            {
                ids += string.Format("{0},", itemdr.GetValue<string>("typeid"));
            }
            string[] indexArr = bubbleSort(_indexs.Split(','));
            Service.DoDeleteService(ids.Trim(','), (result =>
            {
                if (result)
                {
                    MessageBox.Show("职员信息删除成功！");
                    this.Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("职员信息删除失败,部分职员不存在或正在电商平台使用中！");
                }
            }));
        }

        /// <summary>
        /// 职员明细行选中改变时，将选中行职员编码保存。
        /// 目的是为了ctrl+A全选时可以同步所有职员编码
        /// </summary>
        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            // The row's current employeecheck value decides whether its index is added to or
            // removed from _indexs.
            bool checkvalue = row.GetValue<bool>("employeecheck");
            if (checkvalue)
            {
                // Indexes are appended in tick order, so ticking rows 2 and then 5 gives "2,5".
                _indexs = string.IsNullOrEmpty(this._indexs) ? e.RowIndex.ToString() : this._indexs + "," + e.RowIndex.ToString();
            }
            else
            {
                string indexs = string.Empty;
                // Unchecking rebuilds the list from every entry that differs from this row's
                // index, so all copies of it are dropped. For example, "2,5,7" with row 5
                // unchecked becomes "2,7".
                string[] arr = this._indexs.Split(',');
                foreach (string index in arr)
                {
                    if (index.ToString() != e.RowIndex.ToString()) indexs = string.IsNullOrEmpty(indexs) ? index.ToString() : indexs + "," + index.ToString();
                }
                this._indexs = indexs;
            }
        }

        /// <summary>
        /// 控制客户端样式
        /// </summary>
        internal void showblue(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows without data keep their default colour. A deleted value of 1 takes precedence,
            // and stopbuy is checked only when the row is not deleted.
            if (e.RowData == null) return;
            if ((((IHashObject)e.RowData).GetValue<int>("deleted")) == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if ((((IHashObject)e.RowData).GetValue<int>("stopbuy")) == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }

        /// <summary>
        /// 构造页面操作
        /// </summary>
        public EmployeeSyncAction(EmployeeSyncForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造页面操作
        /// </summary>
        public EmployeeSyncAction()
        {
        }

        /// <summary>
        /// 创建页面窗体
        /// </summary>
        protected override EmployeeSyncForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeSyncForm>("WdShop/EmployeeSync.gaml");
        }
        /// <summary>
        /// Same success and failure handling as the lambda that doSync passes to DoSyncService.
        /// </summary>
        private void OnSyncSucceed(bool result)
        {
            if (result == true)
            {
                MessageBox.Show("职员信息同步成功！");
                this.Form.grid.Pager.RefreshPage();
            }
            else
            {
                MessageBox.Show("职员信息同步失败！");
            }
        }
        /// <summary>
        /// Same handling as the lambda that doDelete passes to DoDeleteService.
        /// </summary>
        private void OnDeleteSucceed(bool result)
        {
            if (result)
            {
                MessageBox.Show("职员信息删除成功！");
                this.Form.grid.Pager.RefreshPage();
            }
            else
            {
                MessageBox.Show("职员信息删除失败,部分职员不存在或正在电商平台使用中！");
            }
        }
    }
}
