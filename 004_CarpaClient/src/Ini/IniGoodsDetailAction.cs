/*
 * Controls the page for the downloaded goods-detail ledger. CreateForm loads the form from its
 * GAML file, and Initialize, after the base setup, switches the form's grid to the standard dress
 * display mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaServer.Ini.Proxy;

namespace CarpaClient.Ini
{
	/// <summary>
	/// 一零一一  初始化下载的商品明细流水账 的操作类
	/// </summary>
    public class IniGoodsDetailAction : PageAction<IniGoodsDetailForm, IniGoodsDetailServiceProxy>
    {
        public IniGoodsDetailAction(IniGoodsDetailForm form)
            : base(form)
        {
        }

        public IniGoodsDetailAction()
        {
        }

        protected override IniGoodsDetailForm CreateForm()
        {
            return GamlReader.LoadForm<IniGoodsDetailForm>("Ini/IniGoodsDetail.gaml");
        }

        #region 初始化
        /// <summary>
        /// 初始化时自动添加的事件处理定义
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Runs after base.Initialize(), so this is the last display mode the grid receives
            // during initialization.
            Form.grid.DisplayMode = DressDisplayMode.Standard;
        }
        #endregion

    }
}
