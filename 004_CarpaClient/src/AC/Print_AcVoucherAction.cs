/*
 * Runs a voucher print report screen. It loads the form from a gaml description and limits the
 * print-more button. It applies templates to both grids. During report style setup it registers a
 * locally saved style and asks the server for a style index, then shows or hides the second grid's
 * afullname column from that index. Help text for continuous printing goes to UIUtils.CheckError
 * with a true condition.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.AC.Proxy;
using Carpa.Silverlight;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
namespace CarpaClient.AC
{
    public class Print_AcVoucherAction : ReportBasePager<Print_AcVoucherForm,Print_AcVoucherServiceProxy>
    {
        public override void Initialize()
        {

            base.Initialize();
            ///按钮附加权限
            this.Form.btnPrintMore.AllowExport = false;
            // Export is always off, while printing depends on the voucher search print limit.
            this.Form.btnPrintMore.AllowPrint = Limit.LIMIT_VOURCH_SEARCH_PRINT;
            ///加载表格的模板
            this.Form.grid.ApplyTemplate();
            this.Form.grid2.ApplyTemplate();
        }
        public void doShowMsg(Object sender,EventArgs e)
        {
            ///连续打印功能使用说明
            string msg = @"连续打印使用说明：
 1.连续打印一次最多可以打印100张单据";
            UIUtils.CheckError(true, msg);
        }

        /// <summary>
        /// 与表格有关的初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            /// 表格样式本地保存
            string[] names ={ "保存科目名称" };
            foreach (string defname in names)
            {
                // A style index above 0 means the style already exists, so it is skipped. An
                // AppendStyle result of -1 also skips SetStyleIndex.
                if (e.GetStyleIndex(defname) > 0)
                    continue;
                /// 先向服务端添加表格样式
                if (e.AppendStyle(defname) == -1)
                    continue;
                e.SetStyleIndex(defname);
            }

            try
            {
                // 1.根据账套信息设置凭证配置保存的位置
                HashObject param = new HashObject();
                param["stypeindex"] = -1;
                param["type"] = 2;
                // The server's answer becomes the style index. Any exception lands in the catch
                // below.
                e.StyleIndex = Service.doUpdateVoucherStypeIndex(param);

            }
            catch
            {
                // The fallback is 2 when the server call fails, so afullname stays visible.
                e.StyleIndex = 2;
            }

            // Only index 0 hides afullname; any other value shows it.
            if (e.StyleIndex == 0) Form.grid2.Columns["afullname"].IsVisible = false;
            else Form.grid2.Columns["afullname"].IsVisible = true;

        }

        public void DoMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
        }
        public void DoInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
        }
        #region 构造函数
        public Print_AcVoucherAction(Print_AcVoucherForm form)
            : base(form)
        {
        }

        public Print_AcVoucherAction() { }
        #endregion

        #region 加载界面描述
        protected override Print_AcVoucherForm CreateForm()
        {
            // The form layout comes from the AC/Print_AcVoucher.gaml resource.
            return GamlReader.LoadForm<Print_AcVoucherForm>("AC/Print_AcVoucher.gaml");
        }
        #endregion
    }
}
