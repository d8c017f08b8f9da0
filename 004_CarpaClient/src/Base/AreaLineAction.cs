/*
 * Runs a paged list of area types. Initialize sets the parent id from the page parameters and
 * enables the view, edit and delete buttons from the area permissions. View, double-click and edit
 * all open the AreaType editor through one BaseUtilsClient, differing only in one flag. Deletion
 * goes through the same helper, which is given this action as its BaseIntf. Rows marked deleted
 * are drawn in the stop colour.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class AreaLineAction : ReportBasePager<AreaLineForm, AreaLineServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize with this action, so the view, edit and delete handlers need
        /// Initialize to have run first.
        /// </summary>
        BaseUtilsClient baseClient;

        public AreaLineAction(AreaLineForm form)
            : base(form)
        {
            
        }

        public AreaLineAction()
        {
            
        }

        protected override AreaLineForm CreateForm()
        {
            return GamlReader.LoadForm<AreaLineForm>("Base/AreaLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            Form.parid.Value = PageParams.GetValue<string>("parid");
            CheckLimit();
        }

        private void CheckLimit()
        {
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
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            string typeid = row["typeid"].ToString();
            // Same call as doEdit except that the fourth argument is false instead of true.
            baseClient.doEdit(Form, "AreaType", typeid, false, "", "");
        }
        
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            string typeid = row["typeid"].ToString();
            baseClient.doEdit(Form, "AreaType", typeid, true, "", "");
        }

        public void doDelete(object sender, EventArgs e)
        {
            // After deleting, if a row is still selected, parid is reset to the first row's parid,
            // or to "00000" when the grid has no rows.
            baseClient.doDelete(Form.grid);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount != 0 ? ((IHashObject)Form.grid.FindRowData(0))["parid"].ToString() : "00000";
            }
        }

        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            GetRowNoTraveler textView = new GetRowNoTraveler();
            textView.GetRowNo(sender, e);
        }

        

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool showStoped = false;
            // Ensures the row has ifhavestop, defaulting to "false", before the tooltip traveler
            // reads it; showStoped stays false.
            if (!(e.RowData as IHashObject).ContainsKey("ifhavestop"))
                (e.RowData as IHashObject).Add("ifhavestop", "false");
            SetTipBaseTraveler fests = new SetTipBaseTraveler(showStoped) ;
            fests.SetTipBase(sender, e);
        }

        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // A deletion requested through BaseIntf goes straight to the service proxy with the
            // pager id and callback.
            Service.Delete(obj, pagerId, onSuccess);
            
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject currentData = (e.RowData as IHashObject);
            // Rows whose deleted value is 1 are drawn in the text colour from
            // BaseUtilsClient.stopColor().
            if (currentData.GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double-click does the same as the view button.
            doView(sender, e);
        }

        public void getAtypesLimits(string parid, string type, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> result)
        {
            return;
        }
    }
}
