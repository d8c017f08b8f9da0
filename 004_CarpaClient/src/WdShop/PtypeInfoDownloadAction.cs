/*
 * Pulls product records from the service into a grid, then saves the rows the user selects.
 * doDownload clears the grid and fills it from the DoSyncDownPtype callback. doSave checks that
 * something is selected, asks for confirmation, shows a waiting indicator and sends the selection
 * to doSaveErpPtyp. An empty result string counts as success and triggers a fresh download through
 * ShowDownloadResult, while any other string is shown as the error message.
 */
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
    /// 商品信息下载
    /// </summary>
    public class PtypeInfoDownloadAction : PageAction<PtypeInfoDownloadForm, PtypeInfoDownloadServiceProxy>
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        
        /// <summary>
        /// 商品信息下载
        /// </summary>
        internal void doDownload(object sender, EventArgs e)
        {
            // The grid is cleared before the request, so old rows are not left on screen while the
            // download runs.
            this.Form.grid.DataSource = null;
            this.Service.DoSyncDownPtype(resultList =>
            {
                // A null or empty list raises the "no product information" message, and the grid
                // stays cleared.
                UIUtils.CheckError(resultList == null || resultList.Count < 1, "没有任何商品信息！>_<!!!");
                this.Form.grid.DataSource = resultList;
            });
        }
        
        /// <summary>
        /// 保存
        /// </summary>
        internal void doSave(object sender, EventArgs e)
        {
            var list = this.Form.grid.SelectedItems;
            // A null or empty selection stops the save before the confirmation prompt appears.
            UIUtils.CheckError(list == null || !(list.Count > 0), "请选择要保存的商品信息！");
            MessageBoxConfirm.ConfirmOk("您当前选择的商品将同步到ERP中并进行同步操作，数据量大时将有所耗时，请确认！", () =>
            {
                (this.Service).ShowWaiting(this.Form, "请稍候...");
                this.Service.doSaveErpPtyp(list, result =>
                {
                    // A null or empty result means the save succeeded, and any other text is shown
                    // to the user as the error.
                    if (String.IsNullOrEmpty(result))
                    {
                        // 成功保存商品时显示提示框
                        MessageBox.Show("保存商品成功！", () =>
                        {
                            this.Form.grid.DataSource = null;
                            // Inside the success message's callback, the grid is cleared and
                            // products are downloaded again. ShowDownloadResult applies the same
                            // empty-list check as doDownload.
                            this.Service.DoSyncDownPtype(res => { this.ShowDownloadResult(res); });
                        });
                    }
                    else
                    {
                        // 商品保存失败时显示提示信息
                        MessageBox.Show(result);
                    }
                });
            });
        }

        /// <summary>
        /// 构造页面操作
        /// </summary>
        public PtypeInfoDownloadAction(PtypeInfoDownloadForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造页面操作
        /// </summary>
        public PtypeInfoDownloadAction()
        {
        }

        /// <summary>
        /// 创建页面窗体
        /// </summary>
        protected override PtypeInfoDownloadForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeInfoDownloadForm>("WdShop/PtypeInfoDownload.gaml");
        }

        /// <summary>
        ///商品信息下载成功
        /// </summary>
        private void ShowDownloadResult(IList result)
        {
            UIUtils.CheckError(result == null || result.Count < 1, "没有任何商品信息！>_<!!!");
            this.Form.grid.DataSource = result;
        }
    }
}
