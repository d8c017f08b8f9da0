/*
 * Manages assistant accounting items in a grid and implements the BaseIntf methods used by the
 * BaseUtilsClient helper. Add, edit and delete are handed to baseClient, which Initialize creates,
 * with the mode code "AV". FzGetPath, BaseDelete and BranchType pass their requests on to this
 * page's service. doChange reloads the grid when the assistant type changes and stores the chosen
 * type under typeid in the pager query, where doAdd later reads it.
 */
namespace CarpaClient.Base
{
    using System;
    using System.Windows.Markup;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    using CarpaClient.vch;
    using CarpaClient.Selector;
    using CarpaClient;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;

    /// <summary>辅助核算项PageAction类</summary>
    public class AttributeAction : PageAction<AttributeForm, AttributeServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize; the do* handlers use it without checking, so they must not run
        /// before initialization.
        /// </summary>
        private BaseUtilsClient baseClient; 

        /// <summary>初始化</summary>
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
        }

        internal void doAdd(object sender, System.EventArgs e)
        {
            /****辅助核算项添加,加载辅助类型时加载时将其辅助类型传递到添加界面****/
            string tdchanged = ((DataGrid)this.Form.grid).Pager.QueryParams.GetValue<string>("typeid");
            baseClient.doAdd(this.Form, "AV", 0, tdchanged);
        }
        
        
        internal void doEdit(object sender, System.EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            // The selected row's attributeid is the key to edit; nothing happens when no row is
            // selected.
            string tdchanged  = row["attributeid"].ToString();
            bool enabled = this.Form.btnEdit.IsEnabled;
            baseClient.doEdit(this.Form, "AV", tdchanged, enabled, 0);
        }
        
        
        internal void doDelete(object sender, System.EventArgs e)
        {
            this.baseClient.doDelete(this.Form.grid, "AssistAttribute");
        }
        
        
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The edit button's enabled state is passed to the tooltip helper, just as doEdit
            // passes it to baseClient.
            bool enabled = this.Form.btnEdit.IsEnabled;
            new SetTipBaseTraveler(enabled).SetTipBase(sender, e);
        }

        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Service.FzGetPath(mode, typeid, onSuccess);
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

        public void getAtypesLimits(string parid, string type, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> result)
        {
        }

        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Service.BranchType(BaseType, typeid, onSuccess);
        }

        internal void doChange(object sender, System.EventArgs e)
        {
            IHashObject CQuery = this.Form.SaveData();
            // The assistant type is read as an int and copied to typeid along with mode "AV", so
            // the pager query holds the key that doAdd reads back.
            int typeid = CQuery.GetValue<int>("AssistTypeid");
            CQuery["typeid"] = typeid;
            CQuery["mode"] = "AV";
            this.Form.grid.Pager.Refresh(CQuery);
        }

        /// <summary>AttributeAction构造函数</summary>
        public AttributeAction(AttributeForm form) :
                base(form)
        {
        }

        /// <summary>AttributeAction构造函数</summary>
        public AttributeAction()
        {
        }

        /// <summary>创建表单</summary>
        protected override AttributeForm CreateForm()
        {
            return GamlReader.LoadForm<AttributeForm>("Base/Attribute.gaml");
        }
    }
}
