/*
 * Drives a paged report form whose layout is read from a GAML file, with export and print allowed
 * according to two permission flags. Double-clicking a row, or the detail action, reads the
 * selected row's bill id and looks up a page address and size. It then opens that page as a modal
 * window. When the window closes, the grid's pager is refreshed.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Test.DIYsys.Proxy;
using CarpaClient.Common;
using SelneFen.Test.DIYsys;

namespace CarpaClient.Test.DIYsys
{
    public class DiyHistoryAction : ReportBasePager<DiyHistoryForm, DiyHistoryServiceProxy>
    {
        #region 初始化表单（按顺序执行）

        public override void Initialize()
        {
            base.Initialize();
        }

        #region 打印、导出权限
        /// <summary>
        /// 是否具有导出权限
        /// </summary>
        /// <returns>是否具有导出权限</returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DIYPEIZHI_BILL_EXPORT;
        }
        /// <summary>
        /// 是否具有打印权限
        /// </summary>
        /// <returns>是否具有打印权限</returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_DIYPEIZHI_BILL_PRINT;

        }
        #endregion
        #endregion

        #region 按钮事件

        public void doRowDbClick(object sender, EventArgs e)
        {
            doShowDetail(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {    
            // The value 11 is only used as the key passed to doReturnVchUrl, which returns the
            // url, width and height of the page to open.
            int vch = 11;
            
            IHashObject hobj = Form.grid.SelectedRowData;
           
            // With no selected row the method returns quietly and shows no error.
            if (hobj == null) return;
            object billnumberid = hobj["billnumberid"];

            IHashObject ihs = CommonUtils.doReturnVchUrl(vch);

            // An empty url means no page was found for the key, so an error is reported instead of
            // opening a window.
            if (ihs["url"].ToString() == "")
            {
                UIUtils.CheckError(true, "没有找到单据链接地址！");
            }
            else
            {
                HashObject hspara = new HashObject();
                // The opened page receives showsourcebill set to "1" and the selected row's
                // billnumberid under the key BillnumberId.
                hspara.Add("showsourcebill", "1");
                hspara.Add("BillnumberId", billnumberid);
                double w = Convert.ToDouble(ihs["width"]);
                double h = Convert.ToDouble(ihs["height"]);
                try
                {
                    Form frm = PageManager.ShowModal(ihs["url"].ToString(), hspara, w, h);
                    // Refreshing the pager on close makes the grid reload after the modal window
                    // is dismissed.
                    frm.Closed += new EventHandler(form_Closed);
                }
                catch (Exception E)
                {
                    // Failures while opening the window are shown as full exception text in a
                    // message box rather than rethrown.
                    System.Windows.MessageBox.Show(E.ToString());
                }
            }
        }

        private void form_Closed(object sender, EventArgs e)
        {
            Form.grid.Pager.Refresh();
        }

        #endregion




        public DiyHistoryAction(DiyHistoryForm form)
            : base(form)
        {
        }
        public DiyHistoryAction()
        {
        }
        protected override DiyHistoryForm CreateForm()
        {
            return GamlReader.LoadForm<DiyHistoryForm>("Test/DIYsys/DiyHistory.gaml");
        }
    }
}
