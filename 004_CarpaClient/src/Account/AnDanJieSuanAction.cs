/*
 * Drives a settlement voucher query page. Initialize sets up the branch group and the selector
 * filters by operator kind, and ShowData checks the dates and branch before refreshing the grid
 * pager. doBeforeDataBind masks amounts of certain voucher types before rows are shown, and
 * ShowBill opens the selected voucher. The radio handler and Initialize apply the same two pairs
 * of selector type and voucher-type filter, so both places must change together.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.vch;
using CarpaServer.Account.Proxy;
using Carpa.Collections;

namespace CarpaClient.Account
{
    /// <summary>
    /// 结算类单据查询操作类
    /// </summary>
    public class AnDanJieSuanAction : PageAction<AnDanJieSuanForm, AnDanJieSuanServiceProxy>
    {
        //分支机构
        private XWSelectorEdit Branch;
        //网点控件
        private CarpaClient.Selector.BCGroupControl _BCGroup;

        public override void Initialize()
        {
            base.Initialize();

            // The saved form values are cloned and read here, before the branch group changes the
            // controls; ctypeid and cfullname later become the fixed branch default for Jm
            // operators.
            IHashObject no = Form.SaveData().Clone();
            string codetypeid = no.GetValue<string>("ctypeid");
            string fullname = no.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            string s = Form.sBtype.Name + "," + Form.Employee.Name + "," + Form.sVtype.Name;
            // The names of the sBtype, Employee and sVtype controls are joined with commas and
            // registered as clear controls for both branch selectors, indexes 0 and 1.
            _BCGroup.TCControl_SetClearControls(0, s);
            _BCGroup.TCControl_SetClearControls(1, s);

            this.Branch = Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdo = Form.FindControl("BranchType") as RadioButtonList;
            rdo.Change += (sender, e) =>
            {
                // Index 0 selects type "27" and the first voucher-type list; any other index
                // selects "96" and the second list, the same pairs the two branches below use.
                if (rdo.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "27");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and VchType in (34,6,11,45,24,12,222,224)");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "96");
                    SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                    SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and VchType in (11,45,24,12,232,234)");
                }
            };
            if (!AppUtils.IsJmOperator)
            {
                // Other operators start on value "00001" with the first filter pair, and the
                // branch selector lists only rows with selfhelp = 0.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "27");
                SelectorUtils.SetSelectorSqlForWhere(this.Branch, " and selfhelp = 0");
                SelectorUtils.SetSelectorIsOnlyList(Form.sVtype , true);
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and VchType in (34,6,11,45,24,12,222,224)");
            }
            else
            {
                // Jm operators get the radio locked on index 1 and the second selector disabled
                // and defaulted to the form's own ctypeid and fullname, so they cannot query
                // another branch.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, codetypeid);
                _BCGroup.TCControl_SetDefaultText(1, fullname);
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "96");
                SelectorUtils.SetSelectorIsOnlyList(Form.sVtype, true);
                SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, " and VchType in (11,45,24,12,232,234)");
            }
        }

        /// <summary>
        /// 当点显示数据时的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowData(object sender, System.EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                Form.startdate.Focus();
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                Form.enddate.Focus();
                return;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                Form.startdate.Focus();
                return;
            }

            // A missing or empty Value counts as no branch, as an empty Text does.
            if (this.Branch.Text == "" || this.Branch.Value == null || this.Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                this.Branch.Focus();
                return;
            }

            // The whole saved form state becomes the condition handed to the grid pager for
            // reloading.
            var condition = Form.SaveData();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(condition);
        }

        /// <summary>
        /// 打开当前单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowBill(object sender, System.EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            // With no selected row nothing opens; otherwise the row's vchtype and vchcode go to
            // VchUtils_OperateBill.ShowBill.
            if (row == null) return;
            string vchType = row["vchtype"].ToString();
            int vchCode = (int)row["vchcode"];
            VchUtils_OperateBill.ShowBill(vchType, vchCode); 
        }

        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            var list = Form.grid.DataSource as System.Collections.IList;
            if (list == null) return;
            bool found = false;
            string ReplaceText = ServerContext["ReplaceText"].ToString();
            // An empty ReplaceText from the server means no masking, and rows and footers are left
            // as they are.
            if (ReplaceText == "") return;
            foreach (IHashObject item in list)
            {
                // Rows of voucher type 34 or 6 get vchtotal and balancetotal overwritten by the
                // text; for example, with rows of types 34 and 11 only the first row is masked.
                if (item["vchtype"].ToString() == "34" || item["vchtype"].ToString() == "6")
                {
                    item["vchtotal"] = ReplaceText;
                    item["balancetotal"] = ReplaceText;
                    found = true;
                }
            }
            // Footer replacement is set only when a row was masked and is cleared otherwise, so a
            // mask from earlier data does not stay on a page with no such rows.
            if (found)
            {
                this.Form.grid.Columns["vchtotal"].FooterReplaceText = ReplaceText;
                this.Form.grid.Columns["balancetotal"].FooterReplaceText = ReplaceText;
            }
            else
            {
                this.Form.grid.Columns["vchtotal"].FooterReplaceText = "";
                this.Form.grid.Columns["balancetotal"].FooterReplaceText = "";
            }
        }

        public AnDanJieSuanAction(AnDanJieSuanForm form)
            : base(form)
        { }
        public AnDanJieSuanAction()
        { }

        protected override AnDanJieSuanForm CreateForm()
        {
            return GamlReader.LoadForm<AnDanJieSuanForm>("Account/AnDanJieSuan.gaml");
        }

    }
}
