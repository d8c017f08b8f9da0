/*
 * Binds the controls of the WmsBtype sync page to fields and attaches the sync, delete-sync,
 * show-all and not-uploaded buttons to WmsBtypeAction handlers. The print button and print panel
 * are fetched but get no handlers here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaClient.Controls;

namespace CarpaClient.WMS.BaseSync
{
    public class WmsBtypeForm : Galbenia.Windows.Controls.Form
    {
        #region 代码生成内容

        internal CarpaClient.Controls.RFGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnSync;
        internal Galbenia.Windows.Controls.Button btnDelSync;
        internal Galbenia.Windows.Controls.Button btnShowAll;
        internal Galbenia.Windows.Controls.Button btnShowNotUpload;

        protected override void InitializeAction()
        {
            // Each control is looked up by its name in the gaml layout, so renaming one there
            // means changing the string here as well.
            this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnSync");
            this.btnDelSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelSync");
            this.btnShowAll = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowAll");
            this.btnShowNotUpload = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowNotUpload");

            // The cast throws InvalidCastException if the form's action is not a WmsBtypeAction.
            WmsBtypeAction formEvent = (WmsBtypeAction)this.Action;
            // 单击 同步
            this.btnSync.Click += formEvent.doSync;
            // 单击 删除同步
            this.btnDelSync.Click += formEvent.doDelSync;
            //显示 全部
            this.btnShowAll.Click += formEvent.doShowAll;

            //未上传
            this.btnShowNotUpload.Click += formEvent.doShowNotUpload;



        }
        #endregion
    }
}
