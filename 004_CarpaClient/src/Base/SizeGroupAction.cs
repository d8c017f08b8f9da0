/*
 * Drives the size-group list page: grid toolbar actions either hand off to a shared
 * BaseUtilsClient or call the page's SizeGroupServiceProxy directly. Initialize must run before
 * doAdd, doEdit or doDelete, because it creates baseClient and passes this action to it; the
 * public methods here are the service entry points that helper can call back into. Row reordering
 * is done only in the grid by swapping row data, and doSaveOrder then sends the whole grid data
 * source to the server in a single call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using System.Collections;
using CarpaClient.Selector;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
	public class SizeGroupAction : PageAction<SizeGroupForm,SizeGroupServiceProxy>,BaseIntf
	{
        /// <summary>
        /// Shared add/edit/delete helper; it stays null until Initialize runs.
        /// </summary>
        private BaseUtilsClient baseClient;

		public override void Initialize()
		{
			base.Initialize();
            baseClient = new BaseUtilsClient(this);
		}

		internal void doAdd(object sender, EventArgs e)
		{
            // "SG" is the mode code this page uses for add, edit and save-order calls.
            baseClient.doAdd(this.Form, "SG", 0, "");
		}


		internal void doEdit(object sender,EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
			// A selected row is assumed to carry a sizegroupid value; if it is missing, ToString
			// on the null value throws.
			string sizegroupid = data["sizegroupid"].ToString();
            // The edit button's enabled state is passed along so the edit call gets the same edit
            // permission as the toolbar.
            bool canEdit = Form.btnEdit.IsEnabled;
            baseClient.doEdit(this.Form, "SG", sizegroupid, canEdit, 0);
		}


		internal void doDelete(object sender, EventArgs e)
		{            
            baseClient.doDelete(Form.grid, "sizegroup");
		}

        internal void doFzGetPath(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData; 
            if (data == null) { Form.path.IsVisible = false; return; }
            // The path label shows the row's name. If the name is empty, the label keeps the
            // visibility it already had.
            string path = data.GetValue<string>("name", "");
            if (path != "")
            {
                Form.path.Text = "分类路径：" + path;
                Form.path.IsVisible = true;
            }

        }


        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {

            bool canEdit = Form.btnEdit.IsEnabled;
            // The traveler gets the edit permission so the tooltip it sets for the hovered row can
            // depend on it.
            SetTipBaseTraveler traveler = new SetTipBaseTraveler(canEdit);
            traveler.SetTipBase(sender, e);
        }

        public void FzGetPath(string mode, string typeid,WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.FzGetPath(mode, typeid,onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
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

        internal void doSaveOrder(object sender, EventArgs e)
        {
            IList data = Form.grid.DataSource;
            string mode = "SG";
            // Set on the proxy before SaveOrder so the setting is already in effect for that call.
            Service.AutoDisableOwningForm = true;
            Service.SaveOrder(data, mode, re =>
            {

                // The server returns 0 on success. Only one of the two alert conditions can be
                // true, so exactly one of them is evaluated as true.
                UIUtils.CheckAlert(re == 0, "保存顺序成功");
                UIUtils.CheckAlert(re != 0, "顺序没有保存成功");

            });
        }

        internal void doUp(object sender, EventArgs e)
        {
            int index = Form.grid.SelectedRowIndex;
            int index1 = index - 1;
            // The first row cannot move up, and a negative selected index gives an even lower
            // target, so both cases return early. For example, with index 3, rows 3 and 2 swap and
            // the selection follows to row 2.
            if (index1 < 0 || index1 >= Form.grid.RecordCount) return;
            IHashObject row = Form.grid.GetRowData(index);
            IHashObject row1 = Form.grid.GetRowData(index1);
            // The two rows are read before either is written, so the swap does not lose data.
            Form.grid.ModifyRowData(index, row1, true);
            Form.grid.ModifyRowData(index1, row, true);
            Form.grid.SelectedRowIndex = index1;
        }

        internal void doDown(object sender, EventArgs e)
        {
            int index = Form.grid.SelectedRowIndex;
            int index1 = index + 1;
            // The last row cannot move down, and with no row selected nothing moves.
            if (index < 0 || index1 < 0 || index1 >= Form.grid.RecordCount) return;
            IHashObject row = Form.grid.GetRowData(index);
            IHashObject row1 = Form.grid.GetRowData(index1);
            Form.grid.ModifyRowData(index, row1, true);
            Form.grid.ModifyRowData(index1, row, true);
            Form.grid.SelectedRowIndex = index1;
        }

        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.BranchType(BaseType, typeid, onSuccess);
        }
        public SizeGroupAction(SizeGroupForm form)
            : base(form)
        {
           
        }

		public SizeGroupAction()
		{
			
		}
		
		protected override SizeGroupForm CreateForm()
		{
			return GamlReader.LoadForm<SizeGroupForm>("Base/SizeGroup.gaml");
		}
	}
}
