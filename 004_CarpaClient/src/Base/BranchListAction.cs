/*
 * Drives the branch list page: button and grid events on BranchListForm are handled here, and most
 * of them are forwarded to a shared BaseUtilsClient under the "BC" mode together with the selected
 * row's ids. Initialize must run before any handler, because it creates that helper with this
 * action as its owner. doLayerChange asks the server for the permissions of the parent being
 * browsed, then sets the edit, add and delete buttons and stores the edit flag in Form.enableEdit.
 * doRowMouseEnter later reads that stored flag to set row tooltips. The public interface members
 * pass straight through to the service proxy.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Selector;
using CarpaClient.Base;
using Carpa.Net;

namespace CarpaClient.Base
{
    public class BranchListAction : PageAction<BranchListForm, BranchListServiceProxy>, BaseIntf, BaseFzPathIntf
    {
        private BaseUtilsClient baseClient;

        public override void Initialize()
        {
            base.Initialize();

            // The helper keeps a reference to this action, so it can only be built after
            // base.Initialize has set up Form and Service.
            this.baseClient = new BaseUtilsClient(this);
        }

        internal void doAdd(object sender, EventArgs e)    
        {
            baseClient.doAdd(this.Form, "BC", 0);
        }
        internal void doReplicate(object sender, EventArgs e)    
        {
            baseClient.doReplicate(this.Form, "BC");
        }

        internal void doEdit(object sender, EventArgs e)    
        {
						IHashObject rows = this.Form.grid.SelectedRowData; if (rows == null) return;
            string pid = rows["bctypeid"].ToString();

            // Rows whose bctypeid is exactly "00001" or "00004" return early and never open the
            // editor.
            if (pid == "00001" || pid == "00004")
                return;

            // The button's current enabled state is passed along, so the edit helper knows whether
            // editing is permitted for this level.
            bool isEnabled = this.Form.btnEdit.IsEnabled;
            baseClient.doEdit(this.Form, "BC", pid, isEnabled, 0);
        }

        
        internal void doCategory(object sender, EventArgs e)
        { 

            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // The add dialog only opens inside the success callback, after the server check on the
            // selected branchid has completed; with no selected row, nothing is sent.
            this.Service.CanDeleteOrCate(data.GetValue<string>("branchid", ""), delegate
            {
                baseClient.doAdd(this.Form, "BC", 0, data.GetValue<string>("branchid"));
            });
        }	

        internal void doDelete(object sender, EventArgs e)    
        {
            baseClient.doDelete(Form.grid, "branch");
        }	
        	
        internal void doConfirm(object sender, EventArgs e)    
        {
            IHashObject data = this.Form.SaveData();
            baseClient.doConfirm(this.Form, new BranchSearchAction());
        }	
        	
        internal void doFzGetPath(object sender, EventArgs e)    
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            IHashObject ss = Form.grid.Pager.QueryParams;
            var typeid = ss.GetValue<string>("typeid");
            string bctypeid = "";
            string fullname = "";
            // A selected row supplies both its own bctypeid and its fullname. With no selection,
            // the grid pager's typeid query parameter is used instead and fullname stays "".
            if (data != null)
            {
                bctypeid = data.GetValue<string>("bctypeid", "");
                fullname = data.GetValue<string>("fullname");
            }
            else
            {
                bctypeid = typeid;
            }
            baseClient.FzGetPath(this.Form, "BC", bctypeid, fullname);
        }
        	
        internal void doLayerChange(object sender, XWGridLayerChangeEventArgs e)    
        {
            var st = e.ParentId;
            // The "00000" parent disables all four buttons directly, without any server call;
            // Form.enableEdit is left unchanged in this case.
            if (st == "00000")
            {
                Form.btnEdit.IsEnabled = false;
                Form.btnSAdd.IsEnabled = false;
                Form.btnCAdd.IsEnabled = false;
                Form.btnDel.IsEnabled = false;
            }
            else
            {
                // This is set before the limits request so the proxy can disable the form while
                // the call is running.
                Service.AutoDisableOwningForm = true;
                IHashObject IH = Service.GetBranchLimits(st);
                Form.btnEdit.IsEnabled = IH.GetValue<bool>("enableEdit");
                Form.btnSAdd.IsEnabled = IH.GetValue<bool>("enableAdd");
                Form.btnCAdd.IsEnabled = IH.GetValue<bool>("enableAdd");
                Form.btnDel.IsEnabled = IH.GetValue<bool>("enableDelete");
                // The stored flag is read back by doRowMouseEnter, so tooltips follow the most
                // recently loaded layer.
                Form.enableEdit.Value = IH.GetValue<bool>("enableEdit");//鼠标提示
            }
        }	
        	
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)    
        {
            
            bool b = (bool)Form.enableEdit.Value;
            new SetTipBaseTraveler(b).SetTipBase(sender, e);
        }

        /// <summary>
        /// Interface members that only pass their arguments and callback on to the matching service
        /// proxy call.
        /// </summary>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.FzGetPath(mode, typeid, onSuccess);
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

        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.BranchType(BaseType, typeid, onSuccess);
        }

        public BranchListAction(BranchListForm form) : base(form) {}
        public BranchListAction() { }
        protected override BranchListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BranchListForm>("Base/BranchList.gaml");	
        }
    }
}
