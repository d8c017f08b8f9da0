/*
 * Handles the color group list page: add, edit, delete and path display go through a
 * BaseUtilsClient under the "CG" mode, and the rows can be reordered on the client before the
 * order is saved. doUp and doDown swap the selected row with its neighbour inside the grid only.
 * Nothing reaches the server until doSaveOrder sends the grid's whole DataSource in its current
 * order. Initialize must run first because it creates the helper that the other handlers use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
    public class ColorGroupAction : PageAction<ColorGroupForm, ColorGroupServiceProxy>, BaseIntf
    {
        private BaseUtilsClient baseClient;

        public override void Initialize()
        {
            base.Initialize();

            this.baseClient = new BaseUtilsClient(this);
        }

        internal void doAdd(object sender, EventArgs e)    
        {
            baseClient.doAdd(this.Form, "CG", 0);
        }	
        	
        internal void doEdit(object sender, EventArgs e)    
        {
						// With no row selected, nothing happens; otherwise the row's colorgroupid
						// is the id that gets edited.
						IHashObject rows = this.Form.grid.SelectedRowData; if (rows == null) return;
            string pid = rows["colorgroupid"].ToString();
            bool isEnabled = this.Form.btnEdit.IsEnabled;
            baseClient.doEdit(this.Form, "CG", pid, isEnabled, 0);

        }	
        	
        internal void doDelete(object sender, EventArgs e)    
        {
            baseClient.doDelete(Form.grid, "colorgroup");
        }	
        	
        internal void doFzGetPath(object sender, EventArgs e)    
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            // Without a selection the path label is hidden. A selected row with an empty name
            // leaves the label exactly as it was.
            if (data == null)
            {
                Form.path.IsVisible = false;
                return;
            }

            string full = data.GetValue<string>("name", "");
            
            if (full != "" )
            {            
                // The label shows a fixed prefix followed by the row's name, so only a single
                // level is ever displayed.
                Form.path.Text = "分类路径：" + full;
                Form.path.IsVisible = true;
            }
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tooltips depend on the live state of the edit button, unlike the branch list, which
            // uses a stored flag.
            bool b = Form.btnEdit.IsEnabled;
            new SetTipBaseTraveler(b).SetTipBase(sender, e);
        }
        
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
        	
        internal void doSaveOrder(object sender, EventArgs e)    
        {
            IList list = Form.grid.DataSource;
            string BaseType = "CG";
            Service.AutoDisableOwningForm = true;
            // The list is sent in its on-screen order. The two CheckAlert conditions are
            // complementary, so for any value of re only one of them holds: 0 counts as success
            // and any other value as failure.
            Service.SaveOrder(list, BaseType, re =>
            {
                UIUtils.CheckAlert(re == 0, "保存顺序成功");
                UIUtils.CheckAlert(re != 0, "顺序没有保存成功");
            });
        }	
        	
        internal void doUp(object sender, EventArgs e)    
        {
            var index = Form.grid.SelectedRowIndex;
            var target = index - 1;
            // With the first row selected (index 0), target is -1 and the method returns. With no
            // selection (index -1), target is -2 and it returns as well.
            if (target < 0 || target >= Form.grid.RecordCount) return;
            IHashObject obj1 = this.Form.grid.GetRowData(index);
            IHashObject obj2 = this.Form.grid.GetRowData(target);

            // The two rows swap contents, and the selection moves to target, so repeated clicks
            // keep moving the same record upward.
            this.Form.grid.ModifyRowData(index, obj2, true);
            this.Form.grid.ModifyRowData(target, obj1, true);
            this.Form.grid.SelectedRowIndex = target;
        }	
        	
        internal void doDown(object sender, EventArgs e)    
        {
            var index = Form.grid.SelectedRowIndex;
            var target = index + 1;
            // index < 0 is checked explicitly because, with no selection (-1), target would be 0
            // and would otherwise pass the range check.
            if (index < 0 || target < 0 || target >= Form.grid.RecordCount) return;
            IHashObject obj1 = this.Form.grid.GetRowData(index);
            IHashObject obj2 = this.Form.grid.GetRowData(target);

            this.Form.grid.ModifyRowData(index, obj2, true);
            this.Form.grid.ModifyRowData(target, obj1, true);
            this.Form.grid.SelectedRowIndex = target;
        }

        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.BranchType(BaseType, typeid, onSuccess);
        }

        public ColorGroupAction(ColorGroupForm form) : base(form) {}
        public ColorGroupAction() { }
        protected override ColorGroupForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ColorGroupForm>("Base/ColorGroup.gaml");	
        }
    }
}
