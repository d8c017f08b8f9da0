using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 操作员同步 (menu LIMIT_WDSHOP_OPERATOR_SYSC): uploads the checked operators to the shop
    /// platform or deletes them there, as EmployeeSyncAction does for employees.
    /// </summary>
    public class WDOperatorSyncAction : PageAction<WDOperatorSyncForm, WDOperatorSyncServiceProxy>
    {
        public WDOperatorSyncAction(WDOperatorSyncForm form) : base(form) { }

        public WDOperatorSyncAction() { }

        protected override WDOperatorSyncForm CreateForm()
        {
            return GamlReader.LoadForm<WDOperatorSyncForm>("WdShop/WDOperatorSync.gaml");
        }

        /// <summary>
        /// The indexes of the checked rows, in the order they were checked.
        /// </summary>
        private string _indexs = string.Empty;

        public void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            bool checkvalue = Convert.ToBoolean(e.Value ?? false);
            if (checkvalue)
            {
                _indexs = string.IsNullOrEmpty(_indexs) ? e.RowIndex.ToString() : _indexs + "," + e.RowIndex.ToString();
            }
            else
            {
                string indexs = string.Empty;
                foreach (string index in _indexs.Split(','))
                {
                    if (index != e.RowIndex.ToString()) indexs = string.IsNullOrEmpty(indexs) ? index : indexs + "," + index;
                }
                _indexs = indexs;
            }
        }

        /// <summary>
        /// The typeids of the checked operators, joined with commas.
        /// </summary>
        private string GetCheckedIds(string errMsg)
        {
            IList selectList = Form.grid.SelectedItems;
            UIUtils.CheckError(selectList.Count == 0, errMsg);
            string ids = string.Empty;
            foreach (IHashObject row in selectList)
            {
                ids += string.Format("{0},", row.GetValue<string>("typeid"));
            }
            return ids.Trim(',');
        }

        public void doUpload(object sender, EventArgs e)
        {
            Service.DoSyncService(GetCheckedIds("请勾选需要同步的操作员！"), result =>
            {
                if (result)
                {
                    MessageBox.Show("操作员信息同步成功！");
                    Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("操作员信息同步失败！");
                }
            });
        }

        public void doDelete(object sender, EventArgs e)
        {
            Service.DoDeleteService(GetCheckedIds("请勾选需要删除的操作员！"), result =>
            {
                if (result)
                {
                    MessageBox.Show("操作员信息删除成功！");
                    Form.grid.Pager.RefreshPage();
                }
                else
                {
                    MessageBox.Show("操作员信息删除失败,部分操作员不存在或正在电商平台使用中！");
                }
            });
        }
    }
}
