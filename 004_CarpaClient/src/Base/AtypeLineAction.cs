/*
 * Drives a linear list page for one category of account types, chosen by the "parid" and "type"
 * page parameters. Initialize creates the BaseUtilsClient helper, then CheckLimit enables the edit
 * and view buttons and doShow fills the parid, type and title fields. CheckLimit, ExportLimit and
 * PrintLimit map the same parid prefixes to category permissions, and doShow maps them to titles.
 * In every one of these methods, and in doFormLoading, type "16" forces the general account-type
 * choice. doFormLoading picks the grid's typeid lookup and ConfigID, while view, edit and
 * double-click open the selected row through baseClient.doEdit.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Utils;



namespace CarpaClient.Base
{
    [PageAttribute("可用类别设置列表", "", "会计科目线性表", "", null, EventSource.ContextMenu | EventSource.NavBar)]
    public class AtypeLineAction : ReportBasePager<AtypeLineForm, AtypeLineServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Created in Initialize; doView and doEdit depend on it.
        /// </summary>
        BaseUtilsClient baseClient;
        /* 初始化 */
        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this);
            CheckLimit();
            doShow();
        }

        private void CheckLimit()
        {
            string parid = this.PageParams.GetValue<string>("parid", "");
            string type = this.PageParams.GetValue<string>("type", "");
            // Only the first 10 characters of parid are compared, so a longer parid is matched by
            // its prefix. "00000" and any unmatched prefix fall to the general account-type
            // permissions.
            switch (parid.Left(10))
            {
                case "0000100004":
                    doBankLimit(type);
                    break;
                case "0000300003":
                    doIncomeLimt(type);
                    break;
                case "0000400003":
                    doExpenseLimit(type);
                    break;
                case "0000100002":
                    doFixedLimit(type);
                    break;
                default:
                    doAllAtypeLimit();
                    break;
            }
            // Copies whichever edit permission the chosen branch set into the form's enableEdit
            // value.
            Form.enableEdit.Value = Form.btnEdit.IsEnabled;
        }

        private void doBankLimit(string type)
        {
            // With type "16" a category button needs both the category right and the general
            // account-type right. Example: for parid "0000100004…" with type "16", Edit is enabled
            // only when LIMIT_BANK_BASE_EDIT and LIMIT_ATYPE_BASE_EDIT are both true.
            if (type == "16")
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_BANK_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_BANK_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_BANK_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_BANK_BASE;
            }
        }

        private void doIncomeLimt(string type)
        {
            if (type == "16")
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_INCOME_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_INCOME_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_INCOME_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_INCOME_BASE;
            }
        }

        private void doExpenseLimit(string type)
        {
            if (type == "16")
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_EXPENSE_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_EXPENSE_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_EXPENSE_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_EXPENSE_BASE;
            }
        }

        private void doFixedLimit(string type)
        {
            if (type == "16")
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_FIXED_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_BASE_EDIT;
                Form.btnView.IsEnabled = Limit.LIMIT_FIXED_BASE;
            }
        }

        private void doAllAtypeLimit()
        {
            Form.btnEdit.IsEnabled = Limit.LIMIT_ATYPE_BASE_EDIT;
            Form.btnView.IsEnabled = Limit.LIMIT_ATYPE_BASE;
        }

        private void doShow()
        {
            string parid = this.PageParams.GetValue<string>("parid", "");
            // "00000" is kept as is. Every other parid is cut to its 10-character prefix before
            // matching and before being stored in the form.
            if (parid != "00000")
            {
                parid = parid.Left(10);
            }
            Form.parid.Value = parid;
            Form.type.Value = this.PageParams.GetValue<string>("type", "");
            string title = "";
            switch (parid)
            {
                case "00000":
                    title = "会计科目";
                    break;
                case "0000300003":
                    title = "其他收入";
                    break;
                case "0000400003":
                    title = "费用类型";
                    break;
                case "0000100004":
                    title = "银行账户";
                    break;
                case "0000100002":
                    title = "固定资产";
                    break;
            }
            // Read without a default; a "16" type replaces the category title with the general
            // one.
            if (this.PageParams.GetValue<string>("type") == "16")
            {
                title = "会计科目";
            }
            Form.Title = title + "线性表";
            Form.report.ReportName = title + "线性表";
            Form.lblType.Text = "当前类别：" + title;
            Form.lblTitle.Text = title + "线性表";
        }

        public override bool ExportLimit()
        {
            // Starts as true, so a parid that matches no case, with type other than "16", permits
            // export.
            bool hasLimit = true;
            string parid = this.PageParams.GetValue<string>("parid", "");
            if (parid != "00000")
            {
                parid = parid.Left(10);
            }
            switch (parid)
            {
                case "00000":
                    hasLimit = Limit.LIMIT_ATYPE_BASE_EXPORT;
                    break;
                case "0000300003":
                    hasLimit = Limit.LIMIT_INCOME_BASE_EXPORT;
                    break;
                case "0000400003":
                    hasLimit = Limit.LIMIT_EXPENSE_BASE_EXPORT;
                    break;
                case "0000100004":
                    hasLimit = Limit.LIMIT_BANK_BASE_EXPORT;
                    break;
                case "0000100002":
                    hasLimit = Limit.LIMIT_FIXED_BASE_EXPORT;
                    break;
            }
            if (this.PageParams.GetValue<string>("type") == "16")
            {
                hasLimit = Limit.LIMIT_ATYPE_BASE_EXPORT;
            }

            return hasLimit;
        }

        public override bool PrintLimit()
        {
            // Same defaulting as ExportLimit: an unmatched parid without type "16" permits
            // printing.
            bool hasLimit = true;
            string parid = this.PageParams.GetValue<string>("parid", "");
            if (parid != "00000")
            {
                parid = parid.Left(10);
            }
            switch (parid)
            {
                case "00000":
                    hasLimit = Limit.LIMIT_ATYPE_BASE_PRINT;
                    break;
                case "0000300003":
                    hasLimit = Limit.LIMIT_INCOME_BASE_PRINT;
                    break;
                case "0000400003":
                    hasLimit = Limit.LIMIT_EXPENSE_BASE_PRINT;
                    break;
                case "0000100004":
                    hasLimit = Limit.LIMIT_BANK_BASE_PRINT;
                    break;
                case "0000100002":
                    hasLimit = Limit.LIMIT_FIXED_BASE_PRINT;
                    break;
            }
            if (this.PageParams.GetValue<string>("type") == "16")
            {
                hasLimit = Limit.LIMIT_ATYPE_BASE_PRINT;
            }
            return hasLimit;
        }

        public void doView(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            // Assumes the selected row has a non-null typeid.
            string typeid = rowData["typeid"].ToString();
            PageAction edit = ObjectFactory.Create<PageAction>(typeof(AtypeEditAction));
            // Opens the row read-only: the edit flag is false and the type is empty. The created
            // AtypeEditAction is not passed to the helper.
            baseClient.doEdit(Form, "A", typeid, false, "", "");
        }


        public void doEdit(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            // The condition is true only for a system row (sysrow 1) that is not marked editable
            // (ifcanedit 0), paired with the system-account message.
            UIUtils.CheckError((rowData.GetValue<int>("sysrow") == 1) && (rowData.GetValue<int>("ifcanedit") == 0), "系统科目，不能修改");
            string typeid = rowData["typeid"].ToString();
            PageAction edit = ObjectFactory.Create<PageAction>(typeof(AtypeEditAction));

            // Passes the form's stored type, so a "16" list opens the editor with that type.
            string type = this.Form.type.Value.ToString();
            baseClient.doEdit(Form, "A", typeid, true, type, "");
        }


        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            new GetRowNoTraveler().GetRowNo(sender, e);
        }


        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tip is always built with stopped items hidden.
            bool showStopped = false;
            // Rows lacking ifhavestop get it set to "false" in the row data itself before the tip
            // helper reads the row.
            if (!(e.RowData as IHashObject).ContainsKey("ifhavestop"))
                (e.RowData as IHashObject).Add("ifhavestop", "false");
            new SetTipBaseTraveler(showStopped).SetTipBase(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows flagged deleted (1) are drawn in the shared stop colour.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.TextColor = BaseUtilsClient.stopColor();
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            doView(sender, e);
        }
        #region 接口方法
        public void BaseDelete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {

        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {

        }

        public void BaseStart(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {

        }
        #endregion
        public void getAtypesLimits(string parid, string type, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> result)
        {
            // Passes the request straight to the service; the result arrives through the callback.
            Service.getAtypesLimits(parid, type, result);
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Unlike the other methods, the full parid is matched here, not its 10-character
            // prefix. A longer parid therefore hits no case and leaves the column settings
            // unchanged unless type is "16".
            string parid = this.PageParams.GetValue<string>("parid");
            string type;
            // A missing type becomes empty, so only an explicit "16" triggers the override below.
            if (PageParams.ContainsKey("type"))
            {
                type = (string)PageParams["type"];
            }
            else
            {
                type = "";
            }
            // Each category gets its own lookup TypeName on the typeid column and its own grid
            // ConfigID, from 1 for "00000" to 5 for "0000100002".
            switch (parid)
            {
                case "00000":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "atypeall";
                    Form.grid.ConfigID = 1;
                    break;
                case "0000300003":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "sr";
                    Form.grid.ConfigID = 2;
                    break;
                case "0000400003":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "fy";
                    Form.grid.ConfigID = 3;
                    break;
                case "0000100004":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "yh";
                    Form.grid.ConfigID = 4;
                    break;
                case "0000100002":
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "gdzc";
                    Form.grid.ConfigID = 5;
                    break;
            }
            // Type "16" applies the "00000" settings whatever parid matched.
            if (type == "16")
            {
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "atypeall";
                Form.grid.ConfigID = 1;
            }
        }

        public AtypeLineAction(AtypeLineForm form) : base(form) { }
        public AtypeLineAction() { }

        protected override AtypeLineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AtypeLineForm>("Base/AtypeLine.gaml");
        }
    }
}
