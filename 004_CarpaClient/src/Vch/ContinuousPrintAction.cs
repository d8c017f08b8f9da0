/*
 * Continuous print report page: it loads its layout, prepares the second grid's template and
 * decides export and print rights. Export is always off, and printing needs both the sale print
 * right and the print-order user setting. ShowExplain builds the numbered usage notes, adding a
 * serial-number note first when AppUtilsClient.CheckCanSerial returns true, and shows them in an
 * error box; it is internal static so other print screens can call it.
 */
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System;
using CarpaClient.Service;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using CarpaClient;

namespace CarpaClient.Vch
{
    public class ContinuousPrintAction : ReportBasePager<ContinuousPrintForm, ContinuousPrintServiceProxy>
    {
        public ContinuousPrintAction(ContinuousPrintForm form)
            : base(form)
        {
        }

        public ContinuousPrintAction()
        {
        }

        protected override ContinuousPrintForm CreateForm()
        {
            return GamlReader.LoadForm<ContinuousPrintForm>("Vch/ContinuousPrint.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The second grid's template is applied at setup.
            base.Form.grid2.ApplyTemplate();
        }

        /// <summary>
        /// 是否允许导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Export is never allowed on this page.
            return false;
        }

        /// <summary>
        /// 是否允许打印
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // Printing needs both the sale print right and the user's print-order setting.
            return Limit.LIMIT_SALE_PRINT && UserConfig.PrintOrder;
        }

        /// <summary>
        /// GRID工具栏调出查询录查询主体数据域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoMasterData(object sender, ReportGetMasterDataEventArgs e)
        {

        }

        /// <summary>
        /// 打开联查明细表、汇总表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {

        }

        /// <summary>
        /// 查看单据连续打印说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void showexplain(object sender, EventArgs e)
        {
            ShowExplain();
        }

        /// <summary>
        /// 连续打印使用说明(单据连续打印共用)
        /// </summary>
        internal static void ShowExplain()
        {
            // Default notes shown when serial numbers are not enabled.
            string[] exes = new string[]
            {
                "当前连续打印只支持销售出库单、同价调拨单两种单据类型",
		        "每次连续打印只能选择一种单据类型",
                "连续打印一次最多可以打印100张单据",
                "连续打印同原始单据一样可以使用“自定义模板”功能，且能共享模板"
            };

            // When serial numbers are enabled, a note that they cannot be printed continuously is
            // placed first.
            if (AppUtilsClient.CheckCanSerial())
            {
                exes = new string[]
                {
                    "当前不支持序列号的连续打印",
                    "当前连续打印只支持销售出库单、同价调拨单两种单据类型",
		            "每次连续打印只能选择一种单据类型",
                    "连续打印一次最多可以打印100张单据",
                    "连续打印同原始单据一样可以使用“自定义模板”功能，且能共享模板"
                };
            }
            string strexe = "连续打印使用说明：";
            // Notes are numbered from 1, e.g. the first line after the heading is "1." followed by
            // the first note.
            for (int i = 1; i <= exes.Length; i++)
            {
                strexe = strexe + "\n" + i + "." + exes[i - 1];
            }
            // CheckError with true is used to display the text in a message box.
            UIUtils.CheckError(true, strexe);
        }
    }
}
