/*
 * Drives a paged report of account types under a parent id taken from the page parameters "parid"
 * and "type". Initialize first sets up the helper client, then applies permission checks to the
 * Edit and View buttons, then fills in the title and labels. Those checks and the export and print
 * checks all branch on the ten-character prefix of parid. A "type" of "16" either adds the general
 * account-type permission as a second requirement or replaces the category choice entirely. Before
 * data loads, doFormLoading picks the grid's base-info type name and ConfigID from the same
 * parameters. Grid events then route view and edit requests through BaseUtilsClient.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using Carpa.Net;
namespace CarpaClient.Base
{
    /// <summary>
    /// Page action for the account-type query report, bound to AtypeQueryResultForm and its service
    /// proxy through ReportBasePager. It also implements BaseIntf, whose delete, stop and start
    /// members have empty bodies here.
    /// </summary>
    public class AtypeQueryResultAction : ReportBasePager<AtypeQueryResultForm, AtypeQueryResultServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Helper that opens the view/edit page. It is null until Initialize runs, so doView and
        /// doEdit depend on Initialize having been called first.
        /// </summary>
        private BaseUtilsClient baseClient;

        public AtypeQueryResultAction(AtypeQueryResultForm form)
            : base(form)
        {
        }

        public AtypeQueryResultAction()
        {
        }

        protected override AtypeQueryResultForm CreateForm()
        {
            return GamlReader.LoadForm<AtypeQueryResultForm>("Base/AtypeQueryResult.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The helper is created before any handler can use it, and after base.Initialize so
            // the form and page parameters already exist.
            baseClient = new BaseUtilsClient(this);
            // Permissions are applied before doShow. Nothing in doShow reads button state, so
            // swapping the two calls would not change the result.
            CheckLimit();
            doShow();
        }
        //检查权限
        private void CheckLimit()
        {
            // Both parameters default to an empty string when missing. An empty parid therefore
            // falls through to the default branch.
            string parid = this.PageParams.GetValue<string>("parid", "");
            string type = this.PageParams.GetValue<string>("type", "");
            // Only the leading ten characters (via AppUtils.Left) decide the branch, so child ids
            // under a category get that category's limits. For example, a parid that starts with
            // "0000300003" goes to doIncomeLimt.
            string id = AppUtils.Left(parid, 10);
            switch (id)
            {
                case "0000100004"://银行
                    doBankLimit(type);
                    break;
                case "0000300003"://收入
                    doIncomeLimt(type);
                    break;
                case "0000400003"://支出
                    doExpenseLimit(type);
                    break;
                case "0000100002"://固定资产
                    doFixedLimit(type);
                    break;
                // Any other prefix, including "00000", gets the plain account-type limits.
                default:
                    doAllAtypeLimit();
                    break;
            }
            // Copies the final Edit state into the form's enableEdit value after whichever branch
            // ran. This keeps the form-side flag in step with the button.
            this.Form.enableEdit.Value = this.Form.btnEdit.IsEnabled;
        }
        //科目管理，银行查看权限
        private void doBankLimit(string type)
        {
            // With type "16", the user needs both the bank permission and the general account-type
            // permission. For any other type, only the bank permission counts.
            if (type == "16")
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_BANK_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_BANK_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_BANK_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_BANK_BASE;
            }
        }
        //科目管理，收入查看权限
        private void doIncomeLimt(string type)
        {
            // Same rule as the bank branch: type "16" ANDs the income permission with the general
            // account-type permission.
            if (type == "16")
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_INCOME_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_INCOME_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_INCOME_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_INCOME_BASE;
            }
        }
        //科目管理，支出查看权限
        private void doExpenseLimit(string type)
        {
            // Type "16" requires both the expense permission and the general account-type
            // permission. Otherwise only the expense permission is checked.
            if (type == "16")
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_EXPENSE_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_EXPENSE_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_EXPENSE_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_EXPENSE_BASE;
            }
        }
        //科目管理，固定资产查看权限
        private void doFixedLimit(string type)
        {
            // Type "16" requires both the fixed-asset permission and the general account-type
            // permission. Otherwise only the fixed-asset permission is checked.
            if (type == "16")
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_BASE_EDIT && Limit.LIMIT_ATYPE_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_FIXED_BASE && Limit.LIMIT_ATYPE_BASE;
            }
            else
            {
                this.Form.btnEdit.IsEnabled = Limit.LIMIT_FIXED_BASE_EDIT;
                this.Form.btnView.IsEnabled = Limit.LIMIT_FIXED_BASE;
            }
        }
        //科目管理，进入总账查看权限
        private void doAllAtypeLimit()
        {
            // Fallback for the whole chart of accounts, or for any prefix not matched above. It
            // uses only the general account-type permissions.
            this.Form.btnEdit.IsEnabled = Limit.LIMIT_ATYPE_BASE_EDIT;
            this.Form.btnView.IsEnabled = Limit.LIMIT_ATYPE_BASE;
        }
        //显示相关科目名
        private void doShow()
        {
            string parid = this.PageParams.GetValue<string>("parid", "");

            // "00000" is kept whole and every other parid is cut to ten characters. The switch
            // below then matches on the category prefix.
            string parid10 = parid == "00000" ? parid : AppUtils.Left(parid, 10);
            // The chosen prefix and the type are written into the form. doEdit later reads type
            // back from Form.type.
            this.Form.parid.Value = parid10;
            this.Form.type.Value = this.PageParams.GetValue<string>("type", "");
            // Starts empty, so an unmatched prefix leaves the title and labels blank unless type
            // is "16".
            string parname = "";
            switch (parid10)
            {
                case "00000":
                    parname = "会计科目";
                    break;
                case "0000300003":
                    parname = "其他收入";
                    break;
                case "0000400003":
                    parname = "费用类型";
                    break;
                case "0000100004":
                    parname = "银行账户";
                    break;
                case "0000100002":
                    parname = "固定资产";
                    break;
            }
            // Type "16" always shows the general account-type title, whatever the parid. This
            // matches the override in ExportLimit and PrintLimit.
            if (this.PageParams.GetValue<string>("type") == "16")
            {
                parname = "会计科目";
            }
            // The same name feeds the window title, the report name, the category label and the
            // heading.
            this.Form.Title = parname;
            this.Form.report.ReportName = parname;
            this.Form.lblType.Text = "当前类别：" + parname;
            this.Form.lblTitle.Text = parname;
        }

        /*
         * 导出权限
         */
        public override bool ExportLimit()
        {
            // Defaults to true, so an unmatched parid allows export unless type is "16".
            bool result = true;
            string parid = this.PageParams.GetValue<string>("parid");
            // Uses the same prefix rule as doShow, so export permission follows the category shown
            // in the title.
            string parid10 = parid == "00000" ? parid : AppUtils.Left(this.PageParams.GetValue<string>("parid"), 10);
            switch (parid10)
            {
                case "00000":
                    result = Limit.LIMIT_ATYPE_BASE_EXPORT;
                    break;
                case "0000300003":
                    result = Limit.LIMIT_INCOME_BASE_EXPORT;
                    break;
                case "0000400003":
                    result = Limit.LIMIT_EXPENSE_BASE_EXPORT;
                    break;
                case "0000100004":
                    result = Limit.LIMIT_BANK_BASE_EXPORT;
                    break;
                case "0000100002":
                    result = Limit.LIMIT_FIXED_BASE_EXPORT;
                    break;
            }
            // Type "16" replaces any category result with the general account-type export
            // permission. For example, bank parid plus type "16" uses LIMIT_ATYPE_BASE_EXPORT
            // rather than the bank flag.
            if (this.PageParams.GetValue<string>("type") == "16")
            {
                result = Limit.LIMIT_ATYPE_BASE_EXPORT;
            }
            return result;
        }

        /*
        * 打印权限
        */
        public override bool PrintLimit()
        {
            // Defaults to true, so print is allowed for an unmatched parid unless type is "16".
            bool result = true;
            string parid = this.PageParams.GetValue<string>("parid");
            // The prefix is derived exactly as in ExportLimit. The category chosen for print
            // therefore matches the one chosen for export.
            string parid10 = parid == "00000" ? parid : AppUtils.Left(this.PageParams.GetValue<string>("parid"), 10);
            switch (parid10)
            {
                case "00000":
                    result = Limit.LIMIT_ATYPE_BASE_PRINT;
                    break;
                case "0000300003":
                    result = Limit.LIMIT_INCOME_BASE_PRINT;
                    break;
                case "0000400003":
                    result = Limit.LIMIT_EXPENSE_BASE_PRINT;
                    break;
                case "0000100004":
                    result = Limit.LIMIT_BANK_BASE_PRINT;
                    break;
                case "0000100002":
                    result = Limit.LIMIT_FIXED_BASE_PRINT;
                    break;
            }
            // Type "16" overrides the category print flag with the general account-type print
            // flag.
            if (this.PageParams.GetValue<string>("type") == "16")
            {
                result = Limit.LIMIT_ATYPE_BASE_PRINT;
            }
            return result;
        }
        #region 功能-增删改查停启
        /// <summary>
        /// 查看
        /// </summary>
        public void doView(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Nothing happens when no grid row is selected.
            if (row == null) return;
            // Reads typeid through the dictionary indexer, so the selected row must contain that
            // key.
            string typeid = ((IDictionary<string, object>)row)["typeid"].ToString();
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AtypeEditAction));
            // Opens the "A" record read-only (false flag). No page type is passed, unlike doEdit.
            baseClient.doEdit(Form, "A", typeid,false,  "", "");
        }
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Nothing happens when no grid row is selected.
            if (row == null) return;
            // Blocks editing only when sysrow is 1 and ifcanedit is 0. A system row with ifcanedit
            // set to 1 can still be edited.
            UIUtils.CheckError(row.GetValue<int>("sysrow") == 1 && row.GetValue<int>("ifcanedit") == 0, "系统科目，不能修改");
            string typeid = ((IDictionary<string, object>)row)["typeid"].ToString();
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AtypeEditAction));
            // Passes the page's type value on so the edit page receives the same type, including
            // "16".
            string pagetype = Form.type.Value.ToString();
            // Opens the "A" record with the editable flag set to true.
            baseClient.doEdit(Form, "A", typeid,true,  pagetype, "");            
        }
        #endregion
        #region 表格事件
        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            new GetRowNoTraveler().GetRowNo(sender, e);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tooltip traveler is built with false for every row entering the mouse.
            bool ifShow = false;
            new SetTipBaseTraveler(ifShow).SetTipBase(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose deleted field is 1 are drawn in the stopped-item colour from
            // BaseUtilsClient.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            // Double-click respects the View permission set by CheckLimit, so a user without view
            // rights gets no response.
            if (!this.Form.btnView.IsEnabled) return;
            doView(sender, e);
        }
        #endregion
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
            // Forwards straight to the service, and the caller's handler receives the result.
            this.Service.getAtypesLimits(parid, type, result);
        }

        #region 载入加载数据源的方法define  分别加载科目管理 收入管理 支出管理 银行账户
        public void doFormLoading(object sender, EventArgs e)
        {
            // Unlike doShow, this matches the full parid with no ten-character cut. A child id
            // such as a longer bank id therefore matches no case here.
            string parid = this.PageParams.GetValue<string>("parid");
            // Reads type directly from the dictionary when present and uses an empty string
            // otherwise.
            string type = PageParams.ContainsKey("type") ? (string)PageParams["type"] : "";
            // 加载会计科目
            switch (parid)
            {
                // Each category sets the typeid column's base-info type name and a matching grid
                // ConfigID. The two must change together.
                case "00000":
                    (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "atypeall";
                    this.Form.grid.ConfigID = 1;
                    break;
                case "0000300003":
                    (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "sr";
                    this.Form.grid.ConfigID = 2;
                    break;
                case "0000400003":
                    (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "fy";
                    this.Form.grid.ConfigID = 3;
                    break;
                case "0000100004":
                    (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "yh";
                    this.Form.grid.ConfigID = 4;
                    break;
                case "0000100002":
                    (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "gdzc";
                    this.Form.grid.ConfigID = 5;
                    break;
            }
            // Type "16" overrides any category choice with the whole-chart settings, in line with
            // the type "16" rule in CheckLimit and doShow.
            if (type == "16")
            {
                (this.Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "atypeall";
                this.Form.grid.ConfigID = 1;
            }
        }
        #endregion
    }
}
