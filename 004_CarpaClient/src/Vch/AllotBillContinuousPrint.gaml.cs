/*
 * Drives a continuous-print report page. Export and print are each allowed only when the matching
 * permission holds and the user setting for the page's type is on: PrintDraft for "draft",
 * PrintOrder otherwise. PrintRunner, wrapping this form in a GoodsBillUI, builds the report's
 * detail rows, and showexplain displays numbered usage notes.
 */
using System;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Collections;
using System.Xml.Serialization;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaClient.Common;

namespace CarpaClient.Vch
{
    public class AllotBillContinuousPrintAction : ReportBasePager<AllotBillContinuousPrintForm, AllotBillContinuousPrintServiceProxy>
    {
        #region UI获取

        public override void Initialize()
        {
            base.Initialize();
            Form.grid2.ApplyTemplate();
        }

        /// <summary>
        /// 是否允许导出
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Any type other than "draft", including a missing one, is checked against the
            // PrintOrder setting.
            string type = PageParams.GetValue<string>("type");
            if (type == "draft")
            {
                return Limit.LIMIT_ALLOT_EXPORT && UserConfig.PrintDraft;
            }
            else
            {
                return Limit.LIMIT_ALLOT_EXPORT && UserConfig.PrintOrder;
            }
        }

        public override bool PrintLimit()
        {
            string type = PageParams.GetValue<string>("type");
            if (type == "draft")
            {
                return Limit.LIMIT_ALLOT_PRINT && UserConfig.PrintDraft;
            }
            else
            {
                return Limit.LIMIT_ALLOT_PRINT && UserConfig.PrintOrder;
            }
        }
        
        /// <summary>
        /// 打印
        /// </summary>
        public void DoMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
           
        }

        public void DoInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // A new runner is built on every call and fills the report's detail list from this
            // form's data.
            PrintRunner runner = new PrintRunner(new GoodsBillUI(Form));
            runner.doInitReportDetailList(sender, e);
        }
        #endregion

        public void showexplain(object sender, EventArgs e)
        {
            string[] message = new string[] { "当前连续打印功能支持的单据类型包括：零售单、零售退货单、销售出库单、销售退货单、赠送单、采购入库单、采购退货单、获赠单、同价调拨单。", "每次连续打印只能选择一种单据类型", "连续打印一次最多可以打印100张单据", "连续打印同原始单据一样可以使用“自定义模板”功能，且能共享模板" };
            // When the serial check passes, an extra note is put first, so the remaining notes
            // move down one number.
            if (AppUtilsClient.CheckCanSerial())
            {
                message = new string[] { "当前不支持序列号的连续打印", "当前连续打印功能支持的单据类型包括：零售单、零售退货单、销售出库单、销售退货单、赠送单、采购入库单、采购退货单、获赠单、同价调拨单。", "每次连续打印只能选择一种单据类型", "连续打印一次最多可以打印100张单据", "连续打印同原始单据一样可以使用“自定义模板”功能，且能共享模板" };
            }
            string str = "连续打印使用说明：";
            // Notes are numbered from 1, each on its own line after the heading, for example "1."
            // followed by the first note. The whole text is then shown through CheckError with a
            // true condition.
            for (int i = 1; i <= message.Length; i++)
            {
                str = str + "\n" + i.ToString() + "." + message[i - 1];
            }
            UIUtils.CheckError(true, str);
        }

        public AllotBillContinuousPrintAction(AllotBillContinuousPrintForm form)
			: base(form)
		{
		}

		public AllotBillContinuousPrintAction()
			: base() { }

		/// <summary>
		/// 创建Form
		/// </summary>
		/// <returns></returns>
		protected override AllotBillContinuousPrintForm CreateForm()
		{
			return GamlReader.LoadForm<AllotBillContinuousPrintForm>("Vch/AllotBillContinuousPrint.gaml");
		}
    }
}
