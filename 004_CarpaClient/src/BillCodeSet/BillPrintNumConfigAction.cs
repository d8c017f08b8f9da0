/*
 * Shows print-count and password settings for each bill type in a grid, keeps each row's fields in
 * line with its control flag, and opens a modal editor for the selected row. doCheck works on the
 * selected row and clears dependent fields in place. doDouble copies the row's values into
 * BillPrintSetAction parameters and refreshes this form when that editor reports Ok.
 */
namespace CarpaClient.BillCodeSet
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
    using CarpaServer.BillCodeSet.Proxy;
    using CarpaClient.vch;
    using CarpaClient.Selector;
    using CarpaClient;

    /// <summary>单据打印次数及密码设置表PageAction类</summary>
    public class BillPrintNumConfigAction : PageAction<BillPrintNumConfigForm, BillPrintNumConfigServiceProxy>
    {
        /// <summary>初始化</summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        
        
        ///<summary>单据打印控制状态是否等于1选择框,状态为否,清空打印次数,打印密码及确认密码</summary>
        internal void doCheck(object sender, System.EventArgs e)
        {
            // A row is expected to be selected here, since its data is used without a null check.
            IHashObject data;
            data = this.Form.xwgrid.SelectedRowData;
            int control = data.GetValue<int>("control");
            string pwd = data.GetValue<string>("pwd");
            int printnum = data.GetValue<int>("printnum");
            // Control 0 clears the count and both passwords; control 1 with count 0 clears both
            // passwords; control 1 with a count but an empty pwd clears only the confirmation.
            // Example: control=1, printnum=3, pwd="" keeps printnum 3 and blanks surepwd.
            if (control == 0)
            {
                data["printnum"] = 0;
                data["pwd"] = "";
                data["surepwd"] = "";
                // Each change is written back to the grid at the selected index, so the row shows
                // the new values.
                this.Form.xwgrid.ModifyRowData(this.Form.xwgrid.SelectedRowIndex, data, true);
            }
            if (control == 1 && printnum == 0)
            {
                data["pwd"] = "";
                data["surepwd"] = "";
                this.Form.xwgrid.ModifyRowData(this.Form.xwgrid.SelectedRowIndex, data, true);
            }
            if (control == 1 && printnum != 0 && string.IsNullOrEmpty(pwd))
            {
                data["surepwd"] = "";
                this.Form.xwgrid.ModifyRowData(this.Form.xwgrid.SelectedRowIndex, data, true);
            }
        }
        
        ///<summary>打印次数及密码设置</summary>
        internal void doDouble(object sender, System.EventArgs e)
        {
            IHashObject row = this.Form.xwgrid.SelectedRowData;
            if (row == null) return;
            PageAction action = new BillPrintSetAction();
            action.PageParams["billname"] = row.GetValue<string>("billname");
            action.PageParams["vchtype"] = row.GetValue<string>("vchtype");
            action.PageParams["control"] = row.GetValue<int>("control");
            action.PageParams["printnum"] = row.GetValue<int>("printnum");
            action.PageParams["pwd"] = row.GetValue<string>("pwd");
            action.PageParams["surepwd"] = row.GetValue<string>("surepwd");
            action.ExecuteModal();
            // The form refreshes only on Ok, so cancelling the editor leaves the grid as it was.
            action.Form.Ok += (sender1, e1) =>
            {
                this.Form.Refresh();
            };
        }
        
        
        /// <summary>BillPrintNumConfigAction构造函数</summary>
        public BillPrintNumConfigAction(BillPrintNumConfigForm form) : 
                base(form)
        {
        }
        
        /// <summary>BillPrintNumConfigAction构造函数</summary>
        public BillPrintNumConfigAction()
        {
        }
        
        /// <summary>创建表单</summary>
        protected override BillPrintNumConfigForm CreateForm()
        {
            return GamlReader.LoadForm<BillPrintNumConfigForm>("BillCodeSet/BillPrintNumConfig.gaml");
        }
    }
}
