/*
 * Drives a paged grid of area records served by AreaQueryResultServiceProxy and shown in an
 * AreaQueryResultForm loaded from the Base/AreaQueryResult.gaml layout. Initialize must run first:
 * it creates the shared BaseUtilsClient helper that the view, edit and delete handlers rely on,
 * copies the parid page parameter into the form and applies the Limit flags to the buttons. Grid
 * event handlers number the rows, show tips and colour deleted rows, and BaseDelete forwards a
 * delete to the service with the caller's callback.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaServer.Common;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaClient.Base
{
    public class AreaQueryResultAction : ReportBasePager<AreaQueryResultForm, AreaQueryResultServiceProxy>, BaseIntf
    {
        private BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            // baseClient is created after base.Initialize and before any handler can use it, so
            // doView, doEdit and doDelete would throw if they ran before Initialize.
            baseClient = new BaseUtilsClient(this);
            Form.parid.Value = PageParams.GetValue<string>("parid");
            CheckLimit();
        }

        private void CheckLimit()
        {
            // The edit flag both enables the button and is stored in the form's enableEdit value,
            // so the form can read it too; view and delete only toggle their buttons.
            Form.btnEdit.IsEnabled = Limit.LIMIT_AREA_BASE_EDIT;
            Form.enableEdit.Value = Limit.LIMIT_AREA_BASE_EDIT;
            Form.btnView.IsEnabled = Limit.LIMIT_AREA_BASE;
            Form.btnDelete.IsEnabled = Limit.LIMIT_AREA_BASE_DELETE;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_AREA_BASE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_AREA_BASE_PRINT;
        }
        public void doView(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            // With no selected row nothing happens; otherwise the row's typeid opens an "AreaType"
            // record with editing off (false).
            if (rowdata == null) return;
            string typeid = rowdata["typeid"].ToString();
            baseClient.doEdit(Form, "AreaType", typeid, false, "","");
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            string typeid = rowdata["typeid"].ToString();
            // Same path as doView, but passes true so the record opens editable.
            baseClient.doEdit(Form, "AreaType", typeid, true, "","");
        }

        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            new GetRowNoTraveler().GetRowNo(sender, e);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool isStop = false;
            new SetTipBaseTraveler(isStop).SetTipBase(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Only rows whose deleted field equals 1 get the stop colour; the cast assumes RowData
            // is an IHashObject, otherwise the call on null throws.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double-click opens the read-only view, whatever the edit permission is.
            doView(sender, e);
        }

        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
        }

        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends the given row object and pager id to the service; the result arrives through
            // onSuccess.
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
        public AreaQueryResultAction(AreaQueryResultForm form)
            : base(form)
        {
        }

        public AreaQueryResultAction() { }


        protected override AreaQueryResultForm CreateForm()
        {
            // The form comes from the layout file, so its controls such as grid and parid are
            // defined there.
            return GamlReader.LoadForm<AreaQueryResultForm>("Base/AreaQueryResult.gaml");
        }
    }
}
