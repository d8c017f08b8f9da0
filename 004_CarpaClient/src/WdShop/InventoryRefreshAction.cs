/*
 * Saves a real-time inventory refresh setting. DoOk sends the page parameters to the service and
 * waits for a boolean result. On success it shows a success message and calls Form.DoOk. On
 * failure it shows a failure message without calling Form.DoOk.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.WdShop;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 库存实时更新配置窗体执行器类
    /// </summary>
    public class InventoryRefreshAction : PageAction<InventoryRefreshForm, InventoryRefreshServiceProxy>
    {
        #region 初始化

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion
        internal void DoOk(object sender, EventArgs e)
        {
            // PageParams is passed as it is, and no form control values are read here. The result
            // comes back later through OnInventoryRefreshed.
            Service.InventoryRefresh(PageParams, OnInventoryRefreshed);
        }

        /// <summary>
        /// 保存结果处理
        /// </summary>
        /// <param name="result">是否保存成功</param>
        private void OnInventoryRefreshed(bool result)
        {
            // Only a true result calls Form.DoOk; a false result shows the failure message and
            // does nothing else.
            if (result)
            {
                MessageBox.Show("库存实时更新配置保存成功！");
                Form.DoOk();
            }
            else
            {
                MessageBox.Show("库存实时更新配置保存失败！");
            }
        }

        #region 构造方法

        /// <summary>
        /// 初始化库存实时更新配置执行器类
        /// </summary>
        /// <param name="form">库存实时更新配置窗体</param>
        public InventoryRefreshAction(InventoryRefreshForm form)
            : base(form)
        { }

        /// <summary>
        /// 初始化库存实时更新配置执行器类
        /// </summary>
        public InventoryRefreshAction()
            : base()
        { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns>窗体</returns>
        protected override InventoryRefreshForm CreateForm()
        {
            return GamlReader.LoadForm<InventoryRefreshForm>(@"WdShop/InventoryRefresh.gaml");
        }
        #endregion
    }
}
