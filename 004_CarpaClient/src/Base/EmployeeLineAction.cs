/*
 * Runs an employee list page. Initialize sets the report visibility of the "tichengrate" column
 * from the service and enables or disables the buttons from the Limit flags. The handlers act on
 * the grid's selected row through its "typeid": they open it through BaseUtilsClient, or delete it
 * only when the server reports no related records. Rows are colored by their "deleted" value, and
 * BaseDelete hands deletion requests straight to the service.
 */
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using System.IO;
using CarpaServer.Base.Proxy;
using System.Windows.Resources;
using System.Windows;

namespace CarpaClient.Base
{
    public class EmployeeLineAction : ReportBasePager<EmployeeLineForm, EmployeeLineServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize with this action as its argument. The view, edit and delete
        /// handlers use it, so they rely on Initialize having run first.
        /// </summary>
        private BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            // GetSerVisible's result decides whether the "tichengrate" column appears in reports.
            this.Form.grid.Columns["tichengrate"].ReportVisible = this.Service.GetSerVisible();
            this.CheckLimit();
        }

        /// <summary>
        /// btnEdit and the enableEdit value both take the same edit flag, so they always agree.
        /// </summary>
        private void CheckLimit()
        {
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_EDIT;
            this.Form.enableEdit.Value = Limit.LIMIT_EMPLOYEE_BASE_EDIT;
            this.Form.btnView.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE;
            this.Form.btndelete.IsEnabled = Limit.LIMIT_EMPLOYEE_BASE_DELETE;

        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_BASE_PRINT;
        }

        /// <summary>
        /// Returns silently when no row is selected. It differs from doEdit only in the fourth
        /// doEdit argument: false here and true there. Both calls pass "E" and the row's typeid.
        /// </summary>
        public void doView(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            string id = row["typeid"].ToString();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeEditAction));
            baseClient.doEdit(this.Form, "E", id, false, "", "");
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            string id = row["typeid"].ToString();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EmployeeEditAction));
            baseClient.doEdit(this.Form, "E", id, true, "", "");
        }

        public void doDelete(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            string id = row["typeid"].ToString();
            // The server returns the count under "relationcount". For example, a count of 2 stops
            // the delete with an error message, while a count of 0 lets baseClient.doDelete remove
            // the grid row.
            IHashObject countData = this.Service.getRelationCount(id);
            long relationcount = Convert.ToInt64(countData["relationcount"]);
            if (relationcount > 0)
            {
                UIUtils.CheckError(true, "该职员已关联往来单位，不能进行删除操作");
            }
            else baseClient.doDelete(this.Form.grid);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool IfOnlyReceived = false;
            // Adds "ifhavestop" with "false" when the row lacks that key, so the tooltip helper
            // finds it.
            if (!((e.RowData as IHashObject).ContainsKey("ifhavestop")))
                (e.RowData as IHashObject).Add("ifhavestop", "false");

            SetTipBaseTraveler TipBaseTraveler = new SetTipBaseTraveler(IfOnlyReceived);
            TipBaseTraveler.SetTipBase(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Only rows whose "deleted" value is 1 get the stop color; every other row keeps its
            // normal text color.
            if ((e.RowData as IHashObject).GetValue<Int32>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }

        /// <summary>
        /// A double-click opens the row read-only, through doView.
        /// </summary>
        public void doRowDbClick(object sender, EventArgs e)
        {
             this.doView(sender, e);
        }

        public void GetPath(string typeid,WebServiceSucceedEventHandler<string> onSuccess)
        { 
        
        }
        /// <summary>
        /// Hands the row, pager id and callback to the service's Delete without checks.
        /// </summary>
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Service.Delete(obj, pagerId, onSuccess); 
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        { 
        
        }
        public EmployeeLineAction(EmployeeLineForm form): base(form)
        {
        }
        public EmployeeLineAction()
        {
        }

        /// <summary>
        /// Loads the form layout from "Base/EmployeeLine.gaml".
        /// </summary>
        protected override EmployeeLineForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeLineForm>("Base/EmployeeLine.gaml");
        }
    }
}
