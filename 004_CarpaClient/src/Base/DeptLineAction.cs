/*
 * Drives a paged department list whose buttons are enabled by department permission flags; export
 * and print rights come from the same flags. View and edit pass the selected row's typeid to
 * BaseUtilsClient.doEdit with kind "D". Deletion goes through BaseUtilsClient, which is built with
 * this object. BaseDelete forwards a delete to the service's Delete. Row hooks supply row numbers,
 * tooltips and the color for stopped rows.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using SelneFen.Base;

namespace CarpaClient.Base
{
	public class DeptLineAction : ReportBasePager<DeptLineForm, DeptLineServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize with this action passed in, so it must not be used before
        /// Initialize has run.
        /// </summary>
        BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            this.Form.parid.Value = this.PageParams.GetValue<string>("parid");
            // The permission flags are read once here, after parid has been taken from the page
            // parameters.
            CheckLimit();
        }

        private void CheckLimit()
        {
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_EDIT;
            // enableEdit copies the edit permission into a form value, alongside the button's
            // enabled state.
            this.Form.enableEdit.Value = Limit.LIMIT_DEPARTMENT_BASE_EDIT;
            this.Form.btnView.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE;
            this.Form.btnDelete.IsEnabled = Limit.LIMIT_DEPARTMENT_BASE_DELETE;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPARTMENT_BASE_PRINT;
        }

        public void doView(object sender, EventArgs e)
        {
            IHashObject hsData = this.Form.grid.SelectedRowData;
            if (hsData == null)
            {
                return;
            }
            string exemptid1 = hsData["typeid"].ToString();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeptEditAction));
            // View differs from doEdit only in the fourth argument, which is false here and true
            // there.
            baseClient.doEdit(this.Form, "D", exemptid1, false, "", "");

        }


        public void doEdit(object sender, EventArgs e)
        {
            IHashObject hsData = this.Form.grid.SelectedRowData;
            if (hsData == null)
            {
                return;
            }
            string exemptid = hsData["typeid"].ToString();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeptEditAction));
            baseClient.doEdit(this.Form, "D", exemptid, true, "","");

        }
        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(this.Form.grid);
            // After the delete call, parid is taken from the first remaining row, or set to
            // "00000" when the grid is empty. This happens only while a row is still selected.
            if (this.Form.grid.SelectedRowData != null)
            {
                this.Form.parid.Value = this.Form.grid.RowCount == 0 ?"00000" : this.Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        #region 获得该行编号，用于行定位
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            GetRowNoTraveler traveler = new GetRowNoTraveler();
            traveler.GetRowNo(sender, e);
        }
        #endregion

        #region 停用样式
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool showStopd = false;

            // A row without an ifhavestop key gets the string "false" before the tooltip traveler
            // reads it. showStopd is always false here.
            if (!(e.RowData as IHashObject).ContainsKey("ifhavestop"))
                (e.RowData as IHashObject).Add("ifhavestop", "false");

            SetTipBaseTraveler traveler = new SetTipBaseTraveler(showStopd);
            traveler.SetTipBase(sender, e);

        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Only rows whose deleted column equals 1 get the stopped color; any other value keeps
            // the default text color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        #endregion
        //列表双击跳转事件
        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double-click opens the view path, not the edit path.
            doView(sender,e);
        }
         public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
         { }

         public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
         {
             // The object, the pager id and the callback are passed straight to the service's
             // Delete.
             Service.Delete(obj, pagerId, onSuccess);
         }

         public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
         { }
         public void BaseStart(IHashObject obj, string pagerId,  WebServiceSucceedEventHandler<bool> onSuccess)
         { }
         public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
         { }
        public DeptLineAction(DeptLineForm form)
            : base(form)
        {
        }

        public DeptLineAction()
        {
        }

        protected override DeptLineForm CreateForm()
        {
            return GamlReader.LoadForm<DeptLineForm>("Base/DeptLine.gaml");
        }
    }


}
