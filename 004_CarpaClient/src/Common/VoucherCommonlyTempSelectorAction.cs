/*
 * A selector page for voucher templates. doSingleSelected and doSelector both store the selected
 * grid row in selectedData and close with OK; the first ignores an empty selection, while the
 * second reports it. doSearchFilter opens a filter dialog, copies its billcode, vgid and fcomment
 * into this page's PageParams and refreshes the form.
 */
using System;
using System.Linq;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml.Attributes;
using CarpaClient.Plug;


namespace CarpaClient.Common
{
    /// <summary>
    /// 记账凭证模板-选择
    /// </summary>
    public class VoucherCommonlyTempSelectorAction : PageAction<VoucherCommonlyTempSelectorForm,CarpaServer.Common.Proxy.VoucherCommonlyTempSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
       
        public void doSingleSelected(object sender, EventArgs e)
        {
            // A missing or empty row is ignored without a message, unlike doSelector.
            if (this.Form.grid.SelectedRowData == null || this.Form.grid.SelectedRowData.Count <= 0)
                return;
            selectedData = this.Form.grid.SelectedRowData;
            this.Form.DoOk();
        }
        public void doSelector(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.Form.grid.SelectedRowData == null || this.Form.grid.SelectedRowData.Count == 0, "请选择基本信息");
            selectedData = this.Form.grid.SelectedRowData;
            this.Form.DoOk();
        }
        /// <summary>
        /// This starts as an empty HashObject, not null, so a caller reading it after a cancel gets
        /// an empty object.
        /// </summary>
        public IHashObject selectedData = new HashObject();
        public void doSearchFilter(object sender, EventArgs e)
        {
            VourcherCommonlyTempSearchFilterAction action = ObjectFactory.Create<VourcherCommonlyTempSearchFilterAction>(typeof(VourcherCommonlyTempSearchFilterAction),null);
            // The OK handler is attached before the modal dialog runs, and it copies exactly three
            // filter values.
            action.Form.Ok += delegate(object o, System.ComponentModel.CancelEventArgs ce)
            {
                this.PageParams["billcode"] = action.filterParams["billcode"];
                this.PageParams["vgid"] = action.filterParams["vgid"];
                this.PageParams["fcomment"] = action.filterParams["fcomment"];
                // The form is refreshed after PageParams are updated, so the refresh has the new
                // filters in place.
                this.Form.Refresh();
            };
            action.ExecuteModal();
        }
        #region 构造函数

        public VoucherCommonlyTempSelectorAction(VoucherCommonlyTempSelectorForm form) : base(form)
        {
        }

        public VoucherCommonlyTempSelectorAction()
        { 
        }

        #endregion

        protected override VoucherCommonlyTempSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VoucherCommonlyTempSelectorForm>("Common/VoucherCommonlyTempSelector.gaml");
        }
    }
}
