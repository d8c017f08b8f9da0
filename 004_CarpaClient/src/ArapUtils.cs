/*
 * Opens the trading-unit detail page for the row selected in a grid, passing that row's typeid as
 * the only page parameter and showing the page modally.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient
{
    public class ArapUtils
    {
        #region 应收应付往来明细账
        /// <summary>
        /// 应收应付往来明细账显示明细账
        /// </summary>
        public static void ShowBtypeDetail(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;
            // A non-zero sonnum marks a row with sub-units beneath it, so only leaf rows open the
            // page; an empty selection is ignored without a message.
            if (row.GetValue<int>("sonnum") != 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("只能查看具体往来单位的信息！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.ArapBtypeInfoAction));
            action.PageParams["typeid"] = row["typeid"];
            action.ExecuteModal();
        }
        #endregion
    }
}
