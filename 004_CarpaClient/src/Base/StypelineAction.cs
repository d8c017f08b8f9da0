/*
 * Runs a paged grid of type-"S" records against StypelineServiceProxy, enabling view, edit,
 * delete, export and print from Limit permission flags. Initialize needs base setup first, then
 * creates the BaseUtilsClient helper and applies the limits. View, double-click and edit all pass
 * the selected row's typeid to baseClient.doEdit and differ only in the editable flag. Delete
 * checks the selected row, then hands the grid to baseClient.doDelete.
 */
using System;
using System.Windows;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class StypelineAction
        : ReportBasePager<StypelineForm, StypelineServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Null until Initialize runs, so the handlers below depend on Initialize having been
        /// called.
        /// </summary>
        BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            // Runs after base.Initialize so that Form is already set up when its controls are
            // written.
            InitKtypeLimits();
        }
        public void InitKtypeLimits()
        {
            // The edit permission is stored both as the form value enableEdit and as the Edit
            // button's enabled state.
            Form.enableEdit.Value = Limit.LIMIT_STYPE_BASE_EDIT;
            Form.btnView.IsEnabled = Limit.LIMIT_STYPE_BASE;
            Form.btnEdit.IsEnabled = Limit.LIMIT_STYPE_BASE_EDIT;
            Form.btnDelete.IsEnabled = Limit.LIMIT_STYPE_BASE_DELETE;

        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STYPE_BASE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STYPE_BASE_PRINT;
        }
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            new GetRowNoTraveler().GetRowNo(sender, e);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool readonlytip = false;
            new SetTipBaseTraveler(readonlytip).SetTipBase(sender, e);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            doView(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Assumes RowData is an IHashObject; only rows whose deleted field is exactly 1 get
            // the stop colour, and all others keep the default.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        public void doView(object sender, EventArgs e)
        {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            // With no selected row nothing opens.
            if (selectedRowData == null)
                return;
            String typeid = selectedRowData["typeid"].ToString();
            baseClient.doEdit(Form, "S", typeid, false, "", "");
        }
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if (selectedRowData == null)
                return;

            // CheckError raises the message when its condition is true; a row without a deleted
            // field reads as 0 and may be edited.
            UIUtils.CheckError(selectedRowData.GetValue<int>("deleted", 0) == 1, "停用的分支机构不能修改！");
            String typeid = selectedRowData["typeid"].ToString();
            baseClient.doEdit(Form, "S", typeid, true, "", "");
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject selectedRowData = Form.grid.SelectedRowData;
            if(selectedRowData != null)
                UIUtils.CheckError(selectedRowData.GetValue<string>("typeid", "00001") == "00001", "默认分支机构不能删除!");

            baseClient.doDelete(Form.grid);
        }
        #region BaseIntf 成员

        public void GetPath(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Forwards straight to the service proxy; onSuccess receives its boolean result.
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            
        }

        public void getAtypesLimits(string parid, string type, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> result)
        {
            
        }

        #endregion

        public StypelineAction(StypelineForm form)
            : base(form)
        {
        }
        public StypelineAction()
        {
        }
        protected override StypelineForm CreateForm()
        {
            // The form is built from the Base/Stypeline.gaml markup, not constructed in code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StypelineForm>("Base/Stypeline.gaml");
        }
    }
}
