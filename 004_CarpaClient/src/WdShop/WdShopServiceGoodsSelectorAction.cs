/*
 * Lets the user pick a service item from a grid and confirm it. QueryClick reloads the grid's
 * pager, passing the form's saved data as the query input. EnterPress and SubOk run the same check
 * that a row is selected before closing the form with OK.
 */
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using System;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;
using Carpa.Collections;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 服务项目Action。
    /// </summary>
    public class WdShopServiceGoodsSelectorAction : PageAction<WdShopServiceGoodsSelectorForm, WdShopServiceGoodsSelectorServiceProxy>
    {
        public WdShopServiceGoodsSelectorAction(WdShopServiceGoodsSelectorForm form)
            : base(form)
        {
        }

        public WdShopServiceGoodsSelectorAction()
        {
        }

        protected override WdShopServiceGoodsSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<WdShopServiceGoodsSelectorForm>("WdShop/WdShopServiceGoodsSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void EnterPress(object sender, CancelEventArgs e)
        {
            IHashObject mainrow = Form.grid.SelectedRowData;
            // The condition passed is fixed to true, so the select-a-row error is raised whenever
            // no row is selected.
            if (mainrow == null)
                UIUtils.CheckError(true, "请选择数据行！");

            Form.DoOk();
        }

        internal void SubOk(object sender, EventArgs e)
        {
            IHashObject mainrow = Form.grid.SelectedRowData;
            // This is the same rule as for the Enter key: with no selected row, an error is
            // reported.
            if (mainrow == null)
                UIUtils.CheckError(true, "请选择数据行！");

            Form.DoOk();
        }

        internal void QueryClick(object sender, EventArgs e)
        {
            Form.grid.Pager.Refresh(Form.SaveData());
        }
    }
}
