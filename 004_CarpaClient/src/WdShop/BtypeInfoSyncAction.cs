/*
 * Page for syncing customer records that the user ticks in the grid. doUpload joins the typeid of
 * each selected row into a comma-separated string and sends it to DoSyncService. doDelete sends
 * the selected items themselves to DoDelSyncService. Both reload the current grid page when the
 * service reports success and show a message when it reports failure. Any exception raised inside
 * their try blocks is shown as a message box.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// Action class for the customer info sync page; the constructors pass straight to the base and
    /// the form comes from WdShop/BtypeInfoSync.gaml.
    /// </summary>
    public class BtypeInfoSyncAction : PageAction<BtypeInfoSyncForm, CarpaServer.WdShop.Proxy.BtypeInfoSyncServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {

            base.Initialize();
        }

        /// <summary>
        /// 上传选中的客户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doUpload(object sender, EventArgs e)
        {
            try
            {
                //获取选中的行
                var grid = this.Form.GetControl<DataGrid>("grid");
                var data = grid.SelectedItems;
                // CheckError receives the empty-selection test and its message. The catch below
                // displays the text of any exception raised in this block.
                UIUtils.CheckError(data.Count == 0, "请勾选需要同步的客户信息！");
                string member = string.Empty;
                foreach (HashObject item in data)
                {
                    // Each id is followed by a comma, and the trailing one is trimmed below. For
                    // example, ids "A" and "B" build "A,B,", which becomes "A,B".
                    member += string.Format("{0},", item.GetValue<string>("typeid"));
                }
                this.Service.DoSyncService(member.Trim(new char[] { ',' }), delegate(bool result)
                {
                    if (result)
                    {
                        MessageBox.Show("客户信息同步成功！");
                        // Only the current page is reloaded, so the grid keeps its position while
                        // showing the synced state.
                        this.Form.grid.Pager.RefreshPage();
                    }
                    else
                    {
                        MessageBox.Show("客户信息同步失败！");
                    }
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDelete(object sender, EventArgs e)
        {         
            try
            {
                var data = this.Form.grid.SelectedItems;
                // A null selection is tested as well as an empty one.
                UIUtils.CheckError(data == null || data.Count == 0, "请勾选需要删除同步的客户信息！");
                // The selected row objects are passed as they are, unlike doUpload, which sends
                // only their typeid values.
                this.Service.DoDelSyncService(data, delegate(bool result)
                {
                    if (result)
                    {
                        MessageBox.Show("客户信息同步成功！");
                        this.Form.grid.Pager.RefreshPage();
                    }
                    else
                    {
                        MessageBox.Show("客户信息同步失败！");
                    }
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public BtypeInfoSyncAction(BtypeInfoSyncForm form)
            : base(form)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BtypeInfoSyncAction()
            : base()
        { }

        /// <summary>
        /// 创建窗口
        /// </summary>
        /// <returns></returns>
        protected override BtypeInfoSyncForm CreateForm()
        {
            return GamlReader.LoadForm<BtypeInfoSyncForm>("WdShop/BtypeInfoSync.gaml");
        }
    }
}
