/*
 * Backs the attribute-type list page by passing add, edit and delete to a shared BaseUtilsClient
 * with the code "AT", and by routing the BaseIntf calls to this page's service proxy. Initialize
 * creates that helper with this action as its callback target, so none of the button handlers can
 * run before Initialize. The edit and path handlers read fields from the grid's selected row and
 * do nothing when no row is selected. Row hover builds a tooltip helper from the Edit button's
 * enabled state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Base;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Base
{
    public class AttributeVAction : PageAction<AttributeVForm, CarpaServer.Base.Proxy.AttributeVServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Shared helper that runs the base-info add, edit and delete flows and calls back into
        /// this action through BaseIntf; it stays null until Initialize runs.
        /// </summary>
        private BaseUtilsClient baseClient;

        public AttributeVAction(AttributeVForm form)
            : base(form)
        {
        }

        public AttributeVAction()
        {
        }

        protected override AttributeVForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AttributeVForm>("Base/AttributeV.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Created after base.Initialize so that the Form and Service that the helper uses
            // through this action already exist.
            baseClient = new BaseUtilsClient(this);
        }

        internal void doAdd(object sender, EventArgs e)
        {

            // "AT" tells the helper which kind of base info it is working on; the 0 and empty
            // string are passed through unchanged.
            baseClient.doAdd(this.Form, "AT", 0, "");
        }

        internal void doEdit(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null) return;
            // The row's typeid becomes the id of the record to edit, and the Edit button's state
            // is passed so the helper can respect it.
            string cid  = (obj["typeid"]).ToString();
            bool btnEdit = Form.btnEdit.IsEnabled;
            baseClient.doEdit(this.Form, "AT", cid, btnEdit, 0);
        }

        internal void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid,"assisttype");
        }

        internal void doFzGetPath(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null) return;
            // A missing typename reads as "", which leaves the path label unchanged rather than
            // clearing it.
            string typename = obj.GetValue<string>("typename", "");
            if (typename != "")
            {
                // Writes the row's typename after a fixed path label, so selecting a row with
                // typename "A" shows the label followed by "A".
                Form.path.Text = "分类路径：" + typename;
            }
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool isEnadle = Form.btnEdit.IsEnabled;
            
            SetTipBaseTraveler tipBaseTraveler = new SetTipBaseTraveler(isEnadle);
            tipBaseTraveler.SetTipBase(sender, e);
        }

       
        #region 通过接口获取数据
        /// <summary>
        /// Called back by the shared helper to ask the server for a type path; the result arrives
        /// asynchronously in onSuccess.
        /// </summary>
        public void FzGetPath(string mode, string typeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.FzGetPath(mode, typeid, onSuccess);
        }

        /// <summary>
        /// Deletion requested by the shared helper, passing the grid row and the pager id straight
        /// to the service.
        /// </summary>
        public void BaseDelete(Carpa.Collections.IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj,pagerId, onSuccess);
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

        /// <summary>
        /// Forwards the branch-type query to the service; the answer arrives asynchronously in
        /// onSuccess.
        /// </summary>
        public void BranchType(string BaseType, string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.BranchType(BaseType, typeid, onSuccess);
        }

        #endregion
    }
}
