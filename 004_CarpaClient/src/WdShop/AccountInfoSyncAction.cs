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
    /// 账户同步 (menu LIMIT_WDSHOP_ACCOUNT_SYSC): uploads the checked accounts to the shop platform
    /// or deletes them there; the account twin of EmployeeSyncAction.
    /// </summary>
    public class AccountInfoSyncAction : PageAction<AccountInfoSyncForm, AccountInfoSyncServiceProxy>
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 账户索引
        /// </summary>
        private string _indexs = string.Empty;

        /// <summary>
        /// 执行
        /// </summary>
        internal void doSync(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IList selectList = grid.SelectedItems;
            UIUtils.CheckError(selectList.Count == 0, "请勾选需要同步的账户！");
            string ids = string.Empty;
            // Each selected row adds its typeid plus a comma. For example, rows A1 and B2 give
            // "A1,B2,", and the trailing comma is trimmed before the service call.
            foreach (HashObject itemdr in selectList)
            {
                ids += string.Format("{0},", itemdr.GetValue<string>("typeid"));
            }
            Service.DoSyncService(ids.Trim(','), (result =>
            {
                // On success the current page is reloaded, so the grid reflects the server state
                // after sync.
                if (result == true)
                {
                    MessageBox.Show("账户信息同步成功！");
                    this.Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("账户信息同步失败！");
                }
            }));
        }

        /// <summary>
        /// 执行
        /// </summary>
        internal void doDelete(object sender, EventArgs e)
        {
            DataGrid grid = this.Form.GetControl<DataGrid>("grid");
            IList selectList = grid.SelectedItems;
            UIUtils.CheckError(selectList.Count == 0, "请勾选需要删除的账户！");
            string ids = string.Empty;
            foreach (HashObject itemdr in selectList)
            {
                ids += string.Format("{0},", itemdr.GetValue<string>("typeid"));
            }
            Service.DoDeleteService(ids.Trim(','), (result =>
            {
                // False is reported as a partial failure. The message says some employees are
                // missing or still used on the shop platform.
                if (result)
                {
                    MessageBox.Show("账户信息删除成功！");
                    // Reload the page so deleted employees drop out of the grid.
                    this.Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("账户信息删除失败,部分账户不存在或正在电商平台使用中！");
                }
            }));
        }

        /// <summary>
        /// 账户明细行选中改变时，将选中行账户编码保存。
        /// 目的是为了ctrl+A全选时可以同步所有账户编码
        /// </summary>
        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            // The selection column's new value says whether the row was checked; checking appends
            // the row index and unchecking removes it.
            IHashObject row = (IHashObject)e.RowData;
            bool checkvalue = Convert.ToBoolean(e.Value ?? false);
            if (checkvalue)
            {
                // Appends with a comma separator. For example, "" then row 3 gives "3", then row 5
                // gives "3,5".
                _indexs = string.IsNullOrEmpty(this._indexs) ? e.RowIndex.ToString() : this._indexs + "," + e.RowIndex.ToString();
            }
            else
            {
                string indexs = string.Empty;
                // Rebuilds the list without every occurrence of this row index and keeps the
                // remaining order. For example, "3,5,3" minus 3 gives "5".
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
            if (e.RowData == null) return;
            // A deleted row takes the stop colour, even if stopbuy is also 1. Rows with neither
            // flag keep the default colour.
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
        public AccountInfoSyncAction(AccountInfoSyncForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造页面操作
        /// </summary>
        public AccountInfoSyncAction()
        {
        }

        /// <summary>
        /// 创建页面窗体
        /// </summary>
        protected override AccountInfoSyncForm CreateForm()
        {
            return GamlReader.LoadForm<AccountInfoSyncForm>("WdShop/AccountInfoSync.gaml");
        }
    }
}
