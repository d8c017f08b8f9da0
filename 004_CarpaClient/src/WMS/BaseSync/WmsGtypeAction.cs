/*
 * Manages syncing of basic records to the warehouse system. Two buttons reload the paged grid with
 * the iswmssync condition set to "-1" or "0" on top of the current query parameters. Sync and
 * delete act on the selected rows, whose typeid values are joined into one string for the service.
 * A sync result with empty errorinfo is reported as success; otherwise the error text is shown in
 * a modal error page. Either way the grid is refreshed once the message or the error page is
 * closed.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.WMS.BaseSync.Proxy;

namespace CarpaClient.WMS.BaseSync
{
    /// <summary>
    /// 基本信息的 Action
    /// </summary>
    public class WmsGtypeAction : PageAction<WmsGtypeForm, WmsGtypeServiceProxy>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public WmsGtypeAction(WmsGtypeForm form) : base(form) { }
        public WmsGtypeAction() { }

        #region 重写方法

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override WmsGtypeForm CreateForm()
        {
            return GamlReader.LoadForm<WmsGtypeForm>("WMS/BaseSync/WmsGtype.gaml");
        }
        /// <summary>
        /// 覆盖时初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region 方法

        /// <summary>
        /// 显示全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowAll(object sender, EventArgs e)
        {
            // Starting from a clone of the current query parameters keeps the other conditions,
            // and only iswmssync changes.
            IHashObject condition = this.Form.grid.Pager.QueryParams.Clone();
            condition["iswmssync"] = "-1";
            this.Form.grid.Pager.Refresh(condition);
        }

        /// <summary>
        /// 显示未上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowNotUpload(object sender, EventArgs e)
        {
            IHashObject condition = this.Form.grid.Pager.QueryParams.Clone();
            // This works like doShowAll, but with iswmssync set to "0" for the not-uploaded view.
            condition["iswmssync"] = "0";
            this.Form.grid.Pager.Refresh(condition);
        }

        /// <summary>
        /// 同步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doSync(object sender, EventArgs e)
        {
            IList selectedItems = this.Form.grid.SelectedItems;
            // With nothing selected the button does nothing.
            if (selectedItems.Count == 0)
                return;
            // A selection of more than 100 rows is passed to CheckError with this message.
            UIUtils.CheckError(selectedItems.Count > 100, "【系统提示】\n\n每次选择的基本信息条数不能超过100条，请确认！");
            // This string of the selected rows' typeid values is the only input the sync service
            // gets.
            string typeids = AppUtilsClient.convertListToString(selectedItems, "typeid");

            this.Service.saveSyncData(typeids, new WebServiceSucceedEventHandler<IHashObject>(
                delegate(IHashObject returnData)
                {
                    // An empty errorinfo in the result is treated as success.
                    if (string.IsNullOrEmpty(returnData["errorinfo"].ToString()))
                    {
                        MessageBox.Show("【系统提示】\n\n同步数据成功！",
                            delegate() { this.Form.grid.Pager.Refresh(); });
                    }
                    else
                    {
                        // The result's title and error text are passed to the error page as page
                        // parameters, and closing that page refreshes the grid.
                        var action = ObjFty.New<WmsErrorShowAction>();
                        action.PageParams["title"] = returnData["title"].ToString();
                        action.PageParams["errorinfo"] = returnData["errorinfo"].ToString();
                        action.ExecuteModal();
                        action.Form.Closed += delegate(object sender1, EventArgs e1)
                        {
                            this.Form.grid.Pager.Refresh();
                        };
                    }
                }));
        }

        /// <summary>
        /// 删除同步数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doDelSync(object sender, EventArgs e)
        {
            IList selectedItems = this.Form.grid.SelectedItems;
            if (selectedItems.Count == 0)
                return;
            string typeids = AppUtilsClient.convertListToString(selectedItems, "typeid");
            // The delete starts only after the user confirms.
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n您是否要删除选中的同步信息？",
            delegate()
                {
                    this.Service.delSyncData(typeids, delegate()
                  {
                      // The grid is refreshed only after the user closes the success message.
                      MessageBox.Show("【系统提示】\n\n删除同步数据成功！",
                                delegate() { this.Form.grid.Pager.Refresh(); });
                  });
                });
        }
        #endregion
    }
}
