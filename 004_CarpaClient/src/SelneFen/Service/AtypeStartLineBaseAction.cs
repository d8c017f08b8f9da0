/*
 * Shows the opening-balance account list for a branch and opens the editor for one account.
 * doFormLoading picks the grid configuration from the type page parameter, and Initialize sets the
 * branch label and panel. doEditStart checks that a leaf branch is chosen when branches are in use
 * and that opening entry is still allowed. It then refuses the accounts listed in its switch and
 * opens AtypeStartEdit1Action modally with the account and branch ids. When that page closes, the
 * current grid page is refreshed.
 */
using CarpaClient;
using System;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using SelneFen.Report;

using SelneFen.Stock;
using CarpaClient.Plug;
using CarpaClient.Service;


namespace SelneFen.Service
{
    public class AtypeStartLineBaseAction : ReportBasePager<AtypeStartLineBaseForm,AtypeStartLineBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // A missing or empty sfullname falls back to the fixed label text, so the label is
            // never left blank.
            Form.stypename.Text = PageParams.GetValue("sfullname", "") == "" ? "管辖分支机构" : PageParams.GetValue("sfullname", "");
            // The branch panel is shown only when SysData.IfSType is true.
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doEditStart(object sender, EventArgs e)
        {
            #region 判断是否选取正确

            IHashObject data = Form.grid.SelectedRowData;

            string strType = Form.type.Value.ToString();

            // The word used in the error messages follows the page type: "all" gets the second
            // wording and every other type keeps the first.
            string strTypePage = "期初建账";
            if (strType == "all")
            {
                strTypePage = "账务期初";
            }
            string sInitEnabled = Form.editStartEnabled.Value.ToString();

            // These checks run before the selected row is looked at, so they apply even when no
            // row is selected; the branch-specific message is tested first, so branch mode reports
            // it rather than the system-wide one.
            UIUtils.CheckError(Service.IsNotSon(PageParams.GetValue<string>("stypeid")) && SysData.IfSType,
                               "请选择具体的分支机构设置期初值");
            UIUtils.CheckError(sInitEnabled != "True" && SysData.IfSType,
                               "分支机构已经开账，不能录入" + strTypePage + "！");
            // editStartEnabled is compared as the string "True", so any other value, including
            // "False", blocks entry.
            UIUtils.CheckError(sInitEnabled != "True",
                               "系统已经开账，不能录入" + strTypePage + "！");
            #region "账务期初录入"
            // With no selected row the method returns quietly once the checks have passed.
            if (data == null) return;
            // Each typeid listed below is refused with its own message; any other id falls through
            // to open the editor.
            switch (data["typeid"].ToString())
            {
                case "0000100001":
                    UIUtils.CheckError(true, "『库存商品总值合计』不允许录入账务期初！");
                    break;
                case "0000100002":
                    UIUtils.CheckError(true, "『固定资产合计』不允许录入账务期初！");
                    break;
                case "0000100004":
                    UIUtils.CheckError(true, "『全部银行存款合计』不允许录入账务期初！");
                    break;
                case "0000100005":
                    UIUtils.CheckError(true, "『应收款合计』不允许录入账务期初！");
                    break;
                case "0000100008":
                    UIUtils.CheckError(true, "『委托代销商品』不允许录入账务期初！");
                    break;
                case "0000200001":
                    UIUtils.CheckError(true, "『应付账款合计』不允许录入账务期初！");
                    break;
                case "0000200003":
                    UIUtils.CheckError(true, "『代销商品款』不允许录入账务期初！");
                    break;
                case "0000200005":
                    UIUtils.CheckError(true, "『会员储值』不允许录入账务期初！");
                    break;
                case "0000100010":
                    UIUtils.CheckError(true, "『内部应收』不允许录入账务期初！");
                    break;
                case "0000100009":
                    UIUtils.CheckError(true, "『预付账款』不允许录入账务期初！");
                    break;
                case "0000200006":
                    UIUtils.CheckError(true, "『预收账款』不允许录入账务期初！");
                    break;
            }
            #endregion "账务期初录入"
            #endregion 判断是否选取正确

            #region 执行换页

            PageAction action = ObjectFactory.Create<PageAction>(typeof(AtypeStartEdit1Action));
            // The editor gets the account id from the selected row and the branch id from this
            // page's own parameters.
            action.PageParams["typeid"] = data["typeid"];
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid");

            action.ExecuteModal();
            // Only the current grid page is refreshed, so balances changed in the editor show
            // without reloading the whole list.
            action.Form.Closed += new EventHandler((sender2, e2) =>
                                                   Form.grid.Pager.RefreshPage());

            #endregion
        }

        public override bool ExportLimit()
        {
            // Export and printing are gated by separate permission flags.
            return CarpaClient.Limit.LIMIT_INI_ZWINI_REPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_INI_ZWINI_PRINT;
        }

        public void doQueryCond(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("parid").PtypeNoEntryCodeFilter(Form.grid, ObjectFactory.Create<PageAction>(typeof(AtypeStartLineBaseAction)));
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Maps the type parameter to a grid configuration: fixed 0, exp 1, cashbank 2, all 3,
            // any other value 4. Only "all" also turns on sorting, so type "cashbank" gives
            // ConfigID 2 with sorting left as the layout set it.
            string strType = PageParams["type"].ToString();
            int config = 0;
            switch (strType)
            {
                case "fixed":
                    config = 0;
                    break;
                case "exp":
                    config = 1;
                    break;
                case "cashbank":
                    config = 2;
                    break;
                case "all"://包括固定费用期初和现金银行期初
                    config = 3;
                    Form.grid.AllowSort = true;
                    break;
                default:
                    config = 4;
                    break;
            }
            Form.grid.ConfigID = config;
        }

        private void djx(object sender2, EventArgs e2)
        {
            // Refreshes the current grid page, the same effect as the Closed handler in
            // doEditStart.
            Form.grid.Pager.RefreshPage();
        }

        public AtypeStartLineBaseAction(AtypeStartLineBaseForm form) : base(form) { }

        public AtypeStartLineBaseAction() { }

        protected override AtypeStartLineBaseForm CreateForm()
        {
            return GamlReader.LoadForm<AtypeStartLineBaseForm>("Service/AtypeStartLineBase.gaml");
        }
    }
}
