/*
 * Manages the cash flow item tree: a layered grid, a path label for the current level, and buttons
 * enabled from cash flow permissions. Initialize creates the shared BaseUtilsClient that the add,
 * copy, edit, category and delete handlers go through, so it must run before any of them.
 * Double-clicking a row with children drills one level down and updates the path; double-clicking
 * a leaf opens it for editing. As a BaseIntf it supports deletion through the service, while stop,
 * start and account-type limits throw NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows;
using Carpa.Net;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Base
{                              
    public class Ac_CashMoneyItemsListAction : PageAction<Ac_CashMoneyItemsListForm, ZalmeZa.Base.Proxy.Ac_CashMoneyItemsListServiceProxy>, BaseIntf
    {
        public override void Initialize()                                                                                              
        {                                                                                                                          
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            // The path label starts at the "parid" page parameter, or at "" when none is given.
            Form.typePath.Text = Service.GetPath(PageParams.GetValue<string>("parid", ""));
            btnEnable();
        }

        private void btnEnable()
        {
            Form.btnAddNew.IsEnabled = Limit.LIMIT_CASHFLOW_BASE_ADDNEW;
            Form.btnCopy.IsEnabled  = Limit.LIMIT_CASHFLOW_BASE_ADDNEW;
            Form.btnEdit.IsEnabled = Limit.LIMIT_CASHFLOW_BASE_EDIT;
            Form.btnCatetory.IsEnabled = Limit.LIMIT_CASHFLOW_BASE_ADDSORT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_CASHFLOW_BASE_DELETE;
            // The print and export buttons follow the same permission set as the grid export.
            Form.Ac_CashMoneyItems.AllowPrint = Limit.LIMIT_CASHFLOW_BASE_PRINT;
            Form.Ac_CashMoneyItems.AllowExport = Limit.LIMIT_CASHFLOW_BASE_EXPORT;
            Form.grid.AllowExport = Limit.LIMIT_CASHFLOW_BASE_EXPORT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipAc_CashMoneyItemsTraveler().SetTipAc_CashMoneyItems(sender,e);
        }
        public void RowDoubleClick(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)return;
            // A positive "sonnum" means the row has child items, so the grid moves into that layer
            // and the label shows the row's own path.
            if (Convert.ToInt32(rowdata["sonnum"]) > 0)
            {
                Form.grid.NextLayer();
                Form.typePath.Text = Service.GetPath(rowdata.GetValue<string>("typeid"));
            }
            else
                doEdit(sender, e);
        }
        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            // Keeps the path label in step when the grid changes layer, using the new layer's
            // parent id.
            Form.typePath.Text = Service.GetPath(e.ParentId);
        }
        public void doAdd(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // A selected row at level 1 or lower (read from "leveal") raises the error; with no
            // row selected the add goes on under the top level ("" parent).
            UIUtils.CheckError(rowdata != null && rowdata.GetValue<int>("leveal") <= 1, "不允许新增一级现金流量项目");
            baseClient.doAdd(Form, "Ac_CashMoneyItems", 0, "");
        }
        #region BaseIntf 成员

        public void BaseDelete(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Deletion is forwarded to the service with the pager id; the success callback
            // receives the service's bool result.
            this.Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(Carpa.Collections.IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void BaseStart(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            throw new NotSupportedException();
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Set in Initialize; each editing handler passes the form or grid to it with the
        /// "Ac_CashMoneyItems" key.
        /// </summary>
        BaseUtilsClient baseClient;
        public void doReplicate(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // Copying applies the same level rule as adding.
            UIUtils.CheckError(rowdata != null && rowdata.GetValue<int>("leveal") <= 1, "不允许新增一级现金流量项目");
            baseClient.doReplicate(Form, "Ac_CashMoneyItems");
        }
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)return;
            // Rows with "sysrow" equal to 1 are system items and are reported as not editable.
            UIUtils.CheckError(rowdata.GetValue<int>("sysrow") == 1, "系统项目，不能修改");
            string id = rowdata["typeid"].ToString();;
            baseClient.doEdit(Form, "Ac_CashMoneyItems", id, true, "", "");
        }

        public void doCategory(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)return;
            // An id of 50 or more characters is reported as too deep, e.g. a 45-character id may
            // take a subcategory but a 50-character one is refused; otherwise the new category is
            // added under the selected row's id.
            UIUtils.CheckError((Convert.ToInt32(rowdata["typeid"].ToString().Length) >= 50), "现金流量项目分类不能超过10层！");
            baseClient.doAdd(Form, "Ac_CashMoneyItems", 0, rowdata.GetValue<string>("typeid"));
        }
        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
        }

        #region
        public Ac_CashMoneyItemsListAction(Ac_CashMoneyItemsListForm form)
            : base(form)
        {
        }
        public Ac_CashMoneyItemsListAction()
        {
        }

        #endregion
        protected override Ac_CashMoneyItemsListForm CreateForm()                                                                          
        {                                                                                                                          
            return GamlReader.LoadForm<Ac_CashMoneyItemsListForm>("Base/Ac_CashMoneyItemsList.gaml");                                             
        }
    }

}
