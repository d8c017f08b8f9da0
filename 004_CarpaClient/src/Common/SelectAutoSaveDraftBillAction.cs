/*
 * Lists auto-saved draft bills in a paged grid. The user can filter them by date, delete one, or
 * pick one. doQuery clones the pager's conditions, replaces the two dates and refreshes the grid.
 * doDelAutoBill asks the service to delete the selected bill and refreshes the grid in the
 * completion callback. doConfirm puts the selected row in ReturnRowData and then closes the form
 * with DoOk, so the caller reads ReturnRowData once Ok fires.
 */
#region using

using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Galbenia.Common;
using System.Windows;


#endregion

namespace CarpaClient.Common
{
    /// <summary>
    /// 自动保存草稿单据选择页面的动作类。
    /// </summary>
    public class SelectAutoSaveDraftBillAction : PageAction<SelectAutoSaveDraftBillForm, SelectAutoSaveDraftBillServiceProxy>
    {
        /// <summary>
        /// Holds the row picked in doConfirm. It stays null until a row is confirmed.
        /// </summary>
        private IHashObject _rowData;
        /// <summary>
        /// Read by the opener after the form closes with Ok. doConfirm returns before DoOk when no
        /// row is selected, so an Ok from this method always comes with a non-null value here.
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return _rowData; }
            set { _rowData = value; }
        }

        #region Action livecycle events
        /// <summary>
        /// 业务成员变量，该方法在Initialize过程中被执行。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion


        /// <summary>
        /// 删除自动保存单据
        /// </summary>
        /// <param name="sender">事件发起对象</param>
        /// <param name="e">事件参数</param>
        internal void doDelAutoBill(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;

            // With no row selected, the click does nothing.
            if (row == null)
                return;

            // A row without billguid sends an empty string. The grid refresh runs only in the
            // callback, after the service call has finished, so the list never shows the deleted
            // bill.
            this.Service.delAutoSaveDraftBill(row.GetValue<string>("billguid", ""), delegate()
            {
                this.Form.grid.Pager.Refresh();
            });
        }

        /// <summary>
        /// 自动保存单据选择--确定
        /// </summary>
        /// <param name="sender">事件发起对象</param>
        /// <param name="e">事件参数</param>
        internal void doConfirm(object sender, EventArgs e)
        {
            SelectAutoSaveDraftBillForm form = this.Form;
            Galbenia.Windows.Controls.DataGrid grid = form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid");
            IHashObject rowdata = grid.SelectedRowData;          

            if (rowdata == null)
                return;

            // The bill type comes from a hidden field on the form, not from the selected row.
            string billType = form.GetControl<HiddenField>("billtype").Value.ToString();
            
            IHashObject param = new HashObject
            {
                { "billguid", rowdata["billguid"] },
                { "billtype", billType },
                { "ifaudit", "0" }
            };

            // This must be set before DoOk so that any Ok handler already sees the chosen row.
            this.ReturnRowData = rowdata;
            form.DoOk();
        }

        /// <summary>
        /// 查询自动保存单据
        /// </summary>
        /// <param name="sender">事件发起对象</param>
        /// <param name="e">事件参数</param>
        internal void doQuery(object sender, EventArgs e)
        {
            // Cloning keeps the pager's stored conditions unchanged until Refresh receives the new
            // set. Other conditions are carried over, and only the two dates are overwritten.
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();

            //修改为传递字符串进行查询日期部分
            IHashObject param = new HashObject();
            queryParams["startDate"] = DateUtils.DateToStr(this.Form.startDate.Value);
            queryParams["endDate"] = DateUtils.DateToStr(this.Form.endDate.Value);
            //执行查询
            this.Form.grid.Pager.Refresh(queryParams);

        }



        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form">整单表单</param>
        public SelectAutoSaveDraftBillAction(SelectAutoSaveDraftBillForm form)
            : base(form)
        {
        }
        /***** 需要手动添加的代码 *****/
        public SelectAutoSaveDraftBillAction()
        {
        }

        protected override SelectAutoSaveDraftBillForm CreateForm()
        {
            //需要加载的gaml文件
            return GamlReader.LoadForm<SelectAutoSaveDraftBillForm>("Common/SelectAutoSaveDraftBill.gaml");
        }

    }
}
