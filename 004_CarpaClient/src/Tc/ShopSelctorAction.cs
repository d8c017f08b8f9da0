/*
 * Picks a production workshop from a grid configured with ID 905. Confirming or double-clicking a
 * row copies its menid and menname into PageParams and closes the form with DoOk.
 */
using CarpaServer.Tc.Proxy;
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Common;

namespace CarpaClient.Tc
{
    /// <summary>
    /// 生产车间选择
    /// </summary>
    public class ShopSelctorAction : PageAction<ShopSelctorForm, ShopSelctorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.Grid.ConfigID = 905;
        }

        /// <summary>
        /// 确认选择
        /// </summary>
        internal void DoConfirm(object sender, EventArgs e)
        {
            var result = Form.Grid.SelectedRowData;
            // With no selected row the form stays open and PageParams is unchanged.
            if (result == null) return;

            PageParams["menid"] = result.GetValue<string>("menid");
            PageParams["menname"] = result.GetValue<string>("menname");

            Form.DoOk();
        }

        /// <summary>
        /// 双击某一行
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoConfirm(sender, e);
        }
    }
}
